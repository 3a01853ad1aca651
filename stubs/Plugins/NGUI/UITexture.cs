// Replaces NGUI 2.x UITexture: a widget showing one whole texture. Keeps the texture and the
// uv rectangle of it that is shown; draws nothing.
using UnityEngine;

public class UITexture : UIWidget
{
    Texture mTexture;
    Rect mRect = new Rect(0f, 0f, 1f, 1f);

    public Texture mainTexture
    {
        get { return mTexture; }
        set { if (mTexture != value) { mTexture = value; MarkAsChanged(); } }
    }

    public Rect uvRect
    {
        get { return mRect; }
        set { if (mRect != value) { mRect = value; MarkAsChanged(); } }
    }
}
