/// <summary>
/// Guide steps named by the windows that end them; each is a guide flag number (GuideFlag), the
/// same number NoviceGuideUI runs as its current action.
/// </summary>
public enum NoviceGuideType
{
    /// <summary>Improving the wing from its item tip (the wing guide step).</summary>
    WingImprove = GuideFlag.WING,
}

/// <summary>
/// Guide flags kept for the player in common (MainPlayer's guide flags, unsigned as the server
/// sends them): a flag set means the player has been through that guide.
/// </summary>
public enum UserGuideFlagCommon : uint
{
    /// <summary>Set once the player has been shown how to put on equipment; new equipment is then offered by the push.</summary>
    UNGFC_GET_NEW_EQUIP = GuideFlag.EQUIP,
}
