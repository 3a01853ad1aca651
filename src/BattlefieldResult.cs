/// <summary>
/// Integer codes for a battlefield outcome: win 1, fail 2, draw 3.
/// </summary>
public class BattlefieldResult
{
    public const int WIN = 1;
    public const int FAIL = 2;
    public const int DRAW = 3;
}
