/*
 * A popup of actions on the member whose sn is in GroupView.SelectMemberSn: view info, chat, add
 * friend, and, depending on the viewer's rights, hand over leadership, change post or kick. Each
 * handler looks the member up again by that sn, so it acts on whatever is selected at click time.
 * The popup has two containers, the action buttons and an appointment panel of four checkboxes.
 * OnHandleAppointment swaps to the panel and OnEnable swaps back. Kick and handover ask for
 * confirmation in a message box whose callback runs after this window has already closed.
 */
using UnityEngine;

public class GroupOperateMemberView : MonoBehaviour {
	private static GroupOperateMemberView instance_;
	public static GroupOperateMemberView Instance
    {
        get { return instance_; }
    }

    public UIGrid OpereteButtonContainer;
    
    public GameObject ButtonLookFor;
    public GameObject ButtonChat;
    public GameObject ButtonFriend;

    public GameObject ButtonDemise;
    public GameObject ButtonAppointment;
    public GameObject ButtomRepel;

    public GameObject AppointmentObject;
    public UICheckbox ViceLeaderBox;
    public UICheckbox RecruitedBox;
    public UICheckbox EliteBox;
    public UICheckbox MemberBox;

	void Awake() {
        instance_ = this;
	}

    void OnDestroy() {
        instance_ = null;
    }

    public static void OpenGroupOperateMemberView() {
        Debug.Log("OpenGroupOperateMemberView");
		WindowControl.ShowWindowWithCheckCoExist(WindowType.GROUP_OPERATE_MEMBER, false, true, true);
	}

    public void OnClose() {
        this.gameObject.SetActive(false);
    }

    void OnEnable() {
        // 被操作的成员
        GroupMemberData memberData = MainPlayer.Instance.GetGroupMemberBySn(GroupView.SelectMemberSn);
        // With no matching member the method returns before any reset, so the buttons keep the
        // state from their last opening.
        if (memberData == null) {
            return;
        }

        // Reset on every opening, since the appointment panel may have been left showing when the
        // window closed.
        AppointmentObject.SetActive(false);

        this.ButtonLookFor.SetActive(true);

        // open other view
        this.ButtonChat.SetActive(true);
        this.ButtonFriend.SetActive(true);

        // below display correspond to competence.
        this.ButtonDemise.SetActive(true);
        this.ButtonAppointment.SetActive(false);
        this.ButtomRepel.SetActive(false);

        if (!GroupMemberType.IsLeader(MainPlayer.Instance.GroupType))
        {
            // only leader have right to demise
            this.ButtonDemise.SetActive(false);
        }

        // Appointment and kick are shown to the leader, or to a viewer with competence acting on a
        // member without it; two members who both have competence cannot act on each other unless
        // the viewer is leader.
        if (GroupMemberType.IsLeader(MainPlayer.Instance.GroupType)
            || (GroupMemberType.IsHaveCompetence(MainPlayer.Instance.GroupType) && !GroupMemberType.IsHaveCompetence(memberData.Post)))
        {
            // can appointment and repel member
            this.ButtonAppointment.SetActive(true);
            this.ButtomRepel.SetActive(true);
        }


        this.OpereteButtonContainer.gameObject.SetActive(true);
        this.OpereteButtonContainer.Reposition();
    }

    // =================== the view containner is default object ========================

    void OnHandleLookFor() {
        GroupMemberData memberData = MainPlayer.Instance.GetGroupMemberBySn(GroupView.SelectMemberSn);
        if (memberData != null) {
            QueryPlayer.SendQuery(memberData.Sn);
        }

        this.OnClose();
    }

    void OnHandleChat() {
        GroupMemberData memberData = MainPlayer.Instance.GetGroupMemberBySn(GroupView.SelectMemberSn);
        if (memberData != null) {
            ChatUI.takePlayerToChat(memberData.Name);
        }
        
        this.OnClose();
    }

    void OnHandleFriend() {
        GroupMemberData memberData = MainPlayer.Instance.GetGroupMemberBySn(GroupView.SelectMemberSn);
        if (memberData != null) {
            MainPlayer.Instance.SendAddRelationMsg(memberData.Sn, memberData.Name, (byte)RelationType.FRIEND);
        }
        
        this.OnClose();
    }

    void OnHandleDemise() {
        GroupMemberData memberData = MainPlayer.Instance.GetGroupMemberBySn(GroupView.SelectMemberSn);
        if (memberData != null) {
            // The callback DemiseConfirm reads GroupView.SelectMemberSn when clicked, not the
            // member found here.
            CommonMsgBoxUI.CreateCommonMsgBox(DemiseConfirm, null,
                    string.Format(ErrorCodes.GetText(ErrorCodes.GROUP_DISMIS_CONFIRM), memberData.Name),
            ErrorCodes.GetText(ErrorCodes.COMMON_OK),
            ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL));
        }
        
