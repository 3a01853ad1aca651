/*
 * Runs the login screen. Awake sets labels and edition-specific buttons, collects and shuffles the
 * recommended servers from the global server list, and restores the last saved account. On first
 * launch it also schedules the login SDK one second later. A private state value decides which of
 * three panels is visible, and Update applies it every frame, so other methods switch screens only
 * by assigning that state. Opening the server panel rebuilds the last-login row, the recommended
 * list and the region checkboxes from pooled widgets, cloning a template when more are needed. The
 * connect press needs a selected server, logs in with the account and password labels and, on
 * success, records that server globally.
 */
using System.Collections.Generic;
using UnityEngine;
public class GameLoginUI : MonoBehaviour
{
    public GameObject gameTermsButton;
    public GameObject fansButton;
    public UISprite fansBtnSprite;
    public UITexture logo_kr;
    public UILabel lastLoginLabel;
    /// <summary>
    /// Update shows loginfirst for Login, loginTf for Account and sever for Sever.
    /// </summary>
    enum GameLoginState
    {
        Login,//初始界面
        Account,//账号登陆
        Sever,//服务器列表
    }
    /// <summary>
    /// Starts as Login (the enum default) and is written only by screen transitions; Update reads
    /// it every frame.
    /// </summary>
    GameLoginState state_;

    public GameObject loginTf;//初始界面
    public GameObject sever;//服务器列表界面、
    public GameObject loginfirst;

    public GameObject ButtonBackObject;

    public Severitem severitem;
    public UICheckbox severregionitem;
    public UICheckbox DefaultregionCheckbox;//默认选中列表
    public UICheckbox DefaultSeverCheckbox;
    public Severitem LastLoginSever;

    public UILabel account;//账号
    public UILabel password;//密码
    
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; AudioLoad checks it so a late asynchronous callback
    /// does nothing once the screen is gone.
    /// </summary>
    public static GameLoginUI instance_;
    public UIGrid regiongrid;
    public UIGrid severgrid;
    public UIGrid Recommendsevergrid;
    public UIDraggablePanel regionpanel;
    public UIDraggablePanel severpanel;
    public UIDraggablePanel Recommendseverpanel;
    public int maxregionCount;
    public int maxseverCount;
    public int maxRecommendseverCount;
    /// <summary>
    /// Each pool starts with its scene template in Init, so index 0 is the template itself and the
    /// Create methods reuse it before cloning.
    /// </summary>
    private List<UICheckbox> severregion = new List<UICheckbox>();
    private List<Severitem> severs = new List<Severitem>();
    /// <summary>
    /// Servers flagged Recommend across all parts, gathered once in Init and then shuffled.
    /// </summary>
    private List<ServerItem> Recommends = new List<ServerItem>();
    private List<Severitem> RecommendSevers = new List<Severitem>();

    private ServerList ServerList_;
    public UICheckbox Autorecordpassword;
    public UIInput passwordInput; //password film
    public UIInput accinput;//account film
    public Severitem RecommendSeveritem;//推荐

    private bool accempty;
    private bool passwordempty;
    public ServerItem LastServerItem;

    public ServerItem currentLoginServer;

    public Transform RecommendTF;
    public Transform lastLoginTF;
    /// <summary>
    /// Local y of RecommendTF when the last-login row is shown; TargetRecommendY is used when that
    /// row is hidden.
    /// </summary>
    public float oldRecommendY;
    public float TargetRecommendY;

    public UILabel version;
    //是否显示返回按钮
    public bool ShowBackBtn = true;
    public AnnouncedUI Announced;

    /// <summary>
    /// Static, so the announcement shows at most once per run; it is cleared on the first server
    /// panel open even when the announcement is not in its valid time.
    /// </summary>
    public static bool NeedDisplayAnnounced = true;

    public GameObject AudioObj;

    public UIImageButton ConnectBtn;

