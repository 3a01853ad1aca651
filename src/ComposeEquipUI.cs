/*
 * Drives the equipment compose panel. It shows the selected item and the item it converts into,
 * with a stat comparison, the material and money cost, and it sends the convert request. OnEnable
 * reads the selection from the EquipEnchanceMainUI on MainWnd and passes it to SetEquipInfo, which
 * fills the compare, compose and cost sections through their own methods. cur_item, CurType_ and
 * CurIndex_ hold that selection for every later refresh and every SendEquipConvert call, and the
 * enough flags are recomputed by UpdateCostDisplay. Bag-change and item-removal events re-run the
 * cost display, and the manual button, the timed auto-compose loop and novice guide step 13 all
 * pass through CheckCondition before a request goes out.
 */
using System.Collections.Generic;
using UnityEngine;

public class ComposeEquipUI : MonoBehaviour
{
    /// <summary>
    /// Must carry an EquipEnchanceMainUI component before the panel is enabled, since OnEnable
    /// reads the current selection from it.
    /// </summary>
    [HideInInspector]
    public GameObject MainWnd;

    public UILabel fightValueLabel;
    public UILabel probabilityValueLabel;
    public UILabel nextEquipNameLabel;
	public UISprite nextEquipIcon;
	public UISprite nextEquipFrameIcon;
	/// <summary>
	/// Shows the icon of the item the current one composes into; it is given null when there is no
	/// result to show.
	/// </summary>
	public ConverEquipItemUI converItemUI;

	public GameObject moneyContainer;
	public GameObject useMaterialContainer1;
    public UILabel useMaterialLabel0;
    public UILabel useMaterialLabel1;
    public UILabel useMoneyLabel;

    public UILabel equipNameLabel;
	public UISprite equipIcon;
	public UISprite equipFrameIcon;

	public UILabel NoEquipTip;
	public GameObject Content;
	public QualityIconEffect qualityEffect;
	public GameObject costContainer;
	/// <summary>
	/// Shown in place of costContainer when the item's reference has ConvertEquipId 0, the case
	/// CheckCondition reports with the max-level prompt.
	/// </summary>
	public GameObject limitLabel;


    public UILabel qualityStep;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null whenever no panel instance exists.
    /// </summary>
    public static ComposeEquipUI Instance_;

    public GameObject ComposeBtn;
    public GameObject CloseBtn;

    /// <summary>
    /// Selection set by SetEquipInfo; the compare, compose and cost methods return early, and
    /// CheckCondition returns false, while it is null.
    /// </summary>
    ClientItem cur_item;
    private int CurType_ = 0;// 0:装备背包，1:英雄背包，2:身上装备
    private int CurIndex_ = 0;

    /// <summary>
    /// Names of the first and second cost materials, refreshed each time UpdateCostDisplay runs.
    /// </summary>
    string materialName0 = string.Empty;
    string materialName1 = string.Empty;

    private void Awake() { Instance_ = this; }
    private void OnDestroy() { Instance_ = null; }

    public UILabel QualityValueLabel;
    public UILabel BaseEquipValueLabel;
    /// <summary>
    /// One label per quality tier, indexed by tier number; ShowEquipCompare writes entry i from the
    /// item's i-th quality effect display.
    /// </summary>
    public List<UILabel> QualityEquipValuesLabel = new List<UILabel>(); 
    public GameObject EquipCompare;

    // 消耗的物品ID
    int costItem0 = 0;
    int costItem1 = 0;
    /// <summary>
    /// Recomputed on every UpdateCostDisplay run; CheckCondition reads isMoneyEnough from the last
    /// run instead of checking money again.
    /// </summary>
    bool isMaterialEnough0 = false;
    bool isMaterialEnough1 = false;
    bool isMoneyEnough = false;

	/// <summary>
	/// Shows the stop text while auto-compose runs and the auto-compose label otherwise.
	/// </summary>
	public UILabel autoBtnLabel;

