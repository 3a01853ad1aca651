/*
 * One invite row: SetInfo keeps the group sn and shows the inviter and group name, and agreeing
 * sends that sn through MainPlayer and closes the whole invite view.
 */
using UnityEngine;

class GroupInviteItem : MonoBehaviour {
	private static GroupInviteItem instance_;
    public static GroupInviteItem Instance
    {
        get { return instance_; }
    }

    int GroupSn; // 邀请帮派编号
    public UILabel InfoLabel; // 邀请信息

    public void SetInfo(GroupInviteData data) {
        if (data == null)
        {
            return;
        }

        this.GroupSn = data.GroupSn;
        this.InfoLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.GROUP_INVITE), data.GroupInviteName, data.GroupName);
    }

    void OnHandleAgree() {
        MainPlayer.Instance.GroupInviteAgree(GroupSn);
        GroupInviteView.Instance.OnHandleClose();
    }
}