    void Awake()
    {
        lastLoginLabel.text = ErrorCodes.GetText(ErrorCodes.LABEL_LAST_LOGIN_TEXT);
        instance_ = this;
        // Init must run before LoadLastRecord, because LoadLastRecord checks ServerList_, which
        // Init assigns.
        Init();
        LoadLastRecord();
        ReturnToLogin();
        this.version.text = string.Format("v{0}", Global.client_version.version);

        // The Korea edition shows the logo and the fans button; every other edition hides both.
        bool isShowLogo = Global.edition_type == (int)Global.E_Edition.Korea;

        if (isShowLogo)
        {
            this.fansBtnSprite.spriteName = "btn_fbfans";
        }
        this.fansButton.SetActive(isShowLogo);

        this.logo_kr.gameObject.SetActive(isShowLogo);

        switch (Global.edition_type)
        {
            case (int)Global.E_Edition.Productice:
                gameTermsButton.SetActive(false);
                break;
            case (int)Global.E_Edition.Korea:
                gameTermsButton.SetActive(true);
                break;
            case (int)Global.E_Edition.Share:
                gameTermsButton.SetActive(false);
                break;
            default:
                gameTermsButton.SetActive(false);
                fansButton.SetActive(false);
                break;
        }

        // The flag is cleared here, so later loads of this screen skip the SDK call. For Korea,
        // pending game terms open instead of the SDK.
        if (GameLogin.FiretLogin)
        {
            GameLogin.FiretLogin = false;
            switch (Global.edition_type)
            {
                case (int)Global.E_Edition.Productice:
                    // Invoke by method name calls LinkToLoginSDK after one second; that method
                    // cancels any pending invoke, so a direct earlier call does not repeat it.
                    Invoke("LinkToLoginSDK", 1.0f);
                    break;
                case (int)Global.E_Edition.Korea:
                    if (GameTermsUI.IsShowGameTerms)
                    {
                        GameTermsUI.OpenUI();
                    }
                    else
                    {
                        Invoke("LinkToLoginSDK", 1.0f);
                    }
                    break;
                case (int)Global.E_Edition.Share:
                    Invoke("LinkToLoginSDK", 1.0f);
                    break;
                default:
                    Invoke("LinkToLoginSDK", 1.0f);
                    break;
            }

        }
    }
    
    void OnLevelWasLoaded()
    {
        // The loop audio arrives later through the AudioLoad callback.
        XYSingleAssetLoader.AsyncLoad("res/audio/LOGO.audio", AudioLoad);
    }
    void Update()
    {

        // Exactly one panel ends up active, the one matching state_.
        UpdateFaceactive(loginfirst, GameLoginState.Login);
        UpdateFaceactive(loginTf, GameLoginState.Account);
        UpdateFaceactive(sever, GameLoginState.Sever);

    }


    void UpdateFaceactive(GameObject face, GameLoginState targetstate)
    {
        bool isactive = (state_ == targetstate);
        // SetActive is called only when the face's hierarchy state differs from the target, not
        // every frame.
        if (isactive != face.activeInHierarchy)
        {
            face.SetActive(isactive);
        }
    }

    void OnDestroy()
    {
        instance_ = null;

        severregion.Clear();
        severs.Clear();
       UIManager.ClearAllUIWidget(this.gameObject);
    }
    public void LinkToLoginSDK()
    {
        CancelInvoke("LinkToLoginSDK");
        // The result of GamePL.OnSetupLogin chooses the panel: true keeps the initial Login panel,
        // false opens account entry.
        if (GamePL.OnSetupLogin())
        {
            state_ = GameLoginState.Login;
        }
        else
        {
            state_ = GameLoginState.Account;
        }

        GamePL.StatisticsClickLogin();
    }

    /// <summary>
    /// Templates go into the pools first and the inputs are blanked. With no global server list it
    /// returns early, leaving Recommends empty and Announced untouched.
    /// </summary>
    void Init()
    { 
        severregion.Add(severregionitem);
        severs.Add(severitem);
        RecommendSevers.Add(RecommendSeveritem);
        this.account.text = string.Empty;
        this.accinput.text = string.Empty;

        this.password.text = string.Empty;
        this.passwordInput.text = string.Empty;
        this.accinput.selected = false;
        this.passwordInput.selected = false;
       
        ServerList_ = Global.server_list;

        if (ServerList_ == null)
        {
            return;
        }

        // For example, one part with servers A (recommended), B and C (recommended) gives
        // Recommends [A, C].
        for (int i = 0; i < ServerList_.parts.Count; i++)
        {
            for (int j = 0; j < ServerList_.parts[i].ServerList.Count; j++)
            {
                if (ServerList_.parts[i].ServerList[j].Recommend)
                {
                    Recommends.Add(ServerList_.parts[i].ServerList[j]);
                }
            }
        }

        Announced.gameObject.SetActive(false);

        RandomRecommendServers();
    }