	/// <summary>
	/// Handlers are subscribed before the selection is read; if nothing is selected, deactivating
	/// this object runs OnDisable, which removes the same handlers, so the early return leaves no
	/// subscription behind.
	/// </summary>
	private void OnEnable()
    {
        MainPlayer.BagItemChanged += OnItemChange;
        MainPlayer.OnRemoveItemAction += OnRemoveItem;
        // 装备点击按钮推送取消
        PushStrongerIcon.SetPushShortCutActive_static(PushStrongerIcon.UIPushType.EquipCobine, false);

        EquipEnchanceMainUI main = MainWnd.GetComponent<EquipEnchanceMainUI>();
        int idx;
        int type;
        ClientItem selected_equipItem;
        bool hasSelect = main.GetEquipSelect(out selected_equipItem, out idx, out type);

        if (!hasSelect)
        {
            if(! NoEquipTip.gameObject.activeInHierarchy)
                NoEquipTip.gameObject.SetActive(true);
            if (this.gameObject.activeInHierarchy)
                this.gameObject.SetActive(false);

            return;
        }

        SetEquipInfo(selected_equipItem, type, idx);
        DoNoviceCombine();
    }

    /// <summary>
    /// During novice guide step 13, finds the first list entry whose item can be composed, selects
    /// it, and once selection completes points the guide arrow at that entry; the guide then calls
    /// OnNoviceClick on this object.
    /// </summary>
    private void DoNoviceCombine()
    {
        if (NoviceGuideUI.IsDoNoviceGuideAction(13))
        {
            EnchanceItem item = null;
            for (int i = 0; EquipEnchanceMainUI.instance_.itemList != null && i < EquipEnchanceMainUI.instance_.itemList.Count; i++)
            {
                if(EquipEnchanceMainUI.instance_.itemList[i].clientItem == null)
                    continue;
                if (!EquipEnchanceMainUI.instance_.itemList[i].clientItem.isCompose)
                    continue;
                item = EquipEnchanceMainUI.instance_.GetItem(i);
                break;
            }

            // item stays null when no entry is composable: nothing is selected.
            if (item == null)
                return;
            EquipEnchanceMainUI.instance_.SelectItem(item.clientItem, delegate(EnchanceItem bagitem)
            {
                NoviceGuideUI.SetGuideUI_static(EquipEnchanceMainUI.instance_.uiCamera.camera, bagitem.NoviceBk, "OnNoviceClick", this.gameObject, NoviceGuideUI.ArrowDir.UP,false,
                    ErrorCodes.GetText(ErrorCodes.SelectEquipStr));
                
            });

        }
    }

    /// <summary>
    /// Next guide step: moves the arrow to the compose button, whose handler OnComposeHandler
    /// continues the guide.
    /// </summary>
    void OnNoviceClick()
    {
        if (NoviceGuideUI.IsDoNoviceGuideAction(13))
            NoviceGuideUI.SetGuideUI_static(EquipEnchanceMainUI.instance_.uiCamera.camera,ComposeBtn, "OnComposeHandler", this.gameObject, 
                NoviceGuideUI.ArrowDir.DOWN, false, ErrorCodes.GetText(ErrorCodes.ClickEquipCombineStr));
    }

    void OnDisable()
    {
        MainPlayer.BagItemChanged -= OnItemChange;
        MainPlayer.OnRemoveItemAction -= OnRemoveItem;
        // Resets the quality glow so it does not linger while the panel is hidden.
        qualityEffect.SetQuality(0);
    }

    /// <summary>
    /// Bag changes are ignored while inactive; otherwise only the cost lines are refreshed, not the
    /// compare or compose sections.
    /// </summary>
    void OnItemChange(int index, ClientItem itemInfo)
    {
        // 未激活状态则不处理
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        UpdateCostDisplay();
    }

    /// <summary>
    /// Refreshes costs only for removals whose reference IK3 equals 82; other removals leave the
    /// display as it is.
    /// </summary>
    void OnRemoveItem(ClientItem item, int count, int logtype)
    {
        if (item != null && item.reference != null
                && item.reference.IK3 == 82)
        {
            UpdateCostDisplay();
        }
    }

    // 装备数据发生改变
    public void SetEquipInfo(ClientItem item, int type, int index)
    {
        cur_item = item;

        Debug.Log("ComposeEquipUI SetEquipInfo() item=" + item + ", type=" + type + ", index="+index);
        if (item == null)
        {
            return;
        }

        CurType_ = type;
        CurIndex_ = index;

        ItemReference equip_ref = cur_item.reference;
        equipIcon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(equip_ref.IconFile));
        equipIcon.spriteName = UIManager.GetUISprintname(equip_ref.IconFile);

