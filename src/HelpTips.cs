/*
 * Loads help-tip definitions from an XML resource once, in the static constructor, and keeps a
 * registry of live HelpTips instances keyed by their tip-window handle. _AddOneTip looks up a
 * definition by index and passes its text, fonts, colours and offsets into an instance through
 * SetTextData. It then records the instance in dicContainer_ and the index-to-handle pair in
 * dicHwnd. RemoveOneTip and RemoveOneTipByIndex drop registry entries and dispose the instance,
 * and OnButtonUp raises OnHelpTipsClick before removing the clicked tip. Static getters read
 * single fields of a loaded definition without needing any instance.
 */
using System.Collections.Generic;
using System.Xml;
using System;
using JaldeLio;

public class HelpTips : IDisposable
{
    /// <summary>
    /// Handle of this instance's tip window and its key in dicContainer_; _AddOneTip registers an
    /// instance only when this is non-zero.
    /// </summary>
    private int hTipsWnd_;
    /// <summary>
    /// Compared by On_Parent_Destroy against the handle of a destroyed window and reset to 0 on a
    /// match.
    /// </summary>
    private int hCurrWnd_;
    /// <summary>
    /// Per-instance offsets from SetOffsetManually, added by SetPosAutomatically on top of the
    /// configured offsets.
    /// </summary>
    int nOffsetXManually_;
    int nOffsetYManually_;
    public readonly TipsType nType_;
    private readonly ClientRole crTarget_;
    /// <summary>
    /// Configured offsets copied in by SetTextData from the tip definition.
    /// </summary>
    private short offsetX_ = 0;
    private short offsetY_ = 0;
    /// <summary>
    /// Definition index this instance shows; passed to OnHelpTipsClick when the tip is clicked.
    /// </summary>
    private int no_;

    /// <summary>
    /// Live instances keyed by tip-window handle, shared by every static member.
    /// </summary>
    static Dictionary<int, HelpTips> dicContainer_ = new Dictionary<int, HelpTips>();
    /// <summary>
    /// Definitions keyed by their Index attribute; filled only by the static constructor and
    /// read-only afterwards.
    /// </summary>
    static Dictionary<int, TipInfo> dicHelpTipsContent_ = new Dictionary<int, TipInfo>();
    /// <summary>
    /// Maps a definition index to the handle last registered for it, so a second tip with the same
    /// index replaces the earlier mapping.
    /// </summary>
    static Dictionary<int, int> dicHwnd = new Dictionary<int, int>();

    private HelpTips(ClientRole cr)
    {

    }

