/*
 * Disables a button by swapping its background sprite for tempSpriteName and turning off its
 * collider; enabling restores the remembered sprite.
 */
using UnityEngine;

public class DisAbleButtonWithBKChange : MonoBehaviour
{
    public UISprite bk;
    public BoxCollider bc;
    private string normalSpriteName = string.Empty;
    public void SetEnabled(bool enable, string tempSpriteName = "")
    {
        if (!bk || !bc)
            return;
        if (!enable)
        {
            // Skips a repeated disable, which would otherwise overwrite normalSpriteName with the
            // temporary name and lose the original.
            if (bk.spriteName == tempSpriteName)
                return;
            normalSpriteName = bk.spriteName;
            bk.spriteName = tempSpriteName;
        }
        else
        {
            // Enabling without a prior disable leaves the sprite unchanged.
            if (normalSpriteName != string.Empty)
                bk.spriteName = normalSpriteName;
        }
        bc.enabled = enable;
    }
}
