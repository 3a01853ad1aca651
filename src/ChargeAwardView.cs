/*
 * Shows the player's accumulated payment total in a localized label each time the view is enabled.
 */
using UnityEngine;

/// <summary>
/// 充值奖励界面
/// </summary>
public class ChargeAwardView : MonoBehaviour
{
    public UILabel label;
   
    void OnEnable()
    {
        label.text = string.Format(ErrorCodes.GetText(ErrorCodes.CHARGE_AWARD_ALL), MainPlayer.Instance.AccumulatePay);
    }
}
