/*
 * Fills the chat, friend and look option labels once, in Awake, with the texts that
 * ErrorCodes.GetText returns for their codes.
 */
using UnityEngine;

public class ChartsOptionList : MonoBehaviour 
{
    public UILabel chatLabel;
    public UILabel friendLabel;
    public UILabel lookLabel;
    void Awake()
    {
        chatLabel.text = ErrorCodes.GetText(ErrorCodes.CHAT_PRIVATE_LABEL);
        friendLabel.text = ErrorCodes.GetText(ErrorCodes.CHAT_ADD_FRIEND_LABEL);
        lookLabel.text = ErrorCodes.GetText(ErrorCodes.CHAT_LOOK_LABEL);
    }

}
