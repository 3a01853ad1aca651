using System;
using UnityEngine;

/// <summary>
/// One button of the hot-activity list (HotContainer): the activity's icon and name, and an award
/// mark while the activity's info panel has an award to take. Only one button is selected at a
/// time (CurrentItem); selecting one deselects the last and raises selectedItemEvent with its
/// activity. A click selects the button.
/// </summary>
public class ActivityButtonItem : MonoBehaviour
{
    public UILabel nameLabel;
    public UISprite icon;
    public UISprite awardIcon;
    public UISprite downSprite;
    public UISprite upSprite;

    public static ActivityButtonItem CurrentItem = null;
    public static event Action<ActivityReference> selectedItemEvent;

    ActivityReference ref_;
    bool select_;

    /// <summary>A new button, a copy of the template under parent.</summary>
    public static ActivityButtonItem Create(GameObject parent, GameObject template)
    {
        GameObject go = UnityEngine.Object.Instantiate(template, parent.transform.position, parent.transform.rotation) as GameObject;
        go.transform.parent = parent.transform;
        go.transform.localScale = Vector3.one;
        return go.GetComponent<ActivityButtonItem>();
    }

    void Awake()
    {
        ShowSelected(select_);
    }

    /// <summary>Shows an activity on the button.</summary>
    public void Init(ActivityReference ar)
    {
        ref_ = ar;
        if (nameLabel != null)
            nameLabel.text = ar.Name;
        if (icon != null && !string.IsNullOrEmpty(ar.Icon))
        {
            icon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(ar.Icon));
            icon.spriteName = UIManager.GetUISprintname(ar.Icon);
        }
        UpdateAwardIcon();
    }

    /// <summary>
    /// Acts only on a change. Selecting deselects CurrentItem, becomes CurrentItem and raises
    /// selectedItemEvent.
    /// </summary>
    public void Select(bool b)
    {
        if (select_ == b)
            return;
        select_ = b;
        ShowSelected(b);
        if (!b)
            return;
        if (CurrentItem != null && CurrentItem != this)
            CurrentItem.Select(false);
        CurrentItem = this;
        if (selectedItemEvent != null && ref_ != null)
            selectedItemEvent(ref_);
    }

    /// <summary>
    /// The mark shows while the info panel of this activity (its HotActivityLogic) has an award
    /// bottom whose button can be pressed.
    /// </summary>
    public void UpdateAwardIcon()
    {
        if (awardIcon == null)
            return;
        bool canAward = false;
        if (ref_ != null)
        {
            foreach (HotActivityLogic logic in UnityEngine.Object.FindObjectsOfType<HotActivityLogic>())
            {
                if (logic.Ref != null && logic.Ref.ID == ref_.ID)
                {
                    canAward = logic.HasBottom() && logic.HasAward() && logic.CanAward();
                    break;
                }
            }
        }
        awardIcon.gameObject.SetActive(canAward);
    }

    void OnClick()
    {
        Select(true);
    }

    void ShowSelected(bool b)
    {
        if (downSprite != null)
            downSprite.gameObject.SetActive(b);
        if (upSprite != null)
            upSprite.gameObject.SetActive(!b);
    }
}