        this.OnClose();
    }

    public void DemiseConfirm(CommonMsgBoxUI.CommonMsg cm)
    {
        if (cm.ct_ == CommonMsgBoxUI.ClickType.First)
        {
            // Handing over leadership is sent as an appointment of the member to LEADER, and only
            // after the first button is pressed.
            MainPlayer.Instance.GroupAppointment(GroupView.SelectMemberSn, (int)GroupMemberType.LEADER);
        }
    }

    // ================== hide default view container and show appointment container ===================
    void OnHandleAppointment() {
        this.OpereteButtonContainer.gameObject.SetActive(false);
        this.AppointmentObject.SetActive(true);

        GroupMemberData memberData = MainPlayer.Instance.GetGroupMemberBySn(GroupView.SelectMemberSn);
        if (memberData == null) {
            return;
        }

        // initialize the check box by competence
        if (memberData.Post == (int)GroupMemberType.MEMBER) {
            MemberBox.isChecked = true;
            ViceLeaderBox.isChecked = false;
            RecruitedBox.isChecked = false;
            EliteBox.isChecked = false;
        } else if (memberData.Post == (int)GroupMemberType.RECRUITED) {
            MemberBox.isChecked = false;
            ViceLeaderBox.isChecked = false;
            RecruitedBox.isChecked = true;
            EliteBox.isChecked = false;
        } else if (memberData.Post == (int)GroupMemberType.ELITE) {
            MemberBox.isChecked = false;
            ViceLeaderBox.isChecked = false;
            RecruitedBox.isChecked = false;
            EliteBox.isChecked = true;
        } else if (memberData.Post == (int)GroupMemberType.VICE_LEADER) {
            ViceLeaderBox.isChecked = true;
            MemberBox.isChecked = false;
            RecruitedBox.isChecked = false;
            EliteBox.isChecked = false;
        }
    }

    /// <summary>
    /// This handler does not look up the member; the kick uses whatever sn is current when the box
    /// is confirmed.
    /// </summary>
    void OnHandleRepel() {
        CommonMsgBoxUI.CreateCommonMsgBox(HandleRepelBox, 
            ErrorCodes.GetText(ErrorCodes.CREATE_GROUP_REPEL),
            ErrorCodes.GetText(ErrorCodes.CREATE_GROUP_REPEL_PROMPT), 
            ErrorCodes.GetText(ErrorCodes.COMMON_OK),
            ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL));

        this.OnClose();
    }

    public void HandleRepelBox(CommonMsgBoxUI.CommonMsg cm)
    {
        if (cm.ct_ == CommonMsgBoxUI.ClickType.First) {
            MainPlayer.Instance.GroupKickMember(GroupView.SelectMemberSn);
        }
    }

    // =================== default view containner controll ========================
    void OnPress(bool ret) {
        // Any press on this object closes the window on the press itself.
        this.OnClose();
    }

    // =================== appointment view controll ===========================
    void OnHandleConfirm() {
        GroupMemberData memberData = MainPlayer.Instance.GetGroupMemberBySn(GroupView.SelectMemberSn);
        if (memberData == null) {
            return;
        }

        // At most one change is sent: the first checked box, in the order vice leader, member,
        // recruited, elite, whose post differs from the current one. A checked box equal to the
        // current post sends nothing, for example a member with only the member box checked.
        if (memberData.Post != (int)GroupMemberType.VICE_LEADER && ViceLeaderBox.isChecked) {
            MainPlayer.Instance.GroupAppointment(GroupView.SelectMemberSn, (int)GroupMemberType.VICE_LEADER);
        } else if (memberData.Post != (int)GroupMemberType.MEMBER && MemberBox.isChecked) {
            MainPlayer.Instance.GroupAppointment(GroupView.SelectMemberSn, (int)GroupMemberType.MEMBER);
        } else if (memberData.Post != (int)GroupMemberType.RECRUITED && RecruitedBox.isChecked) {
            MainPlayer.Instance.GroupAppointment(GroupView.SelectMemberSn, (int)GroupMemberType.RECRUITED);
        } else if (memberData.Post != (int)GroupMemberType.ELITE && EliteBox.isChecked) {
            MainPlayer.Instance.GroupAppointment(GroupView.SelectMemberSn, (int)GroupMemberType.ELITE);
        }
        
        this.OnClose();
    }

    /// <summary>
    /// Each check handler clears the other three boxes, so they behave like radio buttons. The
    /// handlers act only when their own box becomes checked.
    /// </summary>
    void OnHandleCheckViceLeader(bool ret) {
        if (!ret) return;
        this.MemberBox.isChecked = false;
        this.RecruitedBox.isChecked = false;
        this.EliteBox.isChecked = false;
    }

    void OnHandleCheckRecruited(bool ret) {
        if (!ret) return;
        this.MemberBox.isChecked = false;
        this.ViceLeaderBox.isChecked = false;
        this.EliteBox.isChecked = false;
    }

    void OnHandleCheckElite(bool ret) {
        if (!ret) return;
        this.MemberBox.isChecked = false;
        this.ViceLeaderBox.isChecked = false;
        this.RecruitedBox.isChecked = false;
    }

    /// <summary>
    /// If no box ends up checked, OnHandleConfirm sends nothing and just closes.
    /// </summary>
    void OnHandleCheckMember(bool ret) {
        if (!ret) return;
        this.ViceLeaderBox.isChecked = false;
        this.RecruitedBox.isChecked = false;
        this.EliteBox.isChecked = false;
    }
}
