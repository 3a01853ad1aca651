/// <summary>
/// One title condition row, where Condtion selects a condition type and p1 to p3 hold its
/// parameters. Each instance field carries a FieldDefAttribute with a label and a number. The
/// static fields are condition codes 1 to 19, and each one's KeyDefAttribute names what p1 means
/// for that code: LevelUp (1) reads p1 as a level, while KillPlayer (3) reads it as a kill count.
/// None of the codes describe p2 or p3.
/// </summary>
public struct TitleConditionConfig
{
    [FieldDefAttribute("称号达成条件", 120, "TitleConditionType", true, true)]
    public int Condtion;
    [FieldDefAttribute("参数1", 100)]
    public int p1;
    [FieldDefAttribute("参数2", 60)]
    public int p2;
    [FieldDefAttribute("参数3", 60)]
    public int p3;

    /// <summary>
    /// These codes are static fields rather than constants, so their values can be changed at run
    /// time, and they are shared by every instance of the struct.
    /// </summary>
    [KeyDefAttribute("p1", "等级", "int")]
    public static int LevelUp = 1;

    [KeyDefAttribute("p1", "任务ID", "int")]
    public static int CompeleteQuest = 2;

    [KeyDefAttribute("p1", "杀人数量", "int")]
    public static int KillPlayer = 3;

    [KeyDefAttribute("p1", "元宝数量", "int")]
    public static int HasAmount = 4;

    [KeyDefAttribute("p1", "铜钱数量", "int")]
    public static int HasMoney = 5;

    [KeyDefAttribute("p1", "达到值", "int")]
    public static int HasHonour = 6;

    [KeyDefAttribute("p1", "达到值", "int")]
    public static int FightValue = 7;

    [KeyDefAttribute("p1", "参加次数", "int")]
    public static int JoinActivity = 8;

    [KeyDefAttribute("p1", "杀怪数量", "int")]
    public static int KillNpc = 9;

    [KeyDefAttribute("p1", "寻宝次数", "int")]
    public static int JoinMaze = 10;

    [KeyDefAttribute("p1", "达到名次", "int")]
    public static int WorldBoss = 11;

    [KeyDefAttribute("p1", "达到层数", "int")]
    public static int RidingAlone = 12;

    [KeyDefAttribute("p1", "坚持轮数", "int")]
    public static int KingDefence = 13;

    [KeyDefAttribute("p1", "达到名次", "int")]
    public static int OfflneArena = 14;

    [KeyDefAttribute("p1", "胜利场数", "int")]
    public static int OnlineArena = 15;

    [KeyDefAttribute("p1", "副本ID", "int")]
    public static int EliteDungeon = 16;

    [KeyDefAttribute("p1", "挖掘次数", "int")]
    public static int TreasureMap = 17;

    [KeyDefAttribute("p1", "通关层数", "int")]
    public static int MarsTower = 18;

    [KeyDefAttribute("p1", "战绩排名", "int")]
    public static int GroupTerritory = 19;
}
