/// <summary>
/// A role of the account as the role list shows it: sn, name, occupation, level, camp, the
/// occupation's model and the equipment, and when it was last saved (the newest is selected).
/// </summary>
public class LoginRole : ClientRole
{
    public uint saveTime;

    public LoginRole()
        : base(Proto.EntityType.PLAYER)
    {
    }
}
