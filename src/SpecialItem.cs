/*
 * Selectable entry in the king privilege list. The static selectedItem keeps one selection shared
 * by all instances. Setting Selected to true deselects the previous item through the same setter.
 * Clicks count only once fallDownList reports IsFinish.
 */
using UnityEngine;

public class SpecialItem : MonoBehaviour {
    private static SpecialItem selectedItem;
    public int index = 0;
    public FallDownList fallDownList;

    public UILabel captionLabel;
    public UILabel buttonLabel;
    public UISprite borderSprite;
    public UILabel desLabel;

    private bool selected = false;
    private float desHeight;

    void Start() {
        // Takes its caption from the config's privilege names by index, and keeps the label
        // unchanged when index is past the end.
        if (index < Global.config.country.KingPrivileges.Length) {
            captionLabel.text = Global.config.country.KingPrivileges[index];
        }
    }

    void OnClick() {
        if (fallDownList.IsFinish) {
            Selected = true;
        }
    }

    public static SpecialItem SelectedItem
    {
        get { return selectedItem; }
    }

    public bool Selected
    {
        get { return selected; }
        set {
            if (selected == value) return;
            // Deselects the previous owner first; its setter sees selectedItem == it and clears
            // the static, which is then set to this.
            if (value && selectedItem != null && selectedItem != this) {
                selectedItem.Selected = false;
            }
            if (value) {
                selectedItem = this;
            } else if (selectedItem == this) {
                selectedItem = null;
            }
            selected = value;
            borderSprite.gameObject.SetActive(selected);
            // Picks the selected or unselected colour for both labels, and the border shows only
            // while selected.
            Color c = selected ? new Color(0xfe/255.0f, 0xd9/255.0f, 0x43/255.0f) :
                new Color(255/255.0f, 228/255.0f, 199/255.0f);
            buttonLabel.color = captionLabel.color = c;
        }
    }
}
