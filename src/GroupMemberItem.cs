/*
 * One row of the group member list. SetInfo fills the labels and picks a color from the post and
 * online state, and setSelected switches between that color and a highlight. A press released
 * without a vertical drag selects this row, deselects its siblings and notifies Target. The
 * selected member's sn is stored in GroupView.SelectMemberSn, which the member-operation window
 * reads.
 */
using UnityEngine;

public class GroupMemberItem : MonoBehaviour {
    public UILabel Name;
    public UILabel Post;
    public UILabel Level;
    public UILabel Occupation;
    public UILabel FightValue;
    public UILabel Contribution;

    public GameObject SelectedObject;

    public GameObject Target;
    public string FunctionName;

    private int playerSn;
    private int playerPost;
    private bool isDragged = false;
    private bool isOnline;

    public void SetInfo(GroupMemberData data) {
        if (data == null)
        {
            return;
        }

        playerSn = data.Sn;
        
        string vne = string.Empty;
        if(data.VipLevel != 0) {
            // A nonzero VIP level is prefixed to the name; for example, level 3 and name X give
            // "[v3]X".
            vne = string.Format("[v{0}]", data.VipLevel);
        }
        vne += data.Name;
        this.Name.text = vne;
        this.playerPost = data.Post;
        this.isOnline = data.isOnline;
        this.Post.text = GroupMemberType.ToString(data.Post);
        this.Level.text = string.Format("{0}", data.Level);
        this.Occupation.text = RoleOccupation.ToString(data.Occupation);
        this.FightValue.text = data.FightValue.ToString();
        // Shows current contribution over total contribution.
        this.Contribution.text = data.Contribution.ToString() + "/" + data.TotalContibution.ToString();

       // if we are chair man, then we display like this
        Color c = new UnityEngine.Color(1.0f, 0.8862745f, 0.60784316f);

        // Post 2 is checked before the online state, so an offline member with post 2 still gets
        // the highlight color instead of gray.
        if(data.Post == 2)
        {
            c = new UnityEngine.Color(1.0f, 0.30588236f, 0.0f);
        }
        else if (data.isOnline == false)
        {
            c = new UnityEngine.Color(0.38039216f, 0.36862746f, 0.34901962f);
        }

        this.SelectedObject.SetActive(false);
        this.Name.color = c;
        this.Post.color = c;
        this.Level.color = c;
        this.Occupation.color = c;
        this.FightValue.color = c;
        this.Contribution.color = c;
    }

    public void setSelected(bool ret) {
        // Returns if the state is unchanged, so the colors and SelectMemberSn change only on a
        // real switch.
        if(SelectedObject.activeInHierarchy == ret) {
            return;
        }

        this.SelectedObject.SetActive(ret);

        Color c = new UnityEngine.Color(1.0f, 0.30588236f, 0.0f);

        Color d = new UnityEngine.Color(1.0f, 0.30588236f, 0.0f);

        Color b = new UnityEngine.Color(1.0f, 0.8862745f, 0.60784316f);

        if (this.isOnline == false)
        {
            b = new UnityEngine.Color(0.38039216f, 0.36862746f, 0.34901962f);
        }

        // A selected online row gets the highlight and a selected offline row gets gray. An
        // unselected row with post 2 gets the highlight, and any other unselected row gets the
        // normal color, or gray when offline.
        Color e = c;

        if (!ret)
        {
            if (this.playerPost == 2)
            {
                e = d;
            }
            else
            {
                e = b;
            }
        }
        else if (this.isOnline == false)
        {
            e = b;
        }
        
        this.Name.color = e;
        this.Post.color = e;
        this.Level.color = e;
        this.Occupation.color = e;
        this.FightValue.color = e;
        this.Contribution.color = e;

        if (ret) {
            GroupView.SelectMemberSn = this.playerSn;
        }
    }

    void OnPress(bool isDown) {
        if (isDown) {
            this.isDragged = false;
        } else {
            if (!this.isDragged) {
                // Every sibling is updated and only this row is selected; the loop stops at the
                // first child without a GroupMemberItem.
                for (int i = 0; i < this.gameObject.transform.parent.GetChildCount(); i++) {
                    Transform child = this.gameObject.transform.parent.GetChild(i);
                    if (child == null)
                        return;

                    GroupMemberItem item = child.gameObject.GetComponent<GroupMemberItem>();
                    if (item == null)
                        return;

                    item.setSelected(item == this);

                    if (item == this) {
                        if (this.Target != null) {
                            // Passes this item to FunctionName on Target, and DontRequireReceiver
                            // means no error is raised if nothing handles it.
                            this.Target.SendMessage(FunctionName, this, SendMessageOptions.DontRequireReceiver);
                        }
                    }
                }
            }
        }
    }

    void OnDrag(Vector2 delta) {
        // Vertical movement of 1 unit or less does not count, so a small jitter during a tap still
        // selects the row.
        if (delta.y > 1.0f || delta.y < -1.0f) {
            this.isDragged = true;
        }
    }

}
