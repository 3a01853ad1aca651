/*
 * Emoticon button: a click adds protoText_ to the chat input when ChatUI accepts the length, and
 * otherwise shows the too-long prompt.
 */
using UnityEngine;

public class ChatFaceItem : MonoBehaviour
{
    public string faceName_;
    public string protoText_;

    void Start()
    {
    }

    void OnClick()
    {
        if (ChatUI.CheckInputLength(protoText_))
        {
            ChatUI.InputContent = protoText_;
        }
        else
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.CHAT_CHAT_CONTENT_TOO_LONG), false, 0, 40, 1.5f);
        }
    }

}
