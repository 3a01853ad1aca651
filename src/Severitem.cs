/*
 * Displays one server entry in the login list and reports it to GameLoginUI.instance_ when clicked
 * or checked. setName fills the name, a new-server tag placed just right of the name, a load state
 * and a last-login tag. An entry with an empty name has all its tags blanked and is never
 * auto-selected.
 */
using UnityEngine;

public class Severitem : MonoBehaviour
{
	public UICheckbox check;
    public UILabel name_;
    public UILabel newsever_;
    public UILabel smooth_;
    public UILabel lastname_;
    ServerItem Server;
    public void setName(ServerItem s = null, int i = 0)
    {
        if (s == null)
            return;

        if (check)
            check.isChecked = false;
        Server = s;
        name_.text = s.Name;

        if (string.IsNullOrEmpty(s.Name))
        {
            if (newsever_)
                newsever_.text = string.Empty;
            if (smooth_)
                smooth_.text = string.Empty;
            if (lastname_)
                lastname_.text = string.Empty;
            return;
        }

        // The last used server is checked and selected immediately; when none is recorded, the
        // first entry is.
        if (s == GameLoginUI.instance_.LastServerItem ||
            (GameLoginUI.instance_.LastServerItem == null && i == 0))
        {
            if (check)
                check.isChecked = true;
            OnClick();
        }

        if (newsever_)
        {
            if (s.New)
            {
                newsever_.text = ErrorCodes.GetText(ErrorCodes.NEW_SEVER);
                Vector3 pos = name_.transform.localPosition;
                // The name label's width, measured within its parent, shifts the tag right by that
                // amount.
                float dx = NGUIMath.CalculateRelativeWidgetBounds(name_.transform.parent, name_.cachedTransform).size.x;
                pos.x += dx;
                newsever_.transform.localPosition = pos;
            }
            else
                newsever_.text = string.Empty;
        }
        if (smooth_)
            smooth_.text = s.State==0 ? ErrorCodes.GetText(ErrorCodes.SEVER_SMOOTH) : ErrorCodes.GetText(ErrorCodes.SEVER_HOT);

        if (lastname_)
            lastname_.text = (s == GameLoginUI.instance_.LastServerItem && !string.IsNullOrEmpty(s.Name)) ? ErrorCodes.GetText(ErrorCodes.LAST_LOGIN_SEVER) : string.Empty;

    }
	void OnActivate(bool isActive)
	{
        if (isActive && Server != null)
        {
            GameLoginUI.instance_.Setsever(Server);
        }
	}

    public void OnClick()
    {
        if (Server != null)
        {
            GameLoginUI.instance_.Setsever(Server);
        }
    }
}
