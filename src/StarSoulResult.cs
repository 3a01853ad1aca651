/// <summary>
/// Outcome of one star soul upgrade attempt, as shown to the player.
/// </summary>
public class StarSoulResult {
    public bool success;
    public int starPos;
    public int exp;
    public int addExp;
    public int level;
    public int oldLevel;
    public int crit;
};