    /// <summary>
    /// Takes random elements out until one remains, then appends them after it. For [A, B, C]: pick
    /// B, then A, leaving [C], so the result is [C, B, A]. Lists of zero or one item stay as they
    /// are.
    /// </summary>
    void RandomRecommendServers()
    {
        List<ServerItem> tempList = new List<ServerItem>();
        while (Recommends.Count > 1)
        {
            int id = UnityEngine.Random.Range(0, Recommends.Count);
            ServerItem serverItem = Recommends[id];
            tempList.Add(serverItem);
            Recommends.Remove(serverItem);
        }

        if (tempList.Count > 0)
        {
            Recommends.AddRange(tempList);
        }
        tempList.Clear();
        tempList = null;
    }

    /// <summary>
    /// Each call adds a new AudioSource. panLevel 0 makes the clip play as 2D and looped at full
    /// volume.
    /// </summary>
    void AudioLoad(System.Object context, Object res)
    {
        if (!GameLoginUI.instance_) return;
        if (null != res)
        {
            AudioSource bkSound = AudioObj.AddComponent<AudioSource>();
            bkSound.clip = res as AudioClip;
            bkSound.loop = true;
            bkSound.panLevel = 0;
            bkSound.maxDistance = 5000;
            bkSound.volume = 1;
            bkSound.Play();
        }
    }

    void LoadLastRecord()
    {
        // Reads Login.txt under persistentDataPath as a JSON LoginList.
        object tempobj = LoadtextInMobile.JsonReader<LoginList>(Application.persistentDataPath + "//" + "Login.txt");
        if (tempobj == null)
        {
            return;
        }
        // The list is stored globally before validation, so updateSeverFace can search it even
        // when the last entry is unusable.
        GameLogin.Loginlist_ = tempobj as LoginList;
        if (GameLogin.Loginlist_ == null ||
              GameLogin.Loginlist_.lastIndex_ >= GameLogin.Loginlist_.Items.Count)
        {
            return;
        }
        LoginItem Logitem = GameLogin.Loginlist_.Items[GameLogin.Loginlist_.lastIndex_];
        // The saved entry fills the labels only if its region index fits the current server list.
        if (Logitem == null || ServerList_ == null ||
            Logitem.RegionIndex >= ServerList_.parts.Count)
        {
            return;
        }
        this.account.text = Logitem.Account;
        this.password.text = Logitem.Password;
        this.Autorecordpassword.isChecked = Logitem.RecordPassword;
    }


    void LateUpdate()
    {
      }

    /// <summary>
    /// Without a selected server, this shows a message box and stops.
    /// </summary>
    void OnloginbtnPress()
    {
        if (currentLoginServer == null)
        {
            CommonMsgBoxUI.CreateCommonMsgBox(null, ErrorCodes.GetText(ErrorCodes.COMMON_LOGIN), ErrorCodes.GetText(ErrorCodes.SIGN_PLEASE_SELECT_SERVER), ErrorCodes.GetText(ErrorCodes.COMMON_OK)
                , string.Empty, 0, UIWidget.Pivot.Center);
            return;
        }
        GamePL.StatisticsSelectServer(currentLoginServer.Name);
        // On success the connect button is disabled so the press cannot repeat while loading, and
        // the chosen server's name, IP and port go into Global.
        if (GameLogin.LoginToServer(currentLoginServer.IP, (ushort)currentLoginServer.Port, account.text, password.text))
        {
            SaveLocalLoginDate();
            ConnectBtn.isEnabled = false;
            Global.server_name = currentLoginServer.Name;
            Global.server_ip = currentLoginServer.IP;
            Global.server_port = currentLoginServer.Port;
            GameMessgeUI.DoLoading(true);
        }
    }

