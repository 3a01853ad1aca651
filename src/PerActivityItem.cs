/*
 * One row of the activity list. SetItemInfor, called by ActivitysUI.SortList, fills labels from an
 * ActivityReference, computes remaining over total enter count, greys the text when the enter
 * check fails and starts loading the icon asynchronously. A press released without vertical
 * dragging opens the activity through ActivitysUI.OpenActivityView, so scrolling the list does not
 * open rows.
 */
using System;
using UnityEngine;
using ProtoBuf;

public class PerActivityItem : MonoBehaviour
{
    /// <summary>
    /// Reset on press and set once a drag moves more than 1 in y.
    /// </summary>
    private bool isDragged = false;
    public int activityId { get; set; }
    public int Index { get; set; }

    public UILabel perAwardPrompt;
    public UILabel perCountPrompt;
    public UILabel perLevelPrompt;
    public UILabel perTimePrompt;

    public UITexture icon_texture;
    public UILabel name_Label;
    public UILabel time_Label_;
    public UILabel level_Label_;
    public UILabel count_Label_;
    public UILabel arward_Label_;
    public ActivityReference activRef;

    void Awake()
    {
        perAwardPrompt.text = ErrorCodes.GetText(ErrorCodes.ACTIVE_PER_AWARD_PROMPT);
        perCountPrompt.text = ErrorCodes.GetText(ErrorCodes.ACTIVE_PER_COUNT_PROMPT);
        perLevelPrompt.text = ErrorCodes.GetText(ErrorCodes.ACTIVE_PER_LEVEL_PROMPT);
        perTimePrompt.text = ErrorCodes.GetText(ErrorCodes.ACTIVE_PER_TIME_PROMPT);
    }

    void OnPress(bool isdown)
    {
        if (isdown)
        {
            isDragged = false;
        }
        else
        {
            if (isDragged == false)
            {
                ActivitysUI.OpenActivityView(activityId);
            }
        }
    }

    void OnDrag(Vector2 delta)
    {
        // Only vertical movement counts; horizontal movement still lets the release open the
        // activity.
        if (delta.y > 1 || delta.y < -1)
        {
            isDragged = true;
        }
    }

    public void SetItemInfor(ActivityReference actRef)
    {
        if (actRef == null)
            return;
        activRef = actRef;
        activityId = actRef.ID;
        name_Label.text = actRef.Name;
        time_Label_.text = actRef.TimeString;
        level_Label_.text = actRef.MinLevel.ToString() + ErrorCodes.GetText(ErrorCodes.COMMON_LEVEL);
        arward_Label_.text = activRef.Award;
        int all;
        int can = Global.activity_mgr.GetCanEnterCount(actRef, out all);
        // Activity 2 sums three sub-dungeons instead of using the manager's count: for each i,
        // allowed is free count plus VIP extra and remaining is max(allowed - entered, 0). Allowed
        // 3, 3, 3 with entered 1, 3, 0 gives 5/9.
        if (activRef.ID == 2)
        {
            all = can = 0;
            int enter; int can_enter;
            for (int i = 0; i < 3; ++i)
            {
                enter = MainPlayer.Instance.GetDungeonEnterCount(MiscRidingProxy.GetFirstLevelDungeon(i), out enter, out can_enter);
                can_enter = (int)(MiscRidingProxy.GetFreeEnterCount(i) + MainPlayer.Instance.getVipRideAloneExtEnter(MainPlayer.Instance.vipLevel));
                can += Math.Max((int)(can_enter - enter), 0);
                all += can_enter;
            }
        }

        // A total of 0 shows -/- instead of 0/0.
        if (all > 0)
        {
            count_Label_.text = string.Format("{0}/{1}", can, all);
        }
        else
        {
            count_Label_.text = "-/-";
        }

        int ret = ActivityManager.CheckEnterCondition(actRef, true);
        ret = (ret == ErrorCodes.OFFLINE_ARENA_NO_COUNT) ? ErrorCodes.NONE : ret;//竞技场没有挑战次数判断特殊处理
        // Green when the enter check passes, grey otherwise; the name label keeps its color.
        Color color = (ErrorCodes.IsOK(ret) ? new Color(119.0f / 255.0f, 185.0f / 255.0f, 75.0f / 255.0f) : Color.gray);
        level_Label_.color = color;
        time_Label_.color = color;
        count_Label_.color = color;
        arward_Label_.color = color;
        // The icon stays hidden until the asynchronous load finishes; OnIconLoaded then shows it,
        // unless ActivitysUI.instance_ is null by then.
        icon_texture.gameObject.SetActive(false);
        XYSingleAssetLoader.AsyncLoad("res/gui/" + activRef.Icon, OnIconLoaded);
    }

    void OnIconLoaded(object context, UnityEngine.Object res)
    {
        if (ActivitysUI.instance_ == null) return;
        icon_texture.mainTexture = res as UnityEngine.Texture;
        icon_texture.gameObject.SetActive(true);
    }
}
