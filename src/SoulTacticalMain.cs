/*
 * Runs a panel for four deploy positions, 0 to 3. Each row shows its level and the icon of its
 * bound soul, while the deploy held in currentSD_ also shows its cost, spirit progress and current
 * and next rate. Tab handlers choose currentSD_. UpdateDeploy redraws every row and then the
 * selected details; it runs on enable, on tab change, on base property changes and from
 * MainPlayer.OnUpdateDeployEvent. The upgrade and auto-deploy methods check locally and send
 * requests through MainPlayer, whose update event then redraws the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XYIntegerToChinese;
public class SoulTacticalMain : MonoBehaviour {
    public Transform spirit_bar;
    public float barlength;
    public UILabel[] steps;
    public UILabel spirit_Rate;
    public UILabel needmoney;
    public UILabel currentdesc;
    public UILabel nextdesc;
    public GameObject spirit_parent;
    public GameObject maxstep_parent_;
    public GameObject CloseBtn;
    public static SoulTacticalMain instance_;
    public SoulDeploy currentSD_;
	public Camera Camera_;
	public UITexture[] icons;
	public Collider[] colliders;

	public GameObject UpBtn;
    public GameObject AutoSoulDeployBtn;
	public GameObject SoulDeploy_QLBtn;
    void Awake()
    {
        // instance_ lets the asynchronous icon callback tell whether this panel still exists; it
        // is cleared in OnDestroy.
        instance_ = this;
		// barlength is the bar's full width at load and is treated as 100% spirit.
		barlength = spirit_bar.localScale.x;
    }

    void OnDestroy()
	{
		instance_ = null;
    }

	void OnActivateQL(bool isactive)
	{
		// Each of the four tab handlers acts only on activation and selects the deploy at its
		// fixed position 0 to 3. A null result still replaces currentSD_, which leaves the details
		// and the upgrade buttons inactive until another tab is chosen.
		if (isactive)
		{
			currentSD_ = MainPlayer.Instance.GetDeployByPos(0);
			if (currentSD_ != null)
			{
				UpdateDeploy(currentSD_, currentSD_.pos);
			}
		}
	}

	void OnActivateBH(bool isactive)
	{
		if (isactive)
		{
			currentSD_ = MainPlayer.Instance.GetDeployByPos(1);
			if (currentSD_ != null)
			{
				UpdateDeploy(currentSD_, currentSD_.pos);
			}
		}
	}

	void OnActivateZQ(bool isactive)
	{
		if (isactive)
		{
			currentSD_ = MainPlayer.Instance.GetDeployByPos(2);
			if (currentSD_ != null)
			{
				UpdateDeploy(currentSD_, currentSD_.pos);
			}
		}
	}
	
	void OnActivateXW(bool isactive)
	{
		if (isactive)
		{
			currentSD_ = MainPlayer.Instance.GetDeployByPos(3);
			if (currentSD_ != null)
			{
				UpdateDeploy(currentSD_, currentSD_.pos);
			}
		}
	}
	
	void BasePropertyChanged (ClientRole cr, int stateType, object oldValue)
	{
        // Registered for base property types 4 and 2. It redraws the selected deploy so that the
        // cost color and texts follow the player's current money.
        if(currentSD_ == null)
        {
            return;
        }

        UpdateDeploy(currentSD_, currentSD_.pos);
	}
    void OnEnable()
    {
        // Subscriptions here are removed in OnDisable with the same property type array, so the
        // panel only reacts while it is enabled.
        MainPlayer.OnUpdateDeployEvent += new Action<SoulDeploy, int, int, int>(UpdateDeploy);
        MainPlayer.Instance.RegBasePropertyHandler(BasePropertyChanged, new int[] { 4, 2 });
		for(int i = 0; i < 4; i++ ){
			UpdataDeployLevel( MainPlayer.Instance.GetDeployByPos(i), i );
			UpdataDeployIcon( MainPlayer.Instance.GetDeployByPos(i), i );
		}

        if (currentSD_ != null) {
            UpdateDeploy(currentSD_, currentSD_.pos);
		}

		// Guide action 14 is a chain: the first tab calls OpenSoulDeployGuide, that points at the
		// auto deploy button, and AutoSoulDeploy then points at the close button.
		if (NoviceGuideUI.IsDoNoviceGuideAction(14))
		{
			NoviceGuideUI.SetGuideUI_static(Camera_, SoulDeploy_QLBtn, "OpenSoulDeployGuide",  gameObject, NoviceGuideUI.ArrowDir.UP, false, ErrorCodes.GetText(ErrorCodes.ClickSoulDepleyStr),true, null);
		}
	}
	void OpenSoulDeployGuide()
	{
		if (NoviceGuideUI.IsDoNoviceGuideAction(14))
		{
			NoviceGuideUI.SetGuideUI_static(Camera_, AutoSoulDeployBtn, "AutoSoulDeploy",  gameObject, NoviceGuideUI.ArrowDir.RIGHT, false, ErrorCodes.GetText(ErrorCodes.ClickSoulDepleyFaceStr),true, null);
		}
	}
    void OnDisable()
    {
        MainPlayer.Instance.UnregBasePropertyHandler(BasePropertyChanged, new int[] { 4, 2 });
        MainPlayer.OnUpdateDeployEvent -= new Action<SoulDeploy, int, int, int>(UpdateDeploy);
    }

	void AddDeploy()
	{
        if (currentSD_ == null)
        {
            return;
        }
        // Money is checked before max level, so at max level with too little money the money
        // prompt is the one shown.
        if (MainPlayer.Instance.Money < currentSD_.Prop.CostMoney)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.COMMON_NOT_ENOUGH_MONEY, false, 0lu, 40, 1.5f);
            return;
        }
        
        if (MainPlayer.Instance.IsSoulDeployMaxLevel(currentSD_))
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.SOULDERPLOY_MAXLEVEL, false, 0lu, 40, 1.5f);
            return;
        }
        // Only the request is sent here; the panel changes when MainPlayer raises
        // OnUpdateDeployEvent.
        MainPlayer.Instance.SendSpiritDeploy(currentSD_.pos);
	}


    //自动升级战魂布阵
    void AutoAddDeploy()
    {
        // Uses the same checks as AddDeploy. MoneyToLevelAndCost returns a cost and outputs a
        // level for the player's current money, and both go into the confirmation text.
        if (currentSD_ == null)
        {
            return;
        }
        if (MainPlayer.Instance.Money < currentSD_.Prop.CostMoney)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.COMMON_NOT_ENOUGH_MONEY, false, 0lu, 40, 1.5f);
            return;
        }

        if (MainPlayer.Instance.IsSoulDeployMaxLevel(currentSD_))
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.SOULDERPLOY_MAXLEVEL, false, 0lu, 40, 1.5f);
            return;
        }
        int Level = 0;
        int Money = currentSD_.MoneyToLevelAndCost(MainPlayer.Instance.Money,out Level);

        // Only the first button sends the request. The lambda reads the currentSD_ field at click
        // time, not when the box was opened.
        CommonMsgBoxUI.CreateCommonMsgBox(om => {
            if (om.ct_ == CommonMsgBoxUI.ClickType.First)
            {
                MainPlayer.Instance.SendOneSpiritDeploy(currentSD_.pos);
            }
        },
            ErrorCodes.GetText(ErrorCodes.AUTO_SOULDEPLOY),
            string.Format(ErrorCodes.GetText(ErrorCodes.AUTO_SOULDEPLOY_NOTICE),
            Level, GetDeployStr(currentSD_), Money),
            ErrorCodes.GetText(ErrorCodes.AUTO_SOULDEPLOY),
            ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL), 0);
    }

	
    void UpdateDeploy(SoulDeploy sd, int pos, int leveloffset = 0, int spiritoffset = 0)
    {
		// All four rows are redrawn for any call. The details below update only when the event
		// concerns the selected deploy and pos is below 4.
		for( int i = 0; i < 4; i++ ){
			UpdataDeployLevel( MainPlayer.Instance.GetDeployByPos(i), i );
			UpdataDeployIcon( MainPlayer.Instance.GetDeployByPos(i), i );
		}
		if (sd == null || pos >= 4 || sd != currentSD_) return;
        if (leveloffset > 0)
        {
            GameMessgeUI.ShowGamePromptInfo(string.Format(ErrorCodes.GetText(ErrorCodes.LEVEL_UP_OK)), GameMessgeUI.EnumGamePromptType.EnumGamePromptType_MilitrayOrder, 1f);
        }
		needmoney.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_MONEY_VALUE, string.Format("{0}({1})", sd.Prop.CostMoney, MainPlayer.Instance.Money));
		needmoney.color = MainPlayer.Instance.Money >= sd.Prop.CostMoney ? Color.green : Color.red;
        if (spiritoffset > 0)
        {
            GameMessgeUI.ShowGamePromptInfo(string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_EXP) + "+{0}", spiritoffset), GameMessgeUI.EnumGamePromptType.EnumGamePromptType_MilitrayOrder, 1f);
        }
		spirit_Rate.text = string.Format("{0}/{1}", sd.spirit_value, sd.Prop.NextLevelSpirit);
		Vector3 tmp = spirit_bar.localScale;
		// With spirit_value 30, NextLevelSpirit 120 and barlength 200, the bar width is 50. A zero
		// width becomes 0.001, and the bar object is hidden while spirit_value is 0.
		float temp = (float)sd.spirit_value / (float)sd.Prop.NextLevelSpirit;
		tmp.x = barlength * temp;
        if (tmp.x == 0)
            tmp.x = 0.001f;
        spirit_bar.gameObject.SetActive(!(sd.spirit_value == 0));
        spirit_bar.localScale = tmp;
        currentdesc.text = string.Format(ErrorCodes.GetText(ErrorCodes.SOULDERPLOY_PROP), GetDeployStr(sd),sd.Prop.PropAddRate);
        // At max level, the spirit and next-step groups are hidden and nextdesc shows the
        // max-level text in red instead of the next rate.
        spirit_parent.SetActive(!MainPlayer.Instance.IsSoulDeployMaxLevel(sd));
        maxstep_parent_.SetActive(!MainPlayer.Instance.IsSoulDeployMaxLevel(sd));
        if (MainPlayer.Instance.IsSoulDeployMaxLevel(sd))
        {
            nextdesc.text = ErrorCodes.GetText(ErrorCodes.SOULDERPLOY_MAXLEVEL);
            nextdesc.color = Color.red;
        }
        else
        {
            nextdesc.color = UISpriteColor.Yellow;
            nextdesc.text = string.Format(ErrorCodes.GetText(ErrorCodes.SOULDERPLOY_PROP), GetDeployStr(sd), MainPlayer.Instance.GetNextSoulDeployReference(sd).PropAddRate);
        }
    }

    public string GetDeployStr(SoulDeploy sd)
    {
        // Positions 0, 1 and 2 get their own text, and every other position, including 3, falls
        // through to the last one.
        if (sd == null)
        {
            return string.Empty;
        } 
        else if (sd.pos == 0)
	  	{
			return ErrorCodes.GetText(ErrorCodes.SOULDERPLOY_QL);
		}
		else if (sd.pos == 1)
		{
			return ErrorCodes.GetText(ErrorCodes.SOULDERPLOY_BH);
		}
		else if (sd.pos == 2)
		{
			return ErrorCodes.GetText(ErrorCodes.SOULDERPLOY_ZQ);
		}
		return ErrorCodes.GetText(ErrorCodes.SOULDERPLOY_XW);
    }
	
	public static string GetDeployname( Soul soul )
	{
		// A null soul or a BindDeploy of -1 gives an empty name. Values 0, 1 and 2 map to their
		// own names, and any other value maps to the last name.
		if( soul == null || soul.BindDeploy == -1 ){
			return string.Empty;
		}else if( soul.BindDeploy == 0){
			return "T_qinglongzhen";
		}else if( soul.BindDeploy == 1){
			return "T_baihuzhen";
		}else if( soul.BindDeploy == 2){
			return "T_zhuquezhen";
		}else{
			return "T_xuanwuzhen";
		}
	}

	void UpdataDeployLevel(SoulDeploy sd,int pos)
	{
		// Positions 4 and up are skipped, because only four rows exist.
		if (pos >= 4)
			return;
		// A missing or level-0 deploy shows the opening level read from
		// Global.deploy_property[pos, 1] in color_9. Otherwise the level is passed through
		// XYIntegerToChinese.General.Execute into the step text.
		if (sd == null || sd.level <= 0)
		{
			steps[pos].text = string.Format(ErrorCodes.GetText(ErrorCodes.SOULDERPLOY_OPENLEVEL), Global.deploy_property[pos, 1].OpenLevel);
			steps[pos].color = UIManager.color_9;
		} 
        else
		{
		    LOG.Trace("Soul sd.level={0}",sd.level);
			steps[pos].text = string.Format(ErrorCodes.GetText(ErrorCodes.SOULDEPLOY_STEP), XYIntegerToChinese.General.Execute(sd.level));
			steps[pos].color = UIManager.color_E;
		}
    }

	void UpdataDeployIcon(SoulDeploy sd,int pos)
	{
		// pos is not range-checked here and must stay below the lengths of colliders and icons.
		// Both the collider and the icon start disabled, so a missing deploy leaves the row
		// unclickable and blank.
		colliders [pos].enabled = false;
		icons [pos].gameObject.SetActive (false);
	    if (sd == null) 
        {
	        return;
	    }
		colliders [pos].enabled = true;
	
        
		int deployPos = 0;
		Soul soul = MainPlayer.Instance.GetSoulBindDeploy(sd.pos, out deployPos);

	    // The icon stays hidden unless a bound soul with an icon path exists. Otherwise it is
	    // shown only once the asynchronous load delivers the texture to OnSoulheadLoad.
	    if (soul == null || string.IsNullOrEmpty(soul.Prop.IconPath))
		{
			return;
		}
		icons[pos].gameObject.SetActive(false);
        // The target UITexture is passed as the load context, so each callback writes to the row
        // it was started for.
        XYSingleAssetLoader.AsyncLoad(soul.Prop.IconPath, OnSoulheadLoad, icons[pos]);
	}
	
	
	void OnSoulheadLoad(object context, UnityEngine.Object res)
	{
		// A load that finishes after the panel is destroyed is discarded.
		if(!instance_)
		{
			return;
		}
		
        if(res && context != null)
        {
			UITexture icon = context as UITexture;
			icon.gameObject.SetActive(true);
			icon.mainTexture = res as Texture;
        }
		
	}
	void AutoSoulDeploy()
	{
        if (NoviceGuideUI.IsDoNoviceGuideAction(14))
        {
			NoviceGuideUI.SetGuideUI_static(Camera_, CloseBtn, "OnClick",  CloseBtn, NoviceGuideUI.ArrowDir.RIGHT, false, ErrorCodes.GetText(ErrorCodes.ClickCloseBtnStr),true, null);
        }

        

		List<Soul> soulList = MainPlayer.Instance.GetSubsoul();

        List<SoulDeploy> depolyList = MainPlayer.Instance.Getsouldeploy();

        // Needs more than one soul, at least one deploy and at least one sub soul; otherwise a
        // prompt is shown and nothing is sent.
        if (MainPlayer.Instance.GetSoulCount()<=1 || depolyList.Count == 0
            || soulList.Count == 0)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.ONLY_MAIN_SOUL, false, 0lu, 40, 1.5f);
            return;
        }
      
        // Deploys are paired in list order with the first non-null soul left in soulList. Each
        // paired soul is removed so it is used once. A request is sent only when that soul is not
        // already bound to that deploy. Example: with deploys at positions 0 to 3 and sub souls A
        // (bound to 1) and B, A is sent to 0 and B to 1, while 2 and 3 get none.
        for (int i = 0; i < depolyList.Count; i++)
        {
            SoulDeploy depoly = depolyList[i];
            if (depoly == null)
            {
                continue;
            }

             //穿上所有的副战魂
            for (int j = 0; j < soulList.Count; j++)
            {
                Soul soul = soulList[j];
                if (soul == null)
                {
                    continue;
                }
                if (soul.BindDeploy != depoly.pos )
                {
                   MainPlayer.Instance.SendDeploySoul( depoly.pos,
                    MainPlayer.Instance.GetSoulIndex(soul));
                
                }
                soulList.Remove(soul);
                break;
            }

        }

    }
}
