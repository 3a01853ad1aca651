/*
 * Drives a Unity window for a repeatable quest tied to MainPlayer.curEmperorQuestID. It shows the
 * quest's description and targets, its star level, scaled rewards, remaining free refreshes and
 * remaining accepts, plus one of three button groups for the unaccepted, accepted and completed
 * states. OnEnable subscribes to MainPlayer quest events and base-property handlers and then fills
 * the sections; OnDisable removes the same subscriptions. curQuestReference_ is the shared state:
 * OnEnable and RefreshUI re-resolve it from curEmperorQuestID, and the update and click methods
 * read it. Button handlers check counts, prices and level against Global.config.emperor_config
 * before sending MsgPacket.Quest packets or MainPlayer requests.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class EmperorTaskUI : MonoBehaviour 
{
	public EmperorTaskUI instance_ = null;
	/// <summary>
	/// Quest definition for MainPlayer.curEmperorQuestID; null when the quest manager has no entry,
	/// and most handlers then return early.
	/// </summary>
	private QuestReference curQuestReference_ = null;
	public UILabel QuestDescribeLabel = null;                  /// 任务描述
	public UILabel QuestTargetLabel = null;                    /// 任务目标
	public UILabel MoneyAwardLabel = null;                     /// 金币奖励
	public UILabel ExpAwardLabel = null;                       /// 经验奖励
	public UILabel ReputationAwardLabel = null;				   /// 江湖历练
	public UILabel FreeRefreshLevelTitleLabel = null;		   /// 免费刷星标签
	public UILabel FreeRefreshLevelLabel = null;
	public UILabel AccpectTimesLabel = null;
	public List<UISprite> LevelStars = null;

	public UnityEngine.GameObject UnAccpetBtns = null;		   /// 未接任务按钮组
	public UnityEngine.GameObject AccpetBtns = null; 		   /// 已接任务按钮组
	public UnityEngine.GameObject CompleteBtns = null;		   /// 任务完成按钮组
	public UILabel UnAcceptRefreshMoneyLabel = null;           /// 未接任务刷星花费金额
	public UILabel UnAcceptCompleteMoneyLabel = null;          /// 未接任务立即完成花费金额
	public UILabel AcceptCompleteMoneyLabel = null;            /// 已接任务立即完成花费金额
	public UILabel UAcceptRefreshCompleteMoneyLabel = null;
	public UILabel AcceptRefreshCompleteMoneyLabel = null;
	public UILabel btnCompleteLabel = null;//任务已完成时的按钮文字
	public UILabel btnEmperorLabel = null;//任务未完成 自动寻路的文字
	public UILabel btnRefreshLabel = null;//刷新星数按钮文字

	void Awake()
	{
		instance_ = this;
	}

	void OnDestroy ()
	{
		instance_ = null;
	}

	void OnQuestSubmit(object sender, MainPlayer.QuestEventArgs args)
	{
		RefreshUI();
	}

	/// <summary>
	/// Switches to the accepted button group only for an accept of the quest shown here that the
	/// server reported with result 0; any other result leaves the buttons as they were.
	/// </summary>
	void OnAccpect(object sender, MainPlayer.QuestEventArgs args)
	{
		if(curQuestReference_ == null)
			return;
		if(args == null)
			return;
		if(args.QuestId != curQuestReference_.ID)
			return;
		if(args.ServerResult != 0)
			return;
		UpdateBtnsShow("Accpected");
	}

	void OnCancel(object sender, MainPlayer.QuestEventArgs args)
	{
		if(curQuestReference_ == null)
			return;
		if(args == null)
			return;
		if(args.QuestId != curQuestReference_.ID)
			return;
		RefreshUI();
	}

	/// <summary>
	/// A QuestId of -1 acts as a wildcard, so the task text is redrawn for any quest, not just the
	/// one shown.
	/// </summary>
	void OnQuestChange(object sender, MainPlayer.QuestEventArgs args)
	{
		if(curQuestReference_ == null)
			return;
		if(args == null)
			return;
		if((args.QuestId != curQuestReference_.ID) && (args.QuestId != -1))
			return;

		UpdateTaskInfo();
	}

	/// <summary>
	/// Property changes are ignored while the window is inactive; OnEnable redraws everything when
	/// it comes back.
	/// </summary>
	void OnBasePropertyChanged(ClientRole role, int type, object value)
	{
		if(this.gameObject.activeInHierarchy == false)
			return;
		if(type == 48)
		{
			UpdateFreeRefreshLevel();
		}
		else if(type == 45)
		{
			// Prompts only when the current level is above the value passed in. With Times of
			// length 5, level 4 gives 4 + 1 >= 5 and the max-level prompt; level 2 gives the
			// level-up prompt formatted with 3, a 1-based level.
			if(MainPlayer.Instance.curEmperorlevel > (int)value)
			{
				if(MainPlayer.Instance.curEmperorlevel + 1>= Global.config.emperor_config.Times.Length)
				{
					GameMessgeUI.ShowPrompt(ErrorCodes.EMPEROR_MAX_LEVEL);
				}
				else
				{
					GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.EMPEROR_LEVELUP_MSG),(MainPlayer.Instance.curEmperorlevel + 1)));
				}
			}
			UpdateLevelsUI();
			UpdateAward();
		}
		else if(type == 46)
		{
			UpdateEmperorAccpectTimes();
		}
		else if(type == 47)
		{
			RefreshUI();
		}
	}

	/// <summary>
	/// Subscribes before filling the labels, so changes that arrive while the window is open are
	/// not missed; every subscription here is undone in OnDisable.
	/// </summary>
	void OnEnable()
	{
		MainPlayer.OnQuestAcceptEvent += OnAccpect;
		MainPlayer.OnQuestCancelEvent += OnCancel;
		MainPlayer.OnQuestSubmitEvent += OnQuestSubmit;
		MainPlayer.OnQuestStatusChangeEvent += OnQuestChange;
		if(MainPlayer.Instance != null)
		{
			MainPlayer.Instance.RegBasePropertyHandler(OnBasePropertyChanged, 48);
			MainPlayer.Instance.RegBasePropertyHandler(OnBasePropertyChanged, 45);
			MainPlayer.Instance.RegBasePropertyHandler(OnBasePropertyChanged, 46);
		}
		curQuestReference_ = Global.quest_mgr.GetReference(MainPlayer.Instance.curEmperorQuestID);
		OnQuestChange(null, null);
		RefreshUI();
		this.UpdateFreeRefreshLevel();
		this.UpdateEmperorAccpectTimes();
		UpdateBtnsMoneyLabel();
	}

	void OnDisable()
	{
		MainPlayer.OnQuestAcceptEvent -= OnAccpect;
		MainPlayer.OnQuestCancelEvent -= OnCancel;
		MainPlayer.OnQuestSubmitEvent -= OnQuestSubmit;
		MainPlayer.OnQuestStatusChangeEvent -= OnQuestChange;
		MainPlayer.Instance.UnregBasePropertyHandler(OnBasePropertyChanged, 48);
		MainPlayer.Instance.UnregBasePropertyHandler(OnBasePropertyChanged, 45);
		MainPlayer.Instance.UnregBasePropertyHandler(OnBasePropertyChanged, 46);
	}

	/// <summary>
	/// 更新底部按钮列表显示
	/// </summary>
	/// <param name="states">States.3种状态[未接任务状态，已接任务状态，已完成状态]</param>
	void UpdateBtnsShow(string states)
	{
		switch(states)
		{
		case "UnAccpect":
			if(!UnAccpetBtns.gameObject.activeSelf)
			{
				UnAccpetBtns.gameObject.SetActive(true);
			}
			if(AccpetBtns.gameObject.activeSelf)
			{
				AccpetBtns.gameObject.SetActive(false);
			}
			if(CompleteBtns.gameObject.activeSelf)
			{
				CompleteBtns.gameObject.SetActive(false);
			}
			break;
		case "Accpected":
			if(UnAccpetBtns.gameObject.activeSelf)
			{
				UnAccpetBtns.gameObject.SetActive(false);
			}
			if(!AccpetBtns.gameObject.activeSelf)
			{
				AccpetBtns.gameObject.SetActive(true);
			}
			if(CompleteBtns.gameObject.activeSelf)
			{
				CompleteBtns.gameObject.SetActive(false);
			}
			break;
		case "Completed":
			if(UnAccpetBtns.gameObject.activeSelf)
			{
				UnAccpetBtns.gameObject.SetActive(false);
			}
			if(AccpetBtns.gameObject.activeSelf)
			{
				AccpetBtns.gameObject.SetActive(false);
			}
			if(!CompleteBtns.gameObject.activeSelf)
			{
				CompleteBtns.gameObject.SetActive(true);
			}
			break;
		}
	}
	
	/// <summary>
	/// 打开皇榜任务界面.
	/// </summary>
	public static void OpenEmperorTaskUI()
	{
		// Players below level 30 get a prompt formatted with 30 and the window is not opened.
		if(MainPlayer.Instance.Level < 30)
		{
			GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.EMPEROR_LEVEL_NOT_ENOUGH), 30));
			return;
		}
		WindowControl.ShowWindowWithCheckCoExist(WindowControl.ID.WND_EMPERORTASK,true,true,true);
	}

	/// <summary>
	/// 关闭窗口
	/// </summary>
	private void Close()
	{
		// Deactivating the GameObject runs OnDisable, which removes the event and property
		// handlers.
		this.gameObject.SetActive(false);
	}
	#region 底部按钮组

	private static Dictionary<string, int> buttonNameToSound = new Dictionary<string, int>
	{
		{"Close",			21},
		{"Button_Emperor",	2},
		{"Button_Refresh",	2},
		{"Button_Accpect",	2},
		{"Button_Cancel",	2},
		{"Button_Dispatch",	2},
		{"Button_Complete",	1}
	};

	private void AutomoveClick ()
	{
		if (this.curQuestReference_ == null)		return;
		NpcQuestUI.AutoMoveTo(this.curQuestReference_);
		// The window hides itself once auto-movement toward the quest target has started.
		this.gameObject.SetActive(false);
	}

	private void OnRefreshLevel ()
	{
		// Checks run in order: accept limit reached, star level already at the top of Times, then
		// cost. Refreshes are free until curRefreshEmperorQuestTimes reaches FreeRefreshStarCount;
		// after that the player needs at least RefreshStarPrice.
		if(MainPlayer.Instance.curEmperorTimes >= Global.config.emperor_config.EmperorCanAccpet)
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.TASK_EMPEROR_CANNOT_ACCPET);
			return;
		}
		if(MainPlayer.Instance.curEmperorlevel + 1 >= Global.config.emperor_config.Times.Length)
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.EMPEROR_MAX_LEVEL);
			return;
		}
		if(MainPlayer.Instance.curRefreshEmperorQuestTimes >= Global.config.emperor_config.FreeRefreshStarCount)
		{
			if(MainPlayer.Instance.amount < Global.config.emperor_config.RefreshStarPrice)
			{
				GameMessgeUI.ShowAskRecharge();
				return;
			}
			if (Global.edition_type == (int)Proto.EditionTypes.EDITION_TAIWAN)
			{
				///// 二次确认调用
				MainPlayer.Instance.CostAmountReconfirm(this.btnRefreshLabel.text, Global.config.emperor_config.RefreshStarPrice, delegate(CommonMsgBoxUI.CommonMsg om)
				{
					if (om.ct_ == CommonMsgBoxUI.ClickType.First)
					{
						// The using block disposes the packet right after Send.
						using (MsgPacket.Quest pkt = new MsgPacket.Quest(Proto.C2SQuest.Action.RefreshEmperorLevel))
						{
							pkt.Send();
						}
					}
				});
			}
			else
			{
				// 刷新星级
				using (MsgPacket.Quest pkt = new MsgPacket.Quest(Proto.C2SQuest.Action.RefreshEmperorLevel))
				{
					pkt.Send();
				}
			}
		}
		else
		{
			// 刷新星级
			using (MsgPacket.Quest pkt = new MsgPacket.Quest(Proto.C2SQuest.Action.RefreshEmperorLevel))
			{
				pkt.Send();
			}
		}
	}

	private void CompleteTaskRightNowClick ()
	{
		// At or past the accept limit, instant completion is still allowed for the last quest.
		// With EmperorCanAccpet 10 and curEmperorTimes 10 it proceeds if the quest is held, but
		// with 11, or with no held quest, it shows the prompt.
		if(MainPlayer.Instance.curEmperorTimes >= Global.config.emperor_config.EmperorCanAccpet)
		{
			// 检查是否是完成最后一个皇榜任务
			PlayerCurrentQuest pq = MainPlayer.Instance.GetCurrentQuest(curQuestReference_.QuestId);
			if(pq == null || MainPlayer.Instance.curEmperorTimes != Global.config.emperor_config.EmperorCanAccpet)
			{
				GameMessgeUI.ShowPrompt(ErrorCodes.TASK_EMPEROR_CANNOT_ACCPET);
				return;
			}
		}
		if(MainPlayer.Instance.amount < Global.config.emperor_config.CompleteRightNowPrice)
		{
			GameMessgeUI.ShowAskRecharge();
			return;
		}
		if (Global.edition_type == (int)Proto.EditionTypes.EDITION_TAIWAN)
		{
			///// 二次确认调用
			MainPlayer.Instance.CostAmountReconfirm(ErrorCodes.TASK_BTN_IMME_COMPLETE_LABEL, Global.config.emperor_config.CompleteRightNowPrice, delegate(CommonMsgBoxUI.CommonMsg om)
			{
				if (om.ct_ == CommonMsgBoxUI.ClickType.First)
				{
					using (MsgPacket.Quest pkt = new MsgPacket.Quest(Proto.C2SQuest.Action.CompleteEmperor))
					{
						// The packet carries both the quest id and the NPC id from config.
						pkt.SetQuestId(MainPlayer.Instance.curEmperorQuestID);
						pkt.SetNpcSN(Global.config.emperor_config.EmperorNpcId);
						pkt.Send();
					}
				}
			});
		}
		else
		{
			// 立即完成
			using (MsgPacket.Quest pkt = new MsgPacket.Quest(Proto.C2SQuest.Action.CompleteEmperor))
			{
				pkt.SetQuestId(MainPlayer.Instance.curEmperorQuestID);
				pkt.SetNpcSN(Global.config.emperor_config.EmperorNpcId);
				pkt.Send();
			}
		}
	}

	/// <summary>
	/// Same limit and confirmation flow as CompleteTaskRightNowClick, but priced by
	/// RefreshCompleteEmperorAmountCost and sent as RefreshCompleteEmpperor.
	/// </summary>
	private void RefreshCompleteTaskClick ()
	{
		if(MainPlayer.Instance.curEmperorTimes >= Global.config.emperor_config.EmperorCanAccpet)
		{
			// 检查是否是完成最后一个皇榜任务
			PlayerCurrentQuest pq = MainPlayer.Instance.GetCurrentQuest(curQuestReference_.QuestId);
			if(pq == null || MainPlayer.Instance.curEmperorTimes != Global.config.emperor_config.EmperorCanAccpet)
			{
				GameMessgeUI.ShowPrompt(ErrorCodes.TASK_EMPEROR_CANNOT_ACCPET);
				return;
			}
		}
		if(MainPlayer.Instance.amount < Global.config.emperor_config.RefreshCompleteEmperorAmountCost)
		{
			GameMessgeUI.ShowAskRecharge();
			return;
		}
		if (Global.edition_type == (int)Proto.EditionTypes.EDITION_TAIWAN)
		{
			///// 二次确认调用
			MainPlayer.Instance.CostAmountReconfirm(ErrorCodes.TASK_BTN_EMPEROR_COMPLETE_LABEL, Global.config.emperor_config.RefreshCompleteEmperorAmountCost, delegate(CommonMsgBoxUI.CommonMsg om)
			{
				if (om.ct_ == CommonMsgBoxUI.ClickType.First)
				{
					using (MsgPacket.Quest pkt = new MsgPacket.Quest(Proto.C2SQuest.Action.RefreshCompleteEmpperor))
					{
						pkt.SetQuestId(MainPlayer.Instance.curEmperorQuestID);
						pkt.SetNpcSN(Global.config.emperor_config.EmperorNpcId);
						pkt.Send();
					}
				}
			});
		}
		else
		{
			// 立即完成
			using (MsgPacket.Quest pkt = new MsgPacket.Quest(Proto.C2SQuest.Action.RefreshCompleteEmpperor))
			{
				pkt.SetQuestId(MainPlayer.Instance.curEmperorQuestID);
				pkt.SetNpcSN(Global.config.emperor_config.EmperorNpcId);
				pkt.Send();
			}
		}
	}
	
	private void AccpectTaskClick ()
	{
		// The accept request goes to MainPlayer; the button group changes only later, in
		// OnAccpect.
		if(MainPlayer.Instance.curEmperorTimes >= Global.config.emperor_config.EmperorCanAccpet)
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.TASK_EMPEROR_CANNOT_ACCPET);
			return;
		}
		MainPlayer.Instance.RequestQuestAccept(Global.config.emperor_config.EmperorNpcId, MainPlayer.Instance.curEmperorQuestID);
	}
		
	private void CancelQuestClick ()
	{
		if (this.curQuestReference_ == null)		return;
		// Opens a confirmation box whose message is formatted with the quest group text and the
		// quest name; the cancel request is sent from DoCancelQuestClick.
		CommonMsgBoxUI.CreateCommonMsgBox(DoCancelQuestClick, 
		                                  ErrorCodes.GetText(ErrorCodes.TASK_TASK_FONT), 
		                                  string.Format(ErrorCodes.GetText(ErrorCodes.TASK_IS_CANCEL_TASK), Quest.QuestGroupToString.Execute(this.curQuestReference_), this.curQuestReference_.Name), 
		                                  ErrorCodes.GetText(ErrorCodes.COMMON_OK), ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL), 
		                                  0, UIWidget.Pivot.Center);
	}
	
	private void DoCancelQuestClick (CommonMsgBoxUI.CommonMsg om) 
	{
		// Only the first (OK) button cancels; any other click closes the box without a request.
		if (om.ct_ == CommonMsgBoxUI.ClickType.First)
		{
			MainPlayer.Instance.RequestQuestCancel(this.curQuestReference_.ID);
		}
	}
	
	private void SubmitQuestClick ()
	{
		MainPlayer.Instance.RequestQuestSubmit(Global.config.emperor_config.EmperorNpcId, MainPlayer.Instance.curEmperorQuestID);
	}
	
	#endregion
	
	public void RefreshUI() 
	{
		// Re-resolves the quest from the player's current id. If no definition exists, it only
		// traces and returns, and the labels keep their earlier text.
		this.curQuestReference_ = Global.quest_mgr.GetReference(MainPlayer.Instance.curEmperorQuestID);
		if(this.curQuestReference_ == null)
		{
			// 找不到任务信息
			LOG.Trace("我擦，没有皇榜任务信息啊, {0}", MainPlayer.Instance.curEmperorQuestID);
			return;
		}
		
		UpdateTaskInfo();		/// 更新任务描述信息
		UpdateAward();			/// 更新任务奖励
	}

	/// <summary>
	/// The prices come straight from config, so these labels do not depend on the quest or on
	/// player state.
	/// </summary>
	public void UpdateBtnsMoneyLabel()
	{
		UnAcceptRefreshMoneyLabel.text = Global.config.emperor_config.RefreshStarPrice + "";
		UnAcceptCompleteMoneyLabel.text = Global.config.emperor_config.CompleteRightNowPrice + "";
		AcceptCompleteMoneyLabel.text = Global.config.emperor_config.CompleteRightNowPrice + "";
		UAcceptRefreshCompleteMoneyLabel.text = (Global.config.emperor_config.RefreshCompleteEmperorAmountCost).ToString();
		AcceptRefreshCompleteMoneyLabel.text = (Global.config.emperor_config.RefreshCompleteEmperorAmountCost).ToString();
	}

	public void UpdateAward()
	{
		if(this.curQuestReference_ == null)
		{
			MoneyAwardLabel.text = "0";
			ExpAwardLabel.text = "0";
			ReputationAwardLabel.text = "0";
			return;
		}
		float factor = 1f;
		// The multiplier is Times[level] / 10000, and a level outside Times gives 1. For example,
		// Times[2] = 15000 gives 1.5, so AwardMoney 333 shows (int)499.5 = 499, because the cast
		// truncates.
		if(MainPlayer.Instance.curEmperorlevel >=0 && MainPlayer.Instance.curEmperorlevel < Global.config.emperor_config.Times.Length)
		{
			factor = Global.config.emperor_config.Times[MainPlayer.Instance.curEmperorlevel] / 10000f;
		}
		int m = (int)(this.curQuestReference_.AwardMoney * factor);
		int e = (int)(this.curQuestReference_.AwardExp * factor);
		int r = (int)(this.curQuestReference_.AwardReputation * factor);
		MoneyAwardLabel.text = m.ToString();
		ExpAwardLabel.text = e.ToString();
		ReputationAwardLabel.text = r.ToString();
	}

	/// <summary>
	/// 更新免费刷新星级提示显示
	/// </summary>
	public void UpdateFreeRefreshLevel()
	{
		int curFreeLevelCount = MainPlayer.Instance.curRefreshEmperorQuestTimes;
		// With FreeRefreshStarCount 3 and 1 refresh used, the label shows "2/3". Once all are
		// used, the title is hidden and the count is cleared.
		if(curFreeLevelCount < Global.config.emperor_config.FreeRefreshStarCount)
		{
			if(!this.FreeRefreshLevelTitleLabel.enabled)
			{
				this.FreeRefreshLevelTitleLabel.enabled = true;
			}
			int residueFreeCount = Global.config.emperor_config.FreeRefreshStarCount - curFreeLevelCount;
			this.FreeRefreshLevelLabel.text = residueFreeCount + "/" + Global.config.emperor_config.FreeRefreshStarCount;
		}
		else
		{
			if(this.FreeRefreshLevelTitleLabel.enabled)
			{
				this.FreeRefreshLevelTitleLabel.enabled = false;
			}
			this.FreeRefreshLevelLabel.text = string.Empty;
		}
	}

	public void UpdateEmperorAccpectTimes()
	{
		// Shows the remaining accepts over the limit; for example, a limit of 10 with 4 accepted
		// gives "6/10".
		this.AccpectTimesLabel.text = (Global.config.emperor_config.EmperorCanAccpet - MainPlayer.Instance.curEmperorTimes).ToString()+"/"+Global.config.emperor_config.EmperorCanAccpet;
	}

	public void UpdateLevelsUI()
	{
		for(int i = 0; i < this.LevelStars.Count; i++)
		{
			// Stars at indices 0..curEmperorlevel turn red and the rest white, so level 2 colors
			// three stars and level -1 colors none.
			if(i <= MainPlayer.Instance.curEmperorlevel)
			{
				this.LevelStars[i].color = new Color(1f,0f,0f);
			}
			else
			{
				this.LevelStars[i].color = new Color(1f,1f,1f);
			}
		}
	}

	/// <summary>
	/// 更新任务信息
	/// </summary>
	private void UpdateTaskInfo()
	{
		if(this.curQuestReference_ == null)
		{
			this.QuestDescribeLabel.text = string.Empty;
			this.QuestTargetLabel.text = string.Empty;
			return;
		}
		this.QuestDescribeLabel.text = this.curQuestReference_.TaskDesc;
		this.UpdateLevelsUI();
		
		// The quest's end NPC is looked up first, and the configured quest NPC is used when that
		// lookup fails.
		RoleReference role = Global.role_mgr.GetReference(this.curQuestReference_.EndNpcTypeId);
		if (role == null)
		{
			role = Global.role_mgr.GetReference(Global.config.emperor_config.EmperorNpcId);
		}
		PlayerCurrentQuest pcq = MainPlayer.Instance.GetCurrentQuest(this.curQuestReference_.QuestId);
		
		this.QuestTargetLabel.text = string.Empty;		/// 任务目标
		if (pcq == null) //// 没领任务
		{
			List<string> condDesc_all = curQuestReference_.GetCompleteDesc(this.curQuestReference_);
			for (int k = 0; k < condDesc_all.Count; k++)
			{
				// An empty condition text becomes a "go talk to" line with the NPC name. This
				// assigns rather than appends, so any earlier condition lines are dropped.
				if (string.IsNullOrEmpty(condDesc_all[k]) && role != null)
				{
					this.QuestTargetLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.TASK_GO_TO_TALK), role.Name);
					this.QuestTargetLabel.text += "\n";
				}
				else
				{
					this.QuestTargetLabel.text += condDesc_all[k];
					this.QuestTargetLabel.text += "\n";
				}
			}
			UpdateBtnsShow("UnAccpect");
		}
		else ///有任务
		{
			List<QuestCompleteCondition.Base.CompleteDescInfo> condDesc = pcq.GetCompleteDesc();
			// A held quest picks its button group from its progress: completed, or no conditions
			// left, shows the completed group; otherwise the accepted group.
			if (pcq.WasCompleted) ///已经完成了
			{
				UpdateBtnsShow("Completed");
				for (int k = 0; k < condDesc.Count; k++)
				{
					// In the held-quest branches the newline comes before each condition, so the
					// label starts with a blank line unless a "go talk to" assignment replaces it.
					this.QuestTargetLabel.text += "\n";
					if (string.IsNullOrEmpty(condDesc[k].Text) && role != null)
					{
						this.QuestTargetLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.TASK_GO_TO_TALK), role.Name);
					}
					else
					{
						this.QuestTargetLabel.text += condDesc[k].Text;
					}
				}
			}
			else
			{
				// A held quest that is not marked completed but has no condition entries is
				// treated as ready to hand in, and its target becomes talking to the NPC.
				if (condDesc.Count == 0)
				{
					UpdateBtnsShow("Completed");
					this.QuestTargetLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.TASK_GO_TO_TALK), role.Name);
				}
				else
				{
					UpdateBtnsShow("Accpected");
					for (int k = 0; k < condDesc.Count; k++)
					{
						this.QuestTargetLabel.text += "\n";
						if (string.IsNullOrEmpty(condDesc[k].Text) && role != null)
						{
							this.QuestTargetLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.TASK_GO_TO_TALK), role.Name);
						}
						else
						{
							this.QuestTargetLabel.text += condDesc[k].Text;
						}
					}
				}
			}
		}
	}
}
