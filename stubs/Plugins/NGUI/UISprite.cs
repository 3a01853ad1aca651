// Replaces NGUI 2.x UISprite: a widget showing one sprite of an atlas. Keeps the atlas, the
// sprite name and the fill amount (0..1, for filled sprites such as cool-downs). The atlas is a
// blank placeholder, so no sprite has a pixel size: MakePixelPerfect only rounds the position.
using UnityEngine;

public class UISprite : UIWidget
{
    UIAtlas mAtlas;
    string mSpriteName = "";
    float mFillAmount = 1f;

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { if (mAtlas != value) { mAtlas = value; MarkAsChanged(); } }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set
        {
            string v = value ?? "";
            if (mSpriteName != v) { mSpriteName = v; MarkAsChanged(); }
        }
    }

    public float fillAmount
    {
        get { return mFillAmount; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mFillAmount != v) { mFillAmount = v; MarkAsChanged(); }
        }
    }
}
