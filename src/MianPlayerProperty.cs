/*
 * Fills the player property panel from MainPlayer.Instance and keeps it current. Awake writes
 * every label, then subscribes to soul changes and to a list of base-property change types, and
 * OnDestroy removes the same subscriptions. BasePropertyChanged rebuilds only the labels tied to
 * the changed type, while OnEnable redraws the level, honor, title, soul, group, official and exp
 * lines. HP, attack, defence, hit, dodge and crit appear both on the main face and on the
 * MoreProperty panel with the same string; the other stats appear only on the panel.
 */
using UnityEngine;
using Model;

public class MianPlayerProperty : MonoBehaviour
{
	public UILabel MPlevel;
	public UILabel MPocc;
	public UILabel MPTitle;
	public UILabel MPFightSoul;
	public UILabel MPGroupName;
	public UILabel MPOfficial;
	public UILabel MPhp;
	public UILabel MPatt;
	public UILabel MPdef;
	public UILabel MPhit;
	public UILabel MPdodge;
	public UILabel MPcrit;
	/// <summary>
	/// MPRandom mirrors one elemental attack label, chosen by occupation in SetRandomText.
	/// </summary>
	public UILabel MPRandom;
	//more
	public UILabel MPhp_more;
	public UILabel MPatt_more;
	public UILabel MPdef_more;
	public UILabel MPhit_more;
	public UILabel MPdodge_more;
	public UILabel MPcrit_more;
	public UILabel MPcritavo_more;
	public UILabel MPwindatt_more;
	public UILabel MPwindef_more;
	public UILabel MPfireatt_more;
	public UILabel MPfiredef_more;
	public UILabel MPthunderAtk_more;
	public UILabel MPthunderDef_more;

	public UILabel MPexp;

	public GameObject MoreProperty;

	/// <summary>
	/// Set in Awake so that OnEnable skips its refresh until the labels have been filled once.
	/// </summary>
	private bool _awaked = false;

	private void SetRandomText()
	{
		// Copies an already formatted _more label, so it must run after the elemental attack
		// labels are written: occupation 0 takes fire, 1 takes wind, and any other value takes
		// thunder. For occupation 1 with WindAtk 35, MPRandom shows the same text as
		// MPwindatt_more, ending in ":35".
		if (MainPlayer.Instance.Occupation == 0)
        	MPRandom.text = MPfireatt_more.text;		
    	else if (MainPlayer.Instance.Occupation == 1)
        	MPRandom.text = MPwindatt_more.text;
    	else
        	MPRandom.text = MPthunderAtk_more.text;
	}
	
	private void UpdateBaseProperty ()
	{
		MPlevel.text = ErrorCodes.GetTextFormat( ErrorCodes.COMMON_LEVEL_VALUE, MainPlayer.Instance.Level);
		MPocc.text = ErrorCodes.GetTextFormat( ErrorCodes.COMMON_HONOR_VALUE, MainPlayer.Instance.Honor);
		// Title 0 means no title and shows the COMMON_NONE text; any other id is looked up in
		// Global.title_mgr for its name.
		string titleName = MainPlayer.Instance.title == 0 ? ErrorCodes.GetText(ErrorCodes.COMMON_NONE) : Global.title_mgr.GetReference(MainPlayer.Instance.title).Name;
		MPTitle.text = ErrorCodes.GetTextFormat( ErrorCodes.COMMON_TITLE_NAME, titleName);

		// Without a main soul the line reads as none in white; otherwise the soul name is coloured
		// by its quality.
		if(MainPlayer.Instance.MainSoul == null)
		{
			MPFightSoul.text = ErrorCodes.GetTextFormat( ErrorCodes.COMMON_SOUL_NAME, ErrorCodes.GetText(ErrorCodes.COMMON_NONE));
			MPFightSoul.color = Color.white;
		}
		else
		{
			MPFightSoul.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_SOUL_NAME, MainPlayer.Instance.MainSoul.Prop.Name);
			MPFightSoul.color = ItemReference.GetColorByQuality( MainPlayer.Instance.MainSoul.Prop.Quality );
		}

