/// <summary>
/// One help tip of HelpTipsContent.xml: the window (keyword) and control (targetkeyword) it points
/// at, the side it is shown on (pos), its offsets, and its text in segments with a font and a
/// colour each (content, font and color side by side).
/// </summary>
public struct TipInfo
{
    public string keyword;
    public string targetkeyword;
    public byte pos;
    public short offsetX;
    public short offsetY;
    public string[] content;
    public string[] font;
    public string[] color;
    /// <summary>The second offset (optional in the file).</summary>
    public int offsetX2;
    public int offsetY2;
}

/// <summary>What a help tip points at: a control of a window, or a role of the scene.</summary>
public enum TipsType
{
    Window,
    Role,
}
