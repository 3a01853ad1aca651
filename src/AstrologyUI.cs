/*
 * Gates the astrology window behind player level: below level 34 a formatted prompt is shown
 * instead, otherwise the window opens through the coexistence check.
 */
using UnityEngine;

public class AstrologyUI : MonoBehaviour
{
    void Close()
    {
        gameObject.SetActive(false);
    }

    public static void ShowUI()
    {
        if (MainPlayer.Instance.Level < 34)
        {
            //点星图系统所需级别:34级
            GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.START_SOUL_PROMPT), 34));
        }
        else
        {
            WindowControl.ShowWindowWithCheckCoExist(97, true, true, true);
        }
    }
}
