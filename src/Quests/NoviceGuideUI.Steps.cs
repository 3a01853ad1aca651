/// <summary>
/// The guide steps NoviceGuideUI runs (its current action, set by SetNoviceAction): each is the
/// step's guide flag, so running a step also marks it seen (GuideFlag, GuideActionType).
/// </summary>
public partial class NoviceGuideUI
{
    public const int TOUCH_ACTION_INDEX = GuideFlag.USE_TOUCH;
    public const int AUTO_FIGHT_INDEX = GuideFlag.AUTO_FIGHT;
    public const int EQUIP_INDEX = GuideFlag.EQUIP;
    public const int EQUIP_XIANGQIAN_INDEX = GuideFlag.EQUIP_XIANGQIAN;
    public const int ERSKY_INDEX = GuideFlag.ERSKY;
    public const int EQUIP_STRENGTHEN_INDEX = GuideFlag.EQUIP_STRENGTHEN;
    public const int EQUIP_RANDOMP_INDEX = GuideFlag.EQUIP_RANDOMP;
    public const int SKILL_INDEX = GuideFlag.SKILL;
    public const int EQUIP_FORGE_INDEX = GuideFlag.EQUIP_FORGE;
    public const int EQUIP_COMBINE_INDEX = GuideFlag.EQUIP_COMBINE;
    public const int SOUL_INDEX = GuideFlag.SOUL;
    public const int SOUL_UP_STEP_INDEX = GuideFlag.SOUL_UP_STEP;
    public const int SOULDEPLOY_INDEX = GuideFlag.SOULDEPLOY;
    public const int TREASURE_INDEX = GuideFlag.TREASURE;
    public const int SOUL_TEMPLE_INDEX = GuideFlag.SOUL_TEMPLE;
    public const int WING_INDEX = GuideFlag.WING;

    /// <summary>Steps inside the soul temple, begun by the main screen's soul temple step.</summary>
    public enum NoviceAction
    {
        /// <summary>The first draw in the soul temple, ended when the temple closes.</summary>
        EndExtractSoul = SOUL_TEMPLE_INDEX,
    }

    /// <summary>Steps shown in the dungeon result window.</summary>
    public enum GuideAction
    {
        /// <summary>Turning a card of the first dungeon's result, then closing it.</summary>
        Novice_Strong_Towers_Look_CardResult = GuideActionType.FirstDungeonResult,
    }
}
