/*
 * Drives the role screen, which has a select face, a create face and a save face; each frame
 * Update shows or hides them from state_. Start subscribes to the role-list, create-result and
 * disconnect events and records the login item. It then enters create mode when no roles exist, or
 * otherwise passes the list to UpdateRoleList, which picks the face from the role count. The
 * statics instance_, Currentroleindex and occupation are shared with the slot item classes that
 * call back in. ro_ holds the single role model on show and is disposed when the face changes or
 * the object is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoleSelectUI : MonoBehaviour
{
	/// <summary>
	/// Appearance ids given to the three preview roles built in GotoCreateRoleFace, in list order
	/// 0, 1, 2.
	/// </summary>
	public const int HAOJIE_APPRID = 10004;
	public const int YUELING_APPRID = 10006;
	public const int TIANJI_APPRID = 10005;
	
    /// <summary>
    /// Update keeps exactly the face matching this state active among select, create and
    /// SaveRoleFace.
    /// </summary>
    private enum RoleSelectState
    {
        Select,
        Create,
        Save,
    }

    public UILabel create_returnLabel;
    public UILabel create_enterLabel;
    public UILabel randomnameLabel;

    public UILabel returnLabel;
    public UILabel enterLabel;
    public UILabel inputTipLabel;
    public UILabel haojieOccLabel;
    public UILabel yuelingOccLabel;
    public UILabel tianjiOccLabel;
	RoleSelectState state_ = RoleSelectState.Select;
	public UILabel createRolename;
	public GameObject select;
	public GameObject create;
    public GameObject SaveRoleFace;
    public GameObject SureSaveRoleFace;

    public UISprite occ;
    public UISprite occ1;

    public SaveRoleItemUI SaveRoleItem;
    public SaveRoleItemUI SureSaveRoleItem;
    /// <summary>
    /// Item pools whose first entry is the template item itself, added in Start;
    /// CreateSaveRoleItems clones the template for further rows.
    /// </summary>
    private List<SaveRoleItemUI> Saveroles = new List<SaveRoleItemUI>();
    private List<SaveRoleItemUI> SureSaveroles = new List<SaveRoleItemUI>();

	public UIGrid SaveRoleGrid;
    public UIGrid SureSaveRoleGrid;

	/// <summary>
	/// Three fixed slots; UpdateRoleitem fills slot i with role i, or with null when fewer roles
	/// exist.
	/// </summary>
	public SelectRoleItemUI[] selectRole = new SelectRoleItemUI[3];
    /// <summary>
    /// Static so the slot items can read and set the chosen index; occupation also decides which
    /// preview GotoCreateRoleFace opens with.
    /// </summary>
    public static int Currentroleindex = 0;
    public static int occupation = 0;
    RoleObject ro_;
    public Transform modelParent;
    public UIImageButton StartBtn;
    public UIImageButton CreateRoleBtn;

    /// <summary>
    /// Preview roles, one per occupation, built on the first visit to the create face and reused
    /// after that.
    /// </summary>
    List<ClientRole> Create_cr;
    bool IsCreateFemale;

    /// <summary>
    /// Messages Open can show; SexEmpty and OccupationEmpty have no case there, so Open returns
    /// without a box for them.
    /// </summary>
    public enum Status
    {
        InvalidRoleName,
        RoleNameEmpty,
        SexEmpty,
        OccupationEmpty,
        TooManyRoles,
        RoleNameInvalid,
        NoSelectedRole,
        CreateRoleFailed,
        SameRoleName,
        CannotDelCorpsLeaderRole,
        DelRoleFailed,
        CreateRoleFirst,
    }

    void Start()
    {
        haojieOccLabel.text = ErrorCodes.GetText(ErrorCodes.WARRIOR);
        yuelingOccLabel.text = ErrorCodes.GetText(ErrorCodes.MAGE);
        tianjiOccLabel.text = ErrorCodes.GetText(ErrorCodes.WARLOCK);

        returnLabel.text = ErrorCodes.GetText(ErrorCodes.LABEL_RETURN_BUTTON);
        enterLabel.text = ErrorCodes.GetText(ErrorCodes.LABEL_ENTER_GAME_BUTTON);
        inputTipLabel.text = ErrorCodes.GetText(ErrorCodes.LABEL_INPUT_ROLE_NAME_TEXT);

        create_returnLabel.text = ErrorCodes.GetText(ErrorCodes.LABEL_RETURN_BUTTON);
        create_enterLabel.text = ErrorCodes.GetText(ErrorCodes.LABEL_ENTER_GAME_BUTTON);
        randomnameLabel.text = ErrorCodes.GetText(ErrorCodes.BUTTON_RANDOM_NAME_LABEL);
        // Set before the role handling below, since SetSelectRoleindex and OnCreateRoleResult do
        // nothing while instance_ is null.
        instance_ = this;

        GameLogin.RoleList += UpdateRoleList;
        GameLogin.CreateResult += OnCreateRoleResult;
        NetworkManager.OnDisconnected += OnDisconnected;

        createRolename.text = string.Empty;

        // Seeds the pools with the templates so the first row reuses them instead of cloning.
        SureSaveroles.Add(SureSaveRoleItem);
        Saveroles.Add(SaveRoleItem);
        SaveLoginDate();
        LoginRole[] roles = GameLogin.GetRoles();
        if (roles == null || roles.Length == 0)
            GotoCreateRoleFace();
        else
            UpdateRoleList(roles);

    }
    void Update()
    {
        // Polled each frame, so changing state_ anywhere switches faces on the next frame.
        UpdateFaceactive(select, RoleSelectState.Select);
        UpdateFaceactive(create, RoleSelectState.Create);
        UpdateFaceactive(SaveRoleFace, RoleSelectState.Save);
    }
    void UpdateFaceactive(GameObject face, RoleSelectState targetstate)
    {
        bool activevale = state_ == targetstate;
        if (activevale != face.activeInHierarchy)
        {
            face.SetActive(activevale);
        }
    }
    void OnDestroy()
    {
        // The events are static, so without unsubscribing they would keep calling into this
        // destroyed screen.
        GameLogin.RoleList -= UpdateRoleList;
		GameLogin.CreateResult -= OnCreateRoleResult;
		NetworkManager.OnDisconnected -= OnDisconnected;

        UIManager.ClearAllUIWidget(gameObject);
        if (ro_)
        {
            ro_.Dispose();
            ro_ = null;
        }
    }
    void OnDisconnected()
    {
        if (GameMessgeUI.isDoLoading())
            GameMessgeUI.DoLoading(false, false);
    }
    /// <summary>
    /// Finds the stored entry for the current account (if there are duplicates, the last match
    /// wins) or appends a new one, and marks it as last used. It then refreshes the entry's fields
    /// and writes the whole list to Login.txt under persistentDataPath. The password is kept only
    /// when RecordPassword is set; otherwise it is stored empty.
    /// </summary>
    void SaveLoginDate()
    {
        LoginItem item = null;
        if (GameLogin.Loginlist_ == null)
            GameLogin.Loginlist_ = new LoginList();
        for (int i = 0; i < GameLogin.Loginlist_.Items.Count; i++)
        {
            if (GameLogin.Account == GameLogin.Loginlist_.Items[i].Account)
            {
                item = GameLogin.Loginlist_.Items[i];
                GameLogin.Loginlist_.lastIndex_ = i;
            }
        }
        if (item == null)
        {
            item = new LoginItem();
            GameLogin.Loginlist_.Items.Add(item);
            GameLogin.Loginlist_.lastIndex_ = GameLogin.Loginlist_.Items.Count - 1;
        }
        item.Account = GameLogin.Account;
        item.Password = GameLogin.RecordPassword ? GameLogin.Password : string.Empty;
        item.RegionIndex = GameLogin.SeverRegion;
        item.SeverName = GameLogin.SeverName;
        item.RecordPassword = GameLogin.RecordPassword;
        LoadtextInMobile.JsonWriter(Application.persistentDataPath + "//Login.txt", GameLogin.Loginlist_);
    }
    /// <summary>
    /// Rebuilds the model when none exists, the current one has not finished loading, or it shows a
    /// different role; otherwise it keeps the model and only resets its rotation. The model gets
    /// layer 8 and is parented under modelParent.
    /// </summary>
    void CreateRoleboject(ClientRole cr, float scale = 1f)
    {
        if (cr == null)
            return;

        if (!ro_ || !ro_.IsLoadOver || ro_.cr != cr)
        {
            if (ro_)
            {
                ro_.Dispose();
                ro_ = null;
            }

            ro_ = RoleObject.CreateGameObject(cr, false);
            ro_.Setlayer(8);
            ro_.Transform.parent = modelParent;
            ro_.Transform.localScale = Vector3.one * scale;
            ro_.Transform.localEulerAngles = Vector3.zero;
            ro_.Transform.localPosition = new Vector3(0, 0, 0);
        }
        ro_.Transform.localEulerAngles = Vector3.zero;
    }
    /// <summary>
    /// Enters create mode: drops any shown model, builds the three preview roles once, then opens
    /// the preview for the last chosen occupation, where any value other than 0 or 1 falls to the
    /// third. state_ is set first because the click handlers return unless it is Create.
    /// </summary>
    void GotoCreateRoleFace()
    {
        state_ = RoleSelectState.Create;
        GamePL.StatisticsCreateRoleUI();        
        if (ro_)
        {
            ro_.Dispose();
            ro_ = null;
        }
        if (Create_cr == null)
        {
            Create_cr = new List<ClientRole>(3);
            for (int i = 0; i < 3; i++)
            {
                ClientRole cr = new ClientRole(0);
                if (i == 0)
                    cr.Apprid = HAOJIE_APPRID;
                else if (i == 1)
                    cr.Apprid = YUELING_APPRID;
                else
                    cr.Apprid = TIANJI_APPRID;
                Create_cr.Add(cr);
            }
        }
        if (occupation == 0)
            CreateHaojieClick(true);
        else if (occupation == 1)
            CreateYuelingClick(true);
        else
            CreateTianjiClick(true);

        CreateRoleBtn.isEnabled = true;
        if (GameMessgeUI.isDoLoading())
            GameMessgeUI.DoLoading(false, false);

		// A random name is filled in unless edition_type is 2.
		if(Global.edition_type != 2)
			RandomName();
    }
	/// <summary>
	/// Returns to the login screen only when OnLogOut returns false, re-enabling the start button
	/// and closing the loading indicator first.
	/// </summary>
	void returnToLogin()
	{
		if (!GamePL.OnLogOut())
		{
			StartBtn.isEnabled = true;
			
			if (GameMessgeUI.isDoLoading())
				GameMessgeUI.DoLoading(false, false);

			GameManager.Instance.ReturnToLogin();
		}
	}
    /// <summary>
    /// More than three roles forces the save face, where the player picks which to keep; from the
    /// save face, three or fewer roles go back to select. A list that arrives while on the create
    /// face starts the game at once with the most recently saved role.
    /// </summary>
    void UpdateRoleList(LoginRole[] ro)
    {
        if (ro.Length > 3)
            state_ = RoleSelectState.Save;
        else if (state_ == RoleSelectState.Save)
            state_ = RoleSelectState.Select;

        if (GameMessgeUI.isDoLoading())
            GameMessgeUI.DoLoading(false, false);

        switch (state_)
        {
            case RoleSelectState.Select:
                SetCurrentroleindex();
                UpdateRoleitem();
				break;

            case RoleSelectState.Create:
                SetCurrentroleindex();
                StartGame();
                break;

            case RoleSelectState.Save:
                CreateSaveRoleItems(ro, Saveroles, SaveRoleItem);
                SaveRoleGrid.Reposition();
                break;
        }
    }
    /// <summary>
    /// Two roles fill slots 0 and 1, and slot 2 receives null so it shows its empty view.
    /// </summary>
    void UpdateRoleitem()
    {
		LoginRole[] ro = GameLogin.GetRoles();
		for (int i = 0; i < selectRole.Length; i++)
		{
			LoginRole lr = null;
			if (ro.Length >= i + 1)
				lr = ro[i];
			selectRole[i].setRoleItem(lr, i);
		}
    }
	/// <summary>
	/// Locks the start button and shows loading only when GameLogin.StartGame returns true.
	/// </summary>
	void StartGame()
	{
		if (GameLogin.StartGame(Currentroleindex))
		{
			StartBtn.isEnabled = false;
			GameMessgeUI.DoLoading(true, false);
		}
	}

    /// <summary>
    /// Public variant that starts with a caller-supplied index instead of Currentroleindex.
    /// </summary>
    public void StartGame(int roleindex)
    {
        if (GameLogin.StartGame(roleindex))
        {
            StartBtn.isEnabled = false;
            GameMessgeUI.DoLoading(true, false);
        }
    }
    /// <summary>
    /// Picks the role with the largest saveTime; ties keep the earlier index, and if all are zero
    /// Currentroleindex keeps its previous value. For saveTimes 5, 9, 9, index 1 is chosen.
    /// </summary>
    void SetCurrentroleindex()
    {
        uint maxsavetime = 0;
        LoginRole[] ro = GameLogin.GetRoles();
        for (int i = 0; i < ro.Length; i++)
        {
            if (ro[i].saveTime > maxsavetime)
            {
                Currentroleindex = i;
                maxsavetime = ro[i].saveTime;

            }
        }
    }

    public static RoleSelectUI instance_ = null;
    /// <summary>
    /// An out-of-range index falls back to 0, so with two roles index 2 selects role 0. Does
    /// nothing before Start has set instance_ or when there are no roles.
    /// </summary>
    public static void SetSelectRoleindex(int index)
    {
        LoginRole[] ro = GameLogin.GetRoles();
        if (!instance_ || ro == null || ro.Length == 0)
            return;
        if (ro.Length <= index)
            index = 0;
        Currentroleindex = index;
        instance_.CreateRoleboject(ro[index]);
    }

    /// <summary>
    /// These three lookups map occupations 0, 1 and 2 to sprite names; any other value gets the
    /// same fallback string.
    /// </summary>
    public static string GetOccInfo(int occupation)
    {
        switch (occupation)
        {
            case 0:
                return "job_haojie";
            case 1:
                return "job_yueling";
            case 2:
                return "job_tianji";
            default:
                return "(无)";
        }
    }

    public static string GetOcc(int occupation)
    {
        switch (occupation)
        {
            case 0:
                return "T_haojie";
            case 1:
                return "T_yueling";
            case 2:
                return "T_tianji";
            default:
                return "(无)";
        }
    }

    public static string GetOcc1(int occupation)
    {
        switch (occupation)
        {
            case 0:
                return "T_liba";
            case 1:
                return "T_pianrou";
            case 2:
                return "T_daofa";
            default:
                return "(无)";
        }
    }
    /// <summary>
    /// Returns to the select face and reselects Currentroleindex, which also loads its model; with
    /// no roles it only refreshes the slots so all show empty.
    /// </summary>
    public void GotoRoleSelectFace()
    {
        state_ = RoleSelectState.Select;
        if (ro_)
        {
            ro_.Dispose();
            ro_ = null;
        }
        CreateRoleBtn.isEnabled = true;
        if (GameMessgeUI.isDoLoading())
            GameMessgeUI.DoLoading(false, false);
		
		LoginRole[] ro = GameLogin.GetRoles();
		if(ro != null && ro.Length > 0)
		{
			SetSelectRoleindex(Currentroleindex);
		}
		else
		{
			UpdateRoleitem();
		}

        createRolename.text = string.Empty;
		SetSelectRoleindex(Currentroleindex);
    }
	/// <summary>
	/// Each click handler ignores deactivation and any click outside the create face. It then sets
	/// occupation, the sex flag RandomName reads, both sprites and the preview model, and plays a
	/// show action when a model exists.
	/// </summary>
	void CreateHaojieClick(bool isactive)
	{
		if (!isactive || state_ != RoleSelectState.Create)
			return;
		
        IsCreateFemale = false;
        occ.spriteName = GetOcc(0);
        occ1.spriteName = GetOcc1(0);
        occupation = 0;
        CreateRoleboject(Create_cr[0]);
        if (ro_)
            StartCoroutine(StartAction("act_hj_show_001"));
	}
	void CreateYuelingClick(bool isactive)
	{
        if (!isactive || state_ != RoleSelectState.Create)
            return;
        
        IsCreateFemale = true;
        occ.spriteName = GetOcc(1);
        occ1.spriteName = GetOcc1(1);
        occupation = 1;
		// The second and third previews are built at 1.1 scale instead of 1.
		CreateRoleboject(Create_cr[1],1.1f);
        if (ro_)
            StartCoroutine(StartAction("act_yl_show_001"));
	}
	void CreateTianjiClick(bool isactive)
	{
        if (!isactive || state_ != RoleSelectState.Create)
            return;
        
        IsCreateFemale = false;
        occ.spriteName = GetOcc(2);
        occ1.spriteName = GetOcc1(2);
        occupation = 2;
        CreateRoleboject(Create_cr[2], 1.1f);
        if (ro_)
            StartCoroutine(StartAction("act_tj_show_001"));
	}

    /// <summary>
    /// Waits one frame at a time until ro_ reports IsLoadOver, then plays the named action.
    /// </summary>
    IEnumerator<YieldInstruction> StartAction(string name)
    {
        if (ro_)
        {
            while (!ro_.IsLoadOver)
                yield return null;
            ro_.StartAction(name, 0, Vector3.zero, EventPart.EP_COMBAT);
        }
        yield return null;
    }

    /// <summary>
    /// Joins a random entry from Global.Name with one from Female or Male according to the current
    /// sex, then strips any U+FEFF characters. Integer Random.Range excludes its upper bound, so
    /// every index is within the list.
    /// </summary>
    void RandomName()
    {
        int NameDex = Random.Range(0, Global.Name.Count);
        createRolename.text = Global.Name[NameDex];
        if (IsCreateFemale)
        {
            int FemaleDex = Random.Range(0, Global.Female.Count);
            createRolename.text += Global.Female[FemaleDex];
        }
        else
        {
            int MaleDex = Random.Range(0, Global.Male.Count);
            createRolename.text += Global.Male[MaleDex];
        }
        createRolename.text = createRolename.text.Replace("\uFEFF", string.Empty);
    }
	/// <summary>
	/// On acceptance the button stays disabled until Open or a face change re-enables it.
	/// </summary>
	void CreateRole()
	{
		if (GameLogin.CreateRole(createRolename.text, occupation))
		{
            CreateRoleBtn.isEnabled = false;
            GameMessgeUI.DoLoading(true, false);
		}
	}

	/// <summary>
	/// Ignores results once instance_ is gone and always clears loading. It shows a message for the
	/// listed failure codes, while 0 and unlisted codes show nothing.
	/// </summary>
	static void OnCreateRoleResult(int result)
	{
		if (!instance_)
			return;
		if (GameMessgeUI.isDoLoading())
			GameMessgeUI.DoLoading(false, false);

		switch (result)
		{
			case 0: // 创建成功
				break;
			case 1: // 创建角色失败
				Open(Status.CreateRoleFailed);
				break;
			case 3: // 角色名字重复
				Open(Status.SameRoleName);
				break;
			case 4: // 角色名字非法
				Open(Status.InvalidRoleName);
				break;
			case 5: // 此角色是军团长，不可删除
				Open(RoleSelectUI.Status.CannotDelCorpsLeaderRole);
				break;
			case 6: // 角色满了
				Open(RoleSelectUI.Status.TooManyRoles);
				break;
		}
	}

	/// <summary>
	/// Re-enables the create button so the player can retry; statuses without a message return
	/// before any box is created.
	/// </summary>
	public static void Open(Status status)
	{
		if (instance_)
			instance_.CreateRoleBtn.isEnabled = true;
		string text = string.Empty;
		switch (status)
		{
			case Status.InvalidRoleName:
				text = ErrorCodes.GetText(ErrorCodes.STATUS_INVALID_ROLE_NAME);
				break;
			case Status.RoleNameEmpty:
				text = ErrorCodes.GetText(ErrorCodes.STATUS_ROLE_NAME_EMPTY);
				break;
			case Status.TooManyRoles:
				text = ErrorCodes.GetText(ErrorCodes.STATUS_TOO_MANY_ROLES);
				break;
			case Status.NoSelectedRole:
				text = ErrorCodes.GetText(ErrorCodes.STATUS_NO_SELECTED_ROLE);
				break;
			case Status.CreateRoleFailed:
				text = ErrorCodes.GetText(ErrorCodes.STATUS_CREATE_ROLE_FAILED);
				break;
			case Status.SameRoleName:
				text = ErrorCodes.GetText(ErrorCodes.STATUS_SAME_ROLE_NAME);
				break;
			case Status.CannotDelCorpsLeaderRole:
				text = ErrorCodes.GetText(ErrorCodes.STATUS_CANNOT_DEL_CORPS_LEADER_ROLE);
				break;
			case Status.DelRoleFailed:
				text = ErrorCodes.GetText(ErrorCodes.STATUS_DEL_ROLE_FAILED);
				break;
			case Status.CreateRoleFirst:
				text = ErrorCodes.GetText(ErrorCodes.STATUS_CREATE_ROLE_FIRST);
				break;
			default:
				return;
		}
		
		CommonMsgBoxUI.CreateCommonMsgBox(
			null, ErrorCodes.GetText(ErrorCodes.LOGIN_SYSTEM_PROMPT),
			text, ErrorCodes.GetText(ErrorCodes.COMMON_OK), string.Empty, 0,
			UIWidget.Pivot.Center);
	}

    /// <summary>
    /// Reuses items by position and clones the template under the same parent when more rows are
    /// needed, then shows only the items filled in this pass. For example, with four pooled items
    /// and two roles, items 2 and 3 end up inactive. Every filled item starts unchecked.
    /// </summary>
    void CreateSaveRoleItems(ClientRole[] ro, List<SaveRoleItemUI> RoleItems, SaveRoleItemUI roleitem)
    {
        for (int i = 0; i < RoleItems.Count; i++)
            RoleItems[i].Active_ = false;
        for (int i = 0; i < ro.Length; i++)
        {
            SaveRoleItemUI item = null;
            if (RoleItems.Count >= i + 1)
                item = RoleItems[i];
            else
            {
                GameObject go = NGUITools.AddChild(roleitem.transform.parent.gameObject, roleitem.gameObject);
                item = go.GetComponent<SaveRoleItemUI>();
                item.transform.localScale = roleitem.transform.localScale;
                RoleItems.Add(item);
            }
            item.setRoleItem(ro[i]);
            item.Active_ = true;
            if(item.check)
                item.check.isChecked = false;
        }
        for (int i = 0; i < RoleItems.Count; i++)
        {
            RoleItems[i].gameObject.SetActive(RoleItems[i].Active_);
        }
    }



    /// <summary>
    /// Collects the active checked rows; fewer than three shows a prompt, otherwise the confirm
    /// face opens listing exactly those roles.
    /// </summary>
    void SaveRoleBtnClick()
    {
        List<ClientRole> cr = new List<ClientRole>();
        for(int i=0;i<Saveroles.Count;i++)
        {
            if (!Saveroles[i].Active_ || !Saveroles[i].check.isChecked)
                continue;
            cr.Add(Saveroles[i].cr_);
        }
        if (cr.Count < 3)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.MUST_SELECT_THREE_ROLE,false,0,40,1.5f);
            return;
        }
        SureSaveRoleFace.SetActive(true);
        CreateSaveRoleItems(cr.ToArray(), SureSaveroles, SureSaveRoleItem);
        SureSaveRoleGrid.Reposition();
    }
    /// <summary>
    /// Sends the Sn of every active row that is not checked, so the checked roles are the ones
    /// kept.
    /// </summary>
    void RemoveRoleBtnClick()
    {
        List<int> roleIDs = new List<int>();
        for (int i = 0; i < Saveroles.Count; i++)
        {
            if (!Saveroles[i].Active_ || Saveroles[i].check.isChecked)
                continue;
            int ID = Saveroles[i].cr_.Sn;
            roleIDs.Add(ID);
        }
        GameMessgeUI.DoLoading(true, false);
        SureSaveRoleFace.SetActive(false);
        GameLogin.SendRemoveRole(roleIDs);
    }
    void GotoSaveRoleFace()
    {
        SureSaveRoleFace.SetActive(false);
    }
    /// <summary>
    /// Counts active checked rows; SaveRoleItemUI uses this count to cap the selection.
    /// </summary>
    public int GetSaveRoleCount()
    {
        int count = 0;
        for (int i = 0; i < Saveroles.Count; i++)
        {
            if (!Saveroles[i].Active_ || !Saveroles[i].check.isChecked)
                continue;
            count ++;
        }
        return count;
    }
}
