/*
 * Shows one role row on the save face and limits how many rows can be checked, asking RoleSelectUI
 * for the checked count whenever its checkbox turns on.
 */
using UnityEngine;

public class SaveRoleItemUI : MonoBehaviour
{
    public UILabel name_;
    public UILabel level_;
    public UILabel occ_;
    public UISprite head_;
    public UISprite camp_;
    public bool Active_ = false;
    public UICheckbox check;

    public ClientRole cr_;
    /// <summary>
    /// A null role only clears cr_; the labels keep the previous role's text.
    /// </summary>
    public void setRoleItem(ClientRole cr)
    {
        cr_ = cr;
        if (cr_ == null)
            return;
        level_.text = string.Format(ErrorCodes.GetText(ErrorCodes.LEVEL), cr_.Level);
        head_.spriteName = HeadUIname(cr_.Occupation);
        name_.text = cr_.Name;
        occ_.text = RoleOccupation.ToString(cr_.Occupation);
        camp_.spriteName = ClientRole.CampUIname(cr_.Camp);
    }
    public static string HeadUIname( int occupation)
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
    /// <summary>
    /// When the checked count goes past three, this check is undone and a prompt is shown.
    /// </summary>
    void OnActivate(bool isActive)
    {
        if (isActive && RoleSelectUI.instance_ && RoleSelectUI.instance_.GetSaveRoleCount() > 3)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.ONLY_SELECT_THREE_ROLE, false, 0, 40, 1.5f);
            check.isChecked = false;
            return;
        }
    }
    
}
