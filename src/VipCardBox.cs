/*
 * Shows one VIP card entry, with cardType used as an index into the configured cards. Start fills
 * name, icon and price once. OnEnable runs on every activation, rereads the bag count and switches
 * the button between use and buy. buyVipCard follows the same rule: it uses a card from the bag if
 * one exists, otherwise it requests a card of this type.
 */
using UnityEngine;

public class VipCardBox : MonoBehaviour {
    public UILabel vipCardName;
    public UISprite vipCardIcon;
    public UILabel vipCardPrice;
    public UILabel vipCardNum;
    public GameObject button;
    public UILabel buttonLabel;
    public int cardType;

    void Start() {
        if (Global.config.vip_cards_config != null && Global.config.vip_cards_config.cards != null && Global.config.vip_cards_config.cards.Length > cardType)
        {
            QuickVipCard card = Global.config.vip_cards_config.cards[cardType];
            vipCardName.text = card.title;
            vipCardIcon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(card.icon));
            vipCardIcon.spriteName = UIManager.GetUISprintname(card.icon);
            // Card type 0 never gets a price label.
            if (cardType != 0) 
            {
                vipCardPrice.text = card.amount.ToString();
            }
        }
    }

    void OnEnable() {
        if (Global.config.vip_cards_config != null && Global.config.vip_cards_config.cards != null && Global.config.vip_cards_config.cards.Length > cardType)
        {
            int idx = MainPlayer.Instance.GetVipCardPosToRefId(cardType);
            int idxCount = MainPlayer.Instance.BagGetAvailableCount(idx);
            if (idxCount > 0)
            {
                // The NGUI color tags show the count green when cards are owned and red when none
                // are.
                vipCardNum.text = string.Format(ErrorCodes.GetText(ErrorCodes.VIP_BAG_COUNT), "[00FF00]" + idxCount + "[-]");
                buttonLabel.text = ErrorCodes.GetText(ErrorCodes.VIP_BUTTON_USE);
            }
            else 
            {
                vipCardNum.text = string.Format(ErrorCodes.GetText(ErrorCodes.VIP_BAG_COUNT), "[FF0000]" + idxCount + "[-]");
                buttonLabel.text = ErrorCodes.GetText(ErrorCodes.VIP_BUTTON_BUY);
            }
            // Card type 0 is never bought here: its button is disabled while none is owned and
            // always reads use.
            if(cardType==0){
                DisAbleButtonWithBKChange enableChg = button.GetComponent<DisAbleButtonWithBKChange>();
                enableChg.SetEnabled( idxCount>0,"btn1_unable");

                buttonLabel.text = ErrorCodes.GetText(ErrorCodes.VIP_BUTTON_USE);
            }
        }
        else 
        {
            Debug.Log("VIP Card No Config(cardType=" + cardType + ")");
        }
    }

    public void buyVipCard() {
        int idx = MainPlayer.Instance.GetVipCardPosToRefId(cardType);
        int idxCount = MainPlayer.Instance.BagGetAvailableCount(idx);
        // Counts are read again here, so the choice reflects the bag at click time rather than at
        // the last OnEnable.
        if(idxCount>0){
            MainPlayer.Instance.BagUseItemByRefid(idx);
        }else{
            MainPlayer.Instance.QuickGetVipCard(cardType);
        }

    }
    
}
