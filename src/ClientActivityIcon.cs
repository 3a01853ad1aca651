/*
 * Shows the daily activity count on an icon that is visible only in a city, and opens the activity
 * window on click. The count stays current through ActivityManager.OnEvent_ActiveDailyCount, but
 * only while the icon is enabled. The static instance_ lets other code ask for the icon's screen
 * position or play an effect on it, and both calls do nothing useful once the icon is destroyed.
 */
using UnityEngine;

public class ClientActivityIcon : MonoBehaviour
{
    public UILabel ActivityCount;
    public UIGrid grid;
    private static ClientActivityIcon instance_ = null;

    public Camera      Camera_;
    GameObject EffectObj = null;

    void Awake()
    {
        instance_ = this;
        ActiveDailyCount(Global.activity_mgr.ActiveDailyCount);
        OnDetailUIAfterLoadLevel();
    }
    void OnDestroy()
    {
        instance_ = null;
    }
    void OnDetailUIAfterLoadLevel()
    {
        // Outside a city the icon deactivates itself, and OnDisable then removes the count
        // handler.
        this.gameObject.SetActive(World.IsCity());
        grid.Reposition();

		if(this.gameObject.activeInHierarchy) 
		{
			ActiveDailyCount( Global.activity_mgr.ActiveDailyCount );
		}
    }
    void OnEnable()
    {
        ActivityManager.OnEvent_ActiveDailyCount += ActiveDailyCount;
    }
    void OnDisable()
    {
        ActivityManager.OnEvent_ActiveDailyCount -= ActiveDailyCount;
    }

    void ActiveDailyCount(int count)
    {
        ActivityCount.text = count.ToString();
        if (ActivityCount.transform.parent)
        {
            // A count of 0 hides the parent badge, and 3 shows it with "3".
            ActivityCount.transform.parent.gameObject.SetActive(count > 0);
        }
    }

    public void OnClick()
    {
        ActivitysUI.OpenActivitysById(-1);
    }

    public static Vector3 GetPos()
    {
        if (instance_)
        {
            // Converts the icon's world position to screen pixels through Camera_; with no live
            // instance the result is Vector3.zero.
            return instance_.Camera_.WorldToScreenPoint(instance_.transform.position);
        }
        return Vector3.zero;
    }

    public static void FuncOpenEffect()
    {
        if (instance_)
        {
            XYSingleAssetLoader.AsyncLoad("res/effect/go_ui_eff_019.go", instance_.EffectLoad);
        }
    }

    void EffectLoad(object context, UnityEngine.Object res)
    {
        if (!res || !instance_)
        {
            return;
        }

        // Only one effect stays attached: an earlier one is destroyed, and the new one is parented
        // here, moved to this layer and placed 50 units in front at scale 40.
        if (EffectObj)
        {
            Destroy(EffectObj);
            EffectObj = null;
        }

        EffectObj = res as GameObject;
        EffectObj.transform.parent = transform;
        XYClientCommon.ChangeLayer(EffectObj, gameObject.layer, true);
        EffectObj.transform.localPosition = new Vector3(0f, 0f, -50f);
        EffectObj.transform.localEulerAngles = Vector3.zero;
        EffectObj.transform.localScale = Vector3.one * 40f;
    }

}
