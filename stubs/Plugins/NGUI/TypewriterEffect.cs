// Replaces NGUI 2.x TypewriterEffect: reveals the text of the label on its object a few
// characters at a time, as if typed. Markup tags are revealed whole. When the whole text shows,
// the effect removes itself.
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 40;

    UILabel mLabel;
    string mText;
    int mOffset = 0;
    float mNextChar = 0f;

    /// <summary>
    /// Starts typing the text of the label on go at charsPerSecond characters a second. The label
    /// is moved to x = offset (its left edge, for a left-pivoted label). With restart, typing
    /// starts again from the first character even if an effect was already running.
    /// </summary>
    public static void Begin(GameObject go, int charsPerSecond, int offset, bool restart)
    {
        TypewriterEffect tw = go.GetComponent<TypewriterEffect>();
        if (tw == null) tw = go.AddComponent<TypewriterEffect>();
        tw.charsPerSecond = charsPerSecond;
        if (restart || tw.mText == null)
        {
            tw.mLabel = null;
            tw.mText = null;
            tw.mOffset = 0;
            tw.mNextChar = 0f;
        }
        Vector3 pos = go.transform.localPosition;
        pos.x = offset;
        go.transform.localPosition = pos;
        tw.enabled = true;
    }

    void Update()
    {
        if (mLabel == null)
        {
            mLabel = GetComponent<UILabel>();
            if (mLabel == null) { Destroy(this); return; }
        }
        if (mText == null)
        {
            mText = mLabel.text;
            mOffset = 0;
            mNextChar = Time.time;
            mLabel.text = "";
        }

        while (mOffset < mText.Length && mNextChar <= Time.time)
        {
            mOffset = NextOffset(mOffset);
            mNextChar += 1f / Mathf.Max(1, charsPerSecond);
        }
        mLabel.text = mText.Substring(0, mOffset);

        if (mOffset >= mText.Length) Destroy(this);
    }

    // One character further, or past a whole markup tag ([...]) when the label reads markup.
    int NextOffset(int i)
    {
        if (mLabel.supportEncoding && mText[i] == '[')
        {
            int close = mText.IndexOf(']', i);
            if (close > i) return close + 1;
        }
        return i + 1;
    }
}
