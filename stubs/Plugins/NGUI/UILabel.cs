// Replaces NGUI 2.x UILabel: a text widget. Keeps its text, colour, effect colour, line width and
// encoding flag. With no font to draw, the text is measured in font units: a wide (CJK) character
// is 1 unit across, any other 0.5, and a line is 1 unit high; the label's local scale is the font
// size in pixels, so relativeSize times the scale gives its size in pixels. With supportEncoding,
// the markup [rrggbb], [-], [url=..]..[/url] and [link=..]..[/link] is not printed; the url and
// link spans are found again by GetUrlAtPosition / GetHyperlinkAtPosition.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : UIWidget
{
    /// <summary>The font asset (a blank placeholder here); UIFont.MarkAsDirty refreshes its labels.</summary>
    public UIFont font;

    string mText = "";
    int mLineWidth = 0;
    bool mEncoding = true;
    Color mEffectColor = Color.black;

    // Layout cache, rebuilt when the text, encoding, line width or scale change.
    bool mLaidOut = false;
    float mLaidOutScale = -1f;
    List<Line> mLines = new List<Line>();
    Vector2 mSize = Vector2.zero;

    static readonly List<UILabel> mEnabled = new List<UILabel>();

    struct Glyph
    {
        public char ch;
        public float x;
        public float width;
        public string url;
        public string link;
    }

    class Line
    {
        public List<Glyph> glyphs = new List<Glyph>();
        public float width;
    }

    public string text
    {
        get { return mText; }
        set
        {
            string v = value ?? "";
            if (mText != v) { mText = v; MarkAsChanged(); }
        }
    }

    /// <summary>Maximum line width in pixels; 0 means lines are not wrapped.</summary>
    public int lineWidth
    {
        get { return mLineWidth; }
        set { if (mLineWidth != value) { mLineWidth = value; MarkAsChanged(); } }
    }

    /// <summary>Whether colour and link markup in the text is read as markup.</summary>
    public bool supportEncoding
    {
        get { return mEncoding; }
        set { if (mEncoding != value) { mEncoding = value; MarkAsChanged(); } }
    }

    public Color effectColor
    {
        get { return mEffectColor; }
        set { if (mEffectColor != value) { mEffectColor = value; MarkAsChanged(); } }
    }

    public override void MarkAsChanged()
    {
        base.MarkAsChanged();
        mLaidOut = false;
    }

    public override Vector2 relativeSize
    {
        get { Layout(); return mSize; }
    }

    public override void MakePixelPerfect()
    {
        // A label's scale is its font size: keep it whole, then round the position.
        Vector3 scale = cachedTransform.localScale;
        scale.x = Mathf.Max(1f, Mathf.Round(scale.x));
        scale.y = Mathf.Max(1f, Mathf.Round(scale.y));
        scale.z = 1f;
        cachedTransform.localScale = scale;
        base.MakePixelPerfect();
    }

    /// <summary>The [url=..] target of the text under a world position, or null.</summary>
    public string GetUrlAtPosition(Vector3 worldPos)
    {
        Glyph g;
        return GlyphAt(worldPos, out g) ? g.url : null;
    }

    /// <summary>The [link=..] parameters of the text under a world position, or null.</summary>
    public string GetHyperlinkAtPosition(Vector3 worldPos)
    {
        Glyph g;
        return GlyphAt(worldPos, out g) ? g.link : null;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        if (!mEnabled.Contains(this)) mEnabled.Add(this);
    }

    void OnDisable()
    {
        mEnabled.Remove(this);
    }

    /// <summary>The enabled labels that use a font (for UIFont.MarkAsDirty).</summary>
    internal static List<UILabel> LabelsUsing(UIFont f)
    {
        List<UILabel> list = new List<UILabel>();
        for (int i = 0; i < mEnabled.Count; ++i)
            if (mEnabled[i] != null && mEnabled[i].font == f) list.Add(mEnabled[i]);
        return list;
    }

    static float CharWidth(char c)
    {
        // CJK, Hangul, full-width forms and CJK punctuation are a full unit wide.
        if (c >= 0x1100 && (c <= 0x115F || (c >= 0x2E80 && c <= 0xA4CF) || (c >= 0xAC00 && c <= 0xD7A3) ||
            (c >= 0xF900 && c <= 0xFAFF) || (c >= 0xFE30 && c <= 0xFE4F) || (c >= 0xFF00 && c <= 0xFF60) ||
            (c >= 0xFFE0 && c <= 0xFFE6)))
            return 1f;
        return 0.5f;
    }

    static bool IsHex(char c)
    {
        return (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F');
    }

    /// <summary>
    /// Reads one markup tag at index i. Returns its length (0 if there is none) and updates the
    /// open url / link targets.
    /// </summary>
    static int ParseTag(string s, int i, ref string url, ref string link)
    {
        if (s[i] != '[') return 0;
        int close = s.IndexOf(']', i + 1);
        if (close < 0) return 0;
        string tag = s.Substring(i + 1, close - i - 1);
        int len = close - i + 1;

        if (tag == "-") return len;
        if ((tag.Length == 6 || tag.Length == 8))
        {
            bool hex = true;
            for (int k = 0; k < tag.Length; ++k) if (!IsHex(tag[k])) { hex = false; break; }
            if (hex) return len;
        }
        if (tag.StartsWith("url=")) { url = tag.Substring(4); return len; }
        if (tag == "/url") { url = null; return len; }
        if (tag.StartsWith("link=")) { link = tag.Substring(5); return len; }
        if (tag == "/link") { link = null; return len; }
        return 0;
    }

    void Layout()
    {
        float scaleX = cachedTransform.localScale.x;
        if (mLaidOut && mLaidOutScale == scaleX) return;
        mLaidOut = true;
        mLaidOutScale = scaleX;
        mLines.Clear();

        float maxWidth = (mLineWidth > 0 && scaleX > 0f) ? mLineWidth / scaleX : 0f;
        string url = null, link = null;
        Line line = new Line();
        mLines.Add(line);
        string s = mText;

        for (int i = 0; i < s.Length; ++i)
        {
            if (mEncoding)
            {
                int tagLen = ParseTag(s, i, ref url, ref link);
                if (tagLen > 0) { i += tagLen - 1; continue; }
            }
            char c = s[i];
            if (c == '\r') continue;
            if (c == '\n') { line = new Line(); mLines.Add(line); continue; }

            float w = CharWidth(c);
            if (maxWidth > 0f && line.width + w > maxWidth && line.glyphs.Count > 0)
            {
                line = new Line();
                mLines.Add(line);
            }
            Glyph g = new Glyph();
            g.ch = c;
            g.x = line.width;
            g.width = w;
            g.url = url;
            g.link = link;
            line.glyphs.Add(g);
            line.width += w;
        }

        float width = 0f;
        for (int i = 0; i < mLines.Count; ++i) width = Mathf.Max(width, mLines[i].width);
        mSize = (mText.Length == 0) ? Vector2.zero : new Vector2(width, mLines.Count);
    }

    bool GlyphAt(Vector3 worldPos, out Glyph found)
    {
        found = new Glyph();
        Layout();
        if (mLines.Count == 0 || mSize.y <= 0f) return false;

        Vector3 local = cachedTransform.InverseTransformPoint(worldPos);
        Vector3 min, max;
        GetLocalRect(out min, out max);
        if (local.y > max.y || local.y < min.y) return false;

        int row = Mathf.FloorToInt(max.y - local.y);
        if (row < 0 || row >= mLines.Count) return false;
        Line line = mLines[row];

        // Lines are aligned by the pivot: left, centred or right in the label's width.
        float lineLeft = min.x + (mSize.x - line.width) * pivotOffset.x;
        float x = local.x - lineLeft;
        for (int i = 0; i < line.glyphs.Count; ++i)
        {
            Glyph g = line.glyphs[i];
            if (x >= g.x && x < g.x + g.width)
            {
                found = g;
                return true;
            }
        }
        return false;
    }
}