    /// <summary>
    /// Runs once before the class is first used. Any failure (missing file, root node or attribute,
    /// bad or duplicate Index) is caught and only logged. Entries added before the failure stay,
    /// the rest are skipped, and the getters then fall back to their defaults.
    /// </summary>
    static HelpTips()
    {
        try
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(XYDirectory.Res + "res/TXT/HelpTipsContent.xml");
            XmlNode node = xmldoc.SelectSingleNode("Main");
            if (node == null)
            {
                throw new Exception("根结点不存在或名字无效");
            }
            // Each element must carry all seven of these attributes or loading stops; Offset2 is
            // optional and checked separately below.
            string[] strAttribute = new string[] { "Index", "KeyWord", "TargetKeyWord", "TipPos", "Font", 
            "Color", "Offset"};
            foreach (XmlNode subNode in node.ChildNodes)
            {
                // Comments, whitespace and other non-element children are skipped.
                if (subNode.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                if (subNode.Attributes == null)
                {
                    throw new Exception(string.Format("节点<{0}>不包含任务属性", subNode.Name));
                }
                foreach (string itr in strAttribute)
                {
                    if (subNode.Attributes[itr] == null)
                    {
                        throw new Exception(string.Format("节点<{0}>的属性'{1}'不存在", subNode.Name, itr));
                    }
                }
                int nIndex;
                if (!int.TryParse(subNode.Attributes["Index"].Value, out nIndex))
                {
                    throw new Exception(string.Format("节点<{0}>的索引值无效", subNode.Name));
                }
                // A repeated Index aborts the whole load rather than overwriting the first entry.
                if (dicHelpTipsContent_.ContainsKey(nIndex))
                {
                    throw new Exception(string.Format("节点<{0}>的索引值重复({1})", subNode.Name, nIndex));
                }
                TipInfo tips = new TipInfo();
                tips.keyword = subNode.Attributes["KeyWord"].Value;
                tips.targetkeyword = subNode.Attributes["TargetKeyWord"].Value;
                // Values that are not numbers in the byte range 0–255 fall back to 0.
                if(!byte.TryParse(subNode.Attributes["TipPos"].Value,out tips.pos))
                {
                    tips.pos = 0;
                }
                // Offset is "x,y"; for example "12,-4" gives offsetX 12 and offsetY -4, and each
                // half that fails to parse as a short becomes 0.
                string[] offset = subNode.Attributes["Offset"].Value.Split(new char[] { ',' });
                if(!short.TryParse(offset[0],out tips.offsetX))
                {
                    tips.offsetX = 0;
                }
                if(!short.TryParse(offset[1],out tips.offsetY))
                {
                    tips.offsetY = 0;
                }
                // '#' splits parallel lists: content segment i is paired with font i and colour i
                // in SetTextData, so "A#B" yields two segments.
                tips.content = subNode.Attributes["TipsContent"].Value.Split(new char[] { '#' });
                tips.font = subNode.Attributes["Font"].Value.Split(new char[] { '#' });
                tips.color = subNode.Attributes["Color"].Value.Split(new char[] { '#' });
                // When Offset2 is absent, offsetX2 and offsetY2 are not assigned here.
                if (subNode.Attributes["Offset2"] != null)
                {
                    string[] offset2 = subNode.Attributes["Offset2"].Value.Split(new char[] { ',' });
                    if (!int.TryParse(offset2[0], out tips.offsetX2))
                    {
                        tips.offsetX2 = 0;
                    }
                    if (!int.TryParse(offset2[1], out tips.offsetY2))
                    {
                        tips.offsetY2 = 0;
                    }
                }
                dicHelpTipsContent_.Add(nIndex, tips);
            }
            return;
        }
        catch (Exception e)
        {
            LOG.Debug("错误，处理HelpTipsContent.xml时出现问题。\r\n{0}", e.Message);
            return;
        }
    }

    /// <summary>
    /// Handlers receive the definition index and the handle of the clicked tip window.
    /// </summary>
    public static event Action<int, int> OnHelpTipsClick;

    void RaiseHelpTipsClickEvent(int nIndex,int hWnd)
    {
        // The null check covers the case of no subscribers.
        if(OnHelpTipsClick != null)
        {
            OnHelpTipsClick(nIndex,hWnd);
        }
    }

