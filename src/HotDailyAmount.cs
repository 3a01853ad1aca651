/*
 * Info panel for an activity that shows only description text. Initialize registers an opener that
 * shows its window, and UpdateInfo sizes the scroll area to the text height. The base hooks keep
 * the bottom bar hidden.
 */
using UnityEngine;

public class HotDailyAmount : HotActivityLogic, IUIEntry
{
    #region IUIEntry 成员

    public int GetDefineID()
    {
        return 0;
    }
    #endregion

    public static void Initialize()
    {
        ActivityUIOpener.RegOpener(32, OnDailyAmount);
    }

    static GameObject OnDailyAmount()
    {
        return WindowControl.ShowWindowWithCheckCoExist(
            93,
             true, //BringToFront
             true, //AutoClose
             true  //checkCoExistWnd
             );
    }

    public override void UpdateInfo()
    {
        ResetDragPanel();
        hotTextInfoTpl.SetRef(Ref);
        _height = hotTextInfoTpl.Height;
        UpdateScrollCollider();
    }
}
