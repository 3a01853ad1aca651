/// <summary>
/// Integer codes for an arena match outcome: win 1, fail 2, draw 3.
/// </summary>
public class ArenaResult
{
    public const int WIN = 1;
    public const int FAIL = 2;
    public const int DRAW = 3;
}
