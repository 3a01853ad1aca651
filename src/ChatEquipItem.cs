/*
 * Item button in the chat item picker. SetContent stores an item, a sender type and a tag, and
 * tints the quality sprites. A click appends a bracketed item token to the chat input once, and
 * the lock clears when the object is re-enabled while ChatUI.IsSend is true.
 */
using UnityEngine;

public class ChatEquipItem : MonoBehaviour
{
    private ClientItem clientItem_;
    public UISprite Icon_;
    public UICheckbox checkbox_;

    public UISprite qualityIcon_;
    public UISprite checkMark_;

    private string sourceType_ = "b";
    //发送对象
    private int tags_;
    //tag
    private bool isChoice;
    //判断是否已选中

    void Start()
    {
        if (clientItem_ == null)
        {
            clientItem_ = new ClientItem();
        }
    }

    public ClientItem clientItem
    {
        get
        {
            return clientItem_;
        }
        set
        {
            // A null value keeps the current item, but the quality colours are still recomputed
            // from it.
            if (value != null)
            {
                clientItem_ = value;
            }

            qualityIcon_.color = ItemReference.GetColorByQuality(clientItem_.quality);
            checkMark_.color = ItemReference.GetColorByQuality(clientItem_.quality);
        }
    }

    public void SetContent(ClientItem item,string type, int tag)
    {
        clientItem = item;
        sourceType = type;
        tags_ = tag;
    }

    void OnEnable()
    {
        if (ChatUI.IsSend)
        {
            isChoice = false;
        }
    }

    void OnClick()
    {
        string content_ = string.Empty;
        if (isChoice) return;
        if (null != clientItem_)
        {
            // For example, sourceType b, dealTextIndex 3, item Sword and tag 7 give [b3:Sword:7];
            // with no item the content stays empty.
            content_ = string.Format("[{0}:{1}:{2}]", sourceType_ + ChatUI.dealTextIndex,
                                    clientItem_.reference.Name,
                                    tags_);
        }
        // The counter advances even when the token is then rejected as too long.
        ChatUI.dealTextIndex++;
        if (!ChatUI.CheckInputLength(content_))
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.CHAT_CHAT_CONTENT_TOO_LONG), false, 0, 40, 1.5f);
            return;
        }
        ChatUI.InputContent = content_;
        isChoice = true;
        ChatUI.IsSend = false;
    }
    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            checkMark_.gameObject.SetActive(true);
        }
        else
        {
            checkMark_.gameObject.SetActive(false);
        }
    }
    public string sourceType
    {
        get { return sourceType_; }
        set { sourceType_ = value; }
    }

}
