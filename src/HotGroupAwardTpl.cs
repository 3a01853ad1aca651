/*
 * Group award panel with a title, a caption and an item grid. Awake sets the title to localized
 * text when a title label is assigned.
 */
using UnityEngine;
/// <summary>
/// 热门活动的分组奖励区
/// </summary>
public class HotGroupAwardTpl : MonoBehaviour
{
    public UILabel titleLabel;
    public UILabel CaptionLabel;
    public UIGrid uigrid;

    void Awake()
    {
        if (null != titleLabel)
        {
            titleLabel.text = ErrorCodes.GetText(ErrorCodes.HOT_ACTIVITY_AWARD_TITLE_LABEL);
        }
    }
}
