/*
 * Drives the skill window. Awake picks the learnable-skill table for the player's occupation and
 * builds ListIndex_. That list holds one entry per learned skill found in the table, plus one per
 * table skill not yet learned. Each entry is matched by pos to a SkillSelectItem slot, which shows
 * its icon and level. The checked slot decides which entry the detail panel describes and which
 * skill the grow and study buttons act on. Static helpers reach the single live window through
 * Instance_.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoleSkillwindow : MonoBehaviour {
	public UIPanel inforPanel_;
	public UIPanel levelPanel_;
	public UIImageButton growButton_;

	private LearnSkill[] canLearnSkill_;
    private List<SkillListItem> ListIndex_ = new List<SkillListItem>();
	private static RoleSkillwindow Instance_;
	
	private ClientSkill[] skill_;
	public SkillSelectItem[] SkillSelectList_;

	private int occupa_;
	private int exchangeRace;
	
	public UILabel v_skillname_;
	public UILabel v_skilltype_;
	public UILabel v_skilldescr_;
	public UILabel v_skillpoint_;
	public UILabel v_skillnextlevel_;
	public UILabel v_skillcd_;
	public UISprite v_skill_icon_;
	public GameObject infor_obj_;
	public bool isDefaultSkill_;
	public GameObject HotBtnobj;
	public GameObject CloseBtn;

    void Awake()
    {
		Instance_ = this;
        occupa_ = MainPlayer.Instance.Occupation;
		skill_ = MainPlayer.Instance.GetSkillArray();
        // Only occupations 0, 1 and 2 have a table; any other value leaves canLearnSkill_ unset.
        switch (occupa_)
		{
	     case 0:
    	       canLearnSkill_ = Global.config.learn_skill.warrior;
    	       break;
	     case 1:
    	       canLearnSkill_ = Global.config.learn_skill.mage;
    	       break;
	     case 2:
    	       canLearnSkill_ = Global.config.learn_skill.warlock;
    	       break;
	     default :
		   break;
        }
       
	    InitList();
        UpdateList(false);
    }

	void InitList()
	{
		// Every slot starts hidden; UpdateList shows only the slots that match a listed skill.
		for(int i=0;i<SkillSelectList_.Length;i++)
		{
			SkillSelectList_[i].showGameObject(false);
			
		}
		
	}

	/// <summary>
	/// The argument is ignored; the live window always refreshes with update true, so the selected
	/// slot's details are redrawn too.
	/// </summary>
	public static void updatelist(bool update)
	{
        if (Instance_ != null)
		    Instance_.UpdateList(true);	
	}

	//学习的技能
	public void UpdateList(bool update)
	{

        // Rebuilds the list from scratch on each call, so entries never accumulate.
        ListIndex_.Clear();

		skill_ = MainPlayer.Instance.GetSkillArray();

		SkillListItem item;

		LearnSkill lskill;

		bool isFind = false;

		int refid = 0;
						
		// Index 0 of the skill array is skipped. Learned skills absent from the occupation table
		// are left out of the list.
		for (int i = 1; i < skill_.Length; ++i )
		{
			if (skill_[i] != null)
			{
				refid = skill_[i].refid;
				item = new SkillListItem();
				if (item != null)
				{
				    if( getLearnSkill(refid) == null )
				            continue;
                    item.pos = getLearnSkill(refid).PosIndex;
					item.isStudy = true;				
                    item.refid = refid;
                    item.level = skill_[i].level;

					ListIndex_.Add(item);
					SetIcon(item, getRef(refid),update);
				}
			}

		}
		// Second pass: each table skill not found among the learned ones is added as unlearned at
		// level 0. isFind is reset after each skill.
		for (int i=0;i<canLearnSkill_.Length;++i)
		{
			lskill = canLearnSkill_[i];
			for (int j = 1;j<skill_.Length;++j)
			{
				if (skill_[j] == null)
					continue;
				if (lskill.SkillRef == skill_[j].refid)
				{
					isFind = true;
					break;
				}
			}
			if (!isFind)
			{
			    item = new SkillListItem();
				item.isStudy = false;
				item.level = 0;
                item.refid = lskill.SkillRef;
				item.pos = lskill.PosIndex;       	
				item.needPoint = lskill.NeedPoint;
				
				ListIndex_.Add(item);
				SetIcon(item, getRef(item.refid),update);
            }
			isFind = false;
		}
	}
	private void SetIcon(SkillListItem item, SkillReference srf,bool isUpdate)
	{

		if (srf != null)
		{
			for (int i = 0; i < SkillSelectList_.Length; ++i )
			{
				// Only the first slot whose Pos equals the item's pos is updated. An item with no
				// matching slot changes nothing except, when updating, the detail panel.
				if ( item.pos == SkillSelectList_[i].Pos)
				{
					SkillSelectList_[i].showGameObject(true);
					SkillSelectList_[i].SetIcon(srf.Icon);
					// Below the first level's study level, the slot shows an invalid-skill text,
					// and IsCanLevelup keeps its previous value.
					if (MainPlayer.Instance.Level >= srf.level_effect[0].study_level)
					{
						SkillSelectList_[i].levelLabel_.text = item.level.ToString() + "/" + srf.level_effect.Length.ToString();;
						//判断是否可以升级
						if (MainPlayer.Instance.SkillPoint > 0 && item.level < srf.level_effect.Length)
						{
							SkillSelectList_[i].IsCanLevelup = true;
						}
						else
						{
							SkillSelectList_[i].IsCanLevelup = false;
						}
					}
					else
						SkillSelectList_[i].levelLabel_.text = ErrorCodes.GetText(ErrorCodes.SKILL_INVALIDE);
					if (item.isStudy)
					{
						SkillSelectList_[i].Icon.color = new Color(255, 255, 255);
					}
					else
					{
						SkillSelectList_[i].Icon.color = Color.gray;
					}
					break;
				}

			}
			if (isUpdate)
			{
				// During a refresh, the detail panel is redrawn only for the item in the checked
				// slot.
				if (isSelect(item.pos))
				{
					ShowInformation(item);
				}
			}

		}

	}
	void OnDisable()
	{
        if (Instance_ != null)
        {
            // On hide, the panels close and the first slot is checked. Position 1 is then shown,
            // so the window reopens on that skill.
            inforPanel_.gameObject.SetActive(false);
            levelPanel_.gameObject.SetActive(false);
            Instance_.SkillSelectList_[0].checkBox_.isChecked = true;
            ShowSkillInformation(1);
        }
	}

	void OnEnable()
	{
	    // Novice guide step 4 points an arrow at the grow button and routes the click to
	    // OnGrowClicked.
	    if (NoviceGuideUI.IsDoNoviceGuideAction(4))
        {
           NoviceGuideUI.SetGuideUI_static((SkillUI.instance_.GuiCamera as Component).camera,
                                    (growButton_ as Component).gameObject, "OnGrowClicked", this.gameObject,
                                    NoviceGuideUI.ArrowDir.DOWN, false, ErrorCodes.GetText(ErrorCodes.UpSkillStr), true, null);     
        }
		if( Instance_ != null )
		{
			if( !inforPanel_.gameObject.activeInHierarchy )
				inforPanel_.gameObject.SetActive(true);
			if( !levelPanel_.gameObject.activeInHierarchy )
				levelPanel_.gameObject.SetActive(true);
		}
	}
	void OnClicked( GameObject sender )
	{
		foreach ( SkillListItem item in ListIndex_ )
		{
			// Slot objects are named "skill" plus their position. Every list entry with that
			// position is shown in turn, so the last one wins.
			string pos = string.Format("skill{0}",item.pos);
            if (pos == sender.name)
            {
                ShowInformation(item);
            }
        }
    }

	public static void ShowSkillInformation(int pos)
	{
		if( Instance_ != null )
		{
			RepositionDesPanel();
			foreach ( SkillListItem item in Instance_.ListIndex_ )
			{
				if (item.pos == pos)
				{
					Instance_.ShowInformation(item);
					break;
				}
			}
				
		}
		
	}
	
	public static void RepositionDesPanel()
	{
		if (Instance_ != null )
		{
			// Puts the detail panel back at y -60 with its clip centre at 46 before showing a
			// skill.
			Vector3 trans = Instance_.inforPanel_.transform.localPosition;
			trans.y = -60;
			Instance_.inforPanel_.transform.localPosition = trans;
			
			Vector4 clipRange = Instance_.inforPanel_.clipRange;
			clipRange.y = 46;
			Instance_.inforPanel_.clipRange = clipRange;
		}
	}
	
	public static void DefaultShowSkillInfor()
	{
		if (!Instance_)
			return;
		Instance_.SkillSelectList_[0].checkBox_.isChecked = true;
		ShowSkillInformation(1);	
	}
	
	private void ShowInformation(SkillListItem item)
	{
	    // Four spaces, used as padding in the unlearned-skill text.
	    const string FORMAT = "    ";
		string str;
		bool isMax = false;
		int level = item.level;
		int length = 0;

		SkillReference srf = getRef(item.refid);
		if( srf == null )
			return;

		{
			length = srf.level_effect.Length;
		}

		// isMax is set when the level has reached the number of level entries. For example, 5
		// entries and level 5 means no next level.
		if (level >= length)
			isMax = true;
		
		v_skillname_.text = srf.Name + " ( Lv." + item.level.ToString() + " )";
		v_skill_icon_.spriteName = srf.Icon;

		if (srf.TriggerType == (int)EAbility.active)
			v_skilltype_.text = ErrorCodes.GetText(ErrorCodes.SKILL_ACTIVE_SKILL);
		else
			v_skilltype_.text = ErrorCodes.GetText(ErrorCodes.SKILL_PASSIVITY_SKILL);

		if (srf.TriggerType == (int)EAbility.active)
		{
            UnityEngine.MonoBehaviour.print(string.Format("### {0} {1} {2}", level, length, srf.level_effect.Length));
            // The cooldown index is the current level, clamped to the last entry: with 5 entries,
            // level 2 reads index 2 and level 5 reads index 4. cd is divided by 1000 and shown
            // with the seconds label.
            v_skillcd_.text = string.Format("[B9774B]{0}[-]" +
                                        "[FFE4C7]{1}{2}[-]",
                                        ErrorCodes.GetText(ErrorCodes.SKILL_COOL_DOWN_TIME),
                                        srf.level_effect[level >= length ? length-1 : level].cd / 1000.0f,
                                        ErrorCodes.GetText(ErrorCodes.COMMON_SECOND));
			// exchangeRace records whether infor_obj_ has been moved. Hiding the cooldown line
			// lifts the block by 22 and sets it to 1; showing the line again lowers the block by
			// 22 and sets it to 0, so the shift is never applied twice.
			if (!v_skillcd_.gameObject.activeInHierarchy)
			{
				v_skillcd_.gameObject.SetActive(true);
				if (exchangeRace == 1)
				{
					infor_obj_.transform.localPosition = new Vector3(infor_obj_.transform.localPosition.x,
						                                             infor_obj_.transform.localPosition.y-22,
                                                                     infor_obj_.transform.localPosition.z);
				}
				exchangeRace = 0;
			}
		}
		else
		{
			if (v_skillcd_.gameObject.activeInHierarchy)
			{
				v_skillcd_.gameObject.SetActive(false);
				if (exchangeRace == 0)
				{
					infor_obj_.transform.localPosition = new Vector3(infor_obj_.transform.localPosition.x,
						                                             infor_obj_.transform.localPosition.y+22,
                                                                     infor_obj_.transform.localPosition.z);
				}
				exchangeRace = 1;
			}
		}
		

		v_skilldescr_.text = string.Format("[B9774B]{0}[-]" +
			                               "\n\n[FFE4C7]{1}{2}[-]",
		                                    ErrorCodes.GetText(ErrorCodes.SKILL_SKILL_DESCIPT_INFO),
		                                    string.Empty,
		                                    srf.SkillDesc);
		
		
		
		// A learned skill's current effect comes from level_effect[level - 1]; level 1 reads index
		// 0.
		if (item.isStudy)
		{
			str = srf.EffectDesc;
			Tips.FixedDescript(ref str, srf.level_effect[level-1]);
            v_skilldescr_.text += string.Format("\n\n[B9774B]{0}[-]" +
                                                "\n\n[FFE4C7]{1}{2}[-]" +
                                                "\n",
                                                ErrorCodes.GetText(ErrorCodes.SKILL_CURRENT_EFFECT),
                                                string.Empty,
                                                str);
		}
		else
		{
            v_skilldescr_.text += string.Format("\n\n[B9774B]{0}[-]" +
                                                "{1}" +
                                                "\n\n[ff0000]{2}[-]" +
                                                "\n",
                                                ErrorCodes.GetText(ErrorCodes.SKILL_CURRENT_EFFECT),
                                                FORMAT,
                                                ErrorCodes.GetText(ErrorCodes.SKILL_NOT_STUDY_THE_SKILL));
		}
		
		// The next effect comes from level_effect[level], unless the skill is at max level.
		if (isMax)
			str = string.Format("[ff0000]{0}[-]",ErrorCodes.GetText(ErrorCodes.SKILL_LEVEL_IS_HIGHEST));
		else
		{
			str = srf.EffectDesc;
			Tips.FixedDescript(ref str, srf.level_effect[level]);
        }
        v_skilldescr_.text += string.Format("\n[B9774B]{0}[-]" +
                                            "\n\n{1}" +
                                            "[FFE4C7]{2}[-]",
                                            ErrorCodes.GetText(ErrorCodes.SKILL_NEXT_EFFECT),
                                            string.Empty,
                                            str);
		
		

		v_skillpoint_.color = new Color(255, 255, 255);
		// The text is the same in both branches; only the colour turns red when the player has no
		// skill points.
		if (MainPlayer.Instance.SkillPoint <= 0)
        {
            v_skillpoint_.text = string.Format("[B9774B]{0}[-]" +
                                            "[FFE4C7]{1}{2}[-]",
                                            ErrorCodes.GetText(ErrorCodes.SKILL_NEED_SKILL_POINT),
                                            1,
                                            ErrorCodes.GetText(ErrorCodes.COMMON_POINT));
            v_skillpoint_.color = new Color(255, 0, 0);
        }
		else
        {
            v_skillpoint_.text = string.Format("[B9774B]{0}[-]" +
                                            "[FFE4C7]{1}{2}[-]",
                                            ErrorCodes.GetText(ErrorCodes.SKILL_NEED_SKILL_POINT),
                                            1,
                                            ErrorCodes.GetText(ErrorCodes.COMMON_POINT));
		}

		v_skillnextlevel_.color = new Color(255, 255, 255);
		// The required role level uses the same clamped index as the cooldown. It turns red when
		// above the player's level.
		int skillLevel = srf.level_effect[level >= length ? length-1 : level].study_level;
		if (skillLevel > MainPlayer.Instance.Level)
		{
            v_skillnextlevel_.color = new Color(255, 0, 0);
		}
        v_skillnextlevel_.text = string.Format("[B9774B]{0}[-]" +
                                            "[FFE4C7]{1}{2}[-]",
                                            ErrorCodes.GetText(ErrorCodes.SKILL_NEED_ROLE_LEVEL),
                                            skillLevel,
                                            ErrorCodes.GetText(ErrorCodes.COMMON_LEVEL));

		CtrlButtonState(item);
		
	}
	
	 //升级技能
	 public static void AutoStudy()
	 {
		 if( null == Instance_ )
			 return;
			 
		// The copy from Instance_ is replaced at once by a fresh skill array.
		ClientSkill[] skill = Instance_.skill_;

		skill = MainPlayer.Instance.GetSkillArray();

		SkillListItem item;

		int refid = 0;

		// Calls LearnSkill for each learned skill from index 1 on that is listed in the occupation
		// table.
		for (int i = 1; i < skill.Length; ++i)
		{
			if (skill[i] != null)
			{
				refid = skill[i].refid;
				item = new SkillListItem();
				if (item != null)
				{
				    if( Instance_.getLearnSkill(refid) == null )
				            continue;
				    MainPlayer.Instance.LearnSkill(refid, Instance_.getRef(refid));
				}
			}

		}
	}	
	
	private void CtrlButtonState(SkillListItem item)
	{
		if (item == null)
			return;

		// The grow button is enabled only when the entry can level up, by the rules of
		// SkillListItem.IsCanLevelUp.
		growButton_.isEnabled = item.IsCanLevelUp;
    }
	//成长按钮
	private void OnGrowClicked()
    {
        // During guide step 4, the next arrow points at the close button.
        if (NoviceGuideUI.IsDoNoviceGuideAction(4))
        {

            NoviceGuideUI.SetGuideUI_static((SkillUI.instance_.GuiCamera as Component).camera,
                                     CloseBtn, "OnBtnClose", (SkillUI.instance_ as Component).gameObject,
                                     NoviceGuideUI.ArrowDir.RIGHT, false, ErrorCodes.GetText(ErrorCodes.ClickCloseBtnStr), true, null);

        }
	    int id;
		
        id = getSkillId();
        // Upgrades the checked slot's skill by one level. If no checked slot has a list entry,
        // getSkillId supplies the id.
        MainPlayer.Instance.SkillUpgrade(id,1);
	}

    //学习按钮
    private void OnStudyClicked()
	{
		int id;
		
        id = getSkillId();
        MainPlayer.Instance.LearnSkill(id, getRef(id));
		
	}
		
	private bool CheckLearnSkill(int skillId)
	{
		SkillReference srf = getRef(skillId);
		
		if (MainPlayer.Instance.SkillPoint < 1)
			return false;

		// Learning needs at least one skill point and a player level at or above the first level's
		// study level.
		if (MainPlayer.Instance.Level < srf.level_effect[0].study_level)
			return false;
		
		return true;
	}
	
	private bool CheckUpgradeSkill(int skillId)
	{
		SkillReference srf = getRef(skillId);
		ClientSkill cs;
		
		// Upgrading needs the skill to be known and at least one skill point. For active and
		// passive skills, the skill must also be below max level and the player must meet the next
		// level's study level. Any other trigger type passes once the point check succeeds.
		int index = MainPlayer.Instance.SkillGetIndex(skillId, true);
		if (index == -1)
		{
			return false;
		}		
		if (MainPlayer.Instance.SkillPoint < 1)
			return false;
		
		cs = MainPlayer.Instance.SkillGetByRefid(skillId, true);
		if (cs == null)
			return false;
		
		if (srf.TriggerType == (int)EAbility.active)
		{
			if (cs.level < cs.reference.level_effect.Length)
			{
			    if (MainPlayer.Instance.Level < srf.level_effect[cs.level].study_level)
				    return false;
			}
			else
				return false;
		}
		else if (srf.TriggerType == (int)EAbility.passive)
		{
			if (cs.level < cs.reference.level_effect.Length)
			{
			    if (MainPlayer.Instance.Level < srf.level_effect[cs.level].study_level)
				    return false;
			}
			else
				return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Scans the slots in order. For the first checked slot that has a list entry with the same
	/// pos, it returns that entry's refid. With nothing checked or an empty list, it returns 0.
	/// </summary>
	private int getSkillId()
	{
		int id = 0;
		
		for (int j = 0; j < SkillSelectList_.Length; ++j)
		{
			if (SkillSelectList_[j].checkBox_.isChecked == true)
			{
				for (int i = 0; i < ListIndex_.Count; ++i)
				{
					id = ListIndex_[i].refid;
					if (SkillSelectList_[j].Pos == ListIndex_[i].pos)
						return id;
				}
			}
		}
		
		return id;
	}
	
	private bool isSelect(int pos)
	{
		for (int i = 0; i < SkillSelectList_.Length; ++i)
		{
			if (SkillSelectList_[i].Pos == pos && SkillSelectList_[i].checkBox_.isChecked == true)
				return true;
		}
		return false;
	}
	
	private SkillReference getRef(int refid)
	{
		// Returns the manager's result, or null when it has no reference for the id.
		SkillReference srf = Global.sr_mgr.GetReference(refid);
		if (srf != null)
			return srf;
		
		return null;
			
	}
	private LearnSkill getLearnSkill(int refid)
	{
	
		// Linear search of the occupation table; null when refid is not in it or no table was
		// chosen.
		for (int i = 0; i < canLearnSkill_.Length; ++i)
		{
			if (canLearnSkill_[i].SkillRef == refid)
				return canLearnSkill_[i];
		}
		
		return null;
	}
}

class SkillListItem
{
    private int refid_;
    public int refid
    {
        get { return refid_; }
        set { refid_ = value; }
    }
	private int level_;
	public int level
	{
		get { return level_; }
		set { level_ = value; }
	}
	private int type_;
	public int type
	{
		get { return type_; }
		set { type_ = value; }
	}
	private bool isStudy_;
	public bool isStudy
	{
		get { return isStudy_; }
		set { isStudy_ = value; }
	}
	private int pos_;
	public int pos
	{
		get { return pos_; }
		set { pos_ = value; }
	}
	private int needPoint_;
	public int needPoint
	{
		get { return needPoint_; }
		set { needPoint_ = value; }
	}
	/// <summary>
	/// Computed on each read from current player state. It is false when the reference is missing,
	/// when there are no skill points, or at max level. It is also false when the player's level is
	/// below the study level of level_effect[level], the next level's entry.
	/// </summary>
	public bool IsCanLevelUp
	{
		get
		{
			SkillReference srf = Global.sr_mgr.GetReference(refid_);
			if (srf == null)
				return false;
			if (MainPlayer.Instance.SkillPoint <= 0 || level >= srf.level_effect.Length)
				return false;
			else if (MainPlayer.Instance.Level < srf.level_effect[level_].study_level)
				return false;
			else
				return true;
		}
	}
}
