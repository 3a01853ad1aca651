/*
 * Drives the assistant window, which has a column of category buttons and a grid of entry buttons
 * for the chosen category, plus a static table that maps numeric action keys to callbacks that
 * open other screens. Awake stores the component in the static Instance and builds the category
 * buttons from AssistConfigManager. Each button is handed InitItemPlus as its callback, which
 * fills the entry grid for a category by reusing pooled objects. OnEnable re-selects the first
 * category each time the window is shown. Initialize is static and does not touch any instance, so
 * its registrations do not depend on the window being built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LittleAssistantUI : MonoBehaviour, IUIEntry
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null whenever no live window exists;
    /// CloseTheWnd checks for that.
    /// </summary>
    static public LittleAssistantUI Instance { get; private set; }

    public UIGrid itemCateGrid;
    
	public UIGrid itemGrid;

    public GameObject dragObject;

	private  UIDraggablePanel dragPanel;

    public UIDraggablePanel itemDragPanel;

    public UIDraggablePanel itemCateDragPanel;

	// 功能按钮模板
	public GameObject itemCateTemplate; 
	public GameObject itemTemplate;

    /// <summary>
    /// The first category button created in InitCategoryItem; it stays null when no category had a
    /// display name, and then OnEnable selects nothing.
    /// </summary>
    FuncTypeButtonUI categaryReset;
	
	// 功能按钮容器
	List<GameObject> items = new List<GameObject>();

    void Awake()
    {
        Instance = this;
        InitCategoryItem();
    }

    void OnDestroy()
    {
        Instance = null;
    }

    /// <summary>
    /// Does nothing when no window exists; otherwise CloseUI only deactivates the object, so
    /// Instance stays set.
    /// </summary>
    public static void CloseTheWnd()
    {
        if (Instance != null)
        {
            Instance.CloseUI();
        }
    }

    void OnEnable()
    {
        // Re-selecting the first category on every show returns the window to its first tab
        // instead of the last one viewed.
        if (categaryReset)
            categaryReset.SetIsSelect(true);
    }

    public int GetDefineID()
    {
        return 0;
    }

	// 物品注册 
	public static void  Initialize()
    {

        // Keys are action ids, not activity ids: key 5 opens activity 7 and key 25 opens activity
        // 29, so a new entry needs its own key and target chosen separately. Keys are not
        // registered in numeric order (16 comes before 14 and 15).
        AssistActionContainer.RegAction(1, delegate { QuickEnterUI.StroyDungeon(); }); // 剧情副本
        AssistActionContainer.RegAction(2, delegate { ActivityUIOpener.GotoActivityByID(1); }); // 问卷调查
        AssistActionContainer.RegAction(3, delegate { ActivityUIOpener.GotoActivityByID(2); }); // 绑定账号
        AssistActionContainer.RegAction(4, delegate { ActivityUIOpener.GotoActivityByID(3); }); // 每日必做
        AssistActionContainer.RegAction(5, delegate { ActivityUIOpener.GotoActivityByID(7); }); // 三剑客
        AssistActionContainer.RegAction(6, delegate { ActivityUIOpener.GotoActivityByID(5); }); // 七天乐
        AssistActionContainer.RegAction(7, delegate { ActivityUIOpener.GotoActivityByID(6); }); // 周周礼包
        AssistActionContainer.RegAction(8, delegate { ActivitySignUI.OpenActiveSignUI(3); }); // 登录签到

        AssistActionContainer.RegAction(9, delegate { QuickEnterUI.EquipEnhance(); }); // 装备强化开关
        AssistActionContainer.RegAction(10, delegate { QuickEnterUI.EquipQuality(); }); // 装备提炼开关
        AssistActionContainer.RegAction(11, delegate { QuickEnterUI.EquipRefine(); }); // 装备洗练开关
        AssistActionContainer.RegAction(12, delegate { QuickEnterUI.SoulTrain(); }); // 附魂系统开关
        AssistActionContainer.RegAction(13, delegate { QuickEnterUI.Star(); }); // 宝石系统开关
        AssistActionContainer.RegAction(16, delegate { ActivityUIOpener.GotoActivityByID(9); }); // 押镖系统开关

        AssistActionContainer.RegAction(14, delegate { QuickEnterUI.Skill(); });// 技能封印系统开关
        AssistActionContainer.RegAction(15, delegate { ActivityUIOpener.GotoActivityByID(8); }); // 生死斗开关

        AssistActionContainer.RegAction(17, delegate { ActivityUIOpener.GotoActivityByID(10); }); // 仙子大会
        AssistActionContainer.RegAction(18, delegate { ActivityUIOpener.GotoActivityByID(11); }); // 竞技场
        AssistActionContainer.RegAction(19, delegate { ActivityUIOpener.GotoActivityByID(12); }); // 跨服战
        AssistActionContainer.RegAction(20, delegate { ActivityUIOpener.GotoActivityByID(13); }); // 帮派战
        AssistActionContainer.RegAction(21, delegate { QuickEnterUI.EmperorTask(); }); // 玩家天榜
        AssistActionContainer.RegAction(22, delegate { ActivityUIOpener.GotoActivityByID(15); }); // 个人战绩
        AssistActionContainer.RegAction(23, delegate { ActivityUIOpener.GotoActivityByID(16); }); // 组队面板
        AssistActionContainer.RegAction(24, delegate { QuickEnterUI.EquipConvert(); }); // 装备合成开关
        AssistActionContainer.RegAction(25, delegate { ActivityUIOpener.GotoActivityByID(29); }); // 百日礼
        AssistActionContainer.RegAction(26, delegate { QuickEnterUI.SkyBoos(); }); // 天魔BOSS开关
        AssistActionContainer.RegAction(27, delegate { ActivityUIOpener.GotoActivityByID(47); }); // 百服庆典
        AssistActionContainer.RegAction(28, delegate { ActivityUIOpener.GotoActivityByID(55); }); // 章节礼包
        AssistActionContainer.RegAction(29, delegate { QuickEnterUI.Horse(); }); // 坐骑
        AssistActionContainer.RegAction(30, delegate { QuickEnterUI.Wing(); }); // 翅膀
        AssistActionContainer.RegAction(31, delegate { ActivityUIOpener.GotoActivityByID(56); }); // 神器军械库
        AssistActionContainer.RegAction(32, delegate { QuickEnterUI.OpenGodWeapon(); }); // 神器
        AssistActionContainer.RegAction(33, delegate { QuickEnterUI.OpenGodWeaponCastSoul(); }); // 神器铸魂

    }

    void InitCategoryItem()
    {
        // count is the index of the next category button and ends as the number created; types
        // without a display name are skipped and do not advance it.
        int count = 0;
        // 影藏场景menu
        itemCateTemplate.SetActive(false);
        AssistConfigManager.ForEachType((assistType) =>
        {
            string catename = AssistCategoryDisplay.getAssistCategory2Name(assistType);
            if (catename == null)
                return;
            // 动态加载物品按钮
            GameObject item = NGUITools.AddChild(itemCateTemplate.transform.parent.gameObject, itemCateTemplate.transform.gameObject);
            // Zero-padded index, e.g. the fourth button is named "0003", so name order matches
            // creation order.
            item.name = count.ToString("0000");
            FuncTypeButtonUI ui = item.GetComponent<FuncTypeButtonUI>();
            // The third argument is true only for the first button; InitItemPlus is passed so the
            // button can fill the entry grid with its category.
            ui.setItem(assistType, InitItemPlus, count == 0);
            // 实例化之后物体是在激活状态的（预设用transform才不会影响，还是放在注册阶段吧
            item.SetActive(true);
            if (count == 0)
                categaryReset = ui;

            count++;
        });

        itemCateGrid.Reposition();
        // Dragging is enabled only for more than 5 categories: 5 leaves the panel fixed, 6 makes
        // it scrollable.
        itemCateDragPanel.enabled = count > 5;

        LOG.Trace(count.ToString());
    }
	void InitItemPlus(int categroy)
	{
		// item_count is both the pool index of the next entry and, at the end, the number shown
		// for this category.
		int item_count = 0;

		// 影藏场景menu
		itemTemplate.SetActive(false);
		AssistConfigManager.ForEachCategroy(categroy,
			(AssistConfig config) =>
		{
		    
			GameObject item; // 复用置灰的物体
			// 注册一个物品就创建一个物体 （不要太多
			if (item_count < items.Count)
		    {
		        // Reuse a pooled object from an earlier category; a new clone is created and
		        // appended only once the pool is exhausted.
		        item = items[item_count];

            }
		    else
		    {
                // 动态加载物品按钮
                item = NGUITools.AddChild(itemGrid.transform.gameObject, itemTemplate.transform.gameObject);

                items.Add(item);
            }

            // A pooled object may have been hidden by the loop below on an earlier call, so each
            // one used is reactivated.
            item.SetActive(true);
		    // 为gameObject对象定义名字，便于操作
			item.name = "item" + config.Level.ToString("0000");
			LittleAssistantItem nitem = item.GetComponent<LittleAssistantItem>();
			
			nitem.SetItem(config);

		    item_count++;
        });

        // 隐藏多余的
	    for (int i = item_count; i < items.Count; ++i)
	    {
            items[i].SetActive(false);
	    }
        
		// 重新定位表格对象
		itemGrid.Reposition();
		// Read from dragObject on every call rather than from itemDragPanel.
		dragPanel = dragObject.GetComponent<UIDraggablePanel>();
	
	    // Scroll offset, position and clip area are set back to fixed values so a newly chosen
	    // category starts at the top instead of where the previous list was scrolled; skipped when
	    // the draggable has no panel.
	    if (dragPanel.panel)
	    {
            dragPanel.ResetPos();
            dragObject.transform.localPosition = new Vector3(94.2f, -23.21432f, -1f);
            dragPanel.panel.clipRange = new Vector4(20.8f, 0f, 704.5f, 484.92f);
	    }
       

	    // Dragging is allowed only for more than 4 entries.
	    dragPanel.enabled = item_count > 4;
	}
	
    // 关闭界面
    public void CloseUI()
    {
        gameObject.SetActive(false);
    }

    static public void OpenUI()
    {
		// Opens the window by id through WindowControl rather than through Instance, then reports
		// the click to MainPlayer.
		WindowControl.ShowWindowWithCheckCoExist(47, true, true, true);

        MainPlayer.Instance.ClickAssistant2Log();
    }
}
