/*
 * Fills one role slot on the select face; when its checkbox activates, it tells RoleSelectUI to
 * select the role at its remembered index and show its model.
 */
using UnityEngine;

public class SelectRoleItemUI : MonoBehaviour
{
	public UILabel name_;
	public UILabel level_;
	public UILabel occ_;
    public UISprite head_;
    public GameObject none;
    public GameObject role;
    public UISprite camp_;
    /// <summary>
    /// Stays -1 until a role has been set in this slot.
    /// </summary>
    int index = -1;
    /// <summary>
    /// Null shows the empty view and leaves index unchanged. A role in the slot matching
    /// Currentroleindex is checked and selected at once, so the starting choice shows its model.
    /// </summary>
    public void setRoleItem(ClientRole ro, int i)
    {
        if (ro == null)
        {
            none.SetActive(true);
            role.SetActive(false);
        }
        else
        {
            role.SetActive(true);
            none.SetActive(false);
            index = i;
            level_.text = string.Format(ErrorCodes.GetText(ErrorCodes.LEVEL), ro.Level);
            head_.spriteName = HeadUIname(ro.Occupation);
            name_.text =  ro.Name;
            occ_.text = RoleOccupation.ToString(ro.Occupation);
            if (index == RoleSelectUI.Currentroleindex)
            {
                UICheckbox check = gameObject.GetComponent<UICheckbox>();
                check.isChecked = true;
                OnActivate(true);
            }
            camp_.spriteName = ClientRole.CampUIname(ro.Camp);
            // The camp sprite is hidden when CampUIname gives an empty name.
            camp_.enabled = !string.IsNullOrEmpty(camp_.spriteName);

        }
    }
    public static string HeadUIname(int occupation)
    {
        switch (occupation)
        {
            case 0:
                return "head_haojie";
            case 1:
                return "head_yueling";
            case 2:
                return "head_tianji";
            default:
                return "(无)";
        }
    }

    void OnActivate(bool isActive)
    {
        if(isActive)
            RoleSelectUI.SetSelectRoleindex(index);
    }
}
