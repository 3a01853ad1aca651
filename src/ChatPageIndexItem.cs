/*
 * Page-indicator dot: setting Selected shows or hides the selection sprite, does nothing when no
 * sprite is assigned, and cannot be read back.
 */
using UnityEngine;

public class ChatPageIndexItem : MonoBehaviour {

    public UISprite selectIcon_;
    public UISprite bgIcon_;
    public bool Selected
    {
        set
        {
            if (selectIcon_ != null)
            {
                if (value)
                {
                    selectIcon_.gameObject.SetActive(true);
                }
                else
                {
                    selectIcon_.gameObject.SetActive(false);
                }
            }
        }
    }
}
