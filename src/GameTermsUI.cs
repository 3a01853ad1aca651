/*
 * Runs the terms-and-privacy agreement window, using an empty marker file under persistentDataPath
 * to remember that the user agreed. Awake localises the labels, picking one label set when
 * Global.edition_type is 2 and another for any other value. OnEnable reads the marker to choose
 * between the agree controls (checkboxes and enter button) and the return and close buttons. The
 * two tab checkboxes swap the scrolling text between Global.gameterms.terms and privacy. Entering
 * requires both agreement boxes; it writes the marker, closes the window and hands off to
 * GameLoginUI's login SDK link. Callers use IsShowGameTerms and OpenUI to decide whether to show
 * the window.
 */
using System.IO;
using System.Text;
using UnityEngine;

public class GameTermsUI : MonoBehaviour {

    public UILabel titleLabel;

    public UILabel tabGameLabel;
    public UILabel tabPrivacyLabel;
    public UILabel agreeGameBoxLabel;
    public UILabel agreePrivacyBoxLabel;
    public UILabel enterButtonLabel;
    public UILabel returnButtonLabel;

    public UICheckbox tabGameBox;
    public UICheckbox tabPrivacyBox;
    public UILabel msgLabel;
    public GameObject agree;
    public UICheckbox agreeGameBox;
    public UICheckbox agreePrivacyBox;
    public UIImageButton enterButton;
    public UIImageButton returnButton;
    public UIDraggablePanel dragPanel;
    public BoxCollider msgCollider;
    public GameObject closeButton;

    /// <summary>
    /// Only the existence of this file matters; CreateVerifyFile leaves it empty.
    /// </summary>
    private static string path = Application.persistentDataPath + "/tmp/gameterms_verify.txt";

    private void Awake() {
        titleLabel.text = ErrorCodes.GetText(ErrorCodes.TERMS_GAME_TERMS_TITLE_LABEL);

        if (Global.edition_type == 2) {
            tabGameLabel.text = ErrorCodes.GetText(ErrorCodes.TERMS_TAB_GAME_LABEL);
            tabPrivacyLabel.text = ErrorCodes.GetText(ErrorCodes.TERMS_TAB_PRIVACY_LABEL);
            agreeGameBoxLabel.text = ErrorCodes.GetText(ErrorCodes.TERMS_AGREE_GAME_LABEL);
            agreePrivacyBoxLabel.text = ErrorCodes.GetText(ErrorCodes.TERMS_AGREE_PRIVACY_LABEL);
        } else {
            tabGameLabel.text = ErrorCodes.GetText(ErrorCodes.TERMS_TAB_GAME_LABEL_CHINA);
            tabPrivacyLabel.text = ErrorCodes.GetText(ErrorCodes.TERMS_TAB_PRIVACY_LABEL_CHINA);
            agreeGameBoxLabel.text = ErrorCodes.GetText(ErrorCodes.TERMS_AGREE_GAME_LABEL_CHINA);
            agreePrivacyBoxLabel.text = ErrorCodes.GetText(ErrorCodes.TERMS_AGREE_PRIVACY_LABEL_CHINA);
        }

        enterButtonLabel.text = ErrorCodes.GetText(ErrorCodes.TERMS_ENTER_BUTTON_LABEL);
        returnButtonLabel.text = ErrorCodes.GetText(ErrorCodes.TERMS_RETURN_BUTTON_LABEL);

        // The window opens on the game-terms tab.
        tabGameBox.isChecked = true;
    }

    private void OnEnable() {
        // Re-evaluated on every enable, so agreeing and reopening shows the read-only layout.
        bool agreed = File.Exists(path);
        returnButton.gameObject.SetActive(agreed);
        enterButton.gameObject.SetActive(!agreed);
        agree.SetActive(!agreed);
        closeButton.SetActive(agreed);
    }

    private void Close() {
        gameObject.SetActive(false);
    }

    private void OnTabChanged() {
        if (tabGameBox.isChecked) {
            msgLabel.text = Global.gameterms.terms;
        } else if (tabPrivacyBox.isChecked) {
            msgLabel.text = Global.gameterms.privacy;
        }
        // Scroll position is reset before measuring, so the new text starts at its top.
        dragPanel.Reset();

        // The label's bounds relative to this window size the collider. Dragging stays disabled
        // unless the text is at least 140 units tall.
        Vector3 constraint = NGUIMath.CalculateRelativeWidgetBounds(transform, msgLabel.transform).size;
        GlobalFun.AdjustBgColliderSize(msgCollider, constraint);
        dragPanel.enabled = constraint.y >= 140f;
    }

    private void OnAgreeChanged() {
        // The enter button stays disabled until both boxes are ticked. Unticking either one
        // disables it again.
        bool agreed = agreeGameBox.isChecked && agreePrivacyBox.isChecked;
        enterButton.isEnabled = agreed;
    }

    private void OnEnterClick() {
        // Both boxes are checked again here, so a click only proceeds when both are ticked. The
        // marker is written before Close and the login hand-off, so IsShowGameTerms already
        // returns false by then.
        if (agreeGameBox.isChecked && agreePrivacyBox.isChecked) {
            CreateVerifyFile();
            Close();

            GameLoginUI.instance_.LinkToLoginSDK();
        }
    }

    private void OnReturnClick() {
        Close();
    }

    public static bool IsShowGameTerms {
        // True whenever the marker file is absent, including after app data is cleared.
        get { return !File.Exists(path); }
    }

    public static void OpenUI() {
        WindowControl.ShowWindowWithCheckCoExist((int)UIDefine.M_ENTRY.ENTRY_GAME_TERMS, true, true, true);
    }

    private void CreateVerifyFile() {
        // Creating the writer with append false truncates or creates the file. The tmp folder must
        // already exist or the StreamWriter constructor throws.
        StreamWriter sw = new StreamWriter(path, false, Encoding.UTF8);
        sw.Close();
    }

}
