using UnityEngine;

/// <summary>
/// One of the five cards of the soul browser (SoulBaseUI.Dragmodels), standing on a ring of five
/// places: the place of card i is the pose (position and scale) SoulBaseUI gives card i when it
/// lays the ring out, and place 0 is the front. A card shows the picture of one of the browser's
/// souls (SetChild). move(left) slides every card, over moveTime seconds, to the place before
/// (left) or after its own, so a swipe brings the neighbouring soul to the front; while it slides
/// isFinished is false. The card at the front is Current, whose soul the browser shows: when a
/// move ends, the card that came to the front tells the browser to show its soul.
/// </summary>
public class Dragitem : MonoBehaviour
{
    /// <summary>The card at the front of the ring.</summary>
    public static Dragitem Current;

    /// <summary>The soul's picture.</summary>
    public UITexture icon;
    public float moveTime = 0.3f;

    public bool isFinished = true;

    SoulBaseUI owner_;
    int soulIndex_ = -1;
    int place_;
    Vector3 homePos_;
    Vector3 homeScale_ = Vector3.one;
    Vector3 fromPos_;
    Vector3 fromScale_;
    Vector3 toPos_;
    Vector3 toScale_;
    float moveStart_;

    /// <summary>The soul this card shows, or null.</summary>
    public Soul GetSoul()
    {
        if (owner_ == null || soulIndex_ < 0)
            return null;
        return owner_.GetSoul(soulIndex_);
    }

    /// <summary>Shows the soul at the browser's slot soulIndex on this card.</summary>
    public void SetChild(int soulIndex, SoulBaseUI owner)
    {
        owner_ = owner;
        soulIndex_ = soulIndex;
        if (icon == null)
            return;
        icon.gameObject.SetActive(false);
        Soul soul = GetSoul();
        if (soul != null && !string.IsNullOrEmpty(soul.Prop.IconPath))
            XYSingleAssetLoader.AsyncLoad(soul.Prop.IconPath, OnIconLoad, soulIndex);
    }

    /// <summary>Empties the card.</summary>
    public void RemoveChild()
    {
        soulIndex_ = -1;
        if (icon != null)
        {
            icon.mainTexture = null;
            icon.gameObject.SetActive(false);
        }
        if (Current == this)
            Current = null;
    }

    /// <summary>
    /// Called on every card once the browser has laid the ring out: the card takes its pose as the
    /// pose of its place, and the card at place 0 becomes the front (Current).
    /// </summary>
    public void SetfrontAndBack()
    {
        if (owner_ == null)
            owner_ = NGUITools.FindInParents<SoulBaseUI>(gameObject);
        place_ = owner_ != null ? System.Array.IndexOf(owner_.Dragmodels, this) : 0;
        homePos_ = transform.localPosition;
        homeScale_ = transform.localScale;
        isFinished = true;
        if (place_ == 0)
            Current = this;
    }

    /// <summary>Slides the card one place to the left (true) or right (false) of the ring.</summary>
    public void move(bool left)
    {
        if (owner_ == null || owner_.Dragmodels == null || owner_.Dragmodels.Length == 0)
            return;
        int count = owner_.Dragmodels.Length;
        int to = left ? (place_ + count - 1) % count : (place_ + 1) % count;
        Dragitem target = owner_.Dragmodels[to];
        if (target == null)
            return;
        fromPos_ = transform.localPosition;
        fromScale_ = transform.localScale;
        toPos_ = target.homePos_;
        toScale_ = target.homeScale_;
        place_ = to;
        moveStart_ = Time.time;
        isFinished = false;
    }

    void Update()
    {
        if (isFinished)
            return;
        float t = moveTime > 0f ? Mathf.Clamp01((Time.time - moveStart_) / moveTime) : 1f;
        transform.localPosition = Vector3.Lerp(fromPos_, toPos_, t);
        transform.localScale = Vector3.Lerp(fromScale_, toScale_, t);
        if (t < 1f)
            return;
        isFinished = true;
        if (place_ == 0)
        {
            Current = this;
            if (owner_ != null)
                owner_.UpdateSoulFaceDate();
        }
    }

    void OnIconLoad(object context, Object res)
    {
        // Dropped when the card has been given another soul (or emptied) while it loaded.
        if (!this || icon == null || !(context is int) || (int)context != soulIndex_)
            return;
        Texture tex = res as Texture;
        if (tex == null)
            return;
        icon.mainTexture = tex;
        icon.gameObject.SetActive(true);
    }
}
