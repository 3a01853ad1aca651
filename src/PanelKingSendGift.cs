/*
 * Shows the king's gift prompt and, on each enable, the remaining gift count, computed as
 * SendGiftMaxCount minus count type 3.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class PanelKingSendGift : MonoBehaviour
{
    public UILabel titleLabel;
    public UILabel content1Label;
    public UILabel content2Label;

    void Start()
    {
        titleLabel.text = ErrorCodes.GetText(ErrorCodes.COUNTRY_KING_SEND_GIFT_TITLE);
        content1Label.text = ErrorCodes.GetText(ErrorCodes.COUNTRY_KING_SEND_GIFT_PROMPT);
    }

    void OnEnable()
    {
        int curCount = MainPlayer.Instance.GetCountryEnterCount(3);
        // Example: a maximum of 3 with 1 already used displays 2 out of 3.
        int remainCount = MiscCountryConfig.SendGiftMaxCount - curCount;
        content2Label.text = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_KING_SEND_GIFT_REMAIN_TIMES, remainCount, MiscCountryConfig.SendGiftMaxCount);
    }
}
