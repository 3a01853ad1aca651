/*
 * Lists pending group invites in a fixed set of item slots, refilled on each enable from
 * MainPlayer.Instance.GroupInviteInfo. Invites beyond the slot count are not shown, and unused
 * slots are hidden.
 */
using UnityEngine;

class GroupInviteView : MonoBehaviour {
	private static GroupInviteView instance_;
	public static GroupInviteView Instance
    {
        get { return instance_; }
    }

    public GroupInviteItem[] inviteItems = new GroupInviteItem[3];
    
    public static void OpenGroupInviteUI() {
		WindowControl.ShowWindowWithCheckCoExist(WindowType.GROUP_INVITE, true, true, true);
	}

    void Awake() {
        instance_ = this;
    }

    void OnDestroy() {
        instance_ = null;
    }

    void OnEnable() {
        for (int i = 0; i < this.inviteItems.Length; i++)
        {
            if (i < MainPlayer.Instance.GroupInviteInfo.Count)
            {
                this.inviteItems[i].SetInfo(MainPlayer.Instance.GroupInviteInfo[i]);
                this.inviteItems[i].gameObject.SetActive(true);
            }
            else
            {
                this.inviteItems[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Refuse takes no sn, so one call covers the whole list before the view closes.
    /// </summary>
    void OnHandleRefuse() {
        MainPlayer.Instance.GroupInviteRefuse();
        this.OnHandleClose();
    }

    public void OnHandleClose() {
        this.gameObject.SetActive(false);
    }
}
