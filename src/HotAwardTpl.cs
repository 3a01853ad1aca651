/*
 * Sets the award area's title label to localized text on Awake, if a label is assigned.
 */
using UnityEngine;

/// <summary>
/// 热门活动的奖励区
/// </summary>
public class HotAwardTpl : MonoBehaviour
{
    public UILabel titleLabel;

    void Awake()
    {
        if (null != titleLabel)
        {
            titleLabel.text = ErrorCodes.GetText(ErrorCodes.HOT_ACTIVITY_AWARD_TITLE_LABEL);
        }
    }
}