    /// <summary>
    /// Dispose suppresses finalization, so this log appears only for instances collected without
    /// being disposed.
    /// </summary>
    ~HelpTips()
    {
        UnityEngine.Debug.Log("ERROR of ~HelpTips() ...");
    }
    
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool isDisposing)
    {
    }

    /// <summary>
    /// Unknown handles are ignored; the stored values take effect at the next SetPosAutomatically.
    /// </summary>
    public static void SetOffsetManually(int nTipsWnd, int nOffsetX, int nOffsetY)
    {
        HelpTips tipWnd;
        if (!dicContainer_.TryGetValue(nTipsWnd, out tipWnd))
            return;
        tipWnd.nOffsetXManually_ = nOffsetX;
        tipWnd.nOffsetYManually_ = nOffsetY;
    }

    /// <summary>
    /// //为指定窗口增加一个TipsWnd指示窗口
    /// </summary>
    static int _AddOneTip(HelpTips tips, int no, byte byType)
    {
        // Same as the full overload with no child name and no anchor window.
        return _AddOneTip(tips, no, byType, string.Empty, 0);
    }


    /// <summary>
    /// //为指定窗口增加一个TipsWnd指示窗口
    /// </summary>
    static int _AddOneTip(HelpTips tips, int no, byte byType,string childName,int anchorWnd)
    {

        // Returns the tip-window handle when the instance is registered, otherwise 0.
        if (tips == null)
        {
            return 0;
        }
        if (tips.hTipsWnd_ != 0)
        {
            TipInfo tipsCotent;
            if (dicHelpTipsContent_.TryGetValue(no, out tipsCotent))
            {
                tips.no_ = no;
                tips.SetTextData(tipsCotent.content, tipsCotent.font, tipsCotent.color, tipsCotent.pos, tipsCotent.offsetX, tipsCotent.offsetY);
                tips.SetType(byType);
                // Indexer assignment so re-registering a handle replaces the entry instead of
                // throwing.
                dicContainer_[tips.hTipsWnd_] = tips;
                dicHwnd[no] = tips.hTipsWnd_;
                return tips.hTipsWnd_;
            }
            else
            {
                LOG.Debug("HelpTips配置文件出错，请联系程序员");
            }
        }
        // Reached when the instance has no window or the index is unknown; the instance is
        // disposed and 0 tells the caller nothing was registered.
        tips.Dispose();
        return 0;
    }

    /// <summary>
    /// Looks the handle up by definition index; a mapping with a non-positive handle is left in
    /// place.
    /// </summary>
    public static void RemoveOneTipByIndex(int nIndex)
    {
        int hWnd = 0;
        if (dicHwnd.TryGetValue(nIndex, out hWnd))
        {
            if (hWnd > 0)
            {
                RemoveOneTip(hWnd);
                dicHwnd.Remove(nIndex);
            }
        }
    }

    /// <summary>
    /// 移除指定TipsWnd
    /// </summary>
    public static void RemoveOneTip(int hTipsWnd)
    {
        // Unknown handles are a no-op. The entry is removed before disposal so the handle no
        // longer resolves; dicHwnd is not touched here.
        HelpTips tipWnd;
        if (!dicContainer_.TryGetValue(hTipsWnd, out tipWnd))
            return;
        dicContainer_.Remove(hTipsWnd);
        tipWnd.Dispose();
    }

    private void CreateTipsWnd(int parent)
    {
      
    }

    /// <summary>
    /// Clears hCurrWnd_ on the first instance that points at the destroyed window, stopping at that
    /// match, and always returns 1.
    /// </summary>
    static int On_Parent_Destroy(int hWnd, int unused, int x, int y, int userdata)
    {
        foreach (KeyValuePair<int, HelpTips> kvp in dicContainer_)
        {
            HelpTips tipWnd;
            if (kvp.Value.hCurrWnd_ == hWnd && dicContainer_.TryGetValue(kvp.Key, out tipWnd))
            {
                tipWnd.hCurrWnd_ = 0;
                dicContainer_[kvp.Key] = tipWnd;
                break;
            }
        }
        return 1;
    }

    public int GetHTipsWnd()
    {
        return hTipsWnd_;
    }

    public void SetXmlData(string xml, int align)
    {
       
    }

    public void SetPosAutomatically(int x, int y)
    {
        // Configured and manual offsets are summed onto the base point; for example x=100, manual
        // 5, configured 10 gives 115.
        x += nOffsetXManually_;
        x += (int)offsetX_;
        y += nOffsetYManually_;
        y += (int)offsetY_;
    }

    public void SetPos(int x, int y)
    {

    }

    /// <summary>
    /// Builds a QuGui markup string with one GuiText element per text segment and hands it to
    /// SetXmlData. A segment with no matching font or colour entry gets the default strings below;
    /// for example text {"A","B"} and font {"f1"} gives A with f1 and B with the default font.
    /// </summary>
    public void SetTextData(string[] text, string[] font, string[] color, int align, short offsetX, short offsetY)
    {
        offsetX_ = offsetX;
        offsetY_ = offsetY;
        string textAll = string.Empty;
        string tipsContent = "<QuGui>";
        for (int i = 0; i < text.Length; i++)
        {
            textAll += text[i];
            string f = "wqymh14";
            string c = "0xffffffff";
            if (i >= 0 && i < font.Length)
            {
                f = font[i];
            }
            if (i >= 0 && i < color.Length)
            {
                c = color[i];
            }
            string cont = string.Format("<GuiText Text='{0}' Font='{1}' Color='{2}'/>", text[i], f, c);
            tipsContent += cont;
        }
        tipsContent += "</QuGui>";
        SetXmlData(tipsContent, align);
    }

    public void Show() { }

    public void Hide(){}



    /// <summary>
    /// Unknown handles return without raising the event. The event fires while the instance is
    /// still registered, and the tip is removed afterwards.
    /// </summary>
    static int OnButtonUp(int hWnd, int u, int x, int y, int userdata)
    {
        HelpTips tipWnd;
        if (!dicContainer_.TryGetValue(hWnd, out tipWnd))
            return 0;

        tipWnd.RaiseHelpTipsClickEvent(tipWnd.no_,hWnd);
        RemoveOneTip(hWnd);
        return 0;
    }

    static int OnClick(int hWnd, int u, int x, int y, int userdata)
    {
        return 0;
    }

    void DoUpdate(out bool bModified)
    {
        bModified = true;
    }

    /// <summary>
    /// Stops at the first non-null instance whose DoUpdate reports a change; since DoUpdate always
    /// reports one, each call processes only the first such instance.
    /// </summary>
    public static void Update()
    {
        bool bModified = false;
        foreach (HelpTips tipWnd in dicContainer_.Values)
        {
            if (tipWnd == null)
                continue;

            tipWnd.DoUpdate(out bModified);
            if (bModified)
                return;
        }
    }

    /// <summary>
    /// Returns null for an unknown index after logging it.
    /// </summary>
    public static string[] GetTipContent(int index)
    {
        TipInfo tipsCotent;
        if (dicHelpTipsContent_.TryGetValue(index, out tipsCotent))
        {
            return tipsCotent.content;
        }
        else
        {
            LOG.Debug("取不到keyword[{0}]，策划配置有误", index);
            return null;
        }
    }


    /// <summary>
    /// Returns an empty string for an unknown index after logging it.
    /// </summary>
    public static string GetKeyWorld(int index)
    {
        TipInfo tipsCotent;
        if (dicHelpTipsContent_.TryGetValue(index, out tipsCotent))
        {
            return tipsCotent.keyword;
        }
        else
        {
            LOG.Debug("取不到keyword[{0}]，策划配置有误", index);
            return string.Empty;
        }
    }

    /// <summary>
    /// Both outputs stay 0 when the index is unknown.
    /// </summary>
    public static void GetOffset(int index, out int nOffsetX, out int nOffsetY)
    {
        nOffsetX = 0;
        nOffsetY = 0;
        TipInfo tipsCotent;
        if (dicHelpTipsContent_.TryGetValue(index, out tipsCotent))
        {
            nOffsetX = tipsCotent.offsetX;
            nOffsetY = tipsCotent.offsetY;
        }
    }

    public static void GetOffset2(int index, out int nOffsetX2, out int nOffsetY2)
    {
        nOffsetX2 = 0;
        nOffsetY2 = 0;
        TipInfo tipsCotent;
        if (dicHelpTipsContent_.TryGetValue(index, out tipsCotent))
        {
            nOffsetX2 = tipsCotent.offsetX2;
            nOffsetY2 = tipsCotent.offsetY2;
        }
    }

    public static string GetTargetKeyWorld(int index)
    {
        TipInfo tipsCotent;
        if (dicHelpTipsContent_.TryGetValue(index, out tipsCotent))
        {
            return tipsCotent.targetkeyword;
        }
        else
        {
            LOG.Debug("index[{0}]取不到targetkeyword，策划配置有误", index);
            return string.Empty;
        }
    }

    /// <summary>
    /// True as soon as the registry holds any non-null instance, whether or not it has been shown.
    /// </summary>
    public static bool AnyTipsVisible()
    {
        foreach (HelpTips tipWnd in dicContainer_.Values)
        {
            if (tipWnd == null) continue;
            return true;
        }
        return false;
    }

    /// <summary>
    /// dicHwnd is not cleared, so a later RemoveOneTipByIndex finds no instance and only drops the
    /// mapping.
    /// </summary>
    public static void RemoveAll()
    {
        foreach (HelpTips tipWnd in dicContainer_.Values)
        {
            if (tipWnd == null) continue;
            tipWnd.Dispose();
        }
        dicContainer_.Clear();
    }


    public void SetType(byte byType)
    {
    }
}