		// Only a positive GroupSn counts as being in a group; zero or a negative value shows none.
		if (MainPlayer.Instance.GroupSn > 0)
		{
			MPGroupName.text = ErrorCodes.GetTextFormat( ErrorCodes.COMMON_GROUP_NAME, MainPlayer.Instance.GroupName);
		}
		else
		{
			MPGroupName.text = ErrorCodes.GetTextFormat( ErrorCodes.COMMON_GROUP_NAME, ErrorCodes.GetText(ErrorCodes.COMMON_NONE));
		}
		// The official line is always filled with the none text.
		MPOfficial.text = ErrorCodes.GetTextFormat( ErrorCodes.COMMON_OFFICIALS_NAME, ErrorCodes.GetText(ErrorCodes.COMMON_NONE) );
		// Exp is shown against the role's nextlevelexp, e.g. Exp 150 and nextlevelexp 400 give
		// "150/400".
		MPexp.text = ErrorCodes.GetTextFormat( ErrorCodes.COMMON_EXP_VALUE, string.Format("{0}/{1}",MainPlayer.Instance.Exp.ToString(),MainPlayer.Instance.RoleRef.nextlevelexp));         

	}

	void Awake()
	{
		_awaked = true;
		#region BaseProperty
		// Base lines are written first; the stat labels below use NGUI colour markup, with [-]
		// ending the coloured stat name before the value.
		UpdateBaseProperty();
		// HP shows current over maximum, e.g. Hp 80 and MaxHp 120 give ":80/120" after the
		// coloured name.
		MPhp_more.text = string.Format("[B9774B]{0}[-]:{1}/{2}", ErrorCodes.GetText(ErrorCodes.COMMON_LIFE), MainPlayer.Instance.Hp, MainPlayer.Instance.MaxHp );
		// The short main-face label copies the panel label so that both read the same.
		MPhp.text = MPhp_more.text;
		MPatt_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_ATK), MainPlayer.Instance.NormalAtk);
		MPatt.text = MPatt_more.text;
		MPdef_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_DEF), MainPlayer.Instance.NormalDef);
		MPdef.text = MPdef_more.text;
		MPhit_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_HIT), MainPlayer.Instance.Hit);
		MPhit.text = MPhit_more.text;
		MPdodge_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_DODGE), MainPlayer.Instance.Dodge );
		MPdodge.text = MPdodge_more.text;
		MPcrit_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_CIRT), MainPlayer.Instance.Crit );
		MPcrit.text = MPcrit_more.text;
		MPcritavo_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_CIRTMULTI), MainPlayer.Instance.CritAvoid );
		MPwindatt_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_WIND_ATK), MainPlayer.Instance.WindAtk );
		MPwindef_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_WIND_DEF), MainPlayer.Instance.WindDef );
		MPfireatt_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_FIRE_ATK), MainPlayer.Instance.FireAtk );
		MPfiredef_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_FIRE_DEF), MainPlayer.Instance.FireDef );
		MPthunderAtk_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_THUNDER_ATK), MainPlayer.Instance.ThunderAtk );
		MPthunderDef_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_THUNDER_DEF), MainPlayer.Instance.ThunderDef );

		// Must follow the elemental attack lines above, since it copies one of them.
		SetRandomText();

		MainPlayer.OnSoulChanged += OnSoulChange;
		// Keep this type list identical to the one passed to UnregBasePropertyHandler in
		// OnDestroy, so that every registration made here is removed there.
		MainPlayer.Instance.RegBasePropertyHandler(BasePropertyChanged
			, (int)CreatureStateDefine.SM_LEVEL
			, (int)CreatureStateDefine.SM_MAXHP
			, (int)CreatureStateDefine.SM_HP
			, (int)CreatureStateDefine.SM_DEF
			, (int)CreatureStateDefine.SM_ATK
			, (int)CreatureStateDefine.SM_HIT
			, (int)CreatureStateDefine.SM_DODGE
			, (int)CreatureStateDefine.SM_CRIT
			, (int)CreatureStateDefine.SM_CRITAVOID
			, (int)CreatureStateDefine.SM_WINDATT
			, (int)CreatureStateDefine.SM_WINDDEF
			, (int)CreatureStateDefine.SM_FIREATT
			, (int)CreatureStateDefine.SM_FIREDEF
			, (int)CreatureStateDefine.SM_THUNDERATT
			, (int)CreatureStateDefine.SM_THUNDERDEF
			, (int)CreatureStateDefine.SM_EXP
			, (int)CreatureStateDefine.SM_HONOR
			, (int)CreatureStateDefine.SM_TITLE
			);
		#endregion
	}

	void OnDestroy()
	{
		#region BaseProperty
		MainPlayer.Instance.UnregBasePropertyHandler(BasePropertyChanged
														, (int)CreatureStateDefine.SM_LEVEL
														, (int)CreatureStateDefine.SM_MAXHP
			                                            , (int)CreatureStateDefine.SM_HP
														, (int)CreatureStateDefine.SM_DEF
														, (int)CreatureStateDefine.SM_ATK
														, (int)CreatureStateDefine.SM_HIT
														, (int)CreatureStateDefine.SM_DODGE
														, (int)CreatureStateDefine.SM_CRIT
														, (int)CreatureStateDefine.SM_CRITAVOID
														, (int)CreatureStateDefine.SM_WINDATT
														, (int)CreatureStateDefine.SM_WINDDEF
														, (int)CreatureStateDefine.SM_FIREATT
														, (int)CreatureStateDefine.SM_FIREDEF
														, (int)CreatureStateDefine.SM_THUNDERATT
														, (int)CreatureStateDefine.SM_THUNDERDEF
			                                            , (int)CreatureStateDefine.SM_EXP
			                                            , (int)CreatureStateDefine.SM_HONOR
			                                            , (int)CreatureStateDefine.SM_TITLE
			);
		#endregion
		// Without this, the static soul event would keep calling OnSoulChange on a destroyed
		// component.
		MainPlayer.OnSoulChanged -= OnSoulChange;
	}

	void OnEnable()
	{
		if (_awaked == false)
			return;
		// Only the base lines refresh on enable; the stat labels stay current through
		// BasePropertyChanged, whose registration lasts from Awake to OnDestroy even while the
		// object is inactive.
		UpdateBaseProperty();
	}

	void OpenMorePropertyFace()
	{
		MoreProperty.SetActive(true);
	}

	void OpenBagUI()
	{
		MainPlayerUI.OpenBagUI();
	}

	void CloseMorePropertyFace()
	{
		MoreProperty.SetActive(false);
	}

	void OnSoulChange(int index1, int index2)
	{
		// Writes the bare soul name, or the none text in white, without the COMMON_SOUL_NAME
		// wrapper that UpdateBaseProperty uses; the colour follows the soul's quality.
		if(MainPlayer.Instance.MainSoul == null)
		{
			MPFightSoul.text = ErrorCodes.GetText(ErrorCodes.COMMON_NONE );
			MPFightSoul.color = Color.white;
		}
		else
		{
			MPFightSoul.text = MainPlayer.Instance.MainSoul.Prop.Name;
			MPFightSoul.color = ItemReference.GetColorByQuality( MainPlayer.Instance.MainSoul.Prop.Quality );
		}
	}

	void BasePropertyChanged(ClientRole cr, int stateType, object oldValue)
	{
		// Changes reported for any role other than MainPlayer.Instance are ignored.
		if (cr != MainPlayer.Instance)
			return;

		switch (stateType)
		{
			// Level, exp, honor and title all feed the base lines, so a change to any of them
			// redraws the whole base block.
			case (int)CreatureStateDefine.SM_LEVEL:
			case (int)CreatureStateDefine.SM_EXP:
			case (int)CreatureStateDefine.SM_HONOR:
			case (int)CreatureStateDefine.SM_TITLE:
				UpdateBaseProperty();
				break;
			// HP and max HP share one string that shows both values, so a change to either
			// rebuilds it.
			case (int)CreatureStateDefine.SM_MAXHP:
			case (int)CreatureStateDefine.SM_HP:
				// The chained assignment gives the main-face label and the panel label the same
				// string.
				MPhp.text =MPhp_more.text = string.Format("[B9774B]{0}[-]:{1}/{2}", ErrorCodes.GetText(ErrorCodes.COMMON_LIFE), MainPlayer.Instance.Hp, MainPlayer.Instance.MaxHp );
				break;
			case (int)CreatureStateDefine.SM_DEF:
				MPdef.text = MPdef_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_DEF), MainPlayer.Instance.NormalDef);
				break;
			case (int)CreatureStateDefine.SM_ATK:
				MPatt.text = MPatt_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_ATK), MainPlayer.Instance.NormalAtk);
				break;
			case (int)CreatureStateDefine.SM_HIT:
				MPhit.text = MPhit_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_HIT), MainPlayer.Instance.Hit);
				break;
			case (int)CreatureStateDefine.SM_DODGE:
				MPdodge.text = MPdodge_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_DODGE), MainPlayer.Instance.Dodge );
				break;
			case (int)CreatureStateDefine.SM_CRIT:
				MPcrit.text = MPcrit_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_CIRT), MainPlayer.Instance.Crit );
				break;
			// Crit avoid and all the elemental stats exist only on the panel, so only the _more
			// label changes.
			case (int)CreatureStateDefine.SM_CRITAVOID:
				MPcritavo_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_CIRTMULTI), MainPlayer.Instance.CritAvoid );
				break;
			case (int)CreatureStateDefine.SM_WINDATT:
				MPwindatt_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_WIND_ATK), MainPlayer.Instance.WindAtk );
				// Each elemental attack change re-runs SetRandomText, since MPRandom may be
				// showing this element's text; defence changes never affect it.
				SetRandomText();
				break;
			case (int)CreatureStateDefine.SM_WINDDEF:
				MPwindef_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_WIND_DEF), MainPlayer.Instance.WindDef );
				break;
			case (int)CreatureStateDefine.SM_FIREATT:
				MPfireatt_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_FIRE_ATK), MainPlayer.Instance.FireAtk );
				SetRandomText();
				break;
			case (int)CreatureStateDefine.SM_FIREDEF:
				MPfiredef_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_FIRE_DEF), MainPlayer.Instance.FireDef );
				break;
			case (int)CreatureStateDefine.SM_THUNDERATT:
				MPthunderAtk_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_THUNDER_ATK), MainPlayer.Instance.ThunderAtk );
				SetRandomText();
				break;
			case (int)CreatureStateDefine.SM_THUNDERDEF:
				MPthunderDef_more.text = string.Format("[B9774B]{0}[-]:{1}", ErrorCodes.GetText(ErrorCodes.COMMON_THUNDER_DEF), MainPlayer.Instance.ThunderDef );
				break;
		}
	}
}
