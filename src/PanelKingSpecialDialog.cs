/*
 * One confirmation dialog serves all of the king's special actions. Show stores the action kind in
 * a static field and opens the dialog only for the king; anyone else gets a prompt. OnEnable picks
 * layout style2 for ForbidSpeak and style1 for the other actions, and fills the prompts and
 * remaining counts from the configured maxima minus per-type counts. SureClick checks the count
 * again, sends the request, and on success closes the country UI and plays an effect, or prompts
 * when no uses remain; the dialog closes in every case.
 */
using UnityEngine;
using Module.UICtrl;

public class PanelKingSpecialDialog : MonoBehaviour
{
    public UILabel titleLabel;
    public UILabel content1Label;
    public UILabel content2Label;
    public UILabel forbidLabel;
    public UILabel remainLabel;
    public UIInput input;
    public GameObject style1;
    public GameObject style2;
    /// <summary>
    /// The field is static, so the kind chosen by Show is what OnEnable and SureClick read. Show
    /// sets it before activating the dialog, which triggers OnEnable.
    /// </summary>
    static KingSpecialEnum _kingSpecialEnum;

    void Start()
    {
        // The title uses the gift-title text whatever the action kind.
        titleLabel.text = ErrorCodes.GetText(ErrorCodes.COUNTRY_KING_SEND_GIFT_TITLE);
    }

