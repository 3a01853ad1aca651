// Constants defined from other game tables (function open, role properties, texts).

/// <summary>The features of the function-open table (FuncOpenDefine) that the main screen guides to.</summary>
public static class FO_DEF
{
    public const int FUNCOPEN_TYPE_ONHORSE = FuncOpenDefine.Func_Pet;
    public const int FUNCOPEN_TYPE_EQUIP_XIANGQIAN = FuncOpenDefine.Tab_Stars_1;
    public const int FUNCOPEN_TYPE_ERSKY = FuncOpenDefine.Tab_ERSkyBook;
    public const int FUNCOPEN_TYPE_EQUIPSTRENGTHEN = FuncOpenDefine.Func_Equip;
    public const int FUNCOPEN_TYPE_EQUIPRANDOMP = FuncOpenDefine.Tab_EquipRandom;
    public const int FUNCOPEN_TYPE_EQUIPFORGE = FuncOpenDefine.Tab_EquipForge;
    public const int FUNCOPEN_TYPE_EQUIPCOMBINE = FuncOpenDefine.Tab_EquipConbine;
    public const int FUNCOPEN_TYPE_SOUL = FuncOpenDefine.Func_Soul;
    public const int FUNCOPEN_TYPE_UPGRADE_SOUL = FuncOpenDefine.Tab_SoulUp;
    public const int FUNCOPEN_TYPE_SOULCHANGE = FuncOpenDefine.Tab_SoulDeploy_QL;
    public const int FUNCOPEN_TYPE_SOUL_FAC = FuncOpenDefine.MianFace_SoulTemple;
    public const int FUNCOPEN_TYPE_WING = FuncOpenDefine.Func_Wing;
}

/// <summary>Base properties of the main player that windows follow (RegBasePropertyHandler types).</summary>
public enum BASIC_TYPE
{
    /// <summary>The level fund bought (its tier, 0 none).</summary>
    BTStartFund = PropertyType.LEVEL_FUND,
}

/// <summary>Why an automatic move could not start; the texts are exported with the language tables.</summary>
public enum PathFinderResult
{
    [Describe("寻路成功")]
    Ok = 0,
    [Describe("找不到路径")]
    NoPath = 1,
    [Describe("目标地图不存在")]
    NoMap = 2,
    [Describe("目标不存在")]
    NoTarget = 3,
    [Describe("当前状态不能寻路")]
    CanNotMove = 4,
}
