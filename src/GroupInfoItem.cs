/*
 * One row in a list of groups. SetInfo fills the labels and SetLoading shows a placeholder
 * instead. A press released without a vertical drag selects this row and deselects its siblings,
 * which stores the group's sn in GroupView.SelectGroupSn. Vertical drags are also forwarded by
 * SendMessage to a configured object.
 */
using System;
using UnityEngine;

public class GroupInfoItem : MonoBehaviour {
    public UILabel Name;
    public UILabel Level;
    public UILabel LeaderName;
    public UILabel MemberCount;
    public UILabel FightValue;

    public GameObject SelectedObject;
    public GameObject PropertyObject;
    public GameObject LoadingObject;

    private int groupSn = 0;
    private bool isDragged = false;
    public GameObject DragEventObject;
    public string EventFunctionName;

    public void SetInfo(GroupInfoData data) {
        PropertyObject.SetActive(true);
        LoadingObject.SetActive(false);

        groupSn = data.Sn;

        Name.text = data.Name;
        Level.text = string.Format("{0}", data.Level);
        LeaderName.text = data.LeaderName;
        int levelupNeed = 0;
        Boolean isHaveNext = false;
        GroupView.NextLevelNeedMoney(data.Level, out levelupNeed, out isHaveNext);
        // Shows the member count over the first value that NextLevelNeedMoney returns for the
        // group's level.
        MemberCount.text = string.Format("{0}/{1}", data.MemberCount, levelupNeed);
        FightValue.text = string.Format("{0}", data.FightValue);

        SelectedObject.SetActive(false);
    }

    public void SetLoading() {
        PropertyObject.SetActive(false);
        LoadingObject.SetActive(true);

        SelectedObject.SetActive(false);
    }

    public void SetSelected(bool ret) {
        // Returns when the state already matches, so the colors and GroupView.SelectGroupSn change
        // only on a real switch.
        if (SelectedObject.activeInHierarchy == ret) {
            return;
        }

        SelectedObject.SetActive(ret);

        Color c = new Color(1.0f, 0.30588236f, 0.0f);
        Color f = new Color(1.0f, 0.8862745f, 0.64705884f);
       
        Name.color = ret ? c : f;
        Level.color = ret ? c : f;
        LeaderName.color = ret ? c : f;
        MemberCount.color = ret ? c : f;
        FightValue.color = ret ? c : f;


        if (ret) {
            GroupView.SelectGroupSn = this.groupSn;
        }
    }

    void OnPress(bool isDown) {
        // Rows that are still loading ignore presses.
        if (LoadingObject.activeInHierarchy) {
            return;
        }

        if (isDown) {
            this.isDragged = false;
        } else {
            if (!isDragged) {
                // Walks every child of the parent and selects only this row; the walk stops at the
                // first child without a GroupInfoItem.
                for (int i = 0; i < this.gameObject.transform.parent.GetChildCount(); i++) {
                    Transform child = this.gameObject.transform.parent.GetChild(i);
                    if (child == null)
                        return;

                    GroupInfoItem item = child.gameObject.GetComponent<GroupInfoItem>();
                    if (item == null)
                        return;

                    item.SetSelected(item == this);
                }
            }
        }
    }

    void OnDrag(Vector2 delta) {
        // Only vertical movement beyond 1 unit either way counts as a drag, and each such event
        // sends the message again.
        if (delta.y > 1.0f || delta.y < -1.0f) {
            isDragged = true;

            if (DragEventObject != null && EventFunctionName != null) {
                DragEventObject.SendMessage(EventFunctionName);
            }
        }
    }
}
