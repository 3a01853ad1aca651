/*
 * King privilege panel. Start issues six async texture loads, and each callback assigns its
 * texture and shows that widget, so each widget appears only after its own load finishes. Loads
 * may complete in any order. The five click handlers only forward a KingSpecialEnum value to
 * panelKingSpecial.Show.
 */
using UnityEngine;

public class SpecialUI : MonoBehaviour {

    public PanelKingSpecialDialog panelKingSpecial;
    public UITexture bgPaper;
    public UITexture giftBtn;
    public UITexture taskBtn;
    public UITexture alertBtn;
    public UITexture forbidSpeakBtn;
    public UITexture changeBtn;

    void Start() {
        XYSingleAssetLoader.AsyncLoad("res/gui/guojia_1.tex", OnGuoWangTeQuanPaperBg);
        XYSingleAssetLoader.AsyncLoad("res/gui/guowangte_001.tex", OnGuoWangTeQuanBtnGift);
        XYSingleAssetLoader.AsyncLoad("res/gui/guowangte_002.tex", OnGuoWangTeQuanBtnTask);
        XYSingleAssetLoader.AsyncLoad("res/gui/guowangte_003.tex", OnGuoWangTeQuanBtnAlert);
        XYSingleAssetLoader.AsyncLoad("res/gui/guowangte_004.tex", OnGuoWangTeQuanBtnForbidSpeak);
        XYSingleAssetLoader.AsyncLoad("res/gui/guowangte_005.tex", OnGuoWangTeQuanBtnChange); 
    }

    void OnGuoWangTeQuanPaperBg(object context, Object res) {
        // res as Texture2D gives null for any other asset type, and the widget is still shown.
        bgPaper.mainTexture = res as Texture2D;
        bgPaper.gameObject.SetActive(true);
    }

    void OnGuoWangTeQuanBtnGift(object context, Object res) {
        giftBtn.mainTexture = res as Texture2D;
        giftBtn.gameObject.SetActive(true);
    }

    void OnGuoWangTeQuanBtnTask(object context, Object res) {
        taskBtn.mainTexture = res as Texture2D;
        taskBtn.gameObject.SetActive(true);
    }

    void OnGuoWangTeQuanBtnAlert(object context, Object res) {
        alertBtn.mainTexture = res as Texture2D;
        alertBtn.gameObject.SetActive(true);
    }

    void OnGuoWangTeQuanBtnForbidSpeak(object context, Object res) {
        forbidSpeakBtn.mainTexture = res as Texture2D;
        forbidSpeakBtn.gameObject.SetActive(true);
    }

    void OnGuoWangTeQuanBtnChange(object context, Object res) {
        changeBtn.mainTexture = res as Texture2D;
        changeBtn.gameObject.SetActive(true);
    }

    void SendGiftClick() {
        panelKingSpecial.Show(KingSpecialEnum.SendGift);
    }

    void PublishTaskClick() {
        panelKingSpecial.Show(KingSpecialEnum.PublishTask);
    }

    void UseKingAppridClick() {
        panelKingSpecial.Show(KingSpecialEnum.KingApprid);
    }

    void BorderAlertClick() {
        panelKingSpecial.Show(KingSpecialEnum.BorderAlert);
    }

    void ForbidSpeakClick() {
        panelKingSpecial.Show(KingSpecialEnum.ForbidSpeak);
    }
}
