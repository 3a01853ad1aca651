/*
 * Lets the player pick one of the two other camps to declare war on. Start collects the camps from
 * 0 to 2 other than the player's own into camps. Each button hides the panel, stores its camp and
 * sends the declaration with a message built from the configured hint.
 */
using UnityEngine;
using ProtoBuf;

public class PanelDeclareWar : MonoBehaviour
{
    public UILabel contentLabel;
    public UILabel camp1Label;
    public UILabel camp2Label;
    int declareCamp;
    int[] camps = new int[2];

    void Start()
    {
        int index = 0;
        int count = 0;
        // Example: a player in camp 1 gets camps = {0, 2}, so the first button targets camp 0 and
        // the second targets camp 2.
        for (; index <= 2; ++index)
        {
            if (MainPlayer.Instance.Camp != index)
            {
                camps[count++] = index;
            }
        }
        camp1Label.text = GlobalFun.GetSpecielCampName(camps[0]);
        camp2Label.text = GlobalFun.GetSpecielCampName(camps[1]);
    }

    void Close()
    {
        gameObject.SetActive(false);
    }

    string GetDeclareMsg()
    {
        // The player's camp name fills {0} and the target camp name fills {1}, so declareCamp must
        // be set before this call, as both click handlers do.
        string msg = Global.config.client_strings.CountryDeclareWarHint;
        string camp = GlobalFun.GetSpecielCampName(MainPlayer.Instance.Camp);
        string camp2 = GlobalFun.GetSpecielCampName(declareCamp);
        msg = string.Format(msg, camp, camp2);
        return msg;
    }

    void Camp1Click()
    {
        Hide();
        declareCamp = camps[0];
        MainPlayer.Instance.CountryDeclareWar(declareCamp, GetDeclareMsg());
    }

    void Camp2Click()
    {
        Hide();
        declareCamp = camps[1];
        MainPlayer.Instance.CountryDeclareWar(declareCamp, GetDeclareMsg());
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
