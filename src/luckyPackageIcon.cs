/*
 * Shows the lucky package icon only in a normal world and while the LuckyPackage activity passes
 * its enter check. Clicking asks MainPlayer for the package. UpdateInfo reruns on activity
 * open/close and when that activity's enter count changes. Awake registers these handlers and
 * OnDestroy removes them.
 */
using UnityEngine;

public class luckyPackageIcon : RewardType
{
    public GameObject nimbusMark;
    public UIGrid iconGrid;

    void Awake()
    {
        NameLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_LUCKY_PACKAGE);
        ActivityManager.OnEvent_ActivityOpen += PushActivityEvent;
        ActivityManager.OnEvent_ActivityClose += PushActivityEvent;
        MainPlayer.OnEvent_ActiveEnterCount += OnEventActiveEnterCount;
    }
    void Start()
    {
        UpdateInfo();
    }
    void OnDestroy()
    {
        ActivityManager.OnEvent_ActivityOpen -= PushActivityEvent;
        ActivityManager.OnEvent_ActivityClose -= PushActivityEvent;
        MainPlayer.OnEvent_ActiveEnterCount -= OnEventActiveEnterCount;
    }
    void PushActivityEvent(ActivityReference Ar, int cdRemain)
    {
        if (Ar == null)
            return;
        if (Ar.ID == ActivityDefine.Activity_LuckyPackage)
            UpdateInfo();
    }

    void OnEventActiveEnterCount(int type, int count)
    {
        // Enter-count changes for other activities are ignored.
        if (type != ActivityDefine.Activity_LuckyPackage)
            return;
        UpdateInfo();
    }

    void OnClick()
    {
        MainPlayer.Instance.GetLuckyPackage();
    }

    void UpdateInfo()
    {
        // Hiding first means a failed world or enter check leaves the icon hidden.
        Hide();
        if (!World.IsNormal())
            return;
        int result = ActivityManager.CheckEnterCondition(ActivityDefine.Activity_LuckyPackage);
        if (result == ErrorCodes.NONE)
            Show();
    }

    public void Show()
    {
        Target.SetActive(true);
        if (null != iconGrid)
            iconGrid.repositionNow = true;
    }

    public void Hide()
    {
        Target.SetActive(false);
        if (null != iconGrid)
            iconGrid.repositionNow = true;
    }

    void ShowNimbus()
    {
        nimbusMark.SetActive(true);
    }

    void HideNimbus()
    {
        nimbusMark.SetActive(false);
    }

    public override bool ShowMark()
    {
        // True only when both the mark and the icon are active.
        return nimbusMark.activeSelf && Target.activeSelf;
    }
}
