public partial class GameMessgeUI
{
    /// <summary>Asks "not enough ingots, recharge?"; the first button opens the recharge window.</summary>
    public static void ShowAskRecharge()
    {
        // The box passes its result to OnAskRecharge; the two button texts are given recharge
        // first, then cancel.
        CommonMsgBoxUI.CreateCommonMsgBox(OnAskRecharge,
            ErrorCodes.GetText(ErrorCodes.COMMON_PROMPT),
            ErrorCodes.GetText(ErrorCodes.RECHARGE_ASK_RECHARGE),
            ErrorCodes.GetText(ErrorCodes.RECHARGE_RECHARGE),
            ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL));
    }

    /// <summary>
    /// om.ct_ says which of the box's buttons was clicked.
    /// </summary>
    static void OnAskRecharge(CommonMsgBoxUI.CommonMsg om)
    {
        // Any other button does nothing here.
        if (om.ct_ == CommonMsgBoxUI.ClickType.First)
            RechargeView.OpenRechargeView();
    }
}
