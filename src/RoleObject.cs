/*
 * Wraps a ClientRole in a scene object. It builds the character's models from its role config and
 * equipment, places it in the world and keeps it in two static lookup tables, one keyed by Sn and
 * one by GameObject instance ID. It then adds controller components and subscribes to the
 * ClientRole's events so equipment, mount, wing, death and movement changes reach the scene.
 * Static state also splits a budget of fully rendered roles between friend and enemy lists; roles
 * over budget are flagged optimized and their effects are hidden. CreateGameObject is the entry
 * point, and Dispose reverses the registration, subscriptions and components.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using static GameData;
using G9ZModel;

public class RoleObject : BaseObject
{
    #region 静态成员
    /// <summary>
    /// Raised near the end of non-UI construction, after the object is registered and its
    /// components and event handlers exist. OnRemoveRole is raised first thing in Dispose, while cr
    /// and the components are still in place.
    /// </summary>
    public static event Action<RoleObject> OnAddRole;
    public static event Action<RoleObject> OnRemoveRole;

    /// <summary>
    /// Defers a callback onto XYCoroutineEngine's command queue. LoadAsset uses it so in-game model
    /// loading runs when the queue reaches it rather than inside the constructor.
    /// </summary>
    public class CmdRoleObjectLoader : XYCoroutineEngine.IQueueCmd
    {
        public readonly Action CallBack_;
        public CmdRoleObjectLoader(Action CallBack)
        {
            CallBack_ = CallBack;
        }
        public void Execute()
        {
            if (CallBack_ != null)
            {
                CallBack_();
            }
        }
    }

    /// <summary>
    /// Keeps two indexes over the same registered roles. Sn2Ro is the authoritative set, and GetAll
    /// and the Find methods read it. InstanceId2Ro lets code holding only a Unity instance ID, such
    /// as GetRO, reach the role.
    /// </summary>
    private static class RoleObjectDict
    {
        private static readonly Dictionary<int, RoleObject> InstanceId2Ro = new Dictionary<int, RoleObject>();
        private static readonly Dictionary<int, RoleObject> Sn2Ro = new Dictionary<int, RoleObject>();

        /// <summary>
        /// Sn2Ro.Add throws on a duplicate Sn. The exception is logged and swallowed, and the
        /// instance-ID entry is then never written because it comes after. The constructor calls
        /// DestroyByClientRole before Add so that an older object for the same Sn is removed first.
        /// </summary>
        public static void Add(RoleObject ro)
        {
            try
            {
                Sn2Ro.Add(ro.Sn, ro);
                InstanceId2Ro[ro.GameObject.GetInstanceID()] = ro;
            }
            catch (Exception err)
            {
                LOG.Output(err.Message);
                LOG.Output(err.StackTrace);
            }
        }

        /// <summary>
        /// Does nothing when the Sn is not registered. Both map entries are removed before
        /// ro.Dispose runs. Dispose itself calls DestroyByClientRole, which comes back here, and it
        /// then finds no entry and returns, so the object is not disposed twice.
        /// </summary>
        public static void Remove(ClientRole cr)
        {
            try
            {
                RoleObject ro = null;
                if (!Sn2Ro.TryGetValue(cr.Sn, out ro))
                {
                    return;
                }

                if (ro.GameObject != null)
                {
                    InstanceId2Ro.Remove(ro.GameObject.GetInstanceID());
                }

                Sn2Ro.Remove(cr.Sn);

                ro.Dispose();
            }
            catch (Exception err)
            {
                LOG.Output(err.Message);
                LOG.Output(err.StackTrace);
            }
        }

        /// <summary>
        /// Same steps as the ClientRole overload, keyed directly by the serial number.
        /// </summary>
        public static void Remove(int sn)
        {
            try
            {
                RoleObject ro = null;
                if (!Sn2Ro.TryGetValue(sn, out ro))
                {
                    return;
                }

                if (ro.GameObject != null)
                {
                    InstanceId2Ro.Remove(ro.GameObject.GetInstanceID());
                }

                Sn2Ro.Remove(sn);

                ro.Dispose();
            }
            catch (Exception err)
            {
                LOG.Output(err.Message);
                LOG.Output(err.StackTrace);
            }
        }

        /// <summary>
        /// Returns null for any instance ID not registered, including those of UI-only role
        /// objects, which are never added.
        /// </summary>
        public static RoleObject FindByInstanceId(int instanceId)
        {
            RoleObject ro = null;
            return InstanceId2Ro.TryGetValue(instanceId, out ro) ? ro : null;
        }

        public static RoleObject FindByClientRole(ClientRole cr)
        {
            RoleObject ro = null;
            if (Sn2Ro.TryGetValue(cr.Sn, out ro))
            {
                return ro;
            }
            return null;
        }

        public static RoleObject FindBySN(int sn)
        {
            RoleObject ro = null;
            if (Sn2Ro.TryGetValue(sn, out ro))
            {
                return ro;
            }
            return null;
        }

        /// <summary>
        /// Returns the live value collection. Adding or removing roles while a caller enumerates it
        /// makes the enumerator throw, so callers must not create or dispose roles inside the loop.
        /// </summary>
        public static IEnumerable<RoleObject> GetAll()
        {
            return Sn2Ro.Values;
        }

        /// <summary>
        /// Only empties the two maps. The role objects are not disposed.
        /// </summary>
        public static void ClearAll()
        {
            InstanceId2Ro.Clear();
            Sn2Ro.Clear();
        }
    }
    #endregion

    #region 成员
    /// <summary>
    /// The largest height gain a move may make when its slope exceeds slopeLimit; see
    /// MoveWithoutCharctrl. At the default 0, any step that is too steep is refused.
    /// </summary>
    public float StepOffset = 0f;
    public Vector3 Velocity = Vector3.zero;
    public float Velocity_Y = 0;
    public ClientRole cr = null;
    /// <summary>
    /// Compared against rise divided by horizontal distance. InitializeComponent sets it to
    /// float.MaxValue for monsters and to tan 45°, which is 1, for every other role.
    /// </summary>
    public float slopeLimit = 0f;


    private GameObject LeftQualityeffect_ = null;                                    //左手武器品质阶级光环
    private GameObject RightQualityeffect_ = null;	                                //右手武器品质阶级光环

    /// <summary>
    /// Friendcount and Enemycount count the members of each list that are currently not optimized.
    /// </summary>
    private static int Friendcount = 0;
    private static int Enemycount = 0;
    /// <summary>
    /// Hold every role entered into the render budget, in insertion order. UpdateOptimizedCount
    /// keeps the earliest entries active.
    /// </summary>
    private static List<RoleObject> ClientfriendRoleObjects = new List<RoleObject>();
    private static List<RoleObject> ClientEnemyRoleObjects = new List<RoleObject>();
    /// <summary>
    /// Fraction of Setting.GetMaxActiveRole given to friendly roles; the rest goes to enemies.
    /// UpdateFriendrate resets it per scene.
    /// </summary>
    private static float Friend_rate = 0.25f;

    //翅膀 
    private GameObject Wing = null;
	private GameObject WingEffect = null;//翅膀特效
	/// <summary>
	/// Holds the wing id last requested. ChangeWing compares it with cr.wing_apprid, and a mismatch
	/// triggers loading a new wing asset.
	/// </summary>
	public int Wing_Apprid = -1;//表示一开始wingobject是否为null；
	
    /// <summary>
    /// Mount object, created lazily by ChangeHorse and disposed by DestroyComponent.
    /// </summary>
    public RideObject RideObject = null;

    /// <summary>
    /// Set by InitializeComponent for the main player and cleared again by DestroyComponent.
    /// </summary>
    private static RoleObject mainPlayer_ = null;
    public MainPlayControl xycontroll_ = null;
    XYRoleMotionAnimator xyRoleMotionAnimator_ = null;
    public XYMonsterController MonsterController_ = null;
    /// <summary>
    /// Animation that AssetLoadOver plays for UI-mode roles.
    /// </summary>
    public string defAcName = "stand1";

    NavMeshAgent nav_ = null;
    NpcSkillController XYNpcSkillController_ = null;
    //替换头顶信息
    private HeadUI RoleUI_ = null;

    public RoleSkillwindow roleskillwindow_ = null;
    #endregion

    ActionPerformer mActionPerformer_ = null;
    SkillController mSkillController_ = null;

    DamageInfo mDamageInfo_;
    #region Public函数
    /// <summary>
    /// 构造Rolemodel
    /// </summary>
    /// <param name="cr">角色数据</param>
    private RoleObject(ClientRole cr, bool isUI)
        : base(ResourceManager.GetRoleConfig(cr.GetClientApprid()))
    {
        // The base constructor resolves the role config from cr's apprid. Without one,
        // construction stops here: the object gets no cr, no registration, no components and no
        // event subscriptions.
        if (base.BaseRoleConfig == null)
        {
            return;
        }

        this.UI_ = isUI;
        // cr must be assigned before IsPetMode, ChangeWing and LoadAsset, because all three read
        // it.
        this.cr = cr;
        this.Wing_Apprid = cr.wing_apprid;

        if (IsPetMode())
        {
            ChangeHorse(true);
        }
        if (cr.IsWingState)
        {
            ChangeWing(true);
        }

        // Loads at once for UI or out-of-game roles, and otherwise queues the load; see LoadAsset.
        LoadAsset();

        // UI objects only take a name and wing and equipment subscriptions. They are not
        // registered, positioned or given components, so GetRO, Getrole and GetBySN never return
        // them.
        if (isUI)
        {
            this.Name = cr.GameObjectName;
            cr.OnWingEvent += ChangeWing;
            cr.OnSyncEquipEvent += SyncEquip;
        }
        else
        {
            this.ObjectMask |= (int)MaskType.RaycastDownWithoutMesh;

            if (cr.IsMainPlayer())
            {
                this.ObjectMask |= (int)MaskType.RaycastDownWithoutBothMesh;
            }

            if(this.cr.IsQuestNpc)
            {
                this.GameObject.tag = "Npc";
            }
 
            if (this.cr.RoleRef != null)
            {
                // apprscale is a percentage, so 150 gives 1.5. Zero or negative values, or
                // anything below 0.1, fall back to 1 so the model never collapses. Both the
                // transform and the collider size are scaled.
                float scale = (float)(this.cr.RoleRef.apprscale) / 100.0f;
                if (scale < 0.001f)
                {
                    scale = 1.0f;
                }
                this.Transform.localScale *= scale;
                base.BoxcolliderSize *= scale;
            }


            Vector3 oldpos = Vector3.zero;
            Vector3 oldforward = Vector3.zero;
            {
                RoleObject old = RoleObjectDict.FindByClientRole(cr);
                if (old && old.Transform)
                {
                    oldpos = old.Transform.position;
                    oldforward = old.Transform.forward;
                }
            }
            SetRoleObjectTransform(cr, this, oldpos, oldforward);


            // Removes any older object with the same Sn from the budget lists and the registry,
            // disposing it, so the following Add does not hit a duplicate key.
            DestroyByClientRole(cr);
            RoleObjectDict.Add(this);

            this.Name = cr.GameObjectName;

            InitializeComponent();
            RegisterEvent();

            // The main player alone gets this extra effect, which OnMainPlayerProjectLoad parents
            // under the role.
            if (IsMainPlayer())
            {
                XYSingleAssetLoader.AsyncLoad("res/effect/go_yinying.go", OnMainPlayerProjectLoad);
            }

            if (OnAddRole != null)
            {
                OnAddRole(this);
            }

            // Head UI and damage-info loaders are queued only while in game.
            if (GameManager.isInGame)
            {
                CreatRoleUI();
            }
            cr.resetBuffEffect();
            if (!this.UI_)
            {
                // Players and monsters join the render budget unless they are the main player, a
                // boss or an elite. Those stay fully rendered.
                if (cr.IsPlayer || cr.IsMonster)
                {
                    if (GameManager.isInGame && !this.IsMainPlayer() && !MonsterType.IsBoss(cr.RoleRef.monster_type) && !MonsterType.IsElite(cr.RoleRef.monster_type))
                    {
                        AddOptimizedRole(this);
                    }
                }
            }
            // In the city, other players follow the hide-all-players setting; in every other case
            // the role is shown.
            if (World.IsCity() && GameManager.isInGame && cr.IsPlayer && !cr.IsMainPlayer() && !this.UI_)
                this.isShow_ = !Setting.HideAllPlayer;

            else this.isShow_ = true;
        }
    }

    /// <summary>
    /// Runs in a fixed order: notify listeners, unsubscribe, destroy components, dispose the base,
    /// then drop budget and registry entries. cr is cleared last because every earlier step reads
    /// it.
    /// </summary>
    override protected void Dispose(bool isDisposing)
    {
        LOG.Trace("{0}DisposeStart", cr != null ? cr.Name : string.Empty);

        if (OnRemoveRole != null)
        {
            OnRemoveRole(this);
        }

        RemoveEvent(cr);
        DestroyComponent();
        base.Dispose(isDisposing);
        DestroyByClientRole(cr);

        LOG.Trace("{0}DisposeOver", cr != null ? cr.Name : string.Empty);

        this.cr = null;
    }

    /// <summary>
    /// UI or out-of-game roles load synchronously. In game the load is queued, and only when a
    /// GameObject exists.
    /// </summary>
    public override void LoadAsset()
    {
        if (UI_ || !GameManager.isInGame)
        {
            RoleLoadAsset();
            return;
        }
        else
        {
            if (GameObject != null)
            {
                XYCoroutineEngine.AddQueueCmd(new CmdRoleObjectLoader(RoleLoadAsset), true);
            }
        }

    }

    void RoleLoadAsset()
    {
        // Re-checks Disposed and cr because a queued command may run after the role was disposed.
        if (xyAssetLoader_ != null && !Disposed && cr != null)
        {
            // In soul mode equipment is passed as null, so only the base look is loaded.
            xyAssetLoader_.LoadAsset(BaseRoleConfig, AssetLoadOver, UpdateEquip, cr.IsSoulMode() ? null : cr.Equip, cr);
        }
    }

    /// <summary>
    /// Damage-info loading is queued only for players and monsters outside the city. Head UI
    /// loading is queued for non-AI roles and for elites. Both loaders are given only the
    /// GameObject instance ID.
    /// </summary>
    public void CreatRoleUI()
    {
        if (this.GameObject != null && this.cr != null && this.cr.RoleRef != null)
        {
            int instanceid = this.GameObject.GetInstanceID();
            if (cr.IsMonster || cr.IsPlayer)
            {
                if (!World.IsCity())
                {
                    XYCoroutineEngine.AddQueueCmd(new CmdDamageInfoLoader(instanceid), true);
                }
            }
            if ((!cr.RoleRef.isObjectAI) || MonsterType.IsElite(cr.RoleRef.monster_type))
            {
                XYCoroutineEngine.AddQueueCmd(new CmdHeadUILoader(instanceid), true);
            }
        }
    }

    #region 加载回调函数
    /// <summary>
    /// Skipped once disposed. The wing is bound here as well as in OnWingEffectLoad because either
    /// the body or the wing may finish loading first. In game, a motion animator is added only when
    /// the config names a Bone.
    /// </summary>
    public override void AssetLoadOver()
    {
        if (Disposed)
            return;

        base.AssetLoadOver();

        FindWingBindBone();

        if (this.UI_)
        {
            PlayAni(defAcName);
        }
        else
        {
            if (BaseRoleConfig != null && !string.IsNullOrEmpty(BaseRoleConfig.Bone))
            {
                this.xyRoleMotionAnimator_ = this.RoleGameObject.AddComponent<XYRoleMotionAnimator>();
            }
        }
    }

    /// <summary>
    /// Runs once every model is present. It shows the models, then rebuilds the weapon quality
    /// halo.
    /// </summary>
    public override void OnAllModelHaveLoaded()
    {
        base.OnAllModelHaveLoaded();
        EnableRenderer();
        WeaponQualityUpdated((int)PlayerEquipSlot.EQUIPSLOT_WEAPON);
    }

     

    /// <summary>
    /// Reacts only to the weapon slot and does nothing in soul mode. Otherwise it destroys both
    /// existing halos and requests new ones for the right and then the left weapon model.
    /// </summary>
    public void WeaponQualityUpdated(int pos)
    {
        if (pos != (int)PlayerEquipSlot.EQUIPSLOT_WEAPON)
        {
            return;
        }

        if (cr.IsSoulMode())
        {
            return;
        }

        if (RightQualityeffect_)
        {
            UnityEngine.Object.Destroy(RightQualityeffect_);
            RightQualityeffect_ = null;
        }
        if (LeftQualityeffect_)
        {
            UnityEngine.Object.Destroy(LeftQualityeffect_);
            LeftQualityeffect_ = null;
        }
        UpdateWeaponQualityEffect(RightWeaponmod);

        UpdateWeaponQualityEffect(LeftWeaponmod);
    }

    /// <summary>
    /// Chooses one entry of the weapon model's Effects table. With no magic weapon, the equipped
    /// weapon's quality q must be positive and the index is q-1; quality 3 selects Effects[2], and
    /// 0 or an empty slot shows nothing. With a magic weapon, level 7 or higher is required and
    /// index 0 is used. The final bounds check drops qualities beyond the table.
    /// </summary>
    void UpdateWeaponQualityEffect(ObjectModel weapon)
    {
        if (!weapon || (weapon.ModelInfo == null) || weapon.ModelInfo.Effects == null)
        {
            return;
        }

        if (cr.Equip[(int)PlayerEquipSlot.EQUIPSLOT_WEAPON] == null || 
            (cr.Equip[(int)PlayerEquipSlot.EQUIPSLOT_WEAPON] != null && cr.Equip[(int)PlayerEquipSlot.EQUIPSLOT_WEAPON].quality <= 0))
        {
            if (cr.MagicWeaponAppridID == 0)
            {
                return;
            }
        }

        string effectPath = string.Empty;
        int qualityIndex = 0;
  
        if (cr.MagicWeaponAppridID == 0)
        {
            if (weapon.ModelInfo.Effects.Length <= qualityIndex || weapon.ModelInfo.Effects[qualityIndex] == null)
            {
                return;
            }

            qualityIndex = cr.Equip[(int)PlayerEquipSlot.EQUIPSLOT_WEAPON].quality - 1;
        }
        else
        {
            if(this.cr.GetMagicWeaponAppridLevel() < 7)
            {
                return;
            }
        }

        if(qualityIndex >= weapon.ModelInfo.Effects.Length || weapon.ModelInfo.Effects[qualityIndex] == null)
        {
            return;
        }

        G9ZModel.EffectConfig config = weapon.ModelInfo.Effects[qualityIndex];

        effectPath = config.EffectAssetPath;          
        // The callback gets the config and the target weapon through CB_DATA, because the weapon
        // may have changed before the load finishes.
        XYSingleAssetLoader.AsyncLoad(effectPath, ItemQualityEffectLoad, new CB_DATA(config, weapon));
    }

    /// <summary>
    /// Load context for ItemQualityEffectLoad: the effect placement and the weapon it attaches to.
    /// </summary>
    public class CB_DATA
    {
        public CB_DATA(G9ZModel.EffectConfig EffectConfig, ObjectModel weapon)
        {
            EffectConfig_ = EffectConfig;
            weapon_ = weapon;
        }

        public G9ZModel.EffectConfig EffectConfig_;
        public ObjectModel weapon_;
    }

    /// <summary>
    /// Destroys the loaded object if the role has been disposed, the context is missing, or the
    /// weapon model is deleted or lost its config or GameObject. Otherwise it stores the effect in
    /// the left field when the mask is 1 and the right field when it is 2, then parents and places
    /// it.
    /// </summary>
    void ItemQualityEffectLoad(object context, UnityEngine.Object res)
    {
        if (Disposed)
        {
            if (res)
            {
                UnityEngine.Object.Destroy(res);
            }
            return;
        }

        if (res)
        {
            GameObject effectobj = res as GameObject;
            if (Disposed || context == null)
            {
                UnityEngine.Object.Destroy(effectobj);
                effectobj = null;
                return;
            }

            CB_DATA data = context as CB_DATA;
            if (data.weapon_ == null || data.weapon_.IsDelete || data.weapon_.ModelCfg == null || !data.weapon_.GameObject)
            {
                UnityEngine.Object.Destroy(effectobj);
                effectobj = null;
                return;
            }

            if (data.weapon_.ModelCfg.Mask == 1)
            {
                LeftQualityeffect_ = effectobj;
            }
            else if (data.weapon_.ModelCfg.Mask == 2)
            {
                RightQualityeffect_ = effectobj;
            }

            Transform tf = data.weapon_.Transform;
            string BindBone = data.EffectConfig_.BindBone;
            if (!string.IsNullOrEmpty(BindBone))
            {
                // A named bind bone on the role replaces the weapon transform as the parent.
                tf = FindBonesWithName(BindBone);
            }
            effectobj.transform.parent = tf;
            effectobj.transform.localScale = data.EffectConfig_.Scale;
            effectobj.transform.localPosition = data.EffectConfig_.Position;
            effectobj.transform.localEulerAngles = data.EffectConfig_.Rotation;
            // Hidden while the role is over the render budget.
            effectobj.SetActive(!optimized);
            if (data.weapon_.GameObject)
            {
                XYClientCommon.ChangeLayer(effectobj, data.weapon_.GameObject.layer);
            }
        }
    }

    /// <summary>
    /// Coroutine form of the halo load. It polls the request each frame until it is done, then
    /// attaches Effects[count] using the same mask and placement rules as ItemQualityEffectLoad.
    /// </summary>
    IEnumerator LoadItemQualityEffect(int count, ObjectModel weapon)
    {
        if (weapon && weapon.ModelInfo != null && !weapon.IsDelete)
        {
            string effectpath = String.Empty;
            if (weapon.ModelInfo.Effects != null && weapon.ModelInfo.Effects.Length > count)
            {
                effectpath = weapon.ModelInfo.Effects[count].EffectAssetPath;
            }
            if (!string.IsNullOrEmpty(effectpath))
            {
                AsyncLoadRequest request = XYSingleAssetLoader.AsyncLoad(effectpath);
                while (!request.isDone)
                {
                    yield return null;
                }
                GameObject effectobj = request.asset as GameObject;
                if (weapon != null && !weapon.IsDelete && weapon.ModelInfo != null)
                {
                    if (weapon.ModelCfg.Mask == 1)
                    {
                        LeftQualityeffect_ = effectobj;
                    }
                    else if (weapon.ModelCfg.Mask == 2)
                    {
                        RightQualityeffect_ = effectobj;
                    }

                    Transform tf = weapon.Transform;
                    string BindBone = weapon.ModelInfo.Effects[count].BindBone;
                    if (!string.IsNullOrEmpty(BindBone))
                    {
                        tf = FindBonesWithName(BindBone);
                    }
                    effectobj.transform.parent = tf;
                    effectobj.transform.localScale = weapon.ModelInfo.Effects[count].Scale;
                    effectobj.transform.localPosition = weapon.ModelInfo.Effects[count].Position;
                    effectobj.transform.localEulerAngles = weapon.ModelInfo.Effects[count].Rotation;
                    effectobj.SetActive(!optimized);
                    if (weapon.GameObject)
                    {
                        XYClientCommon.ChangeLayer(effectobj, weapon.GameObject.layer);
                    }
                }
            }
        }
    }
    #endregion

    public static void ChangAllPlayerActives()
    {
        if (!World.IsCity() || !GameManager.isInGame)
        {
            return;
        }
        foreach (RoleObject tem in GetAll())
        {
            if (!tem || tem.cr == null || !tem.cr.IsPlayer || tem.optimized || tem.cr.IsMainPlayer())
                continue;
            tem.isShow_ = (World.IsCity() && GameManager.isInGame && tem.cr.IsPlayer && !tem.cr.IsMainPlayer() && !tem.UI_) ? !Setting.HideAllPlayer : true;


            tem.EnableRenderer();
            if (tem.xyRoleMotionAnimator_)
            {
                tem.xyRoleMotionAnimator_.ResetRideObjectAni();
            }
        }
    }
    /// <summary>
    /// City gives the whole budget to friends (1), arena gives it all to enemies (0), and anywhere
    /// else gives friends a quarter. With a budget of 20 that is 5 friends and 15 enemies.
    /// </summary>
    public static void UpdateFriendrate()
    {
        if (World.IsCity())
        {
            Friend_rate = 1;
        }
        else if (World.IsArena())
        {
            Friend_rate = 0;
        }
        else
        {
            Friend_rate = 0.25f;
        }
    }
    /// <summary>
    /// Ignores roles already listed. The role joins the friend or enemy list depending on
    /// IsDefinitelyEnemy, and is marked optimized when its group has already used its quota.
    /// Example: budget 20 at rate 0.25 gives friends int(5.0)=5, so the sixth friend is optimized;
    /// enemies get 20-5=15. Every role is listed, optimized or not.
    /// </summary>
    public static void AddOptimizedRole(RoleObject ro)
    {
        if (ClientfriendRoleObjects.Contains(ro) || ClientEnemyRoleObjects.Contains(ro))
        {
            return;
        }

        if (!MainPlayer.Instance.IsDefinitelyEnemy(ro.cr))
        {
            ro.optimized = Friendcount >= (int)((float)Setting.GetMaxActiveRole() * Friend_rate);
            if (!ro.optimized)
            {
                ++Friendcount;
            }
            ClientfriendRoleObjects.Add(ro);
        }
        else
        {
            ro.optimized = Enemycount >= Setting.GetMaxActiveRole() - (int)((float)Setting.GetMaxActiveRole() * Friend_rate);
            if (!ro.optimized)
            {
                ++Enemycount;
            }
            ClientEnemyRoleObjects.Add(ro);
        }
    }


	/// <summary>
	/// 从待优化列表中删除，并尝试换出非active状态的
	/// </summary>
    public static int RemoveOptimizedRole(ClientRole cr, List<RoleObject> optimizes, int count)
    {
        // Removes cr's entry and drops destroyed entries met along the way. If the removed role
        // was active, the count falls by one and the first optimized role with Hp above 0 is
        // promoted and shown, returning the count to its quota. The caller stores the returned
        // count.
        bool needunoptimize = false;
        for (int i = 0; i < optimizes.Count; ++i)
        {
            if (!optimizes[i])
            {
                optimizes.RemoveAt(i);
                continue;
            }
            if (optimizes[i].cr == cr)
            {
                if (!optimizes[i].optimized)
                {
                    --count;
                    needunoptimize = true;
                }

                optimizes.RemoveAt(i);
                break;
            }
        }
        if (needunoptimize)
        {
            for (int i = 0; i < optimizes.Count; ++i)
            {
                if (!optimizes[i])
                {
                    optimizes.RemoveAt(i);
                    continue;
                }
                if (optimizes[i].optimized && optimizes[i].cr.Hp > 0)
                {
                    ++count;
                    optimizes[i].optimized = false;
                    optimizes[i].EnableRenderer();
                    if (optimizes[i].xyRoleMotionAnimator_)
                    {
                        optimizes[i].xyRoleMotionAnimator_.ResetRideObjectAni();
                    }

                    break;
                }
            }
        }

        return count;
    }

    /// <summary>
    /// Does nothing when the two active counts already add up to maxcount. Otherwise each group
    /// whose count differs from its share is recomputed.
    /// </summary>
    public static void UpdateOptimizedRole(int maxcount)
    {
        if (Friendcount + Enemycount == maxcount)
        {
            return;
        }
        if (Friendcount != (int)((float)maxcount * Friend_rate))
        {
            Friendcount = UpdateOptimizedCount(ClientfriendRoleObjects, (int)((float)maxcount * Friend_rate));
        }
        if (Enemycount != maxcount - (int)((float)maxcount * Friend_rate))
        {
            Enemycount = UpdateOptimizedCount(ClientEnemyRoleObjects, maxcount - (int)((float)maxcount * Friend_rate));
        }
    }

    /// <summary>
    /// Keeps list positions below maxcount active and optimizes those at or beyond it, refreshing
    /// renderers only where the flag changes. A list of 8 with maxcount 5 leaves 0–4 active,
    /// optimizes 5–7 and returns 5. A shorter list returns its own length.
    /// </summary>
    static int UpdateOptimizedCount(List<RoleObject> optimizes, int maxcount)
    {
        int length = 0;
        for (int i = 0; i < optimizes.Count; ++i)
        {
            if (!optimizes[i])
            {
                optimizes.RemoveAt(i);
                continue;
            }
            if (i >= maxcount)
            {
                if (!optimizes[i].optimized)
                {
                    optimizes[i].optimized = true;
                    optimizes[i].EnableRenderer();
                    if (optimizes[i].xyRoleMotionAnimator_)
                    {
                        optimizes[i].xyRoleMotionAnimator_.ResetRideObjectAni();
                    }
                }
                continue;
            }
            ++length;
            if (!optimizes[i].optimized)
            {
                continue;
            }
            optimizes[i].optimized = false;
            optimizes[i].EnableRenderer();
            if (optimizes[i].xyRoleMotionAnimator_)
            {
                optimizes[i].xyRoleMotionAnimator_.ResetRideObjectAni();
            }
        }

        return length;
    }

    /// <summary>
    /// Players and monsters and their mounts switch shader together. Wings of every registered role
    /// switch too, to the player material or to Player_Nomal with a black _Color. These are shared
    /// materials, so every renderer using them changes as well.
    /// </summary>
    public static void SetOccludedTranslucent(bool Translucent)
    {
        foreach (var ro in RoleObjectDict.GetAll())
        {
            if (!ro || ro.cr == null)
                continue;
            if ((ro.cr.IsPlayer || ro.cr.IsMonster))
            {
                ro.ChangePlayerShader(Translucent);
                if (ro.RideObject)
                {
                    ro.RideObject.ChangePlayerShader(Translucent);
                }
            }


            if (ro.Wing)
            {
                if (Translucent)
                {
                    XYClientCommon.SetPlayerMat(ro.Wing.renderer.sharedMaterial);
                }
                else
                {
                    ro.Wing.renderer.sharedMaterial.shader = Shader.Find("FX/Player_Nomal");
                    ro.Wing.renderer.sharedMaterial.SetColor("_Color", Color.black);
                }

            }
        }
    }

    /// <summary>
    /// Players ride when cr says so. Other roles ride when their config names a RideId above 0.
    /// </summary>
    public bool IsPetMode()
    {
        if (cr.IsPlayer)
        {
            return this.cr.IsRidingState;
        }
        else
        {
            if (BaseRoleConfig != null)
            {
                return BaseRoleConfig.RideId > 0;
            }
            return false;
        }
    }

    /// <summary>
    /// While riding, the model is moved to the mount's CavalryBonetrans each call. Otherwise any
    /// leftover local offset is reset to zero.
    /// </summary>
    public void KeepTransformWithPet()
    {
        if (IsPetMode())
        {
            if ((this.RideObject) && this.RideObject.CavalryBonetrans)
            {
                var trans = RoleGameObject.transform;
                trans.position = this.RideObject.CavalryBonetrans.position;
            }
        }
        else
        {
            if (RoleGameObject.transform.localPosition != Vector3.zero)
            {
                RoleGameObject.transform.localPosition = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// Players use cr.RideApprid and others use the config's RideId. -1 means there is no config.
    /// </summary>
    public int GetHouseAppridID()
    {
        if (cr.IsPlayer)
        {
            return cr.RideApprid;
        }
        else
        {
            if (BaseRoleConfig != null)
            {
                return BaseRoleConfig.RideId;
            }
            return -1;
        }
    }

    /// <summary>
    /// Mounting creates the mount if there is none, recreates it when cr.RideApprid differs from
    /// its HorseApprid, and otherwise re-enables it. Dismounting only disables it so it can be
    /// reused. In both cases the animator, camera and head UI are then reset, since the character's
    /// height changes.
    /// </summary>
    public void ChangeHorse(bool up)
    {
        if (up)
        {
            if (!this.RideObject)
            {
                this.RideObject = new RideObject(ResourceManager.GetRoleConfig(GetHouseAppridID()), this, false);
            }
            else
            {
                if (cr.RideApprid != this.RideObject.HorseApprid)
                {
                    this.RideObject.Dispose();
                    this.RideObject = new RideObject(ResourceManager.GetRoleConfig(GetHouseAppridID()), this, false);
                }
                else
                {
                    if ((this.RideObject) && !this.RideObject.Enable)
                    {
                        this.RideObject.Enable = true;
                    }
                }
            }
        }
        else
        {
            if (this.RideObject)
            {
                this.RideObject.Enable = false;
            }
        }

        if (this.xyRoleMotionAnimator)
        {

            xyRoleMotionAnimator.ResetTransform();
            xyRoleMotionAnimator.RsetAniState();
        }
        CameraControll.ResetPos();
        if (RoleUI_)
        {
            RoleUI_.UpdatePos();
        }
    }

    public void ChangeWing(bool up)
    {
        // A role whose appearance differs from its default one never shows a wing.
        if (cr.Apprid != cr.GetDefaultAppid()) up = false;
        if (up && cr.wing_apprid > 0)
        {
            if (!Wing || cr.wing_apprid != Wing_Apprid)
            {
                // The configured base path gets a suffix by occupation: 0 uses _hj.go, 1 uses
                // _yl.go, and any other value uses _tj.go.
                string path = Global.config.wing_config.wingEffectPath[cr.wing_apprid];
                if (cr.Occupation == 0)
                {
                    path = path + "_hj.go";
					
                }
                else if (cr.Occupation == 1)
                {
                    path = path + "_yl.go";
					
					
                }
                else
                {
                    path = path + "_tj.go";
					
                }

                XYSingleAssetLoader.AsyncLoad(path, OnWingEffectLoad);
            }
            else if(Wing)
            {
                // Same wing already loaded: only its visibility is toggled, and it stays hidden
                // until the body has loaded.
                Wing.SetActive(Active && cr.IsWingState && IsLoadOver);
                if(WingEffect)
                {
                    WingEffect.SetActive(Active && cr.IsWingState && IsLoadOver);
                }
            }
			
            // Updated when the load is requested, not when it completes, so a repeat call before
            // the load lands will not request it again.
            Wing_Apprid = cr.wing_apprid;
        }
        else
        {
            if (Wing)
            {
                Wing.SetActive(false);
            }
            if (WingEffect)
            {
                WingEffect.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Needs both the body and the wing, and returns early otherwise; the other loader's callback
    /// calls it again later. A freshly loaded wing with no valid bones is skinned to a single spine
    /// bone: Spine2 for occupation 0, Spine1 otherwise. Its first child effect is moved under that
    /// bone and scaled by the role's world x scale.
    /// </summary>
    private void FindWingBindBone()
    {
        if (!RoleGameObject || !Wing) return;

        SkinnedMeshRenderer renderer = Wing.renderer as SkinnedMeshRenderer;
        if (renderer.bones == null || renderer.bones.Length == 0 || !renderer.bones[0])
        {
            renderer.receiveShadows = false;
            renderer.castShadows = false;
            renderer.updateWhenOffscreen = true;

            Transform[] bonetab = new Transform[1];
            string bonename = "Spine1";
            if (cr.Occupation == 0)
            {
                bonename = "Spine2";
            }
            var spinebone = FindBonesWithName(bonename);
            bonetab[0] = spinebone;
            renderer.bones = bonetab;
            XYClientCommon.ChangeLayer(Wing, GameObject.layer);

            if (Wing.transform.GetChildCount() > 0)
            {
                Transform effect = Wing.transform.GetChild(0);
                WingEffect = effect.gameObject;
                effect.parent = spinebone;
                effect.localPosition = Vector3.zero;
                effect.localEulerAngles = Vector3.zero;
                effect.localScale = Vector3.one;
                ActionEventStartEffectOnSelf.EffectScale(effect, RoleGameObject.transform.lossyScale.x);
            }
            // The player material is used only at quality level 2 for players and monsters in
            // game. Everything else uses the plain Player_Nomal shader.
            if (GameManager.isInGame && Setting.QualityLevel == 2 && (cr.IsMonster || cr.IsPlayer))
            {
                XYClientCommon.SetPlayerMat(Wing.renderer.sharedMaterial);
            }
            else
            {
                Wing.renderer.sharedMaterial.shader = Shader.Find("FX/Player_Nomal");
                Wing.renderer.sharedMaterial.SetColor("_Color", Color.black);
            }
        }

        // Shown only after the body asset has finished loading.
        if (IsLoadOver)
        {
            Wing.SetActive(Active && cr.IsWingState);
            if (WingEffect)
            {
                WingEffect.SetActive(Active && cr.IsWingState);
            }
        }
    }

    /// <summary>
    /// Discards a null result, and destroys the new wing if the role has been disposed. The old
    /// wing and its effect are destroyed separately because FindWingBindBone reparents the effect
    /// under a bone, out of the wing's hierarchy.
    /// </summary>
    void OnWingEffectLoad(object context, UnityEngine.Object res)
    {
        if (!res)
        {
            return;
        }

        GameObject obj = res as GameObject;

        if (Disposed)
        {
            if (obj)
            {
                UnityEngine.Object.Destroy(obj);
                obj = null;
            }
            return;
        }

        if (Wing)
        {
            UnityEngine.Object.Destroy(Wing);
            Wing = null;
        }
        if (WingEffect)
        {
            UnityEngine.Object.Destroy(WingEffect);
            WingEffect = null;
        }
        Wing = obj;
        if (Wing)
        {
            Wing.transform.parent = GameObject.transform;
            FindWingBindBone();
        }
    }
    #endregion


    #region 静态属性
    /// <summary>
    /// 用来判断是否为自己
    /// </summary>
    static public RoleObject mainPlayer
    {
        get
        {
            return mainPlayer_;
        }
    }
    #endregion

    #region 成员属性
    public int Sn
    {
        get
        {
            // Reads cr, so it throws once Dispose has set cr to null.
            return cr.Sn;
        }
    }
    public float TitleHigh
    {
        get
        {
            // A TitleHeight of 0 falls back to collider height times config x scale. A collider 2
            // high with scale 1.2 gives 2.4.
            return BaseRoleConfig.TitleHeight == 0 ? this.BoxcolliderSize.y * BaseRoleConfig.Scale.x : BaseRoleConfig.TitleHeight;
        }
    }

    public Vector3 RoleBoxColliderSize
    {
        get { return BoxcolliderSize; }
    }

    #endregion

    public override void ChangeRoleBoundLayer(int layer)
    {
        // The mount's bound follows the rider's layer.
        base.ChangeRoleBoundLayer(layer);

        if (this.RideObject != null )
        {
            this.RideObject.ChangeRoleBoundLayer(layer);
        }
    }

    public override void EnableRoleBound(bool enabled)
    {
        // Enables or disables the mount's bound together with the rider's.
        base.EnableRoleBound(enabled);
        if ((this.RideObject))
        {
            this.RideObject.EnableRoleBound(enabled);
        }
    }

    #region 静态函数
    /// <summary>
    /// 销毁自身
    /// </summary>
    static public void ResetMainPlayer()
    {
        // Compares the raw reference rather than the implicit bool check used elsewhere, so any
        // stored object is disposed.
        if (!object.ReferenceEquals(mainPlayer_, null))
        {
            mainPlayer_.Dispose();
            mainPlayer_ = null;
        }
    }

    static public IEnumerable<RoleObject> GetAll()
    {
        return RoleObjectDict.GetAll();
    }

    /// <summary>
    /// Resolves only registered non-UI roles; unknown IDs give null.
    /// </summary>
    static public RoleObject GetRO(int instanceID)
    {
        return RoleObjectDict.FindByInstanceId(instanceID);
    }

    /// <summary>
    /// A null ClientRole gives null without touching the registry.
    /// </summary>
    static public RoleObject Getrole(ClientRole cr)
    {
        if (cr != null)
        {
            return RoleObjectDict.FindByClientRole(cr);
        }
        return null;
    }

    static public RoleObject GetBySN(int sn)
    {
        return RoleObjectDict.FindBySN(sn);
    }

    #endregion

    /// <summary>
    /// Central visibility refresh, called whenever optimized, isShow_, mount or wing state changes.
    /// It returns once disposed or without config. In game, each model gets its shader (UI, or the
    /// player material at quality level 2), then every model, effect, halo, wing, mount and
    /// animation follows Active. The wing also needs IsWingState and the mount pet mode; the bound
    /// follows isShow_.
    /// </summary>
    public void EnableRenderer()
    {
        if (Disposed || BaseRoleConfig == null)
        {
            return;
        }
        foreach (ObjectModel m in GameObjectAndModelInfoList.Values)
        {
            if (!m || m.IsDelete || !m.GameObject)
            {
                continue;
            }

            if (m.GameObject.renderer && GameManager.isInGame)
            {
                if (UI_)
                {
                    m.GameObject.renderer.sharedMaterial.shader = Shader.Find("FX/Player_UI");
                }
                else if (Setting.QualityLevel == 2)
                {
                    if (cr.IsMonster || cr.IsPlayer)
                    {
                        XYClientCommon.SetPlayerMat(m.GameObject.renderer.sharedMaterial);
                    }
                }
            }

            m.GameObject.SetActive(Active);
            
        }

        foreach (GameObject e in EffectObjects)
        {
            if (!e)
                continue;
            e.SetActive(Active);
        }
        if (RightQualityeffect_)
        {
            RightQualityeffect_.SetActive(Active);
        }
        if (Wing)
        {
            Wing.SetActive(Active && cr.IsWingState);
        }
        if (WingEffect)
        {
            WingEffect.SetActive(Active && cr.IsWingState);
        }

        if (LeftQualityeffect_)
        {
            LeftQualityeffect_.SetActive(Active);
        }
        if (this.RideObject)
        {
            this.RideObject.Enable = (this.Active && IsPetMode());
        }

        if (Animation)
        {
            Animation.enabled = Active;
        }
        this.EnableRoleBound(isShow_);
    }

    /// <summary>
    /// Places the loaded effect slightly above the role's feet, rotated 90° about x to lie flat and
    /// scaled to 0.3.
    /// </summary>
    void OnMainPlayerProjectLoad(object context, UnityEngine.Object res)
    {
        if (Disposed)
        {
            return;
        }

        GameObject obj = res as GameObject;
        if (obj)
        {
            Transform trans = obj.transform;
            trans.parent = Transform;
            trans.localPosition = new Vector3(0, 0.2f, 0);
            trans.localEulerAngles = new Vector3(90, 0, 0);
            trans.localScale = Vector3.one * 0.3f;

            //放到effects层
            obj.layer = 20;
        }
    }
    /// <summary>
    /// Places the soul-state effect at the role's origin with identity rotation and scale.
    /// </summary>
    void OnSoulStateEffectLoad(object context, UnityEngine.Object res)
    {
        if (Disposed)
        {
            return;
        }

        GameObject obj = res as GameObject;
        if (obj)
        {
            Transform trans = obj.transform;
            trans.parent = Transform;
            trans.localPosition = Vector3.zero;
            trans.localEulerAngles = Vector3.zero;
            trans.localScale = Vector3.one;

            //放到effects层
            obj.layer = 20;
        }
    }

    public void MoveDownIfNotGrounded()
    {
    }

    public float GetCurrentSpeed()
    {
        return cr.Speed;
    }

    /// <summary>
    /// Moves without a CharacterController, discarding the ground normal.
    /// </summary>
    public void Move(Vector3 movement)
    {
        Vector3 normalGround;
        MoveWithoutCharctrl(movement, out normalGround);
    }
    public bool MoveWithoutCharctrl(Vector3 movement, out Vector3 normalGround)
    {
       
    // Only horizontal distance counts; the y of movement is ignored.
    float movementHorz = Mathf.Sqrt(movement.x * movement.x + movement.z * movement.z);

    return MoveWithoutCharctrl(movement, movementHorz, out normalGround);
    }
    /// <summary>
    /// Returns false for zero horizontal movement. Otherwise the target is snapped to the ground
    /// found by a downward ray, raised by RelativeYGroundToMesh, and a second ray probes radius
    /// further along the heading. Example: horizontal 0.5 and rise 0.3 give a ratio of 0.6, which a
    /// player's limit of 1 accepts. A rise of 0.8 gives 1.6, so both rises must then fit within
    /// StepOffset. Failing that, monsters move flat at their current height.
    /// </summary>
    public bool MoveWithoutCharctrl(Vector3 movement, float horzMagnitude, out Vector3 normalGround)
    {
        if (horzMagnitude > 0)
        {
            bool IsMonster = cr.IsMonster;
            // Inverse of the horizontal distance. It turns rises into slopes and normalizes the
            // probe direction.
            float backwardHorzForce = 1.0f / horzMagnitude;
            Vector3 newPos = Transform.position;
            float oldn = newPos.y;
            newPos.x += movement.x;
            newPos.z += movement.z;

            RaycastHit tHitinfo;
            if (XYClientCommon.RaycastDown(newPos, IsMonster, out tHitinfo))
            {
                newPos.y = tHitinfo.point.y;
                normalGround = tHitinfo.normal;
            }
            else
            {
                normalGround = Vector3.up;
            }
			newPos.y += XYClientCommon.RelativeYGroundToMesh;


            Vector3 rayOrigin = newPos;
            rayOrigin.x += movement.x * backwardHorzForce * radius;
            rayOrigin.z += movement.z * backwardHorzForce * radius;

            RaycastHit backwardHitinfo;
            if (XYClientCommon.RaycastDown(rayOrigin, IsMonster, out backwardHitinfo))
            {
                rayOrigin.y = backwardHitinfo.point.y;
            }
            float curStepOffsetH = newPos.y - oldn;

            // Descents give a negative ratio and always pass.
            if (curStepOffsetH * backwardHorzForce <= slopeLimit)
            {
                Transform.position = newPos;
                return true;
            }
            else
            {
                // Allow "step-ups" only to the same number the CharacterController uses
                if (curStepOffsetH <= this.StepOffset &&
                        rayOrigin.y - oldn <= this.StepOffset)
                {
                    Transform.position = newPos;
                    return true;
                }
                // Allow monster to step on other monster
                else if (IsMonster)
                {
                    float curY = Transform.position.y;
                    newPos.y = curY;
                    Transform.position = newPos;
                    return true;
                }
            }
        }
        // Any refused move reports an upward normal.
        normalGround = Vector3.up;
        return false;
    }

    #region Event
    /// <summary>
    /// Every subscription here, including the six property ids, is mirrored in RemoveEvent, and the
    /// two lists must stay in step. Both sets of handlers are bound to this object's instance
    /// methods.
    /// </summary>
    public void RegisterEvent()
    {
        if (cr != null)
        {
            cr.OnSyncEquipEvent += SyncEquip;
            cr.EquipQulityChangeEvent += WeaponQualityUpdated;
            cr.OnEventMove += OnEventMove;
            cr.OnEventMoveDone += OnEventMoveDone;
            cr.OnEventTeleport += OnTeleport;
            cr.RegBasePropertyHandler(OnRolePropertyChanged
                , (int)CreatureProperty.Occupation
                , (int)CreatureProperty.Level
                , (int)CreatureProperty.Ride
                , (int)CreatureProperty.Equip_Deputy_Weapon
                , (int)CreatureProperty.Wing
                , (int)CreatureProperty.Equip_Magic
                );
            cr.DeathStateChanged += OnRoleDeathStateChanged;
            cr.UpdateList += OnUpdateList;

            cr.OnEnterSoul += OnEnterSoul;
            cr.OnHorseEvent += ChangeHorse;
            cr.OnWingEvent += ChangeWing;
        }
    }

    /// <summary>
    /// Only entering soul mode loads the effect.
    /// </summary>
    void OnEnterSoul(bool insoul)
    {
        if (!insoul)
        {
            return;
        }
        XYSingleAssetLoader.AsyncLoad("res/effect/go_scene_eff_002.go", OnSoulStateEffectLoad);
    }

    /// <summary>
    /// Called from Dispose with this object's cr. For UI objects, the unsubscribes beyond wing and
    /// equipment remove delegates that were never added, which C# treats as no-ops.
    /// </summary>
    public void RemoveEvent(ClientRole role)
    {
        if (role != null)
        {
            cr.OnWingEvent -= ChangeWing;
            role.OnSyncEquipEvent -= SyncEquip;
            role.EquipQulityChangeEvent -= WeaponQualityUpdated;
            role.OnEventMove -= OnEventMove;
            role.OnEventMoveDone -= OnEventMoveDone;
            role.OnEventTeleport -= OnTeleport;
            role.DeathStateChanged -= OnRoleDeathStateChanged;
            cr.UnregBasePropertyHandler(OnRolePropertyChanged
                , (int)CreatureProperty.Occupation
                , (int)CreatureProperty.Level
                , (int)CreatureProperty.Ride
                , (int)CreatureProperty.Equip_Deputy_Weapon
                , (int)CreatureProperty.Wing
                , (int)CreatureProperty.Equip_Magic
                );
            cr.UpdateList -= OnUpdateList;

            cr.OnEnterSoul -= OnEnterSoul;
            cr.OnHorseEvent -= ChangeHorse;
        }
    }

    /// <summary>
    /// Finds the registered object for cr and forwards the message. Unregistered or UI-only roles
    /// receive nothing.
    /// </summary>
    static public void SendMessage(ClientRole cr, string methodName, object value,
                            SendMessageOptions options)
    {
        if (cr == null)
            return;

        RoleObject ro = Getrole(cr);
        if (ro)
        {
            ro.SendMessage(methodName, value, options);
        }
    }

    /// <summary>
    /// Collects every model config for the full look, in order: base look, each equipped item up to
    /// EQUIPSLOT_END, the king avatar for the role's camp and occupation, then the magic weapon.
    /// All go into one dictionary, which is then handed to InitModelListAndLoad. In soul mode only
    /// the base look is used.
    /// </summary>
    public override void UpdateEquip()
    {
        if (Disposed || !RoleGameObject)
        {
            return;
        }

        //原装装备部分
        UnityEngine.Object objinfo = null;
        Dictionary<int, G9ZModel.Equip.ModelConfig> tfinfos = new Dictionary<int, G9ZModel.Equip.ModelConfig>();

        for (int i = 0; i < BaseRoleConfig.BaseLook.Length; i++)
        {
            objinfo = ResourceManager.Get(BaseRoleConfig.BaseLook[i]);
            if (objinfo)
            {
                AddModelConfig(objinfo as G9ZModel.Equip, ref tfinfos);
            }
        }


        if (cr != null && !cr.IsSoulMode())
        {
            for (int i = 0; i < (int)PlayerEquipSlot.EQUIPSLOT_END; i++)
            {
                ClientItem item = cr.Equip[i];
                if (item != null)
                {
                    if (!String.IsNullOrEmpty(item.reference.Resource))
                    {
                        objinfo = ResourceManager.Get(item.reference.Resource);
                        if (objinfo)
                        {
                            AddModelConfig(objinfo as G9ZModel.Equip, ref tfinfos);
                        }
                    }
                }
            }

            if (cr.IsKing)
            {
                int itemid = MiscCountryConfig.GetKingAvatar(cr.Camp, cr.Occupation);
                if (itemid != -1)
                {
                    ItemReference item = Global.item_mgr.GetReference(itemid);
                    if (item != null)
                    {
                        if (!String.IsNullOrEmpty(item.Resource))
                        {
                            objinfo = ResourceManager.Get(item.Resource);
                            if (objinfo)
                            {
                                AddModelConfig(objinfo as G9ZModel.Equip, ref tfinfos);
                            }
                        }
                    }
                }
            }


            String Resource = GetMagicWeaponResource();
            if (!String.IsNullOrEmpty(Resource))
            {
                objinfo = ResourceManager.Get(Resource);
                if (objinfo)
                {
                    AddModelConfig(objinfo as G9ZModel.Equip, ref tfinfos);
                }
            }
        }

        InitModelListAndLoad(tfinfos);
    }
    /// <summary>
    /// Returns empty when there is no cr, no magic weapon, no reference, or an empty resource path.
    /// </summary>
    public String GetMagicWeaponResource()
    {
        if (cr == null)
        {
            return String.Empty;
        }

        if (cr.MagicWeaponAppridID != 0)
        {
            GodWeaponReference WeaponReference = Global.godweapon_mgr.GetReference(cr.MagicWeaponAppridID);
            if (WeaponReference != null)
            {
                if (!String.IsNullOrEmpty(WeaponReference.Resource))
                {
                    return WeaponReference.Resource;
                }
            }
        }

        return String.Empty;
    }

    /// <summary>
    /// 用于更新资源体
    /// </summary>
    public static List<string> GetAssetEquip(ClientRole cr)
    {
        // Gathers the same resource paths UpdateEquip loads, except the base look. It walks the
        // whole Equip array, skips items without a reference, and returns null only when cr is
        // null.
        if (cr == null)
        {
            return null;
        }
        List<string> ResourePool = new List<string>();
        for (int i = 0; i < cr.Equip.Length; i++)
        {
            ClientItem item = cr.Equip[i];
            if (item != null)
            {
                if (item.reference != null)
                {
                    if (!String.IsNullOrEmpty(item.reference.Resource))
                    {
                        ResourePool.Add(item.reference.Resource);
                    }
                }
            }
        }
        if (cr.IsKing)
        {
            int itemid = MiscCountryConfig.GetKingAvatar(cr.Camp, cr.Occupation);
            if (itemid != -1)
            {
                ItemReference item = Global.item_mgr.GetReference(itemid);
                if (item != null)
                {
                    if (!String.IsNullOrEmpty(item.Resource))
                    {
                        ResourePool.Add(item.Resource);
                    }
                }
            }
        }
        if (cr.MagicWeaponAppridID != 0)
        {
            GodWeaponReference item = Global.godweapon_mgr.GetReference(cr.MagicWeaponAppridID);
            if (item != null)
            {
                if (!String.IsNullOrEmpty(item.Resource))
                {
                    ResourePool.Add(item.Resource);
                }
            }
        }

        return ResourePool;
    }

    /// <summary>
    /// The only way to build a RoleObject. Creating one for a ClientRole that already has a scene
    /// object replaces and disposes the old one.
    /// </summary>
    public static RoleObject CreateGameObject(ClientRole cr, bool isui = false)
    {
        return new RoleObject(cr, isui);
    }

    public static void DestroyByClientRole(ClientRole cr)
    {
        // Budget removal runs before registry removal, so the departing role's active flag is read
        // and a replacement promoted before Dispose.
        Enemycount = RemoveOptimizedRole(cr, ClientEnemyRoleObjects, Enemycount);
        Friendcount = RemoveOptimizedRole(cr, ClientfriendRoleObjects, Friendcount);

        RoleObjectDict.Remove(cr);
    }

    /// <summary>
    /// Returns false when there is no ActionPerformer; UI objects never get one, since
    /// InitializeComponent runs only for non-UI roles.
    /// </summary>
    public bool StartAction(string actionName, int targetSN, Vector3 targetPos, EventPart ep)
    {
        if (mActionPerformer_)
        {
            return mActionPerformer_.StartAction(actionName, targetSN, targetPos, ep);
        }

        return false;
    }

    #endregion
    
   

    /// <summary>
    /// Resets the registry and the render budget without disposing any roles.
    /// </summary>
    public static void Clear()
    {
        RoleObjectDict.ClearAll();
        ClientfriendRoleObjects.Clear();
        ClientEnemyRoleObjects.Clear();
        Friendcount = 0;
        Enemycount = 0;
    }

    /// <summary>
    /// A nonzero previous pose is reused. Otherwise the server X,Z is snapped to ground: the main
    /// player first tries AdjustToMeshGround with 1.0 and 2.0, then falls back to AdjustToGround. A
    /// previous position exactly at the origin counts as none. A zero server facing leaves the
    /// default forward.
    /// </summary>
    private static void SetRoleObjectTransform(ClientRole cr, BaseObject gameObj_, Vector3 oldpos, Vector3 oldforward)
    {
        #region 重设行为
        if (oldpos != Vector3.zero)
        {
            gameObj_.Transform.position = oldpos;
        }
        else
        {
            Vector3 pos = new Vector3(cr.X, 0, cr.Z);

            bool ok = false;
            if (cr.IsMainPlayer())
			{
                //mainplayer 创建角色时 检测3米以下，5米以上的mesh为最近的点
                ok = XYClientCommon.AdjustToMeshGround(ref pos, 1.0f, 2.0f);
            }
			if (!ok)
			{
				XYClientCommon.AdjustToGround(ref pos);
			}

            gameObj_.Transform.position = pos;
        }

        if (oldforward != Vector3.zero)
        {
            gameObj_.Transform.forward = oldforward;
        }
        else
        {
            float fx = cr.frontage_x;
            float fz = cr.frontage_z;
            if (fx != 0.0f || fz != 0.0f)
            {
                gameObj_.Transform.forward = new Vector3(cr.frontage_x, 0, cr.frontage_z).normalized;
            }
        }
        #endregion
    }

    /// <summary>
    /// Non-main-player roles keep their bound while dead only if they are players. The head UI
    /// follows life state, and the main player's buff effects are removed on death and restored on
    /// revival.
    /// </summary>
    void OnRoleDeathStateChanged(ClientRole cr, bool dead)
    {
        if (!cr.IsMainPlayer())
        {
            this.EnableRoleBound(cr.IsPlayer || !dead);
        }
        
        if (RoleUI_)
        {
            if (dead)
            {
                RoleUI_.gameObject.SetActive(false);
            }
            else
            {
                RoleUI_.gameObject.SetActive(true);
            }
        }

        #region 玩家创建流程
        if (cr.IsMainPlayer())
        {
            if (dead)
            {
                cr.RemoveAllBuffEffect();
            }else
            {
                cr.resetBuffEffect();
            }
        }
        #endregion
    }

    #region 移动/传送相关
    /// <summary>
    /// The three move handlers forward to RoleController, which is null for UI objects and when no
    /// controller was added.
    /// </summary>
    protected void OnEventMove(float currentMoveSpeed)
    {
        if (RoleController != null)
        {
            RoleController.OnEventMove(currentMoveSpeed);
        }
    }

    protected void OnEventMoveDone(float x, float y)
    {
        if (RoleController != null)
        {
            RoleController.OnEventMoveDone(x, y);
        }
    }
    protected void OnEventMovedataChange()
    {
        if (RoleController != null)
        {
            RoleController.OnEventMovedataChange();
        }
    }

    protected void OnTeleport(float x, float y, Proto.SyncEvent.Position.TeleportType type)
    {
        // The main player plays the effect action before the controller repositions it.
        if (IsMainPlayer())
        {
            this.mActionPerformer_.StartAction("act_scene_eff_001", 0, Vector3.zero, EventPart.EventPart_StartAct);
        }

        if (RoleController != null)
        {
            RoleController.OnTeleport(x, y, type);
        }

    }
    #endregion

    #region 属性改变
    /// <summary>
    /// An occupation change rebuilds the whole object. A level change plays the effect for the main
    /// player only. A ride change handles only mounting. Weapon changes resync equipment outside
    /// soul mode, and a wing change only shows the wing.
    /// </summary>
    void OnRolePropertyChanged(ClientRole sender, int type, object oldValue)
    {
        switch (type)
        {
            case (int)CreatureProperty.Occupation:
                ReBuildRoleObject(sender);
                break;
            case (int)CreatureProperty.Level:
                if (sender == MainPlayer.Instance)
                {
                    this.mActionPerformer_.StartAction("act_scene_eff_001", 0, Vector3.zero, EventPart.EventPart_StartAct);
                }
                break;
            case (int)CreatureProperty.Ride:
                if (IsPetMode())
                {
                    ChangeHorse(true);
                }
                break;
            case (int)CreatureProperty.Equip_Deputy_Weapon:
            case (int)CreatureProperty.Equip_Magic:
                {
                    if (!cr.IsSoulMode())
                    {
                        SyncEquip((int)PlayerEquipSlot.EQUIPSLOT_WEAPON);
                    }
                }
                break;
            case (int)CreatureProperty.Wing:
                {
                    if (cr.IsWingState)
                    {
                        ChangeWing(true);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// The new object's constructor finds this one by ClientRole, copies its pose and disposes it.
    /// After this call returns, the current instance is disposed.
    /// </summary>
    void ReBuildRoleObject(ClientRole sender)
    {
        if (!Disposed
                && GameManager.isInGame
                && sender != null)
        {
            RoleObject ro = RoleObject.CreateGameObject(sender);
            if (ro && sender == MainPlayer.Instance && ro.mActionPerformer_)
            {
                ro.mActionPerformer_.StartAction("act_scene_eff_001", 0, Vector3.zero, EventPart.EventPart_StartAct);
            }
        }
    }

    #endregion

    #region 装备
    /// <summary>
    /// Ignores the argument and always refreshes the skill window and hotkey lists.
    /// </summary>
    void OnUpdateList(bool update)
    {
        RoleSkillwindow.updatelist(true);
        SkillHotKeywindow.UpdateCtrlLists();
        SkillHotKeywindow.UpdateHotKey();
    }

    /// <summary>
    /// 目前只是处理武器，其他装备理论上不会在游戏过程中变更
    /// </summary>
    /// <param name="pos"></param>
    protected void SyncEquip(int pos)
    {
        // pos is ignored; every slot is rebuilt through SyncEquip().
        if (Disposed || !RoleGameObject)
        {
            return;
        }
         SyncEquip();
    }

    public void SyncEquip()
    {
        if (cr == null || !RoleGameObject)
        {
            return;
        }

        if (xyAssetLoader_)
        {
            // The loader updates equipment and then calls back into UpdateEquip to rebuild the
            // model list.
            xyAssetLoader_.UpdateEquip(cr, UpdateEquip);
        }
    }
    #endregion

    /// <summary>
    /// Adds the ActionPerformer and binds the role bound; false is passed only for the in-game main
    /// player. Out of game it stops there. In game it sets slopeLimit, makes the main player
    /// mainPlayer_ with MainPlayControl and SkillController, and gives every other role
    /// NpcSkillController and XYMonsterController.
    /// </summary>
    public void InitializeComponent()
    {
        mActionPerformer_ = this.GameObject.AddComponent<ActionPerformer>();
        XYRoleBound.BindToObject(this, !(IsMainPlayer() && GameManager.isInGame));
        if (!GameManager.isInGame)
        {
            return;
        }


        if (cr.IsMonster)
        {
			//monster 斜率无限大
            this.slopeLimit = float.MaxValue;
        }
        else
        {
			//角色 斜率限制
			this.slopeLimit = Mathf.Tan(45 * Mathf.Deg2Rad);
        }

        if (IsMainPlayer())
        {
            mainPlayer_ = this;
            xycontroll_ = GameObject.AddComponent<MainPlayControl>();
            this.mSkillController_ = this.GameObject.AddComponent<SkillController>();
        }
        else
        {
            this.XYNpcSkillController_ = GameObject.AddComponent<NpcSkillController>();
            MonsterController_ = GameObject.AddComponent<XYMonsterController>();
        }
    }

    public void DestroyComponent()
    {
        if (mActionPerformer_ != null)
        {
            // Actions are stopped before the performer component is destroyed.
            mActionPerformer_.StopAllAction();
            Component.Destroy(mActionPerformer_);
            mActionPerformer_ = null;
        }
        if (xyRoleMotionAnimator_)
        {
            Component.Destroy(xyRoleMotionAnimator_);
            xyRoleMotionAnimator_ = null;
        }

        if (RightQualityeffect_)
        {
            UnityEngine.Object.Destroy(RightQualityeffect_);
            RightQualityeffect_ = null;
        }

        if (mDamageInfo_)
        {
            UnityEngine.Object.Destroy(mDamageInfo_);
            mDamageInfo_ = null;
        }

        if (RoleUI_)
        {
            UnityEngine.Object.Destroy(RoleUI_);
            RoleUI_ = null;
        }

        if (LeftQualityeffect_)
        {
            UnityEngine.Object.Destroy(LeftQualityeffect_);
            LeftQualityeffect_ = null;
        }
        //翅膀 
        if (Wing)
        {
            UnityEngine.Object.Destroy(Wing);
            Wing = null;
        }
		
		//翅膀特效
		if(WingEffect)
		{
			UnityEngine.Object.Destroy(WingEffect);
			WingEffect = null;
		}

        // The bound is unbound before the controllers and mount go, mirroring InitializeComponent.
        XYRoleBound.UnbindToObject(this);

        if (IsMainPlayer())
        {
            mainPlayer_ = null;
            if (xycontroll_)
            {
                UnityEngine.Object.Destroy(xycontroll_);
                xycontroll_ = null;
            }

            if (mSkillController_)
            {
                UnityEngine.Object.Destroy(mSkillController_);
                mSkillController_ = null;
            }
        }
        else
        {
            if (MonsterController_)
            {
                UnityEngine.Object.Destroy(MonsterController_);
                MonsterController_ = null;
            }
        }

        if ((this.RideObject))
        {
            this.RideObject.Dispose();
            this.RideObject = null;
        }
    }

    // 角色动作控制
    public XYRoleMotionAnimator xyRoleMotionAnimator
    {
        // Also assigned by AssetLoadOver, which adds the component; ChangeHorse and the budget
        // code check it for null.
        get { return xyRoleMotionAnimator_; }
        set { xyRoleMotionAnimator_ = value; }
    }

    public IRoleController RoleController
    {
        // The monster controller wins when present, and the main player's control is the fallback.
        // Both can be null.
        get
        {
            if (MonsterController_)
            {
                return MonsterController_;
            }

            return xycontroll_;
        }
    }

    public void SetNavMeshAgent(NavMeshAgent n)
    {
        // IsMoving reads this agent out of game.
        nav_ = n;
    }

    public NavMeshAgent GetNavMeshAgent()
    {
        return nav_;
    }


    public void SetHeadUI(HeadUI h) 
    {
        // The stored head UI is repositioned by ChangeHorse, toggled on death and destroyed by
        // DestroyComponent.
        RoleUI_ = h;
    }


    public RoleSkillwindow RoleSkillwindow
    {
        // Returns the field whether or not it is set.
        get
        {
            if (roleskillwindow_)
            {
                return roleskillwindow_;
            }
            return roleskillwindow_;
        }
    }
    public ActionPerformer mActionPerformer
    {
        get
        {
            return mActionPerformer_;
        }
    }

    public SkillController mSkillController
    {
        get
        {
            return mSkillController_;
        }
    }

    /// <summary>
    /// In game, the role is moving when its controller reports nonzero X or Z input. Out of game it
    /// is moving when its NavMeshAgent has a path.
    /// </summary>
    public bool IsMoving()
    {
        if (GameManager.isInGame)
        {
            float x = 0;
            float z = 0;
            if (IsMainPlayer() && xycontroll_)
            {
                x = xycontroll_.MoveX;
                z = xycontroll_.MoveZ;
            }
            else if (MonsterController_)
            {
                x = MonsterController_.MoveX;
                z = MonsterController_.MoveZ;
            }
            
            if (x != 0 || z != 0)
            {
                return true;
            }
        }
        else
        {
            if (nav_)
            {
                return nav_.hasPath;
            }
        }
        return false;
    }
    public void SetDamageInfo(DamageInfo Info)
    {
        // DestroyComponent destroys the stored damage info.
        this.mDamageInfo_ = Info;
    }

    public override void OnSelect()
    {
        base.OnSelect();
        // After the base selection, the selected ClientRole is passed to XYRoleBound.
        XYRoleBound.OnOperateRole(this.cr);
    }
}
