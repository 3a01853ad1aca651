using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's message layer: the short prompts in the middle of the screen, the rolling notice,
/// the system message line, the floating gain prompts (GamePromptInfo) and the loading mark.
/// Callers use the static methods; the texts are queued here and the window (prefab
/// "GameMessgeUI", created on first use in each scene) shows them one after another.
/// </summary>
public partial class GameMessgeUI : MonoBehaviour
{
    public enum EnumGamePromptType
    {
        EnumGamePromptType_NONE,
        EnumGamePromptType_Exp,
        EnumGamePromptType_Money,
        EnumGamePromptType_Honor,
        EnumGamePromptType_MilitrayOrder,
        EnumGamePromptType_HpBottle,
        EnumGamePromptType_Faild,
    }

    /// <summary>A queued text and how long it stays.</summary>
    public class Message
    {
        public string text;
        public string sender;
        public int type;
        public int fontSize;
        public float duration;
    }

    /// <summary>The loading mark hides itself after this many seconds unless it waits to be cancelled.</summary>
    public const float LoadingTimeout = 15f;
    /// <summary>Seconds a rolling notice takes to cross the screen at speed 1.</summary>
    public const float RollTime = 8f;
    /// <summary>Seconds a system message stays.</summary>
    public const float SystemMsgTime = 5f;

    public UILabel promptLabel;
    public GameObject promptRoot;
    public UILabel rollLabel;
    public GameObject rollRoot;
    public UILabel systemMsgLabel;
    public GameObject systemMsgRoot;
    public GameObject loadingRoot;
    public GameObject bossChatRoot;
    public GameObject getItemEffect;

    static GameMessgeUI instance_;
    static int createdGeneration_ = -1;

    internal static Queue<Message> prompts_ = new Queue<Message>();
    internal static Queue<Message> rolls_ = new Queue<Message>();
    internal static Queue<Message> systemMsgs_ = new Queue<Message>();

    static bool loading_;
    static bool loadingWaitCancel_;
    static float loadingStart_;

    Message curPrompt_, curRoll_, curSystem_;
    float promptEnd_, rollEnd_, systemEnd_;

    /// <summary>How many floating gain prompts were shown; GamePromptInfo spaces them by it.</summary>
    public static uint PromptCount;

    void Awake()
    {
        instance_ = this;
    }

    void OnDestroy()
    {
        if (instance_ == this)
            instance_ = null;
    }

    /// <summary>The window, created once per scene; null when its prefab is missing.</summary>
    static GameMessgeUI Instance
    {
        get
        {
            if (instance_ == null && createdGeneration_ != UIManager.Generation)
            {
                createdGeneration_ = UIManager.Generation;
                GameObject go = UIManager.GetUIprefab("GameMessgeUI");
                if (go != null)
                {
                    Object.DontDestroyOnLoad(go);
                    instance_ = go.GetComponent<GameMessgeUI>();
                }
            }
            return instance_;
        }
    }

    public static void ShowPrompt(int errorCode, bool isNeedLog = true, ulong style = 0, int fontSize = 40, float duration = 1.5f)
    {
        ShowPrompt(ErrorCodes.GetText(errorCode), isNeedLog, style, fontSize, duration);
    }

    /// <summary>
    /// Queues a prompt in the middle of the screen for duration seconds. isNeedLog also writes it
    /// to the log; style is the prompt's look (0 plain).
    /// </summary>
    public static void ShowPrompt(string msg, bool isNeedLog = true, ulong style = 0, int fontSize = 40, float duration = 1.5f)
    {
        if (string.IsNullOrEmpty(msg))
            return;
        if (isNeedLog)
            Debug.Log("[Prompt] " + msg);
        Message m = new Message();
        m.text = msg;
        m.type = (int)style;
        m.fontSize = fontSize;
        m.duration = duration;
        prompts_.Enqueue(m);
        EnsureWindow();
    }

    public static void ShowPromptRoll(string msg, float speed, float times, float interval)
    {
        ShowPromptRoll(msg, false, speed, times, interval);
    }

    public static void ShowPromptRoll(string msg, int speed, int times, int interval)
    {
        ShowPromptRoll(msg, false, (float)speed, (float)times, (float)interval);
    }