    /// <summary>
    /// Only sets GameLogin fields; nothing is written to Login.txt here.
    /// </summary>
    void SaveLocalLoginDate()
    {
        GameLogin.RecordPassword = Autorecordpassword.isChecked;
        GameLogin.SeverRegion = GetServerRegionindex(out GameLogin.SeverName, currentLoginServer);
    }
    /// <summary>
    /// Matches the item by reference across all parts and returns its part index with its name. For
    /// example, a server found in part 2 returns 2. If nothing matches, it returns 0 and an empty
    /// name.
    /// </summary>
    int GetServerRegionindex(out string severname,ServerItem item)
    {
        for (int i = 0; i < ServerList_.parts.Count; i++)
        {
            for (int j = 0; j < ServerList_.parts[i].ServerList.Count; j++)
            {
                if (item == ServerList_.parts[i].ServerList[j])
                {
                    severname = item.Name;
                    return i;
                }
            }
        }
        severname = string.Empty;
        return 0;
    }
    /// <summary>
    /// Switches to the server panel, re-enables connect and rebuilds every list before the one-time
    /// announcement check.
    /// </summary>
    public void SeverPress()
    {
        state_ = GameLoginState.Sever;
        if (!ShowBackBtn)
        {
            this.ButtonBackObject.SetActive(false);
        }
        this.ConnectBtn.isEnabled = true;
        updateSeverFace();

        if (NeedDisplayAnnounced)
        {
            if (Global.announce.IsTimeEffective())
            {
                Announced.Content.text = Global.announce.Content;
                Announced.gameObject.SetActive(true);
            }
            NeedDisplayAnnounced = false;
        }
    }

    /// <summary>
    /// Both selections are reset first, so a stale server from a previous visit never stays
    /// selected.
    /// </summary>
    void updateSeverFace()
    {
        LastServerItem = null;
        currentLoginServer = null;
        LoginItem lastitem = null;
        List<ServerItem> ServerItems = null;
        if (GameLogin.Loginlist_!= null && GameLogin.Loginlist_.Items.Count > 0)
        {
            // The first saved entry whose account equals the account label and whose region index
            // is in range is used; later entries for the same account are ignored.
            for (int i = 0; i < GameLogin.Loginlist_.Items.Count; i++)
            {
                var item = GameLogin.Loginlist_.Items[i];
                if (item == null)
                {
                    continue;
                }
                if (account.text != item.Account || item.RegionIndex >= ServerList_.parts.Count)
                {
                    continue;
                }
                lastitem = item;
                ServerItems = ServerList_.parts[lastitem.RegionIndex].ServerList;
                break;
            }
        }
        if (lastitem != null && ServerItems != null)
        {
            var localpos = RecommendTF.localPosition;
            localpos.y = oldRecommendY;
            RecommendTF.localPosition = localpos;
            lastLoginTF.gameObject.SetActive(true);
            // Within that region, the server named in the saved entry becomes both the last-login
            // server and the current selection.
            for (int i = 0; i < ServerItems.Count; i++)
            {
                var item = ServerItems[i];
                if (item == null || item.Name != lastitem.SeverName)
                {
                    continue;
                }
                LastServerItem = currentLoginServer = item;
                break;
            }
        }

        if (LastServerItem != null)
        {
            LastLoginSever.setName(LastServerItem, 0);
        }
        else
        {
            LastServerItem = null;
            currentLoginServer = null;
            LastLoginSever.setName(null, 0);
            var localpos = RecommendTF.localPosition;
            localpos.y = TargetRecommendY;
            RecommendTF.localPosition = localpos;
            lastLoginTF.gameObject.SetActive(false);
        }


        Createseveritem(Recommends, RecommendSevers, RecommendSeveritem);
       
        // Dragging is enabled only when there are more recommended entries than
        // maxRecommendseverCount fit without scrolling.
        Recommendseverpanel.enabled = Recommends.Count > maxRecommendseverCount;


        Createregionitem(ServerList_.parts, severregion, severregionitem);
        regionpanel.enabled = severregion.Count > maxregionCount;
        DefaultregionCheckbox.isChecked = true;
        Recommendsevergrid.repositionNow = true;
        regiongrid.repositionNow = true;
        // The default region checkbox was just checked, so this call takes the default branch of
        // OnActivate.
        OnActivate(true);
        if (LastServerItem != null)
        {
            DefaultSeverCheckbox.isChecked = true;
        }
    }

