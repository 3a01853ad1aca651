/*
 * Loads and writes tab-separated localization tables kept under the streaming assets folder:
 * ErrorCodes.txt, StrDef.txt and UI.txt. The export methods walk the public fields of ErrorCodes,
 * StrDef and a fixed list of other types by reflection. They take display text from each field's
 * attribute and append "key<TAB>text" lines, mirroring every written key into an in-memory
 * dictionary so a rerun skips keys already there. ImportErrorCodesTxt and ImportStrDefTxt read a
 * whole file and pass it to OnErrorCodesFile or OnStrDefFile. In play mode those parsers push text
 * into ErrorCodes and the SetName methods of the describe classes; otherwise they fill the
 * dictionaries that GetText, HasKey and GetStrDefText read. All state is static and shared, and
 * the file paths are fixed once by the static constructor through Init.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Text;
using System;

/// <summary>
/// 语言系统
/// </summary>
public class LanguageManager
{
    #region 艺术字
    /// <summary>
    /// Resources path of the art-word font prefab; ExportFontArtWord and ImportFontArtWord load it
    /// with Resources.Load and read its UIFont symbols.
    /// </summary>
    public const string Font_ArtWord = "UI/Atlas/Font_ArtWord";
    #endregion
    /// <summary>
    /// 是否开启Debug模式
    /// 开启后将会显示标签 *，方便查看代码中使用的整个未定义的文本
    /// 
    /// 如果需要关闭只需要在导出文本时，关闭Debug模式即可。
    /// 
    /// </summary>
    public static bool debug = false;

    /// <summary>
    /// 当前文件语言
    /// </summary>
    private static string langCaption;
    /// <summary>
    /// 错误码语言包路径
    /// </summary>
    private static string errorCodesTxtPath;
    /// <summary>
    /// 常量字符语言包路径
    /// </summary>
    private static string strdefTxtPath;
    /// <summary>
    /// UI语言包
    /// </summary>
    private static string fixUILabelTxtPath;

    /// <summary>
    /// 键值错误码集合
    /// </summary>
    private static Dictionary<string, string> codesTxtDic = new Dictionary<string, string>();
    /// <summary>
    /// 键值常量集合
    /// </summary>
    private static Dictionary<string, string> strdefTxtDic = new Dictionary<string, string>();

    /// <summary>
    /// 是否已导出UI
    /// </summary>
    private static bool mImportUITxt = false;
    /// <summary>
    /// 键值UI路径，文本集合
    /// </summary>
    private static Dictionary<string, string> fixUILabelDic = new Dictionary<string, string>();

    /// <summary>
    /// 临时性UI文本集合
    /// </summary>
    private static Dictionary<string, string> fixUILabelTmpDic = new Dictionary<string, string>();

    #region private const
    /// <summary>
    /// Matches any single CJK unified ideograph in U+4E00 to U+9FA5. Regex.IsMatch succeeds if such
    /// a character appears anywhere in the input, so "ab中" passes and "abc" does not.
    /// </summary>
    private static string artWordReg = @"[\u4e00-\u9fa5]";
    #endregion

    private static Dictionary<string, string> oldArtWordKeys = new Dictionary<string, string>();

    #region Static
    /// <summary>
    /// 静态构造函数
    /// </summary>
    static LanguageManager()
    {
        // Runs on first access to any static member, so the paths are set before any import or
        // export can use them.
        Init();
    }
    #endregion
    /// <summary>
    /// 初始化
    /// </summary>
    public static void Init()
    {
        // Every language file lives in one folder; for example, the error table resolves to
        // "<streamingAssetsPath>/res/language/ErrorCodes.txt".
        string languageRoot = Application.streamingAssetsPath +"/res/language/";
        errorCodesTxtPath = languageRoot + "ErrorCodes.txt";
        strdefTxtPath = languageRoot + "StrDef.txt";
        fixUILabelTxtPath = languageRoot + "UI.txt";

        // This caption becomes the second column header ("ID<TAB>简体中文") whenever an export starts
        // a fresh file.
        langCaption = "简体中文";
        LOG.Trace("已启用外部语言包");
        LOG.Trace("ErrorCodes Path={0}", errorCodesTxtPath);
        LOG.Trace("StrDef Path={0}", strdefTxtPath);
        LOG.Trace("UI Path={0}", fixUILabelTxtPath);
    }

    /// <summary>
    /// 是否已经定义语言文件
    /// </summary>
    public static bool IsDefinedLang
    {
        // Yields true on every call; it does not look at the files, so callers that need to know
        // whether a table exists should use ExistsErrorCodesTxt, ExistsStrDefTxt or ExistsUITxt.
        get
        {
            bool result = false;
            result = true;
            return result;
        }
    }

    /// <summary>
    /// 常量字符语言包路径
    /// </summary>
    public static string StrDefLangPath
    {
        get
        {
            return strdefTxtPath;
        }
    }


    #region ErrorCodes.txt
    /// <summary>
    /// ErrorCodes文件是否存在
    /// </summary>
    public static bool ExistsErrorCodesTxt
    {
        get
        {
            return File.Exists(errorCodesTxtPath);
        }
    }

    /// <summary>
    /// 导出错误码
    /// </summary>
    public static void ExportErrorCodes(bool append = false)
    {
        Debug.Log(errorCodesTxtPath);
        Debug.Log(">>Begin Export ErrorCodes, Please wait...");
        int count = 0;
        try
        {
            // In append mode the existing file is loaded first so keys it already holds can be
            // skipped below. This only works outside play mode, because in play mode
            // OnErrorCodesFile sends entries to ErrorCodes instead of codesTxtDic.
            if (append)
            {
                ImportErrorCodesTxt();
            }

            // The second argument picks the mode: with append false the file is truncated and
            // rewritten from scratch, with true new lines go after the existing content.
            StreamWriter sw = new StreamWriter(errorCodesTxtPath, append, Encoding.UTF8);
            Type type = typeof(ErrorCodes);
            if (!append)
            {
                // The header is written only for a fresh file, so appended runs never insert a
                // second "ID" row.
                sw.WriteLine("{0}\t{1}", "ID", langCaption);
            }

            FieldInfo[] fields = type.GetFields();
            foreach (FieldInfo item in fields)
            {
                // Only fields that carry an EditorEnumAttribute are exported; its Name supplies
                // the display text.
                EditorEnumAttribute attribute = Attribute.GetCustomAttribute(item, typeof(EditorEnumAttribute)) as EditorEnumAttribute;
                if (attribute == null)
                {
                    continue;
                }
                if (append && codesTxtDic.ContainsKey(item.Name))
                {
                    continue;
                }

                string name = attribute.Name;

                //追加埋点标签
                if (debug)
                {
                    // Prefixes the text with a yellow asterisk in NGUI color markup. This lets
                    // untranslated exported text be spotted on screen, and CheckFixLabel skips
                    // labels containing "*".
                    name = "[ffff00]*[-]"+name;
                }
                // Real newlines become the two characters backslash and n so each entry stays on
                // one line; OnErrorCodesFile turns them back into newlines when it loads the file.
                name = name.Replace("\n", @"\n");//换行处理
                // With append false, codesTxtDic is not cleared first, so a key loaded earlier is
                // overwritten here rather than added twice.
                if (!codesTxtDic.ContainsKey(item.Name))
                {
                    codesTxtDic.Add(item.Name, name);
                }
                else
                {
                    codesTxtDic[item.Name] = name;
                }
                sw.WriteLine("{0}\t{1}", item.Name, name);
                count++;
            }
            sw.Close();

            Debug.Log(">>Export ErrorCodes Completed!");
            Debug.Log(">>The total number of " + count);

        }
        catch (Exception e)
        {
            LOG.Trace(e.StackTrace);
        }
    }
    /// <summary>
    /// 导入错误码
    /// </summary>
    public static void ImportErrorCodesTxt()
    {
        // Cleared before the existence check, so a missing file leaves the dictionary empty rather
        // than stale.
        codesTxtDic.Clear();
        try
        {
            if (!File.Exists(errorCodesTxtPath))
            {
                LOG.Trace("Language file not find: {0}", errorCodesTxtPath);
                return;
            }

            StreamReader sr = File.OpenText(errorCodesTxtPath);
            string fileTxt = sr.ReadToEnd();
            sr.Close();

            // Parsing happens in OnErrorCodesFile; outside play mode it fills codesTxtDic, and in
            // play mode it updates ErrorCodes directly.
            OnErrorCodesFile(fileTxt);
        }
        catch (Exception e)
        {
            LOG.Trace(e.StackTrace);
        }
    }
    /// <summary>
    /// 重新加载错误码
    /// </summary>
    public static void ReloadErrorCodesTxt()
    {
        Debug.Log(">>Start Reload ErrorCodes.txt");
        ImportErrorCodesTxt();
        Debug.Log(">>Reload ErrorCodes.txt Completed!");
    }
    /// <summary>
    /// 获取文本
    /// </summary>
    /// <param name="errorCodeName"></param>
    /// <returns></returns>
    public static string GetText(string errorCodeName)
    {
        // In play mode the name is resolved by reflection to the integer value of the ErrorCodes
        // field, and the text comes from ErrorCodes.GetText. The editor dictionary is not
        // consulted at all in that case.
        if (Application.isPlaying)
        {
            Type type = typeof(ErrorCodes);
            FieldInfo field = type.GetField(errorCodeName);
            if (field != null)
            {
                return ErrorCodes.GetText((int)field.GetValue(null));
            }
            return string.Format("Undefined #{0}", errorCodeName);
        }

        string content;
        // Outside play mode the lookup uses codesTxtDic, which is filled by ImportErrorCodesTxt or
        // by the export methods.
        if (codesTxtDic.TryGetValue(errorCodeName, out content))
        {
            return content;
        }
        return string.Format("Undefined #{0}", errorCodeName);
    }

    public static bool HasKey(string key)
    {
        // Reads only codesTxtDic, so the result reflects what was last imported or exported
        // outside play mode.
        return codesTxtDic.ContainsKey(key);
    }

    #endregion


    #region StrDef.txt

    /// <summary>
    /// StrDef文件是否存在
    /// </summary>
    public static bool ExistsStrDefTxt
    {
        get
        {
            return File.Exists(strdefTxtPath);
        }
    }

    /// <summary>
    /// 导入常量
    /// </summary>
    public static void ImportStrDefTxt()
    {
        // Cleared up front so a reload never mixes old and new entries. If the file is missing,
        // the table stays empty.
        strdefTxtDic.Clear();
        try
        {
            if (!File.Exists(strdefTxtPath))
            {
                LOG.Trace("Language file not find: {0}", strdefTxtPath);
                return;
            }

            StreamReader sr = File.OpenText(strdefTxtPath);
            string fileTxt = sr.ReadToEnd();
            sr.Close();
            OnStrDefFile(fileTxt);
        }
        catch (Exception e)
        {
            LOG.Trace(e.StackTrace);
        }
    }
    /// <summary>
    /// 导出常量
    /// </summary>
    public static void ExportStrDef(bool append = false)
    {
        Debug.Log(strdefTxtPath);
        Debug.Log(">>Begin Export StrDef, Please wait...");
        int count = 0;
        try
        {
            // Same append contract as ExportErrorCodes: load the existing StrDef.txt first, then
            // skip keys it already holds.
            if (append)
            {
                ImportStrDefTxt();
            }

            StreamWriter sw = new StreamWriter(strdefTxtPath, append, Encoding.UTF8);
            Type type = typeof(StrDef);
            if (!append)
            {
                sw.WriteLine("{0}\t{1}", "ID", langCaption);
            }

            FieldInfo[] fields = type.GetFields();
            foreach (FieldInfo item in fields)
            {
                EditorEnumAttribute attribute = Attribute.GetCustomAttribute(item, typeof(EditorEnumAttribute)) as EditorEnumAttribute;
                if (attribute == null)
                {
                    continue;
                }
                if (append && strdefTxtDic.ContainsKey(item.Name))
                {
                    continue;
                }
                string id = item.Name;
                string name = attribute.Name;
                // Escapes newlines as in ExportErrorCodes. Unlike that method, no debug marker is
                // added to StrDef text.
                name = name.Replace("\n", @"\n");//换行处理

                if (!strdefTxtDic.ContainsKey(id))
                {
                    strdefTxtDic.Add(id, name);
                }
                else
                {
                    strdefTxtDic[id] = name;
                }
                sw.WriteLine("{0}\t{1}", id, name);
                count++;
            }
            sw.Close();

            Debug.Log(">>Export StrDef Completed!");
            Debug.Log(">>The total number of " + count);

        }
        catch (Exception e)
        {
            LOG.Trace(e.StackTrace);
        }
    }
    /// <summary>
    /// 导出常量到错误码
    /// </summary>
    public static void ExportStrDefToErrorCodes()
    {
        Debug.Log(errorCodesTxtPath);
        Debug.Log(">>Begin Export StrDef To ErrorCodes.txt, Please wait...");
        int count = 0;
        try
        {
            // Loads the error table only when nothing is in memory yet, so entries written earlier
            // in the same session are kept.
            if (codesTxtDic.Count <= 0)
            {
                ImportErrorCodesTxt();
            }


            StreamWriter sw = new StreamWriter(errorCodesTxtPath, true, Encoding.UTF8);
            Type type = typeof(StrDef);
            // An empty dictionary after the import means no existing entries could be read, so
            // this run starts the file and writes the header.
            if (codesTxtDic.Count <= 0)
            {
                sw.WriteLine("{0}\t{1}", "ID", langCaption);
            }

            FieldInfo[] fields = type.GetFields();
            foreach (FieldInfo item in fields)
            {
                EditorEnumAttribute attribute = Attribute.GetCustomAttribute(item, typeof(EditorEnumAttribute)) as EditorEnumAttribute;
                if (attribute == null)
                {
                    continue;
                }
                // Keys are prefixed with the type name. A StrDef field named Foo is stored as
                // "StrDef_Foo", which OnErrorCodesFile later splits at the first underscore back
                // into type "StrDef" and member "Foo".
                if (codesTxtDic.ContainsKey(string.Format("{0}_{1}", type.Name, item.Name)))
                {
                    continue;
                }

                string id = string.Format("{0}_{1}", type.Name, item.Name);
                string name = attribute.Name;
                name = name.Replace("\n", @"\n");//换行处理

                if (!codesTxtDic.ContainsKey(id))
                {
                    codesTxtDic.Add(id, name);
                }
                else
                {
                    codesTxtDic[id] = name;
                }
                sw.WriteLine("{0}\t{1}", id, name);
                count++;
            }
            sw.Close();

            Debug.Log(">>Export StrDef To ErrorCodes.txt Completed!");
            Debug.Log(">>The total number of " + count);

        }
        catch (Exception e)
        {
            LOG.Trace(e.StackTrace);
        }
    }
    /// <summary>
    /// 根据字段，获取定义文本
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static string GetStrDefText(string key)
    {
        string content;
        // Reads only strdefTxtDic, which OnStrDefFile fills outside play mode; in play mode the
        // dictionary is not populated by the parser.
        if (strdefTxtDic.TryGetValue(key, out content))
        {
            return content;
        }
        return string.Format("Undefined #{0}", key);
    }
    /// <summary>
    /// 导出其它部分
    /// </summary>
    public static void ExportOther()
    {
        // Returns early when ErrorCodes.txt is absent, so this method only appends to an existing
        // file and never writes a header.
        if (!ExistsErrorCodesTxt)
        {
            Debug.Log("Not Found: " + errorCodesTxtPath);
            return;
        }

        Debug.Log(errorCodesTxtPath);
        Debug.Log(">>Begin Export Other, Please wait...");
        int count = 0;
        try
        {
            // Reloads the whole file so the ContainsKey check below skips ids already present,
            // which makes reruns add only new entries.
            ImportErrorCodesTxt();
            StreamWriter sw = new StreamWriter(errorCodesTxtPath, true, Encoding.UTF8);
            Type type;
            List<Type> clist = new List<Type>();
            clist.Add(typeof(PathFinderResult));
            clist.Add(typeof(AcceptQuestResult));
            clist.Add(typeof(SubmitQuestResult));
            clist.Add(typeof(CancelQuestResult));
            clist.Add(typeof(QuestGroup));
            clist.Add(typeof(FuncOpenDefine));
            clist.Add(typeof(HoldEffectType));
            clist.Add(typeof(ActiveOptionType));
            clist.Add(typeof(AssistCategory));
            clist.Add(typeof(ItemKind1));
            clist.Add(typeof(ItemKind2));
            clist.Add(typeof(ItemKind3));
            // Each listed type contributes entries keyed "<FullName>_<field>", which
            // OnErrorCodesFile resolves with Type.GetType and either Enum.Parse or a field lookup.
            clist.Add(typeof(Relation.ErrorCode));

            for (int i = 0; i < clist.Count; i++)
            {
                type = clist[i];
                Debug.Log("Export Type Name=" + type.FullName);

                FieldInfo[] fields = type.GetFields();
                foreach (FieldInfo item in fields)
                {
                    string id = string.Format("{0}_{1}", type.FullName, item.Name);
                    string name = null;
                    
                    DescribeAttribute attribute1 = Attribute.GetCustomAttribute(item, typeof(DescribeAttribute)) as DescribeAttribute;
                    EditorEnumAttribute attribute2 = Attribute.GetCustomAttribute(item, typeof(EditorEnumAttribute)) as EditorEnumAttribute;
                    DefineFuncOpenAttribute attribute3 = Attribute.GetCustomAttribute(item, typeof(DefineFuncOpenAttribute)) as DefineFuncOpenAttribute;

                    // When a field carries more than one attribute, DescribeAttribute takes
                    // precedence, then EditorEnumAttribute, then DefineFuncOpenAttribute.
                    if (attribute1 != null)
                    {
                        name = attribute1.Name;
                    }
                    else if (attribute2 != null)
                    {
                        name = attribute2.Name;
                    }
                    else if (attribute3 != null)
                    {
                        name = attribute3.Name;
                    }
                    //检验不通过
                    if (string.IsNullOrEmpty(name))
                    {
                        continue;
                    }

                    if (codesTxtDic.ContainsKey(id))
                    {
                        continue;
                    }

                    //追加埋点标签
                    if (debug)
                    {
                        name = "[ffff00]*[-]" + name;
                    }
                    name = name.Replace("\n", @"\n");//换行处理

                    if (!codesTxtDic.ContainsKey(id))
                    {
                        codesTxtDic.Add(id, name);
                    }
                    sw.WriteLine("{0}\t{1}", id, name);
                    count++;
                }

            }

            sw.Close();

            Debug.Log(">>Export Other Completed!");
            Debug.Log(">>The total number of " + count);

        }
        catch (Exception e)
        {
            LOG.Trace(e.StackTrace);
        }
    }
    #endregion


    #region UI.txt
    public static bool ExistsUITxt
    {
        get
        {
            return File.Exists(fixUILabelTxtPath);
        }
    }

    /// <summary>
    /// Placeholder entry points for the UI label workflow; they currently do nothing.
    /// </summary>
    public static void ExportSelectionUILabel()
    {
        
    }

    public static void ExportHierarchyUILabel()
    {
        
    }
    public static void ImportSelectionUILabel()
    {
        
    }
    public static void ImportHierarchyUILabel()
    {
        
    }

    public static void ImportUITxt()
    {
        fixUILabelDic.Clear();
        try
        {
            if (!File.Exists(fixUILabelTxtPath))
            {
                LOG.Trace("Language file not find: {0}", fixUILabelTxtPath);
                return;
            }


            // Reads UI.txt line by line and stores hierarchy path to text. Rows need at least two
            // tab-separated columns, extra columns are ignored, and the first occurrence of a path
            // wins.
            string line;
            string[] splitSeparator = new string[] { "\t" };

            using (StreamReader sr = File.OpenText(fixUILabelTxtPath))
            {
                while ((line = sr.ReadLine()) != null)
                {
                    string[] tlist = line.Split(splitSeparator, StringSplitOptions.None);
                    if (tlist == null || tlist.Length < 2)
                    {
                        continue;
                    }

                    if (!string.IsNullOrEmpty(tlist[0]) && !string.IsNullOrEmpty(tlist[1]))
                    {
                        if (!fixUILabelDic.ContainsKey(tlist[0]))
                        {
                            fixUILabelDic.Add(tlist[0], tlist[1]);

                        }
                    }

                }
                sr.Close();
            }
            // Set only after the whole file was read without an exception; a missing file returns
            // before this line and leaves it unchanged.
            mImportUITxt = true;
        }
        catch (Exception e)
        {
            LOG.Trace(e.StackTrace);
        }
    }
    /// <summary>
    /// 获取文本
    /// </summary>
    /// <param name="label"></param>
    /// <returns></returns>
    public static string GetUIText(UILabel label)
    {
        // The label is found by its full scene path from GetHierarchy, so renaming or moving any
        // ancestor makes the lookup return null.
        string path = GetHierarchy(label.gameObject);
        if (fixUILabelDic.ContainsKey(path))
        {
            return fixUILabelDic[path];
        }
        return null;
    }
    public static void ReloadUItxt()
    {
        Debug.Log(">>Start Reload UI.txt");
        ImportUITxt();
        Debug.Log(">>Reload UI.txt Completed!");
    }

    /// <summary>
    /// Collects the given transform and its direct children only; deeper descendants are not
    /// visited.
    /// </summary>
    private static void ExportFixLabel(UnityEngine.Transform tran)
    {
        CheckFixLabel(tran);
        UnityEngine.Transform child;
        int childCount = tran.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            child = tran.GetChild(i);
            CheckFixLabel(child);
        }
    }
    /// <summary>
    /// 检查是否符合条件添加到临时文本集合
    /// </summary>
    /// <param name="tran"></param>
    private static bool CheckFixLabel(UnityEngine.Transform tran)
    {
        bool result = false;
        UILabel label = tran.GetComponent<UILabel>();
        // A label is collected only if its text has no "*", which excludes text carrying the debug
        // marker from ExportErrorCodes and ExportOther.
        if (null != label && label.text.IndexOf("*") == -1)
        {
            string path = GetHierarchy(tran.gameObject);
            string text = label.text;
            fixUILabelTmpDic.Add(path, text);
            result = true;
        }
        return result;
    }
    /// <summary>
    /// 获取所有层级
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static string GetHierarchy(GameObject obj)
    {
        // Builds the path from the object up to the scene root; for example "Btn" under "Panel"
        // under "UI Root" becomes "UI Root/Panel/Btn".
        string path = obj.name;
        while (obj.transform.parent != null)
        {
            obj = obj.transform.parent.gameObject;
            path = obj.name + "/" + path;
        }
        // Carriage returns are stripped so names typed with stray "\r" still match keys read from
        // UI.txt.
        path = path.Replace("\r", string.Empty);
        return path;
    }
    #endregion

    /// <summary>
    /// 艺术字导出
    /// </summary>
    public static void ExportFontArtWord()
    {
        Debug.Log(errorCodesTxtPath);
        Debug.Log(">>Begin Export Font_ArtWord To ErrorCodes.txt, Please wait...");
        int count = 0;
        try
        {
            // As in ExportStrDefToErrorCodes, the table is loaded only if nothing is in memory,
            // and an empty result triggers the header.
            if (codesTxtDic.Count <= 0)
            {
                ImportErrorCodesTxt();
            }

            GameObject go = Resources.Load(Font_ArtWord) as GameObject;
            if (null == go)
            {
                Debug.Log("Not Found Font_ArtWord");
                return;
            }
            UIFont uifont = go.GetComponent<UIFont>();
            List<BMSymbol> symbols = uifont.symbols;

            StreamWriter sw = new StreamWriter(errorCodesTxtPath, true, Encoding.UTF8);
            if (codesTxtDic.Count <= 0)
            {
                sw.WriteLine("{0}\t{1}", "ID", langCaption);
            }

            for (int i = 0; i < symbols.Count; i++)
            {
                BMSymbol symbol = symbols[i];
                // Key and text are both the symbol's own sequence, so each exported row starts as
                // an identity entry for a translator to edit in the second column.
                string name = symbol.sequence;
                string key = symbol.sequence;

                Debug.Log(string.Format("key={0}, {1}",key, System.Text.RegularExpressions.Regex.IsMatch(key, artWordReg)));
                // Skips empty sequences, sequences already in the table, and sequences with no CJK
                // ideograph, so Latin-only or numeric symbols are never exported.
                if (string.IsNullOrEmpty(key)|| codesTxtDic.ContainsKey(key) || !System.Text.RegularExpressions.Regex.IsMatch(key, artWordReg) )
                {
                    continue;
                }
                codesTxtDic.Add(key, name);
                sw.WriteLine("{0}\t{1}", key, name);
                count++;
                
            }
            sw.Close();

            Debug.Log(">>Export Font_ArtWord To ErrorCodes.txt Completed!");
            Debug.Log(">>The total number of " + count);

        }
        catch (Exception e)
        {
            LOG.Trace(e.StackTrace);
        }
    }
    /// <summary>
    /// 艺术字导入
    /// </summary>
    public static void ImportFontArtWord()
    {
        Debug.Log(">>Begin Import Font_ArtWord, Please wait...");

        GameObject go = Resources.Load(Font_ArtWord) as GameObject;
        if (null==go)
        {
            Debug.Log("Not Found Font_ArtWord");
            return;
        }
        int count = 0;
        UIFont uifont = go.GetComponent<UIFont>();
        List<BMSymbol> symbols = uifont.symbols;

        for (int i = 0; i < symbols.Count; i++)
        {
            BMSymbol symbol = symbols[i];
            string sequence = symbol.sequence;
            
            // Needs codesTxtDic loaded outside play mode, because HasKey reads it and the editor
            // path of GetText returns the edited second column for that sequence.
            if (!string.IsNullOrEmpty(sequence) && System.Text.RegularExpressions.Regex.IsMatch(sequence, artWordReg) && HasKey(sequence))
            {
                string new_sequence = GetText(sequence);
                if (!string.IsNullOrEmpty(new_sequence))
                {
                    Debug.Log("Import new_sequence=" + new_sequence + ", spriteName=" + symbol.spriteName);
                    // Registers the translated sequence against the same sprite, so the new text
                    // renders with the existing art-word image. MarkAsDirty makes the font refresh
                    // its symbols.
                    uifont.AddSymbol(new_sequence, symbol.spriteName);
                    uifont.MarkAsDirty();
                    count++;
                }    
            }
        }
        Debug.Log(">>Import Font_ArtWord Completed!");
        Debug.Log(">>The total number of " + count);

    }


    /// <summary>
    /// 文件回调，将结果解析后存在集合里
    /// </summary>
    /// <param name="content"></param>
    public static void OnErrorCodesFile(string content)
    {
        // Lines are parsed with NGUI's ByteReader. Only rows that split into exactly two
        // tab-separated parts are used, so the header row "ID<TAB>caption" passes this check.
        if (string.IsNullOrEmpty(content))
        {
            return;
        }

        Type type = typeof(ErrorCodes);
        ByteReader sr = new ByteReader(content);
        string line;
        while ((line = sr.ReadLine()) != null)
        {
            string[] tlist = line.Split('\t');
            if (tlist == null || tlist.Length != 2)
            {
                continue;
            }

            //这里处理换行
            tlist[1] = tlist[1].Replace(@"\n","\n");

            // In play mode a key that names an ErrorCodes field updates that code's text through
            // ErrorCodes.SetText. SetText changes only codes already present in its own table and
            // ignores unknown ones.
            if (Application.isPlaying)
            {
                FieldInfo field = type.GetField(tlist[0]);
                if (field != null)
                {
                    int errorCode = (int)field.GetValue(null);
                    ErrorCodes.SetText(errorCode, tlist[1]);
                }
                else
                {
                    // Otherwise the key is read as "<Type>_<Member>", split at the first
                    // underscore. A type name containing an underscore would therefore be cut
                    // short and fail to resolve.
                    int isEnum = tlist[0].IndexOf("_");
                    if (isEnum == -1)
                    {
                        continue;
                    }
                    string srcType = tlist[0].Substring(0, isEnum);
                    string srcENName = tlist[0].Substring(isEnum + 1);

                    // Type.GetType with a bare name searches only the calling assembly and
                    // mscorlib, so types in other assemblies are skipped here.
                    Type enumType = Type.GetType(srcType);
                    if (enumType == null)
                    {
                        continue;
                    }
                    if (enumType.IsEnum)
                    {
                        object enumValue = null;
                        try
                        {
                            enumValue = Enum.Parse(enumType, srcENName);
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                        // For an enum type the text goes to EnumDescribe<T>.SetName with the
                        // parsed enum value, so entries written by ExportOther can rename enum
                        // members at runtime.
                        Type nType = typeof(EnumDescribe<>).MakeGenericType(enumType);
                        MethodInfo methodDefe = nType.GetMethod("Foo", BindingFlags.Public | BindingFlags.Static);
                        MethodInfo methodSet = nType.GetMethod("SetName", BindingFlags.Public | BindingFlags.Static);
                        if (methodSet == null)
                        {
                            continue;
                        }
                        methodSet.Invoke(null, new object[] { enumValue, tlist[1] });
                    }
                    else
                    {
                        // For a non-enum type such as StrDef, the member must be a field holding
                        // an int; "StrDef_Foo" passes Foo's integer value and the text to
                        // EditorEnumDescribe<StrDef>.SetName.
                        field = enumType.GetField(srcENName);
                        if (field == null)
                        {
                            continue;
                        }
                        int intValue = (int)field.GetValue(null);
                        Type nType = typeof(EditorEnumDescribe<>).MakeGenericType(enumType);
                        MethodInfo methodSet = nType.GetMethod("SetName", BindingFlags.Public | BindingFlags.Static);
                        if (methodSet == null)
                        {
                            continue;
                        }
                        methodSet.Invoke(null, new object[] { intValue, tlist[1] });
                    }
                }
            }
            else
            {
                // Outside play mode rows go into codesTxtDic, and the first occurrence of a key
                // wins. The header row is stored too, under key "ID".
                if (!codesTxtDic.ContainsKey(tlist[0]))
                {
                    codesTxtDic.Add(tlist[0], tlist[1]);
                }
            }
        }
    }
    /// <summary>
    /// 解析常量文件
    /// </summary>
    /// <param name="content"></param>
    public static void OnStrDefFile(string content)
    {
        if (string.IsNullOrEmpty(content))
        {
            return;
        }

        Type type = typeof(StrDef);
        ByteReader sr = new ByteReader(content);
        string line;
        string key;
        string value;
        while ((line = sr.ReadLine()) != null)
        {
            string[] tlist = line.Split('\t');
            if (tlist == null || tlist.Length != 2)
            {
                continue;
            }
            key = tlist[0];
            value = tlist[1];

            if (Application.isPlaying)
            {
                // In play mode only keys that name a StrDef field are used; each one updates
                // EditorEnumDescribe<StrDef> with the field's integer value.
                FieldInfo field = type.GetField(key);
                if (field != null)
                {
                    Type nType = typeof(EditorEnumDescribe<>).MakeGenericType(type);
                    MethodInfo methodSet = nType.GetMethod("SetName", BindingFlags.Public | BindingFlags.Static);
                    if (methodSet == null)
                    {
                        continue;
                    }
                    methodSet.Invoke(null, new object[] { (int)field.GetValue(null), value });
                }
            }
            else
            {
                // Outside play mode both columns must be non-empty. Rows go straight into
                // strdefTxtDic with Add, which is cleared beforehand when called through
                // ImportStrDefTxt.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    strdefTxtDic.Add(key, value);
                }
            }
        }
    }
    /// <summary>
    /// 解析界面文件
    /// </summary>
    /// <param name="content"></param>
    public static void OnUIFile(string content)
    {
        if (string.IsNullOrEmpty(content))
        {
            return;
        }

        string[] splitSeparator = new string[] { "\t" };
        // The content is split on CRLF pairs only, and entries are merged into fixUILabelDic
        // without clearing it, so existing paths keep their current text.
        string[] splitSeparator2 = new string[] { "\r\n" };
        string[] items = content.Split(splitSeparator2, StringSplitOptions.None);
        string line;
        for (int i = 0, length = items.Length; i < length; i++)
        {
            line = items[i];
            if (string.IsNullOrEmpty(line))
            {
                continue;
            }

            string[] tlist = line.Split(splitSeparator, StringSplitOptions.None);

            if (tlist != null && tlist.Length >= 2)
            {
                string key = tlist[0];
                string value = tlist[1];
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    if (!fixUILabelDic.ContainsKey(key))
                    {
                        fixUILabelDic.Add(key, value);

                    }
                }

            }
        }
    }
}
