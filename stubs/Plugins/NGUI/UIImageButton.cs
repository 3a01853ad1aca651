// Replaces NGUI 2.x UIImageButton: a button that swaps its sprite between the normal, hover,
// pressed and disabled sprite names. Disabling it also turns its collider off, so it gets no
// more touches.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
    public UISprite target;
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;

    bool mEnabled = true;

    public bool isEnabled
    {
        get
        {
            Collider col = collider;
            return col != null ? col.enabled : mEnabled;
        }
        set
        {
            mEnabled = value;
            Collider col = collider;
            if (col != null) col.enabled = value;
            UpdateImage();
        }
    }

    void Awake()
    {
        if (target == null) target = GetComponentInChildren<UISprite>();
    }

    void OnEnable()
    {
        UpdateImage();
    }

    void UpdateImage()
    {
        if (target == null) target = GetComponentInChildren<UISprite>();
        if (target == null) return;
        SetSprite(isEnabled ? normalSprite : disabledSprite);
    }

    void SetSprite(string name)
    {
        if (target != null && !string.IsNullOrEmpty(name)) target.spriteName = name;
    }

    void OnHover(bool isOver)
    {
        if (isEnabled) SetSprite(isOver ? hoverSprite : normalSprite);
    }

    void OnPress(bool pressed)
    {
        if (isEnabled) SetSprite(pressed ? pressedSprite : normalSprite);
    }
}