    /// <summary>
    /// Queues a rolling notice across the top of the screen: it crosses RollTime / speed seconds,
    /// times times, waiting interval seconds between. An urgent notice goes before the waiting ones.
    /// </summary>
    public static void ShowPromptRoll(string msg, bool urgent, float speed, float times, float interval)
    {
        if (string.IsNullOrEmpty(msg))
            return;
        Message m = new Message();
        m.text = msg;
        m.duration = (RollTime / Mathf.Max(speed, 0.01f) + interval) * Mathf.Max(times, 1f);
        if (urgent)
        {
            List<Message> rest = new List<Message>(rolls_);
            rolls_.Clear();
            rolls_.Enqueue(m);
            foreach (Message r in rest)
                rolls_.Enqueue(r);
        }
        else
        {
            rolls_.Enqueue(m);
        }
        EnsureWindow();
    }

    /// <summary>Queues a system message line ("sender: msg", or msg alone when sender is empty).</summary>
    public static void ShowSystemMsg(string msg, string sender, int type = 0)
    {
        if (string.IsNullOrEmpty(msg))
            return;
        Message m = new Message();
        m.text = string.IsNullOrEmpty(sender) ? msg : sender + ": " + msg;
        m.sender = sender;
        m.type = type;
        m.duration = SystemMsgTime;
        systemMsgs_.Enqueue(m);
        EnsureWindow();
    }

    /// <summary>
    /// Shows (or hides) the loading mark. Unless waitForCancel, it hides itself after
    /// LoadingTimeout seconds.
    /// </summary>
    public static void DoLoading(bool show = true, bool waitForCancel = false)
    {
        loading_ = show;
        loadingWaitCancel_ = show && waitForCancel;
        loadingStart_ = Time.realtimeSinceStartup;
        EnsureWindow();
    }

    public static bool isDoLoading()
    {
        if (loading_ && !loadingWaitCancel_ && Time.realtimeSinceStartup - loadingStart_ > LoadingTimeout)
            loading_ = false;
        return loading_;
    }

    /// <summary>Hides the boss's speech bubble.</summary>
    public static void CloseBossChat()
    {
        GameMessgeUI ui = instance_;
        if (ui != null && ui.bossChatRoot != null)
            ui.bossChatRoot.SetActive(false);
    }

    /// <summary>Plays the item-gain effect.</summary>
    public static void ShowGetItemEffect()
    {
        GameMessgeUI ui = Instance;
        if (ui != null && ui.getItemEffect != null)
        {
            ui.getItemEffect.SetActive(false);
            ui.getItemEffect.SetActive(true);
        }
    }

    /// <summary>Prompts the fight value change ("战斗力 +N" or "-N"); no change shows nothing.</summary>
    public static void ShowFightValueChanged(int oldValue, int newValue)
    {
        int diff = newValue - oldValue;
        if (diff == 0)
            return;
        string text = ErrorCodes.GetText(ErrorCodes.ACTIVE_FIGHT_VALUE) + (diff > 0 ? "[00ff00]+" : "[ff0000]") + diff + "[-]";
        ShowPrompt(text, false, 0, 40, 1.5f);
    }

    // Creates the window if this scene has none yet; when its prefab is missing the queued texts
    // wait.
    static void EnsureWindow()
    {
        GameMessgeUI ui = Instance;
    }

    void Update()
    {
        float now = Time.realtimeSinceStartup;
        ShowNext(prompts_, ref curPrompt_, ref promptEnd_, now, promptLabel, promptRoot);
        ShowNext(rolls_, ref curRoll_, ref rollEnd_, now, rollLabel, rollRoot);
        ShowNext(systemMsgs_, ref curSystem_, ref systemEnd_, now, systemMsgLabel, systemMsgRoot);
        if (loadingRoot != null)
        {
            bool show = isDoLoading();
            if (loadingRoot.activeSelf != show)
                loadingRoot.SetActive(show);
        }
    }

    static void ShowNext(Queue<Message> queue, ref Message cur, ref float end, float now, UILabel label, GameObject root)
    {
        if (cur != null && now < end)
            return;
        cur = queue.Count > 0 ? queue.Dequeue() : null;
        if (cur != null)
        {
            end = now + cur.duration;
            if (label != null)
                label.text = cur.text;
        }
        if (root != null && root.activeSelf != (cur != null))
            root.SetActive(cur != null);
    }
}
