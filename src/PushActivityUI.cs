/*
 * Shows one pushed activity with a countdown inside a grid. SetPushActivity stores the activity,
 * icon and name and starts a countdown of cdRemain seconds, which Update checks against
 * GameTimer.time. When a closed activity's countdown expires it switches to an open phase lasting
 * the activity's TimeLimit; when that expires too, ClearPush removes the entry. Having no activity
 * or leaving the city hides the object, and each show or hide repositions the grid.
 */
using UnityEngine;
using ProtoBuf;

public class PushActivityUI : MonoBehaviour {

    public UISprite icon_;
    public UILabel cd_;
    public UILabel Activityname;
    public UIGrid PushActivityGrid_;

    ActivityReference Ar_;
    bool isOpen_;
    /// <summary>
    /// Absolute end time in whole GameTimer.time seconds; remain derives the seconds left and never
    /// goes below 0.
    /// </summary>
    int cdRemain_;

    public int GetActivityID()
    {
        if (Ar_ != null)
            return Ar_.ID;
        return -1;
    }

    public void SetPushActivity(ActivityReference ar, int cdRemain)
    {
        gameObject.SetActive(true);

        Ar_ = ar;
        icon_.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(ar.PushIcon));
        icon_.spriteName = UIManager.GetUISprintname(ar.PushIcon);
        Activityname.text = Ar_.Name;
        // An activity already open starts in the open phase, so its countdown ends by clearing the
        // push.
        isOpen_ = ar.IsOpen;


        SetTime(cdRemain);

        PushActivityGrid_.Reposition();
        PushActivityGrid_.repositionNow = true;
    }

    void SetTime(int time)
    {
        cd_.color = isOpen_ ? Color.white : Color.red;
        // Stores an end time rather than a remaining count: time 90 at GameTimer.time 1000.6 gives
        // 1090.
        cdRemain_ = (int)GameTimer.time + time;
    }

    public int remain
    {
        get { return (cdRemain_ > GameTimer.time) ? (cdRemain_ - (int)GameTimer.time) : 0; }
    }

    void Update()
    {
        if (Ar_ == null || !World.IsCity())
        {
            gameObject.SetActive(false);
            PushActivityGrid_.Reposition();
            PushActivityGrid_.repositionNow = true;
        }
        else if (remain == 0)
        {
            if (isOpen_ == false)
            {
                isOpen_ = true;
                SetTime(Ar_.TimeLimit);
            }
            else
            {
                ClearPush();
            }
        }

        cd_.text = (remain == 0) ? "00:00" : string.Format(XYTime.GetCountDownMinuteStr((uint)remain));
    }


    void ClearPush()
    {
        Ar_ = null;
        icon_.atlas = null;
        icon_.spriteName = string.Empty;
        Activityname.text = string.Empty;
        isOpen_ = false;
        gameObject.SetActive(false);
        PushActivityGrid_.Reposition();
        PushActivityGrid_.repositionNow = true;
    }

    void OnClick()
    {
        if (Ar_ == null)
            return;
        // Clicking before the activity opens shows a start prompt with its name instead of
        // navigating.
        if (Ar_.IsOpen == false)
        {
            GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.ACTIVE_BEGIN), Ar_.Name), false, 0, 40, 1.5f);
            return;
        }

        ActivityUIOpener.GotoActivityByID(Ar_.ID);
    }
}
