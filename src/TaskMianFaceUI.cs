/*
 * Drives a quest window with two tabs: quests the player has accepted and quests not yet accepted
 * (Missed). OnQuestChange rebuilds both lists from MainPlayer on every quest event, then
 * GotoDefaulttab picks a tab. settasktype selects entry 0 through setQuest and fills the quest
 * rows through UpdatePlayerQuest. setQuest sets quest_, which UpdateAward, updateTaskDescInfo,
 * CalculateTaskInfoPos and clear read to fill and lay out the detail panel and the button states.
 * Rows, award items and target labels are pooled: each pool starts with its scene template, grows
 * by cloning it, and hides surplus entries instead of destroying them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using JaldeLio;
using Quest;
using JaldeLio.Table;

public class TaskMianFaceUI : MonoBehaviour 
{
    /// <summary>
    /// Row index selected in the current tab; UpdatePlayerQuest checks the row at this index.
    /// </summary>
    int currentQuestindex = 0;
    public NpcAwardItemUI awarditem;
    /// <summary>
    /// Award pool, seeded with the template by Init and grown by CreateNpcQuestItemUI.
    /// </summary>
    List<NpcAwardItemUI> awarditem_list = new List<NpcAwardItemUI>(); 
    public PlayerQuestItemUI playquestitem;
    List<PlayerQuestItemUI> playquestitem_list = new List<PlayerQuestItemUI>();
    public UILabel questtargetinfo;
    public UILabel questname;
    public UILabel questdes;
    public Transform questdesbk;
    /// <summary>
    /// Element 0 is the template label and always holds the first target line; later elements are
    /// clones.
    /// </summary>
    List<UILabel> questtargetinfo_list = new List<UILabel>();
    /// <summary>
    /// Selected quest; null when the tab is empty or the index is out of range.
    /// </summary>
    private QuestReference quest_ = null;
    /// <summary>
    /// Captured when the confirmation dialog opens, so the answer applies to that quest even if the
    /// selection changes meanwhile.
    /// </summary>
    private QuestReference cancelQuest_ = null;
    public UIGrid playquestGrid_;
    public UIGrid awardgrid;
    public UIGrid TragetInfogrid;
    /// <summary>
    /// Dragging of the quest list is enabled only when there are more rows than this.
    /// </summary>
    public int maxquestItemCanDrag = 6;
    /// <summary>
    /// Detail-panel height limit; dragging starts above this plus a 10-unit margin.
    /// </summary>
    public int maxTaskInfoHeight = 417;
    public UIImageButton CancelQuest;
    public GameObject automove;
    public UILabel questDesTitle;
    public UILabel awardTitle;
    public UIDraggablePanel dragquestcontent_;
    public UIDraggablePanel dragInfocontent_;
    public Transform taskInfoTF;
    public Transform tasktargetTF;
    public Transform taskAwardTF;
    public UILabel Exp;
    public UILabel Money;
    /// <summary>
    /// Values double as indexes into QuestTypeCheck.
    /// </summary>
    public enum TaskType : int { ACCEPTED = 0, Missed};
    /// <summary>
    /// Static, so every instance shares it; SetTab writes it and Close resets it to ACCEPTED.
    /// </summary>
    public static TaskType tasktype = TaskType.ACCEPTED;
    UICamera GuiCamera;
    private readonly List<QuestReference> Acceptcontainer_ = new List<QuestReference> (10000);
    private readonly List<QuestReference> Missedcontainer_ = new List<QuestReference> (10000);
    /// <summary>
    /// One checkbox per tab, indexed by TaskType; GotoDefaulttab checks one and OnActivate reads
    /// back the first checked.
    /// </summary>
    public UICheckbox[] QuestTypeCheck = new UICheckbox[4];
    /// <summary>
    /// Init runs here, before OnEnable, so each pool already holds its template when the lists are
    /// first filled.
    /// </summary>
    private void Awake()
    {
        GuiCamera = gameObject.GetComponentInChildren<UICamera>();
        Init();
    }

    private void OnEnable()
    {
        // All four quest events share one handler; OnDisable removes them so a hidden window is
        // not refreshed.
        MainPlayer.OnQuestAcceptEvent += OnQuestChange;
        MainPlayer.OnQuestCancelEvent += OnQuestChange;
        MainPlayer.OnQuestSubmitEvent += OnQuestChange;
        MainPlayer.OnQuestStatusChangeEvent += OnQuestChange;
        // OnQuestChange already ends in GotoDefaulttab; the calls below run on the resulting
        // quest_, and GotoDefaulttab is repeated last.
        OnQuestChange();
        CalculateTaskInfoPos();
		clear ();
        GotoDefaulttab();
    }

    private void OnDisable()
    {
        MainPlayer.OnQuestAcceptEvent -= OnQuestChange;
        MainPlayer.OnQuestCancelEvent -= OnQuestChange;
        MainPlayer.OnQuestSubmitEvent -= OnQuestChange;
        MainPlayer.OnQuestStatusChangeEvent -= OnQuestChange;
    }


    void Init()
    {
        awarditem_list.Add(awarditem);
        playquestitem_list.Add(playquestitem);
        questtargetinfo_list.Add(questtargetinfo);
    }

	/// <summary>
	/// Cancel is greyed out for NoCancel quests and on the Missed tab; all detail buttons and
	/// titles are hidden when nothing is selected.
	/// </summary>
	void clear()
	{
		CancelQuest.isEnabled = (quest_ != null && !quest_.NoCancel && tasktype != TaskType.Missed);
		CancelQuest.gameObject.SetActive (quest_ != null);
		automove.SetActive (quest_ != null);
		questDesTitle.gameObject.SetActive (quest_ != null);
		awardTitle.gameObject.SetActive (quest_ != null);
	}
	
	/// <summary>
	/// Opens this window through WindowControl and returns its GameObject.
	/// </summary>
	static public GameObject OpenTaskMianFace()
	{
		return WindowControl.ShowWindowWithCheckCoExist (131, true, true, true);
	}
	
	/// <summary>
	/// Parameters default to null so the method can be called directly as well as from the events.
	/// The accepted list follows MainPlayer's sorted order, and unaccepted quests are added once
	/// each by reference.
	/// </summary>
	void OnQuestChange(object sender = null, MainPlayer.QuestEventArgs args = null)
	{
		Acceptcontainer_.Clear ();
		Missedcontainer_.Clear ();
		foreach (var group in MainPlayer.Instance.GetSortCurrentQuestList()) 
		{
			Acceptcontainer_.Add (group.Ref);       
		}
		
		var grouper = new QuestListGroupByMap (QuestListGroupByMap.Kind.Unaccepted, false);
		
		var infos = grouper.GetInfoList ();
		if (infos != null) {
			foreach (var info in infos) {
				// List.Contains is a linear scan, so this de-duplication grows quadratically with
				// the list length.
				if (this.Missedcontainer_.Contains (info.Ref)) {
					continue;
				}
				
				this.Missedcontainer_.Add (info.Ref);
			}
		}
        GotoDefaulttab();
    }
    /// <summary>
    /// Chooses ACCEPTED unless it is empty while Missed has entries: 0 accepted and 3 missed gives
    /// Missed, and both empty gives ACCEPTED.
    /// </summary>
    void GotoDefaulttab()
    {
        tasktype = TaskType.ACCEPTED;
        if (Acceptcontainer_.Count == 0 && Missedcontainer_.Count > 0)
        {
            tasktype = TaskType.Missed;
        }
        // The checkbox is set first because OnActivate reads the tab back from the checked state.
        QuestTypeCheck[(int)tasktype].isChecked = true;

        OnActivate(true);

    }
    /// <summary>
    /// Applies the first checked tab; when no checkbox is checked, nothing changes.
    /// </summary>
    void OnActivate(bool active)
    {
        if (active)
        {
            for (int i = 0; i < QuestTypeCheck.Length; ++i)
            {
                if (QuestTypeCheck[i].isChecked)
                {
                    settasktype(i);
                    break;
                }
            }
        }
    }
	
	/// <summary>
	/// Writes only the static field; GotoDefaulttab, called from OnEnable and OnQuestChange,
	/// reassigns it.
	/// </summary>
	static public void SetTab(TaskType index)
	{
		tasktype = index;
	}
    /// <summary>
    /// setQuest(0) selects the first quest of the new tab before its rows are rebuilt; only the two
    /// TaskType values fill a list.
    /// </summary>
    void settasktype(int index)
    {
        tasktype = (TaskType)index;
        setQuest(0);
        switch (tasktype)
        {
            case TaskType.ACCEPTED:
                UpdatePlayerQuest(Acceptcontainer_);
                break;
            case TaskType.Missed:
                UpdatePlayerQuest(Missedcontainer_);
                break;
        }
    }
    /// <summary>
    /// Also reached by name ("setQuest") from the quest rows with their row index. An index of -1
    /// or past the end gives null: with 3 quests, index 3 makes 3+1&gt;3 true.
    /// </summary>
    public void	setQuest(int index)
    {
        currentQuestindex = index;
        QuestReference q = null;
        switch (tasktype)
        {
            case TaskType.ACCEPTED:
                q = (index == -1 || index +1> Acceptcontainer_.Count) ? null : Acceptcontainer_[index];
                break;
            case TaskType.Missed:
                q = (index == -1 || index +1> Missedcontainer_.Count) ? null : Missedcontainer_[index];
                break;
        }

        quest_ = q;

        // The panels are filled before CalculateTaskInfoPos measures their bounds.
        UpdateAward();
        updateTaskDescInfo();
        CalculateTaskInfoPos();
		clear ();
    }

    /// <summary>
    /// Stacks the info, target and award blocks downwards, each placed at the previous block's y
    /// minus its height minus 6. For example, info at y 0 with height 100 puts target at -106, and
    /// a target height of 50 puts award at -162. Dragging is enabled when the rounded content
    /// height exceeds maxTaskInfoHeight + 10, which is 427 with the default.
    /// </summary>
    void CalculateTaskInfoPos()
    {
        if (quest_ == null)
        {
            taskInfoTF.gameObject.SetActive(false);
            tasktargetTF.gameObject.SetActive(false);
            taskAwardTF.gameObject.SetActive(false);
            return;
        }
        taskInfoTF.gameObject.SetActive(true);
        tasktargetTF.gameObject.SetActive(true);
        taskAwardTF.gameObject.SetActive(true);

        float posY = taskInfoTF.localPosition.y;
        posY -= (NGUIMath.CalculateRelativeWidgetBounds(taskInfoTF.parent, taskInfoTF).size.y + 6f);

        Vector3 pos = tasktargetTF.localPosition;
        pos.y = posY;
        tasktargetTF.localPosition = pos;

        posY = tasktargetTF.localPosition.y;
        posY -= (NGUIMath.CalculateRelativeWidgetBounds(tasktargetTF.parent, tasktargetTF).size.y + 6f);

        pos = taskAwardTF.localPosition;
        pos.y = posY;
        taskAwardTF.localPosition = pos;

        dragInfocontent_.Reset();
        float sizeY = NGUIMath.CalculateRelativeWidgetBounds(dragInfocontent_.transform.parent, dragInfocontent_.transform).size.y;
        dragInfocontent_.enabled = Mathf.RoundToInt(sizeY) > maxTaskInfoHeight + 10;
    }

    //更新奖励
    public void UpdateAward()
    {
        // Drops destroyed pool entries.
        for (int i = 0; i < awarditem_list.Count; i++)
        {
            // Unity's bool conversion is false for destroyed objects; i-- re-examines the slot
            // that shifted down after RemoveAt.
            if (!awarditem_list[i])
            {
                awarditem_list.RemoveAt(i--);
                continue;
            }
            // Every row is marked unused first; rows reused below are set true again and the rest
            // are hidden at the end.
            awarditem_list[i].active_ = false;
        }

        // Fills the exp and money labels and one award row per item of the selected quest, reusing
        // pooled rows before cloning new ones.
        ItemList items = new ItemList();
        int money = 0;
        int exp = 0;
        // With no quest, every row is hidden and both labels are cleared.
        if (quest_ == null) { awarditem_list.ForEach(a => a.gameObject.SetActive(false)); Exp.text = Money.text = string.Empty; return; }
        int j = 0;
        PlayerCurrentQuest.GetAwardFromQuestReference(quest_, items, out money, out exp);
        Exp.text = string.Empty;
        // A zero amount leaves its label empty.
        if (exp != 0)
        {
            Exp.text = string.Format(ErrorCodes.GetText(ErrorCodes.Task_Exp), exp);
        }
        Money.text = string.Empty;
        if (money != 0)
        {
            Money.text = string.Format(ErrorCodes.GetText(ErrorCodes.Task_Money), money);
        }
        foreach (JaldeLio.Table.ItemList.Entry entry in items)
        {
            if (entry.Equals(null)) continue;
            ItemReference item = Global.item_mgr.GetReference(entry.ItemId);
            // Reuses pooled row j when it exists, otherwise clones one; with 2 pooled rows and 3
            // items, the third is cloned.
            if (awarditem_list.Count >= j + 1)
            {
                awarditem_list[j].gameObject.SetActive(true);
                awarditem_list[j].setAward(item.IconFile, entry.Count, ItemReference.GetColorByQuality(item.Quality));
                awarditem_list[j].active_ = true;
            }
            else
            {
                CreateNpcQuestItemUI(awarditem_list, awarditem, item.IconFile, entry.Count, ItemReference.GetColorByQuality(item.Quality));
            }
            j++;
        }
        // Shows only rows marked in use during this pass.
        for (int i = 0; i < awarditem_list.Count; i++)
        {
            awarditem_list[i].gameObject.SetActive(awarditem_list[i].active_);
        }
        awardgrid.enabled = true;
        awardgrid.Reposition();
    }

    /// <summary>
    /// Clones the template under its own parent so the grid lays it out, copies its scale and adds
    /// it to the pool.
    /// </summary>
    private void CreateNpcQuestItemUI(List<NpcAwardItemUI> quests, NpcAwardItemUI item, string icon, int count, Color c)
    {
        GameObject obj2 = NGUITools.AddChild(item.transform.parent.gameObject, item.gameObject);
        NpcAwardItemUI uiitem = obj2.GetComponent<NpcAwardItemUI>();
        uiitem.active_ = true;
        uiitem.setAward(icon, count, c);
        uiitem.gameObject.SetActive(true);
        uiitem.transform.localScale = item.transform.localScale;
        quests.Add(uiitem);
    }

    /// <summary>
    /// Clears the name and description and hides cloned target labels (index 1 onward); label 0's
    /// visibility is left as it was until a current-quest record is found.
    /// </summary>
    void updateTaskDescInfo()
    {

        this.questname.text = string.Empty;
        this.questdes.text = string.Empty;
        for (int i = 1; i < questtargetinfo_list.Count; i++)
        {
            questtargetinfo_list[i].gameObject.SetActive(false);
        }

        if (quest_ == null)
        {
            return;
        }
        // Below the minimum level, the name also shows the required level in a second colour tag.
        if (MainPlayer.Instance.Level < quest_.MinPlayerLevel)
        {
            questname.text = string.Format("{0}【{1}】{2}{3}【{4}{5}】", "[eabb7d]",Quest.QuestGroupToString.Execute(quest_), quest_.Name, "[ff0000]", quest_.MinPlayerLevel,
                ErrorCodes.GetText(ErrorCodes.COMMON_LEVEL));
        }
        else
        {
            questname.text = string.Format("[{0}]【{1}】{2}", "eabb7d", Quest.QuestGroupToString.Execute(quest_), quest_.Name);
        }
        questname.pivot = UIWidget.Pivot.Left;
        Vector3 scl = questdesbk.localScale;
        // The background width follows the measured name width plus 10.
        scl.x = NGUIMath.CalculateRelativeWidgetBounds(questname.transform.parent, questname.transform).size.x + 10f;
        questdesbk.localScale = scl;
        questdes.text = quest_.TaskDesc;

        PlayerCurrentQuest pquest = MainPlayer.Instance.GetCurrentQuest(quest_.QuestId);
        // With no end NPC, target lines use the auto-submit text instead of naming an NPC.
        Table.RoleReference npc = Global.role_mgr.GetReference(quest_.EndNpcTypeId);
        if (npc == null)
        {
            questtargetinfo_list[0].text = ErrorCodes.GetText(ErrorCodes.TASK_AUTO_SUBMIT);
        }
        else
        {
            questtargetinfo_list[0].text = string.Format(ErrorCodes.GetText(ErrorCodes.TASK_GO_TO_TALK), npc.Name);
        }
        // Without a current-quest record, only label 0's text is set and the grid is not
        // repositioned.
        if (pquest == null) return;
        List<QuestCompleteCondition.Base.CompleteDescInfo> compList = pquest.GetCompleteDesc();
        questtargetinfo_list[0].gameObject.SetActive(true);
        // Three cases: completed shows the submit-to-NPC line, no conditions shows the talk-to-NPC
        // line, otherwise one label per condition.
        if (pquest.WasCompleted)
        {
            if (npc == null)
            {
                questtargetinfo_list[0].text = ErrorCodes.GetText(ErrorCodes.TASK_AUTO_SUBMIT);
            }
            else
            {
                questtargetinfo_list[0].text = string.Format(ErrorCodes.GetText(ErrorCodes.TASK_GO_SUMMIT_TASK), npc.Name);
            }
        }
        else if (compList.Count == 0)
        {
            if (npc == null)
            {
                questtargetinfo_list[0].text = ErrorCodes.GetText(ErrorCodes.TASK_AUTO_SUBMIT);
            }
            else
            {
                questtargetinfo_list[0].text = string.Format(ErrorCodes.GetText(ErrorCodes.TASK_GO_TO_TALK), npc.Name);
            }
        }
        else
        {
            for (int i = 0; i < compList.Count; i++)
            {
                UILabel info = null;
                // Reuses label i when pooled, otherwise clones the template and adds it to the
                // pool.
                if (questtargetinfo_list.Count >= i + 1)
                {
                    info = questtargetinfo_list[i];
                }
                else
                {
                    GameObject obj = NGUITools.AddChild(questtargetinfo.transform.parent.gameObject, questtargetinfo.gameObject);
                    info = obj.GetComponent<UILabel>();
                    info.transform.localScale = questtargetinfo.transform.localScale;
                    questtargetinfo_list.Add(info);
                }
                // A condition with empty text falls back to the NPC or auto-submit line.
                if (string.IsNullOrEmpty(compList[i].Text))
                {
                    if (npc == null)
                    {
                        info.text = ErrorCodes.GetText(ErrorCodes.TASK_AUTO_SUBMIT);
                    }
                    else
                    {
                        info.text = string.Format(ErrorCodes.GetText(ErrorCodes.TASK_GO_TO_TALK), npc.Name);
                    }
                }
                else
                {
                    info.text = compList[i].Text;
                }
                questtargetinfo_list[i].gameObject.SetActive(true);
            }
        }
        TragetInfogrid.Reposition();
    }

    /// <summary>
    /// Marks all rows unused, then binds one row per quest with this window and the "setQuest" name
    /// so a click selects that row index. Only the row at currentQuestindex is checked and
    /// activated, and unused rows are hidden afterwards.
    /// </summary>
    void UpdatePlayerQuest(List<QuestReference> container)
    {
        dragquestcontent_.Reset();
        for (int i = 0; i < playquestitem_list.Count; i++)
        {
            playquestitem_list[i].active_ = false;
        }
        for (int i = 0; i < container.Count; i++)
        {
            PlayerQuestItemUI uiitem = null;
            if (playquestitem_list.Count >= i + 1)
            {
                uiitem = playquestitem_list[i];
            }
            else
            {
                GameObject obj = NGUITools.AddChild(playquestitem.transform.parent.gameObject, playquestitem.gameObject);
                uiitem = obj.GetComponent<PlayerQuestItemUI>();
                uiitem.transform.localScale = playquestitem.transform.localScale;
                playquestitem_list.Add(uiitem);
            }

            uiitem.SetQuest(container[i], i, gameObject, "setQuest", container[i].Name, PlayerQuestItemUI.ItemType.Quest);
            uiitem.gameObject.SetActive(true);
            uiitem.active_ = true;
            UICheckbox c = uiitem.GetComponent<UICheckbox>();
            if (i == currentQuestindex)
            {
                c.isChecked = true;
                uiitem.OnActivate(true);
            }
            else
            {
                c.isChecked = false;
                uiitem.OnActivate(false);
            }
        }
        for (int i = 0; i < playquestitem_list.Count; i++)
        {
            playquestitem_list[i].gameObject.SetActive(playquestitem_list[i].active_);
        }
        playquestGrid_.Reposition();
        // With the default of 6, dragging starts at 7 quests.
        dragquestcontent_.enabled = (container.Count > maxquestItemCanDrag);
    }

    /// <summary>
    /// Hides the window and resets the shared tab to ACCEPTED for the next opening.
    /// </summary>
    void Close()
    {
        this.gameObject.SetActive(false);
        TaskMianFaceUI.tasktype = TaskMianFaceUI.TaskType.ACCEPTED;
    }

    /// <summary>
    /// Captures the quest and opens a confirmation dialog that answers through DoCancelQuestClick.
    /// </summary>
    void CancelQuestClick()
    {
        if (quest_ == null) return;
        cancelQuest_ = quest_;
        CommonMsgBoxUI.CreateCommonMsgBox(
            DoCancelQuestClick,
            ErrorCodes.GetText(ErrorCodes.TASK_TASK_FONT),
            string.Format(ErrorCodes.GetText(ErrorCodes.TASK_IS_CANCEL_TASK), Quest.QuestGroupToString.Execute(quest_), quest_.Name),
            ErrorCodes.GetText(ErrorCodes.COMMON_OK),
            ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL),
                0,
            UIWidget.Pivot.Center);
    }

    void DoCancelQuestClick(CommonMsgBoxUI.CommonMsg om)
    {
        // Only the First button sends the cancel request; cancelQuest_ is cleared whichever button
        // is pressed.
        if (om.ct_ == CommonMsgBoxUI.ClickType.First && cancelQuest_ != null)
        {
            MainPlayer.Instance.RequestQuestCancel(cancelQuest_.ID);
        }
        cancelQuest_ = null;
    }

    /// <summary>
    /// Accepted quests refresh the main quest list and auto-move through NpcQuestUI; missed quests
    /// move to the start NPC's position from MapRolePositionTable. The window closes in both cases.
    /// </summary>
    void AutomoveClick()
    {
        if (quest_ == null) return;
        if (tasktype != TaskType.Missed)
        {
            if (MianFaceUI.instance_)
            {
                MianFaceUI.instance_.UpdateQuestList(quest_, true);
            }
            NpcQuestUI.AutoMoveTo(quest_);
        }
        else
        {
            MapAndPos rolepos;
            MapRolePositionTable.GetRolePositionIfInSingleMap(quest_.StartNpcTypeId, out rolepos);
            AutoMove.GotoNpc(rolepos.MapId, quest_.StartNpcTypeId, false);
        }
        Close();
    }
}
