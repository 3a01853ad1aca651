/*
 * Plays the feature-unlock popup for one FuncValue: it shows icon and text, then after a click or
 * 5 seconds tweens toward a target icon on the main screen, fires that icon's effect and moves on.
 * One live instance is kept in instance_, set in Awake. StartOpenSystemEffect is the entry point:
 * while a popup is playing (CurrentFvID_ is not -1) new entries wait in the instance's FuncValues;
 * otherwise it opens the window and calls Reset. A popup runs through Reset, OnClick, OnFinish and
 * Close, and Close either invokes the entry's static guide method or starts the next queued entry.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

public class FuncOpenSystemUI : MonoBehaviour
{
    public UISprite icon;
    public UILabel desc;

    public TweenPosition tp_;

    public GameObject staticobj;
    public Camera Camera_;

    public Collider co_;

    static FuncOpenSystemUI instance_ = null;
    Type Receiver_ = null;
    string Method_ = string.Empty;
    Vector3 targetpos_ = Vector3.zero;
    FuncOpenDefine.TargetType tartype_;

    /// <summary>
    /// -1 means no popup is playing; IsDoOpenSystem and the queuing in StartOpenSystemEffect rely
    /// on this.
    /// </summary>
    int CurrentFvID_ = -1;

    /// <summary>
    /// Waiting entries keyed by feature id; the entry being shown is removed from here in Close.
    /// </summary>
    Dictionary<int, FuncOpenDefine.FuncValue> FuncValues = new Dictionary<int, FuncOpenDefine.FuncValue>();

    static public void OpenFuncOpenSystemUI()
    {
        if (!instance_)
            WindowControl.ShowWindowWithCheckCoExist((int)WindowID.WindowID_FuncOpenSystem, false, true, true);
        else if (!instance_.gameObject.activeInHierarchy)
            instance_.gameObject.SetActive(true);
    }

    void Awake()
    {
        instance_ = this;
    }
    void OnDestroy()
    {
        StopAllCoroutines();
        FuncValues.Clear();
        FuncValues = null;
        instance_ = null;
    }
    void OnDisable()
    {
        CancelInvoke("OnClick");
    }

    /// <summary>
    /// Shows the popup and schedules OnClick after 5 seconds, cancelling any earlier schedule so
    /// only one timer is pending. The tween is left disabled until OnClick sets its target.
    /// </summary>
    void Reset(int id, FuncOpenDefine.FuncValue fv)
    {
        CurrentFvID_ = id;
        Receiver_ = fv.Receiver;
        Method_ = fv.Method;
        staticobj.SetActive(true);
        tp_.gameObject.SetActive(true);
        co_.enabled = true;
        tp_.enabled = false;

        desc.text = fv.Desc_;
        icon.spriteName = fv.Icon;
        tartype_ = fv.te;
        CancelInvoke("OnClick");
        Invoke("OnClick", 5f);
    }

    public static bool IsDoOpenSystem()
    {
        if (!instance_)
            return false;

        return instance_.CurrentFvID_ != -1;
    }

    /// <summary>
    /// The window stays active only when more entries wait. Receiver_ and Method_ are cleared
    /// before the call so a second Close cannot repeat it. When a guide method was found and
    /// invoked, the queue is not advanced here, and DoNextFuncOpenEffect_Static is the public way
    /// to advance it.
    /// </summary>
    void Close()
    {
        FuncValues.Remove(CurrentFvID_);
        CurrentFvID_ = -1;
        gameObject.SetActive((bool)(FuncValues.Count > 0));
        tp_.gameObject.SetActive(false);
        tp_.enabled = false;
        co_.enabled = false;
        staticobj.SetActive(false);
        CancelInvoke("OnClick");
        bool b = true;

        if (Receiver_ != null && !string.IsNullOrEmpty(Method_))
        {
            MethodInfo method = Receiver_.GetMethod(Method_);
            Receiver_ = null;
            Method_ = string.Empty;
            if (method != null)
            {
                b = false;
                method.Invoke(null, null);
            }
        }
        if (b)
            DoNextFuncOpenEffect();
    }

    /// <summary>
    /// Starts whichever entry the enumeration yields first. CurrentFvID_ is already -1 after Close,
    /// so the call takes the Reset path, and the entry stays in FuncValues until its own Close
    /// removes it.
    /// </summary>
    void DoNextFuncOpenEffect()
    {
        if (FuncValues != null && FuncValues.Count >= 0)
        {
            foreach (var kv in FuncValues)
            {
                StartOpenSystemEffect(kv.Key, kv.Value);
                break;
            }
        }
    }
    public static void DoNextFuncOpenEffect_Static()
    {
        if (instance_)
        {
            instance_.DoNextFuncOpenEffect();
        }
    }

    /// <summary>
    /// The open event is raised before the queue check, so listeners hear of the opening even when
    /// the popup is delayed.
    /// </summary>
    public static void StartOpenSystemEffect(int id, FuncOpenDefine.FuncValue fv)
    {
        if (id == FuncOpenDefine.Func_Camp)
            return;
        if (id == FuncOpenDefine.Func_Avtar)
            return;
        if (id == FuncOpenDefine.Func_Weapon)
            return;

        FuncOpenDefine.RaiseBaseFuncOpenEvent(id);
        if (fv.Equals(null))
            return;

        if (IsDoOpenSystem())
        {
            // Using the indexer means queuing the same id twice keeps one entry.
            instance_.FuncValues[id] = fv;
            return;
        }
        OpenFuncOpenSystemUI();
        UIManager.CloseAllFullscreenWnd();
        NpcQuestUI.close();
        instance_.Reset(id, fv);
    }

    /// <summary>
    /// Runs from the 5-second timer or a click; cancelling first keeps the timer from running it a
    /// second time. For the AWARD, SOULTEMPLE and ELITEDUNGEON targets the main screen's top-right
    /// area is shown first so the target icon is visible.
    /// </summary>
    void OnClick()
    {
        CancelInvoke("OnClick");
        staticobj.SetActive(false);
        tp_.enabled = true;

        if (tartype_ == FuncOpenDefine.TargetType.AWARD)
        {
            if ((bool)MianFaceUI.instance_)
            {
                MianFaceUI.instance_.ShowTopRight();
                MianFaceUI.instance_.CloseFuncObj();
            }
            targetpos_ = TotalClientReWardIcon.GetPos();
        }
        else if (tartype_ == FuncOpenDefine.TargetType.SOULTEMPLE)
        {
            if ((bool)MianFaceUI.instance_)
            {
                MianFaceUI.instance_.ShowTopRight();
                MianFaceUI.instance_.CloseFuncObj();
            }
            targetpos_ = SoulTempleIcon.GetPos();
        }
        else if (tartype_ == FuncOpenDefine.TargetType.ELITEDUNGEON)
        {
            if ((bool)MianFaceUI.instance_)
            {
                MianFaceUI.instance_.ShowTopRight();
                MianFaceUI.instance_.CloseFuncObj();
            }
            targetpos_ = ClientActivityIcon.GetPos();
        }
        else
            targetpos_ = MianFaceUI.GetMianHeadUIpos();
        // The screen position is turned into a world point through Camera_ and then into the tween
        // object's local space. Adding from.y keeps the tween's starting height offset in the
        // destination.
        targetpos_ = Camera_.ScreenToWorldPoint(targetpos_);
        targetpos_ = tp_.transform.InverseTransformPoint(targetpos_);
        targetpos_.y += tp_.from.y;
        tp_.to = targetpos_;
        targetpos_ = Vector3.zero;
    }

    /// <summary>
    /// Puts the tween back to its start position so the next popup starts from the same place,
    /// triggers the effect on the icon that matches the target type, then hands off to Close.
    /// </summary>
    void OnFinish()
    {
        CancelInvoke("OnClick");
        tp_.gameObject.SetActive(false);
        tp_.transform.localPosition = tp_.from;
        tp_.Reset();
        tp_.enabled = false;

        if (tartype_ == FuncOpenDefine.TargetType.AWARD)
        {
            TotalClientReWardIcon.FuncOpenEffect();
        }
        else if (tartype_ == FuncOpenDefine.TargetType.SOULTEMPLE)
        {
            SoulTempleIcon.FuncOpenEffect();
        }
        else if (tartype_ == FuncOpenDefine.TargetType.ELITEDUNGEON)
        {
            ClientActivityIcon.FuncOpenEffect();
        }
        else if ((bool)MianFaceUI.instance_)
        {
            // Passes the attribute's function id, not the constant, for example 1 for
            // Tab_EquipForge.
            FuncUI.SetOpenID(FuncOpenDefine.GetFuncID(CurrentFvID_));
            MianFaceUI.instance_.ShowFuncObj();
        }
        Close();
    }
}
