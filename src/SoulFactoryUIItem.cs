/*
 * Drives one temple button of the soul factory. Start fills the labels from that temple's config
 * and subscribes to MainPlayer's result and use-count events; OnDestroy removes the subscriptions.
 * Clicks check funds, and for single draws also bag space, before calling ExtractSoul, with a
 * ten-draw sent as index + 10. A wait collider and a loading indicator are turned on until
 * SoulTempleResult arrives, shuffles the ids and passes them on to the shared effect panel.
 * OnEnable shows a model chosen at random from the temple's display list.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoulFactoryUIItem : MonoBehaviour
{
	public UILabel price;
	public UILabel freetext;
	public GameObject money;
	public UILabel BtnLabel_;
    public UILabel BtnTenLabel;
	public GameObject BtnLabel;
	public int index = 0;
	public GameObject ableBtn = null;
	private int FreeCount = 0;
    private int Usecount = 0;
    public Camera Camera_;
	public GameObject closeBtn;
	public GameObject CountParent;
    public Transform modelParent;
	public UILabel Notice;
    public UILabel firstNotice;
    public UILabel TenTimesMoney_;
    private RoleObject ro_ = null;
    public SoulFactoryEffectUI Effect_;
    public Collider waitco_;

	/// <summary>
	/// Reads that temple's config entry, then subscribes to the events. The handlers registered
	/// here must be removed again in OnDestroy, or the static events will keep calling into a
	/// destroyed object.
	/// </summary>
	void Start()
	{
        if (null != BtnTenLabel){
            BtnTenLabel.text = ErrorCodes.GetText(ErrorCodes.EQUIP_JI_HUN10LABEL);
        }
		SoulTempleBtnConfig btnconfig = Global.config.soul_temple.Btn[index];
		price.text = btnconfig.CostAmount.ToString();
        if (null != TenTimesMoney_ && btnconfig.TenEvenPumpCost > 0)
        {
            TenTimesMoney_.text = btnconfig.TenEvenPumpCost.ToString();
        }
		FreeCount = btnconfig.FreeCount;
		Notice.text = btnconfig.Tips;
        // The hint changes from FirstTips to TenEvenPumpTips once the player's first-draw flag for
        // this temple is set; BasePropertyChanged re-applies it when that property changes.
        firstNotice.text = MainPlayer.Instance.IsSetFirstSoulTemplateFlag(index) ? btnconfig.TenEvenPumpTips : btnconfig.FirstTips;
		SoulTempleEnterCount (index, MainPlayer.Instance.GetSoulTempleCount (index));

		MainPlayer.OnSoulTempleResult += this.SoulTempleResult;
		MainPlayer.OnEvent_SoulTempleEnterCount += this.SoulTempleEnterCount;
        MainPlayer.Instance.RegBasePropertyHandler(BasePropertyChanged,(int)PropertyDefine.EXT_FOLLOWPET_HEAD);
    }
    /// <summary>
    /// Rebuilds the model only when there is none, it has not finished loading, or its appearance
    /// differs; otherwise the existing one is kept and only its idle animation is restarted.
    /// </summary>
    void CreateSoulRoleboject(int ApprId)
    {
        if(!ro_ || !ro_.IsLoadOver || ro_.cr.Apprid != ApprId)
        {
            if(ro_)
            {
                ro_.Dispose();
                ro_ = null;
            }
            ClientRole cr = new ClientRole(0);
            cr.Apprid = ApprId;
            ro_ = RoleObject.CreateGameObject(cr);
            ro_.Setlayer((int)LayerDefine.UICamera);
            ro_.Transform.parent = modelParent;
            ro_.Transform.localScale = Vector3.one;
            ro_.Transform.localEulerAngles = Vector3.zero;
            ro_.Transform.localPosition = new Vector3(0f, 0, 0);
        }
        if(ro_ && ro_.Animation && ro_.Animation["stand1"] )
        {
            // Toggling the Animation component and then stopping "stand1" makes the cross-fade
            // start the idle from the beginning.
            ro_.Animation.enabled = false;
            ro_.Animation.enabled = true;
            ro_.Animation.Stop("stand1");
            ro_.Animation.CrossFade("stand1");
        }
        
        
        ro_.Transform.localEulerAngles = Vector3.zero;
    }
    void OnDestroy()
	{
        if(ro_)
        {
            ro_.Dispose();
            ro_ = null;
        }
		MainPlayer.OnSoulTempleResult -= this.SoulTempleResult;
		MainPlayer.OnEvent_SoulTempleEnterCount -= this.SoulTempleEnterCount;
        MainPlayer.Instance.UnregBasePropertyHandler(BasePropertyChanged, (int)PropertyDefine.EXT_FOLLOWPET_HEAD);
    }
	/// <summary>
	/// Handles the server's draw result and releases the input block and loading indicator before
	/// anything else.
	/// </summary>
	void SoulTempleResult(int tempindex, List<int> refids)
	{
		waitco_.enabled = false;
		GameMessgeUI.DoLoading(false,false);
        if (refids != null && refids.Count > 0)
        {
            if(refids.Count > 1){
                List<int> list = new List<int>();
                // Shuffles in place. Random ids are moved out until one is left and then appended
                // after it, so [a,b,c] with b and then a picked becomes [c,b,a]. The caller's list
                // is changed.
                while (refids.Count > 1){
                    int targetIndex = UnityEngine.Random.Range(0, refids.Count);
                    int currRefId = refids[targetIndex];
                    list.Add(currRefId);
                    refids.Remove(currRefId);
                }
                if (list.Count > 0) {
                    refids.AddRange(list);
                }
            }
            Effect_.SoulTempleResult(tempindex, refids);
        }
		else
		{
			// With no ids, the player is offered the bag instead, and the effect panel is closed
			// when they accept.
			CommonMsgBoxUI.CreateCommonMsgBox((om) => {
				if (om.ct_ == CommonMsgBoxUI.ClickType.First)
				{
                    Effect_.gameObject.SetActive(false);
					MainPlayerUI.OpenBagUI();
				}
			},
			ErrorCodes.GetText(ErrorCodes.BAG_SORT), StrDef.ErrorMsg(830),
			ErrorCodes.GetText(ErrorCodes.BAG_SORT),
			ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL), 0, UIWidget.Pivot.Center);
        }
	}
	/// <summary>
	/// Each enable picks a display model at random from the temple's ShowSoulID list; only the
	/// first temple's button shows the extract-soul guide arrow.
	/// </summary>
	void OnEnable()
	{
        SoulTempleBtnConfig btnconfig = Global.config.soul_temple.Btn[index];
        int index_ = UnityEngine.Random.Range(0, btnconfig.ShowSoulID.Length);
        CreateSoulRoleboject(btnconfig.ShowSoulID[index_]);
        
        if(index == 0 && NoviceGuideUI.IsDoNoviceGuideAction((int)NoviceGuideUI.NoviceAction.EndExtractSoul))
        {
            NoviceGuideUI.SetGuideUI_static(Camera_, ableBtn, "OnClick", gameObject, NoviceGuideUI.ArrowDir.DOWN, false, ErrorCodes.GetText(ErrorCodes.ClickSoulTempleBtnStr), true, null);
        } 
	}

   /// <summary>
   /// The event is broadcast for every temple, so it is ignored unless the id matches this button's
   /// index; matching counts are also passed on to the effect panel.
   /// </summary>
   private void SoulTempleEnterCount(int id, int count)
	{
		if(id == index)
        {
            Usecount = count;
		    int free = FreeCount - count > 0 ? FreeCount - count : 0;
		    freetext.text = string.Format("{0}/{1}", free, FreeCount);
		    if(FreeCount - count > 0)
		    {
			    money.SetActive(false);
			    BtnLabel.transform.localPosition = Vector3.zero;
		    }
		    else
		    {
			    money.SetActive(true);
			    BtnLabel.transform.localPosition = new Vector3(15,0,0);
		    }
		    // The free counter is shown whenever the temple has any free uses at all, even when
		    // none remain.
		    CountParent.SetActive(FreeCount > 0);
            Effect_.SoulTempleEnterCount(id, count);
        }
	}

    void BasePropertyChanged(ClientRole cr, int stateType,object oldValue)
    {
        SoulTempleBtnConfig btnconfig = Global.config.soul_temple.Btn[index];
        firstNotice.text = MainPlayer.Instance.IsSetFirstSoulTemplateFlag(index) ? btnconfig.TenEvenPumpTips : btnconfig.FirstTips;
    }
    /// <summary>
    /// True while uses remain below FreeCount, for example 3 - 1 &gt; 0.
    /// </summary>
    public bool HaveFree()
    {
        return FreeCount - Usecount > 0;
    }
    /// <summary>
    /// Single draw: it checks funds when the money icon shows a paid draw, then bag space. A
    /// confirmation dialog appears only when no free use is left, the cost is positive and
    /// edition_type is 2.
    /// </summary>
    void OnClick()
	{
		int costAmount = Global.config.soul_temple.Btn [index].CostAmount;
        if (money.activeInHierarchy && !MainPlayer.Instance.AmountIsEnough(costAmount) )
        {
            GameMessgeUI.ShowAskRecharge();
            return;
        }
        if(MainPlayer.Instance.CheckBagFull())
        {
            CommonMsgBoxUI.CreateCommonMsgBox((om) =>
            {
                if (om.ct_ == CommonMsgBoxUI.ClickType.First)
                {
                    Effect_.gameObject.SetActive(false);
                    MainPlayerUI.OpenBagUI();
                }
            },
                ErrorCodes.GetText(ErrorCodes.BAG_SORT), ErrorCodes.GetText(ErrorCodes.COMMON_NOT_ENOUGH_BAG_SPACE),
                ErrorCodes.GetText(ErrorCodes.BAG_SORT),
                ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL), 0, UIWidget.Pivot.Center);
            return;
        }
		if (!HaveFree () && costAmount > 0 && Global.edition_type == 2)
        {
			MainPlayer.Instance.CostAmountReconfirm(BtnLabel_.text, costAmount,
                (om) => {// 2代表越狱端
                        if (om.ct_ == CommonMsgBoxUI.ClickType.First)
                        {
                            MainPlayer.Instance.ExtractSoul(index); 
                            waitco_.enabled = true;
					        GameMessgeUI.DoLoading(true,false);
                        }
                    }
                );
        }
        else
        {
            MainPlayer.Instance.ExtractSoul(index);
            waitco_.enabled = true;
			GameMessgeUI.DoLoading(true,false);
        }
	}
    /// <summary>
    /// Ten-draw: it checks funds when the money icon is shown, and edition_type 2 always asks for
    /// confirmation first; no bag check is made on this path.
    /// </summary>
    void OnTenClick()
    {
        int costAmount = Global.config.soul_temple.Btn[index].TenEvenPumpCost;
        if (money.activeInHierarchy && !MainPlayer.Instance.AmountIsEnough(costAmount))
        {
            GameMessgeUI.ShowAskRecharge();
            return;
        }
        if (Global.edition_type == 2)
        {
            MainPlayer.Instance.CostAmountReconfirm(BtnTenLabel.text, costAmount,
                (om) => {// 2代表越狱端
                    if (om.ct_ == CommonMsgBoxUI.ClickType.First)
                    {
                        waitco_.enabled = true;
                        MainPlayer.Instance.ExtractSoul(index + 10);
                        GameMessgeUI.DoLoading(true, false);
                    }
                }
                );
        }
        else
        {
            waitco_.enabled = true;
            MainPlayer.Instance.ExtractSoul(index + 10);
            GameMessgeUI.DoLoading(true, false);
        }
    }
}