    /// <summary>
    /// Hides every pooled checkbox, then reuses or clones one per part, so extras stay hidden. For
    /// example, 3 pooled and 5 parts reuses 3 and clones 2 under the template's parent.
    /// </summary>
    void Createregionitem(List<ServerPart> parts, List<UICheckbox> regions, UICheckbox item)
    {
        for (int i = 0; i < regions.Count; i++)
        {
            regions[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < parts.Count; i++)
        {
            UICheckbox CB = null;
            if (regions.Count >= i + 1)
            {
                CB = regions[i];
            }
            else
            {
                GameObject go = NGUITools.AddChild(item.transform.parent.gameObject, item.gameObject);
                CB = go.GetComponent<UICheckbox>();
                regions.Add(CB);
            }
            CB.SetUILabelName(parts[i].Name);
            CB.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Same pooling as Createregionitem. setName also gets each entry's position in the list.
    /// </summary>
    void Createseveritem(List<ServerItem> serverList, List<Severitem> regionsevers, Severitem item)
    {
        for (int i = 0; i < regionsevers.Count; i++)
        {
            regionsevers[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < serverList.Count; i++)
        {
            Severitem Ser = null;
            if (regionsevers.Count >= i + 1)
            {
                Ser = regionsevers[i];
            }
            else
            {
                GameObject go = NGUITools.AddChild(item.transform.parent.gameObject, item.gameObject);
                Ser = go.GetComponent<Severitem>();
                regionsevers.Add(Ser);
            }
            regionsevers[i].setName(serverList[i], i);
            Ser.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// When the default region is checked, only the last-login row or the recommended list is
    /// refreshed. Otherwise every checked region rebuilds the shared severs pool from that part's
    /// servers.
    /// </summary>
    void OnActivate(bool isactive)
    {

        if (!isactive)
        {
            return;
        }

        if (DefaultregionCheckbox.isChecked)
        {
            if (LastServerItem != null)
            {
                LastLoginSever.setName(LastServerItem, 0);
            }
            else
            {
                Createseveritem(Recommends, RecommendSevers, RecommendSeveritem);
                Recommendsevergrid.Reposition();
                Recommendsevergrid.repositionNow = true;
                Recommendseverpanel.enabled = Recommends.Count > maxRecommendseverCount;
            }
            return;
        }
        for (int i = 0; i < severregion.Count; i++)
        {
            if (severregion[i].isChecked)
            {
                // A checked region whose index is past the server list's part count ends the
                // refresh.
                if(i >= ServerList_.parts.Count)
                {
                    return;
                }
                Createseveritem(ServerList_.parts[i].ServerList, severs, severitem);
                severgrid.Reposition();
                severgrid.repositionNow = true;
                severpanel.enabled = ServerList_.parts[i].ServerList.Count > maxseverCount;
            }
        }
    }

    /// <summary>
    /// A null item is ignored, so the previous selection stays.
    /// </summary>
    public void Setsever(ServerItem item)
    {
        if (item == null)
        {
            return;
        }
        currentLoginServer = item;
    }
    public void ReturnToLogin()
    {
        state_ = GameLoginState.Login;
    }

    /// <summary>
    /// Hides loading, lets the result of GamePL.OnLogOut choose the Login or Account panel, and
    /// re-enables connect.
    /// </summary>
    private void SeverToLogin()
    {
        GameMessgeUI.DoLoading(false);

        if ( GamePL.OnLogOut() )
        {
            state_ = GameLoginState.Login;
        }
        else
        {
            state_ = GameLoginState.Account;
        }
        this.ConnectBtn.isEnabled = true;
    }

    void OnFansClick()
    {
        // Opens the fans page URL held in Global.gameterms.
        Application.OpenURL(Global.gameterms.fans_url);
    }

    void OnGameTermsClick()
    {
        GameTermsUI.OpenUI();
    }
}
