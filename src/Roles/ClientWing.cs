/// <summary>
/// The main player's wing (MainPlayer.wing). Its look reaches the player as the WING_APPRID
/// property and its advance and level-up as MainPlayer's wing events (OnWing); the client reads
/// nothing more of it.
/// </summary>
public class ClientWing
{
}