        // Enhancement level is appended to the name, e.g. stars 3 gives "Name+3".
        if (item.stars > 0)
        {
            equipNameLabel.text = item.reference.Name + "+" + item.stars;
        }
        else
        {
            equipNameLabel.text = item.reference.Name;
        }

        equipNameLabel.color = ItemReference.GetColorByQuality(item.quality);
        equipFrameIcon.color = ItemReference.GetColorByQuality(item.quality);

        int qualityLevel = item.quality;
        qualityEffect.SetQuality(qualityLevel);

        // 如果没有可合成的icon为null
        if (equip_ref.ConvertEquipId == 0)
        {
            UpdateComposeDisplay(false);
            ShowEquipCompare(false);
            ClearCostDisplay();
            costContainer.SetActive(false);
            limitLabel.gameObject.SetActive(true);
        }
        else
        {
            ClientItem compose_equip = cur_item.GetComposeEquip();
            UpdateComposeDisplay();
            ShowEquipCompare();
            UpdateCostDisplay();
            costContainer.SetActive(true);
            limitLabel.gameObject.SetActive(false);
        }
    }

    private void ClearEquipCompare()
    {
        if (EquipCompare.activeSelf)
            EquipCompare.SetActive(false);
    }

    /// <summary>
    /// Fills the comparison between cur_item and its compose result; showIncrease false drops the
    /// up-arrow deltas but still shows current values. Both references are read at HoldEffect[0],
    /// so each needs at least one hold effect.
    /// </summary>
    private void ShowEquipCompare( bool showIncrease = true)
    {
        if (cur_item == null)
        {
            return;
        }

        ClientItem compose_equip = cur_item.GetComposeEquip();

        if (!EquipCompare.activeSelf)
            EquipCompare.SetActive(true);

        // 质量背景
        QualityValueLabel.text = "[FFE4C7]" + ErrorCodes.GetText(ErrorCodes.EQUIP_PINZHI_SHANGXIAN_TIP) + "：[-]";
        QualityValueLabel.text += ItemReference.GetColorStrByQulity(cur_item.quality) + ItemReference.GetColorDisplayByQuality(cur_item.quality) + "[-]";
        // The next quality is always shown as quality + 1 rather than read from the compose
        // result.
        QualityValueLabel.text += " [00FF00]↑[-]" + ItemReference.GetColorStrByQulity(cur_item.quality + 1) + ItemReference.GetColorDisplayByQuality(cur_item.quality + 1) + "[-]";

        // 装备基本属性背景
        BaseEquipValueLabel.text = HoldEffect.GetDisplayCaption(cur_item.reference.HoldEffect[0].funcid) + "：";

        // Base value is GetHoldValue of the first hold effect's p1 at the item's quality, plus the
        // enhancement bonus when stars > 0. The same formula gives next_equip_value for the
        // compose result, and the arrow is formatted with their difference, e.g. 120 and 150 give
        // 30.
        int cur_equip_value = ClientItem.GetHoldValue(cur_item.quality, cur_item.reference.HoldEffect[0].p1);
        // 存在强化加成
        if (cur_item.stars > 0)
        {
            int enchance_add = HoldEffect.GetEnchanceAddValue(ClientItem.GetHoldValue(cur_item.quality, cur_item.reference.HoldEffect[0].p1),
                cur_item.stars,
                cur_item.reference.HoldEffect[0].enchanceFuncId,
                cur_item.reference.HoldEffect[0].fp1,
                 cur_item.reference.HoldEffect[0].fp2,
                cur_item.reference.HoldEffect[0].fp3,
                cur_item.reference.HoldEffect[0].fp4,
                cur_item.reference.HoldEffect[0].fp5);
            cur_equip_value += enchance_add;
        }
        BaseEquipValueLabel.text += cur_equip_value.ToString();

        int next_equip_value = ClientItem.GetHoldValue(compose_equip.quality, compose_equip.reference.HoldEffect[0].p1);
        // 存在强化加成
        if (compose_equip.stars > 0)
        {
            int enchance_add = HoldEffect.GetEnchanceAddValue(ClientItem.GetHoldValue(compose_equip.quality, compose_equip.reference.HoldEffect[0].p1),
                compose_equip.stars,
                compose_equip.reference.HoldEffect[0].enchanceFuncId,
                compose_equip.reference.HoldEffect[0].fp1,
                compose_equip.reference.HoldEffect[0].fp2,
                compose_equip.reference.HoldEffect[0].fp3,
                compose_equip.reference.HoldEffect[0].fp4,
                compose_equip.reference.HoldEffect[0].fp5);
            next_equip_value += enchance_add;
        }
        if (showIncrease)
        {
            BaseEquipValueLabel.text += string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_UP_ARROW_VALUE), next_equip_value - cur_equip_value);
        }
        // 装备品质加成 
        string[] quality_effect_displays = cur_item.GetQualityEffectDisplay();
        // Label i shows quality effect i only when the display list has an entry i and
        // cur_item.quality is at least i; e.g. with quality 2 and three labels, labels 0 to 2 are
        // all filled. The compose result's p1 for tier i is appended when that tier exists there
        // too, and each label is coloured by its tier i.
        for (int i = 0; i < QualityEquipValuesLabel.Count; i++)
        {
            if (i < quality_effect_displays.Length)
            {
                QualityEquipValuesLabel[i].text = quality_effect_displays[i];
                if (cur_item.quality >= i)
                {
                    // 显示合成物品的属性增加值
                    if (showIncrease && i < compose_equip.reference.QualityEffect.Length && compose_equip.quality >= i)
                    {
                        QualityEquipValuesLabel[i].text += string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_UP_ARROW_VALUE), compose_equip.reference.QualityEffect[i].p1);
                    }
                    QualityEquipValuesLabel[i].color = ItemReference.GetColorByQuality(i);
                }
                else
                {
                    QualityEquipValuesLabel[i].text = string.Empty;
                }
            }
            else
            {
                QualityEquipValuesLabel[i].text = string.Empty;
            }
        }
    }

    // 上面是装备对比 
    private void ClearComposeDisplay()
    {
        fightValueLabel.text = string.Empty;
        probabilityValueLabel.text = string.Empty;
        nextEquipNameLabel.text = string.Empty;

        qualityStep.text = string.Empty;
        converItemUI.InitEquipForItem(null);
    }

    // 合成屏幕的显示
    private void UpdateComposeDisplay(bool showIncrease = true)
    {
        if (cur_item == null)
        {
            return;
        }
        ClientItem compose_equip = cur_item.GetComposeEquip();
        converItemUI.InitEquipForItem(compose_equip);
        qualityStep.text = ErrorCodes.GetText(ErrorCodes.EQUIP_AUALITY_STEP) + GlobalFun.getQualityLevelZh(cur_item.reference.ItemLevel);
        if (showIncrease)
        {
            qualityStep.text += string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_UP_ARROW_VALUE), GlobalFun.getQualityLevelZh(compose_equip.reference.ItemLevel));
        }
        int old_fightvalue = cur_item.GetFightValue();
        int next_fightvalue = compose_equip.GetFightValue();
        // A non-negative gain shows the new value with an up arrow unless showIncrease is false,
        // e.g. 120 to 150 shows 150 with 30; a loss always shows the down arrow with the negative
        // delta, whatever showIncrease is.
        int fight_add = next_fightvalue - old_fightvalue;
        if (fight_add >= 0)
        {
            fightValueLabel.text = next_fightvalue.ToString();
            if (showIncrease)
            {
                fightValueLabel.text += string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_UP_ARROW_VALUE), fight_add);
            }
        }
        else
        {
            fightValueLabel.text = next_fightvalue + string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_DOWN_ARROW_VALUE), fight_add);
        }
        // EquipConvertPer is divided by 100 for display, so 5000 shows as 50%.
        probabilityValueLabel.text = cur_item.reference.EquipConvertPer / 100 + "%";
        if (cur_item.reference.ConvertEquipId != 0)
        {
            if (compose_equip.stars > 0)
            {
                nextEquipNameLabel.text = compose_equip.reference.Name + "+" + compose_equip.stars;
            }
            else
            {
                nextEquipNameLabel.text = compose_equip.reference.Name;
            }
        }
        else
        {
            nextEquipNameLabel.text = string.Empty;
			converItemUI.InitEquipForItem(null);
        }

        nextEquipNameLabel.color = ItemReference.GetColorByQuality(compose_equip.quality);
    }

    // 清空材料消耗显示
    private void ClearCostDisplay()
    {
        useMaterialLabel0.text = ErrorCodes.GetText(ErrorCodes.COMMON_NONE);
        useMaterialLabel1.text = ErrorCodes.GetText(ErrorCodes.COMMON_NONE);
        useMoneyLabel.text = ErrorCodes.GetText(ErrorCodes.COMMON_NONE);
        useMaterialLabel0.color = Color.red;
        useMaterialLabel1.color = Color.red;
        useMoneyLabel.color = Color.red;
        
    }

    // 材料消耗显示
    private void UpdateCostDisplay()
    {
        if (cur_item == null)
        {
            return;
        }

        // Reset first so no flag carries over from a previously selected item.
        isMaterialEnough0 = false;
        isMaterialEnough1 = false;
        isMoneyEnough = false;

        EquipConvertCostConf[] costs = cur_item.reference.EquipConvertCost;
        // 材料显示
        if (costs != null)
        {
            // 材料为两种的显示
            if (costs.Length >= 1)
            {
                EquipConvertCostConf cost = costs[0];
                costItem0 = cost.costItem;
                int material_amount1 = MainPlayer.Instance.BagGetItemCountsByRef(cost.costItem);
                materialName0 = Global.item_mgr.GetReference(cost.costItem).Name;
                // e.g. need 3 and own 5 gives "Namex3(5)" in green; owning 2 would make it red.
                useMaterialLabel0.text = materialName0 + "x" + cost.costCount + "(" + material_amount1 + ")";
                isMaterialEnough0 = cost.costCount <= material_amount1;
                useMaterialLabel0.color = isMaterialEnough0 ? Color.green : Color.red;
            }
            else
            {
                isMaterialEnough0 = true;
                useMaterialLabel0.text = ErrorCodes.GetText(ErrorCodes.COMMON_NONE);
                useMaterialLabel0.color = Color.red;
            }
            // 材料第二种显示
            if (costs.Length >= 2)
            {
                EquipConvertCostConf cost = costs[1];
                costItem1 = cost.costItem;
                int material_amount2 = MainPlayer.Instance.BagGetItemCountsByRef(cost.costItem);
                materialName1 = Global.item_mgr.GetReference(cost.costItem).Name;
                useMaterialLabel1.text = materialName1 + "x" + cost.costCount + "(" + material_amount2 + ")";
                isMaterialEnough1 = cost.costCount <= material_amount2;
                useMaterialLabel1.color = isMaterialEnough1 ? Color.green : Color.red;
                useMaterialContainer1.SetActive(true);
                // With a second material the money row sits at the origin; without one that row is
                // hidden and the money row moves to y 28.
                moneyContainer.transform.localPosition = new Vector3(0, 0, 0);
            }
            else
            {
                useMaterialContainer1.SetActive(false);
                moneyContainer.transform.localPosition = new Vector3(0, 28, 0);
                isMaterialEnough1 = true;
                useMaterialLabel1.text = ErrorCodes.GetText(ErrorCodes.COMMON_NONE);
                useMaterialLabel1.color = Color.red;
            }
        }
        else
        {
            useMaterialLabel0.text = ErrorCodes.GetText(ErrorCodes.COMMON_NONE);
            useMaterialLabel1.text = ErrorCodes.GetText(ErrorCodes.COMMON_NONE);
            useMaterialLabel0.color = Color.red;
            useMaterialLabel1.color = Color.red;
        }

        int money_cost = cur_item.reference.EquipConvertMoneyCost;
        // 金钱显示
        if (money_cost > 0)
        {
            // Shows the cost with current money in brackets, e.g. "200(150)" in red. A cost of
            // zero or less hides the row and counts as enough.
            useMoneyLabel.text = money_cost.ToString() + "(" + MainPlayer.Instance.Money + ")";
            isMoneyEnough = money_cost <= MainPlayer.Instance.Money;
            useMoneyLabel.color = isMoneyEnough ? Color.green : Color.red;
            moneyContainer.SetActive(true);
        }
        else
        {
            isMoneyEnough = true;
            moneyContainer.SetActive(false);
        }
    }

    // 检查合成条件是否满足
    private bool CheckCondition()
    {
        if (cur_item == null)
        {
            return false;
        }

        if (cur_item.reference.ConvertEquipId == 0)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.EQUIP_COMPOSE_MAX_LEVEL), false, 0, 40, 1.5f);
            return false;
        }

        EquipConvertCostConf[] costs = cur_item.reference.EquipConvertCost;
        // 合成是否满足
        if (costs != null)
        {
            // 第一种材料检查是否满足
            if (costs.Length >= 1)
            {
                EquipConvertCostConf cost = costs[0];
                if (!MainPlayer.Instance.CheckItemEnough(cost.costItem, cost.costCount))
                {
                    return false;
                }
            }
            // 第二种材料检查是否满足
            if (costs.Length >= 2)
            {
                EquipConvertCostConf cost = costs[1];
                if (!MainPlayer.Instance.CheckItemEnough(cost.costItem, cost.costCount))
                {
                    return false;
                }
            }
        }

        // 检查金钱是否满足
        if (!isMoneyEnough)
        {
            MainPlayer.Instance.PromptMoneyNotEnough();
            return false;
        }

        return true;        
    }

    /// <summary>
    /// The guide moves on to the close button before the condition check, so it advances even when
    /// no request is sent. The request carries the slot index and container type saved by
    /// SetEquipInfo.
    /// </summary>
    public void OnComposeHandler()
    {
        if (NoviceGuideUI.IsDoNoviceGuideAction(13))
        {
            NoviceGuideUI.SetGuideUI_static(EquipEnchanceMainUI.instance_.uiCamera.camera, CloseBtn, "OnCloseBtnClick", EquipEnchanceMainUI.instance_.gameObject, NoviceGuideUI.ArrowDir.RIGHT,false,ErrorCodes.GetText(ErrorCodes.ClickCloseBtnStr));
       }
    if (CheckCondition())
        {
            MainPlayer.Instance.SendEquipConvert(CurIndex_, CurType_);
        }
    }

	/// <summary>
	/// Toggles auto-compose using the auto flag kept on EquipEnchanceMainUI.instance_.
	/// </summary>
	private void OnClickAutoEquipCompose()
	{
        if (EquipEnchanceMainUI.instance_.auto)
        {
            StopAutoEquipCompose();
        }
        else
        {
            StartAutoEquipCompose();
        }
	}

	/// <summary>
	/// Sends the first request at once; the flag and button text change only when the condition
	/// passes.
	/// </summary>
	private void StartAutoEquipCompose()
	{
		if (CheckCondition())
		{
			autoBtnLabel.text = ErrorCodes.GetText(ErrorCodes.COMMON_STOP);
            EquipEnchanceMainUI.instance_.auto = true;
			MainPlayer.Instance.SendEquipConvert(CurIndex_, CurType_);
		}
	}

    /// <summary>
    /// Also cancels any pending delayed OnEquipCompose, so no request goes out after stopping.
    /// </summary>
    public void StopAutoEquipCompose()
    {
        autoBtnLabel.text = ErrorCodes.GetText(ErrorCodes.COMMON_AUTO_EQUIP_COMPOSE_LABEL);
        EquipEnchanceMainUI.instance_.auto = false;
        CancelInvoke("OnEquipCompose");
    }

    /// <summary>
    /// Schedules one OnEquipCompose 0.8 s later. The IsInvoking check keeps at most one call
    /// pending, so repeated calls within that time do not stack requests.
    /// </summary>
    public void OnAutoEquipCompose()
    {
        if(!IsInvoking("OnEquipCompose"))
        {
            Invoke("OnEquipCompose", 0.8f);
        }
    }

    /// <summary>
    /// Sends the next auto request, or ends auto mode once the condition fails, e.g. when a
    /// material runs out.
    /// </summary>
    private void OnEquipCompose()
    {
        if (CheckCondition())
        {
            MainPlayer.Instance.SendEquipConvert(CurIndex_, CurType_);
        }
        else
        {
            StopAutoEquipCompose();
        }
    }
}
