/*
 * Sub-group award panel: SetCaption shows the time and status line, SetSubCaption shows the
 * section's description, and uigrid holds the items.
 */
using UnityEngine;
/// <summary>
/// 热门活动的子分组奖励区
/// </summary>
public class HotSubGroupAwardTpl : MonoBehaviour
{
    public UILabel CaptionLabel;
    public UILabel CaptionSubLabel;
    public UIGrid uigrid;

    public void SetCaption(string s)
    {
        CaptionLabel.text = s;
    }

    public void SetSubCaption(string s)
    {
        CaptionSubLabel.text = s;
    }
}
