/*
 * Plays the result animation of a soul extraction and offers an extract-again button.
 * SoulTempleResult receives the temple index and the drawn item ids. It shows either the
 * single-icon or the ten-icon layout, hides the icons with TweenReset, and loads an effect whose
 * callback reveals them half a second later. The button state mirrors the free-use count through
 * SoulTempleEnterCount, and MoreBtnClick repeats the draw for CurrentIndex_. A draw of the ten
 * kind is sent as the index plus 10.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SoulFactoryEffectUI : MonoBehaviour {
    public UISprite One_icon;
    public TweenPosition One_tp;
    public TweenRotation One_tr;
    public GameObject OneParent;

    public GameObject BtnParent;
    public UILabel BtnLabel;
    public UILabel price;
    public UILabel freetext;
    public GameObject CountParent;
    public GameObject money;
    public Camera Camera_;

    public GameObject TenParent;
    public TweenPosition[] Ten_tps;
    public TweenRotation[] Ten_trs;
    public UISprite[] Ten_Icons;
    public GameObject EffectParent;
    public GameObject SureBtn;
    public GameObject CloseBtn;
    private GameObject effect;
    private int CurrentIndex_ = 0;
    public Collider waitco_;
    /// <summary>
    /// Moves both tweened transforms back to their start values and resets the tweens, then hides
    /// the object so it stays invisible until StartDoEffect activates it.
    /// </summary>
    void TweenReset(TweenPosition tp,TweenRotation tr)
    {
        tp.enabled = true;
        Vector3 from = tp.from;
        tp.transform.localPosition = from;
        tp.Reset();

        tr.enabled = true;
        Vector3 from_tr = tr.from;
        tr.transform.localEulerAngles = from_tr;
        tr.Reset();
        tp.gameObject.SetActive(false);
    }
    /// <summary>
    /// Clears the temple index and the loaded effect so the next result starts fresh; during the
    /// extract-soul guide it points the guide at the factory window's close button.
    /// </summary>
    void OnDisable()
    {
        CurrentIndex_ = 0; 
        if(effect){
            GameObject.Destroy(effect);
            effect = null;
        }
        if (NoviceGuideUI.IsDoNoviceGuideAction((int)NoviceGuideUI.NoviceAction.EndExtractSoul))
        {
             NoviceGuideUI.SetGuideUI_static(Camera_, CloseBtn, "Close", SoulFactoryUI.instance_.gameObject, NoviceGuideUI.ArrowDir.RIGHT, false, ErrorCodes.GetText(ErrorCodes.ClickCloseBtnStr), true, null);
        } 
    }
    /// <summary>
    /// Updates the free-use text and the button layout for one temple, based on how many times that
    /// temple has been used.
    /// </summary>
    public void SoulTempleEnterCount(int tempindex, int count)
    {
        CurrentIndex_ = tempindex;

        SoulTempleBtnConfig btnconfig = Global.config.soul_temple.Btn[tempindex];

        int canUseCount = btnconfig.FreeCount;
        // Free uses never go below zero. With FreeCount 3 and count 1 the text is "2/3", the money
        // icon is hidden and the label is centred; with count 3 the text is "0/3", the money icon
        // is shown and the label is moved 15 units right.
        int free = canUseCount - count > 0 ? canUseCount - count : 0;
        freetext.text = string.Format("{0}/{1}", free, canUseCount);
        if (canUseCount - count > 0)
        {
            money.SetActive(false);
            BtnLabel.transform.localPosition = Vector3.zero;
        }
        else
        {
            money.SetActive(true);
            BtnLabel.transform.localPosition = new Vector3(15, 0, 0);
        }
        // Here the counter is shown only while free uses remain, unlike the item button, which
        // shows it whenever FreeCount is above zero.
        CountParent.SetActive(canUseCount > 0 && free>0);
    }
    /// <summary>
    /// Brings the buttons back once the animation is done and, during the extract-soul guide,
    /// points the guide at the confirm button.
    /// </summary>
    void Finish()
    {
        BtnParent.SetActive(true);
        if (NoviceGuideUI.IsDoNoviceGuideAction((int)NoviceGuideUI.NoviceAction.EndExtractSoul))
        {
            NoviceGuideUI.SetGuideUI_static(Camera_, SureBtn, "OKBtnClick", gameObject, NoviceGuideUI.ArrowDir.DOWN, false, ErrorCodes.GetText(ErrorCodes.ClickSureBtnStr), true, null);
        }
    }

    /// <summary>
    /// Repeats the last draw. Which kind is repeated follows the layout that is currently visible,
    /// and the money icon decides whether the cost has to be checked.
    /// </summary>
    void MoreBtnClick()
    {
        SoulTempleBtnConfig btnconfig = Global.config.soul_temple.Btn[CurrentIndex_];
		// Ten-draw path: it checks the ten-draw cost only when the money icon shows a paid draw,
		// asks for confirmation when edition_type is 2, and does not check the bag here.
		if (TenParent.activeInHierarchy) {// 10次
			if (money.activeInHierarchy) {
				if (!MainPlayer.Instance.AmountIsEnough (btnconfig.TenEvenPumpCost)) {
					GameMessgeUI.ShowAskRecharge();
					return;
				} else {	
					if (Global.edition_type == 2) {
						MainPlayer.Instance.CostAmountReconfirm (string.Empty, btnconfig.TenEvenPumpCost, (om) => {// 2代表越狱端
							if (om.ct_ == CommonMsgBoxUI.ClickType.First) {
								MainPlayer.Instance.ExtractSoul (CurrentIndex_ + 10);
							}
						});
					} else {
						MainPlayer.Instance.ExtractSoul (CurrentIndex_ + 10);
					}
				}
			} else {
				MainPlayer.Instance.ExtractSoul(CurrentIndex_ +10);
			}
			return;
		} 

  		// Single-draw path: it checks the funds for a paid draw, then the bag space, and only then
  		// sends the request.
  		if (money.activeInHierarchy && !MainPlayer.Instance.AmountIsEnough(btnconfig.CostAmount))
        {
            GameMessgeUI.ShowAskRecharge();
            return;
        }
        if (MainPlayer.Instance.CheckBagFull())
        {
			CommonMsgBoxUI.CreateCommonMsgBox ((om) => {
				if (om.ct_ == CommonMsgBoxUI.ClickType.First) {
					gameObject.SetActive(false);
					MainPlayerUI.OpenBagUI ();
				}
			}, 
                ErrorCodes.GetText(ErrorCodes.BAG_SORT) ,ErrorCodes.GetText(ErrorCodes.COMMON_NOT_ENOUGH_BAG_SPACE),
                ErrorCodes.GetText(ErrorCodes.BAG_SORT), 
			    ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL), 0, UIWidget.Pivot.Center);
            return;
        }
		if (money.activeInHierarchy && Global.edition_type == 2) {

			MainPlayer.Instance.CostAmountReconfirm(string.Empty, btnconfig.CostAmount, (om) => {// 2代表越狱端
                if (om.ct_ == CommonMsgBoxUI.ClickType.First)
                {  
					// The wait collider and the loading indicator stay on until the item button's
					// result handler switches them off.
					waitco_.enabled = true;
					GameMessgeUI.DoLoading(true,false);
                    MainPlayer.Instance.ExtractSoul(CurrentIndex_);
                }
            });
        }
        else
        {
			waitco_.enabled = true;
			GameMessgeUI.DoLoading(true,false);
            MainPlayer.Instance.ExtractSoul(CurrentIndex_);
        }
    }
    void OKBtnClick()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Shows a draw result. The button row stays hidden and its text and price are set for the kind
    /// of draw just made, one or ten.
    /// </summary>
    public void SoulTempleResult(int tempindex, List<int> refids)
    {
        CurrentIndex_ = tempindex;
        gameObject.SetActive(true);
        // EffectParent is passed as the load context so that the callback knows where to attach
        // the effect.
        XYSingleAssetLoader.AsyncLoad("res/effect/go_ui_eff_022.go",
           new AsyncLoadRequest.AsyncLoadCallBack(OnEffectLoad), EffectParent, false);

        SoulTempleEnterCount(tempindex, MainPlayer.Instance.GetSoulTempleCount(tempindex));
        BtnLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.CLICK_MORE_TIMES), XYIntegerToChinese.General.Execute(refids.Count));
        BtnParent.SetActive(false);
        SoulTempleBtnConfig btnconfig = Global.config.soul_temple.Btn[tempindex];
        // A result with exactly one id uses the single layout; any other count uses the ten-icon
        // layout.
        if (refids.Count == 1)
        {
            price.text = btnconfig.CostAmount.ToString();
            OneParent.SetActive(true);
            TenParent.SetActive(false);
            ItemReference itemref = Global.item_mgr.GetReference(refids[0]);
            if (itemref == null)
                return;
            One_icon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(itemref.IconFile));
            One_icon.spriteName = UIManager.GetUISprintname(itemref.IconFile);
            TweenReset(One_tp,One_tr);
        }
        else
        {
            price.text = btnconfig.TenEvenPumpCost.ToString();
            OneParent.SetActive(false);
            TenParent.SetActive(true);
            for (int i = 0; i < Ten_tps.Length; i++)
            {
                TweenReset(Ten_tps[i],Ten_trs[i]);
            }
            // Icons are filled in order of the ids; an id with no item reference stops the loop,
            // and later icons keep their previous sprites.
            for(int i = 0; i < refids.Count; i++)
            {
                ItemReference itemref = Global.item_mgr.GetReference(refids[i]);
                if (itemref == null)
                    return;
                Ten_Icons[i].atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(itemref.IconFile));
                Ten_Icons[i].spriteName = UIManager.GetUISprintname(itemref.IconFile);
            }
        }
    }

    /// <summary>
    /// Reveals the icons that TweenReset hid, which lets their tweens play, and then cancels any
    /// pending invoke of itself.
    /// </summary>
    void StartDoEffect()
    {
        if (OneParent.activeInHierarchy)
        {
            One_tp.gameObject.SetActive(true);
        }
        else
        {
            for (int i = 0; i < Ten_tps.Length; i++)
            {
                Ten_tps[i].gameObject.SetActive(true);
            }
        }
        CancelInvoke("StartDoEffect");
    }

    /// <summary>
    /// Replaces any previous effect with the newly loaded one, puts it on layer 11 under the
    /// context object with a neutral transform, and schedules the icon reveal.
    /// </summary>
    void OnEffectLoad(System.Object context, UnityEngine.Object res)
    {
        GameObject obj = context as GameObject;
        if (!res || !obj)
            return;
        if (effect)
        {
            GameObject.Destroy(effect);
            effect = null;
        }
        effect = res as GameObject;
        XYClientCommon.ChangeLayer(effect, 11);
        effect.transform.parent = obj.transform;
        effect.transform.localEulerAngles = Vector3.zero;
        effect.transform.localPosition = Vector3.zero;
        effect.transform.localScale = Vector3.one;
        Invoke("StartDoEffect", 0.5f);
    }
}