    void OnEnable()
    {
        if (_kingSpecialEnum == KingSpecialEnum.ForbidSpeak)
        {
            style1.SetActive(false);
            style2.SetActive(true);
        }
        else
        {
            style1.SetActive(true);
            style2.SetActive(false);
        }
        switch (_kingSpecialEnum)
        {
            case KingSpecialEnum.SendGift:
                content1Label.text = ErrorCodes.GetText(ErrorCodes.COUNTRY_KING_SEND_GIFT_PROMPT);
                // Each counted action reads its own count type: 3 for gifts, 6 for tasks, 4 for
                // border alerts and 2 for muting. The remaining count is the maximum minus the
                // count, so a maximum of 5 with 2 used shows 3.
                int curCount = MainPlayer.Instance.GetCountryEnterCount(3);
                int remainCount = MiscCountryConfig.SendGiftMaxCount - curCount;
                content2Label.text = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_KING_SEND_GIFT_REMAIN_TIMES, remainCount, MiscCountryConfig.SendGiftMaxCount);
                break;
            case KingSpecialEnum.PublishTask:
                content1Label.text = ErrorCodes.GetText(ErrorCodes.COUNTRY_KING_SEND_TASK_PROMPT);
                curCount = MainPlayer.Instance.GetCountryEnterCount(6);
                remainCount = MiscCountryConfig.PublishTaskMaxCount - curCount;
                content2Label.text = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_KING_SEND_GIFT_REMAIN_TIMES, remainCount, MiscCountryConfig.PublishTaskMaxCount);
                break;
            case KingSpecialEnum.KingApprid:
                content1Label.text = ErrorCodes.GetText(ErrorCodes.COUNTRY_KING_CLOTHES_PROMPT);
                // The attire action has no use count, so the second line is blanked.
                content2Label.text = string.Empty;
                break;
            case KingSpecialEnum.BorderAlert:
                content1Label.text = ErrorCodes.GetText(ErrorCodes.COUNTRY_KING_BORDER_ALERT_PROMPT);
                curCount = MainPlayer.Instance.GetCountryEnterCount(4);
                remainCount = MiscCountryConfig.BorderAlertMaxCount - curCount;
                content2Label.text = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_KING_SEND_GIFT_REMAIN_TIMES, remainCount, MiscCountryConfig.BorderAlertMaxCount);
                break;
            case KingSpecialEnum.ForbidSpeak:
                // ForbidSpeak writes to the style2 labels and puts preset text into the input
                // field.
                forbidLabel.text = ErrorCodes.GetText(ErrorCodes.COUNTRY_KING_FORBID_LABEL);
                input.text = ErrorCodes.GetText(ErrorCodes.COUNTRY_KING_INPUT_PLAYER_NAME_LABEL);
                curCount = MainPlayer.Instance.GetCountryEnterCount(2);
                remainCount = MiscCountryConfig.ForbidMaxCount - curCount;
                remainLabel.text = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_KING_SEND_GIFT_REMAIN_TIMES, remainCount, MiscCountryConfig.ForbidMaxCount);
                break;
        }
    }

    public void Show(KingSpecialEnum kingSpecialEnum)
    {
        // Non-kings get the prompt and the dialog stays inactive, so OnEnable never runs for them.
        if (MainPlayer.Instance.IsKing)
        {
            _kingSpecialEnum = kingSpecialEnum;
            gameObject.SetActive(true);
        }
        else
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.COUNTRY_SPECIAL_PROMPT1, false, 0, 40, 1.5f);
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    void SureClick()
    {
        switch (_kingSpecialEnum)
        {
            case KingSpecialEnum.SendGift:
                int curCount = MainPlayer.Instance.GetCountryEnterCount(3);
                // The count is read again at confirm time rather than reusing the value shown in
                // OnEnable.
                if (curCount < MiscCountryConfig.SendGiftMaxCount)
                {
                    MainPlayer.Instance.KingSendGift();
                    CountryUI.CloseUI();
                    // After the request, the country UI closes and the main face plays the king
                    // effect; the task and border-alert branches repeat this sequence.
                    MianFaceUI.instance_.PlayKingSpecialEffect();
                }
                else
                {
                    GameMessgeUI.ShowPrompt(ErrorCodes.COUNTRY_KING_SEND_GIFT_REMAIN_ZERO, false, 0, 40, 1.5f);
                }
                break;
            case KingSpecialEnum.PublishTask:
                curCount = MainPlayer.Instance.GetCountryEnterCount(6);
                if (curCount < MiscCountryConfig.PublishTaskMaxCount)
                {
                    MainPlayer.Instance.CountryPublishTask();
                    CountryUI.CloseUI();
                    MianFaceUI.instance_.PlayKingSpecialEffect();
                }
                else
                {
                    GameMessgeUI.ShowPrompt(ErrorCodes.COUNTRY_KING_PUBLISH_TASK_REMAIN_ZERO, false, 0, 40, 1.5f);
                }
                break;
            case KingSpecialEnum.KingApprid:
                // If the king is already attired, only a prompt is shown. Otherwise a change
                // request is sent, and the country UI stays open.
                if (MainPlayer.Instance.IsKingAttired)
                {
                    GameMessgeUI.ShowPrompt(ErrorCodes.COUNTRY_SPECIAL_KING_ATTIRED_PROMPT, false, 0, 40, 1.5f);
                }
                else
                {
                    MainPlayer.Instance.RequestKingChangeAttired();
                }
                break;
            case KingSpecialEnum.BorderAlert:
                // Camp 100 skips this action without any prompt. Other camps send the border alert
                // through the declare-war call, with the player's own camp as the target and its
                // name filling both placeholders of the hint.
                if (MainPlayer.Instance.Camp != 100)
                {
                    curCount = MainPlayer.Instance.GetCountryEnterCount(4);
                    if (curCount < MiscCountryConfig.BorderAlertMaxCount)
                    {
                        string msg = Global.config.client_strings.CountryDeclareWarHint;
                        string camp = GlobalFun.GetSpecielCampName(MainPlayer.Instance.Camp);
                        msg = string.Format(msg, camp, camp);
                        MainPlayer.Instance.CountryDeclareWar(MainPlayer.Instance.Camp, msg);
                        CountryUI.CloseUI();
                        MianFaceUI.instance_.PlayKingSpecialEffect();
                    }
                    else
                    {
                        GameMessgeUI.ShowPrompt(ErrorCodes.COUNTRY_KING_BORDER_ALERT_REMAIN_ZERO, false, 0, 40, 1.5f);
                    }
                }
                break;
            case KingSpecialEnum.ForbidSpeak:
                if (!string.IsNullOrEmpty(input.text))
                {
                    // The mute request sends -1 along with the text from the input field; an empty
                    // field gives a prompt instead.
                    MainPlayer.Instance.CountryDisableChat(-1,input.text);
                }
                else
                {
                    GameMessgeUI.ShowPrompt(ErrorCodes.COUNTRY_SPECIAL_INPUT_NAME_PROMPT, false, 0, 40, 1.5f);
                }
                break;
        }
        // Runs after every branch, including refusals and action kinds that have no case.
        Close();
    }
}
