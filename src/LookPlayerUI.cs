/*
 * Shows the info window for a queried player. Initialize hooks ShowUI to QueryPlayer.QueryResult,
 * and ShowUI opens the window through WindowControl. Each OnEnable resets to the property tab and
 * fills the property and equipment views from QueryPlayer's shared instance. The soul and pet tabs
 * appear only when that data has a soul or a horse. Selecting the soul tab opens the soul view.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 玩家信息界面
/// </summary>
public class LookPlayerUI : MonoBehaviour, IUIEntry
{
    public const string TAB_PROPERTY = "property";
    public const string TAB_SOUL = "soul";
    public const string TAB_HORSE = "horse";

    public Transform playerPanel;
    public LookPlayerProperty playerProperty;
    public LookPlayerEquip playerEquip;
    public LookPet playerPet;
    public SoulBaseUI soul;    //魂魄系统
    public GameObject soulButton;
    public GameObject petButton;
    public UIGrid tabGrid;
    public TabButtonGroup tabGroup;


    /// <summary>
    /// Fixed entry id of 0 for IUIEntry.
    /// </summary>
    public int GetDefineID()
    {
        return 0;
    }

    static LookPlayerUI instance_ = null;

    /// <summary>
    /// Must run before queries for results to open this window; each call adds another
    /// subscription.
    /// </summary>
    public static void Initialize()
    {
        QueryPlayer.QueryResult += ShowUI;
    }

    void OnAfterSelectedCheckBox(UITabCheckbox checkBox)
    {
        switch (checkBox.tabName)
        {
            // Unrecognised tab names are handled like the property tab, which needs no extra work.
            default:
            case TAB_PROPERTY:
                break;
            case TAB_SOUL:
                soul.OpenSoulBaseUI();
                break;
            case TAB_HORSE:
                break;
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void OnEnable()
    {
        Debug.Log("OnEnable()");

        tabGroup.selectedTabName = TAB_PROPERTY;

        QueryPlayer qp = QueryPlayer.GetInstance();


        playerProperty.SetBaseProperty(qp);
        playerEquip.SetEquipInfo(qp);

        soulButton.SetActive(qp.hasSoul());
        if (qp.horse == null)
        {
            petButton.SetActive(false);
        }
        else
        {
            petButton.SetActive(true);
        }

        // Showing or hiding tab buttons changes the grid's active children, so the grid is asked
        // to lay them out again.
        tabGrid.repositionNow = true;
    }

    public static void ShowUI(QueryPlayer qp)
    {
        // The window reads the queried data itself from QueryPlayer.GetInstance() when OnEnable
        // runs.
        WindowControl.ShowWindowWithCheckCoExist(FunctionWindows.WINDOW_PLAYER_INFO, true, true, true);
    }
}
