/*
 * Picks and runs a movement strategy for each role object, and adds two helpers: nearest-target
 * searches around the main player and a joystick direction snapper. Awake chooses a Strategy from
 * the role's data, and the controller forwards network move, stop and teleport events to it.
 * Update drives it each frame while CanMove is set. NPC strategies step straight toward one
 * destination and snap to the server position when they drift too far. The player strategy queues
 * moves as a linked list of actions and plays them one at a time, each action handing over at the
 * next one's start point.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using G9ZModel;
using static Proto.SyncEvent;

public class NearRoleList
{
    /// <summary>
    /// Squared horizontal range: 10*10 means every search here skips roles farther than 10 units in
    /// the XZ plane.
    /// </summary>
    public const float MAX_SQ_RANGE = 10 * 10;
    public const float NEAR_LIST_EXPIRE_TIME = 10;
    public const int MAX_NEAR_COUNT = 10;

    /// <summary>
    /// Fixed-size static buffer for up to MAX_NEAR_COUNT roles, shared by all callers because it
    /// belongs to the class rather than an instance.
    /// </summary>
    public static RoleObject[] near_list = new RoleObject[MAX_NEAR_COUNT];
    public static int near_count = 0;


    /// <summary>
    /// Returns the nearest role in range that CanCastSkillOnTarget accepts for sk. out_dis gets its
    /// squared distance, or float.MaxValue when nothing qualifies and null is returned. Dead roles
    /// are not skipped explicitly here, so only CanCastSkillOnTarget's result decides.
    /// </summary>
    public static RoleObject GetCastTarget(ClientSkill sk, out float out_dis)
    {
        float min_sqdis = float.MaxValue;
        RoleObject near_ro = null;
        foreach (RoleObject r in RoleObject.GetAll())
        {
            if (r.IsMainPlayer())
            {
                continue;
            }

            float ro_sqdis = GetSQDis(r);

            if (ro_sqdis > MAX_SQ_RANGE)
            {
                continue;
            }

            int error = MainPlayer.Instance.CanCastSkillOnTarget(sk, r.cr);
            if (!ErrorCodes.IsOK(error))
            {
                continue;
            }

            // The strict comparison keeps the first role found when two are at exactly the same
            // distance.
            if (min_sqdis > ro_sqdis)
            {
                min_sqdis = ro_sqdis;
                near_ro = r;
            }
        }

        out_dis = min_sqdis;
        return near_ro;
    }

    /// <summary>
    /// Nearest living role in range that the main player treats as definitely an enemy, or null if
    /// there is none.
    /// </summary>
    public static RoleObject GetEnemyTarget()
    {
        float min_sqdis = float.MaxValue;
        RoleObject near_ro = null;
        foreach (RoleObject r in RoleObject.GetAll())
        {
            if (r.IsMainPlayer())
                continue;
            if (r.cr.StateDead)
                continue;
            float ro_sqdis = GetSQDis(r);
            if (ro_sqdis > MAX_SQ_RANGE)
                continue;

            if (!MainPlayer.Instance.IsDefinitelyEnemy(r.cr))
                continue;

            if (min_sqdis > ro_sqdis)
            {
                min_sqdis = ro_sqdis;
                near_ro = r;
            }
        }
        return near_ro;
    }

    /// <summary>
    /// Same search as GetEnemyTarget, but it keeps roles that IsDefinitelyFriend accepts.
    /// </summary>
    public static RoleObject GetFriendlyTarget()
    {
        float min_sqdis = float.MaxValue;
        RoleObject near_ro = null;
        foreach (RoleObject r in RoleObject.GetAll())
        {
            if (r.IsMainPlayer())
                continue;
            if (r.cr.StateDead)
                continue;
            float ro_sqdis = GetSQDis(r);
            if (ro_sqdis > MAX_SQ_RANGE)
                continue;

            if (!MainPlayer.Instance.IsDefinitelyFriend(r.cr))
                continue;

            if (min_sqdis > ro_sqdis)
            {
                min_sqdis = ro_sqdis;
                near_ro = r;
            }
        }
        return near_ro;
    }

    /// <summary>
    /// Sorts candidates into three buckets, each tracking its own nearest role, and then returns by
    /// bucket priority rather than by overall distance. An enemy 9 units away wins over a quest NPC
    /// 2 units away.
    /// </summary>
    public static RoleObject GetPriorityTarget()
    {
        //1攻击敌方目标（玩家  怪物）
        RoleObject enemy_ro = null;
        float enemy_sq_dis = float.MaxValue;
        //2攻击任务目标（NPC）
        RoleObject quest_ro = null;
        float quest_sq_dis = float.MaxValue;
        //3攻击任意目标
        RoleObject any_ro = null;
        float any_sq_dis = float.MaxValue;
        foreach (RoleObject r in RoleObject.GetAll())
        {
            if (r.IsMainPlayer())
                continue;
            if (r.cr.StateDead)
                continue;
            float ro_sqdis = GetSQDis(r);
            if (ro_sqdis > MAX_SQ_RANGE)
                continue;

            //如果目标是任务目标,记录下来
            if (r.cr.IsQuestNpc)
            {
                // Quest NPCs go only into the quest bucket and skip the enemy test, so a quest NPC
                // that is also an enemy still ranks second.
                if (ro_sqdis < quest_sq_dis)
                {
                    quest_sq_dis = ro_sqdis;
                    quest_ro = r;
                }
                continue;
            }

            if (MainPlayer.Instance.IsDefinitelyEnemy(r.cr))
            {
                if (ro_sqdis < enemy_sq_dis)
                {
                    enemy_sq_dis = ro_sqdis;
                    enemy_ro = r;
                }
            }
            else
            {
                // Every other living role in range, friendly or neutral, ends up here as the last
                // resort.
                if (ro_sqdis < any_sq_dis)
                {
                    any_sq_dis = ro_sqdis;
                    any_ro = r;
                }
            }
        }

        if (enemy_ro != null)
            return enemy_ro;
        if (quest_ro != null)
            return quest_ro;
        return any_ro;
    }

    // return nullable
    public static RoleObject GetTarget()
    {
        // Plain nearest living role in range, with no relation filter.
        float min_sqdis = float.MaxValue;
        RoleObject near_ro = null;
        foreach (RoleObject r in RoleObject.GetAll())
        {
            if (r.IsMainPlayer())
                continue;
            if (r.cr.StateDead)
                continue;
            float ro_sqdis = GetSQDis(r);
            if (ro_sqdis > MAX_SQ_RANGE)
                continue;
            if (min_sqdis > ro_sqdis)
            {
                min_sqdis = ro_sqdis;
                near_ro = r;
            }
        }
        return near_ro;
    }

    /// <summary>
    /// Squared horizontal distance from the main player. Height is ignored, so a role on a ledge
    /// above still counts as in range, and RoleObject.mainPlayer must be set. Offsets of 6 and 8
    /// give 36 + 64 = 100, exactly MAX_SQ_RANGE, which still passes because callers skip only
    /// values greater than it.
    /// </summary>
    private static float GetSQDis(RoleObject role)
    {
        Vector3 role_pos = role.Transform.position;
        Vector3 player_pos = RoleObject.mainPlayer.Transform.position;

        Vector3 dir = role_pos - player_pos;
        float sqdis = dir.x * dir.x + dir.z * dir.z;
        return sqdis;
    }
}


/// <summary>
/// used by ui joystick
/// </summary>
public class JoystickHelper
{
    /// <summary>
    /// Unit vectors at 22.5 degree steps across the quadrant where x and z are both non-negative,
    /// from +x to +z. s2 to s4 cover the other quadrants, so together they give 16 directions, with
    /// each axis vector shared by neighbouring sectors.
    /// </summary>
    private static Vector3[] s1 = new Vector3[] 
    { 
        new Vector3(1,0,0), 
        new Vector3(0.9238796f, 0 , 0.3826834f), 
        new Vector3(0.7071068f, 0 , 0.7071068f),
        new Vector3(0.3826834f, 0 , 0.9238796f), 
        new Vector3(0,0,1) 
    };

    private static Vector3[] s2 = new Vector3[]
    { 
        new Vector3(0,0,1), 
        new Vector3(-0.3826834f, 0 , 0.9238796f), 
        new Vector3(-0.7071068f, 0 , 0.7071068f),
        new Vector3(-0.9238796f, 0 , 0.3826834f),
        new Vector3(-1,0,0)
    };

    private static Vector3[] s3 = new Vector3[]
    {
        new Vector3(-1,0,0),
        new Vector3(-0.9238796f, 0 , -0.3826834f),
        new Vector3(-0.7071068f, 0 , -0.7071068f),
        new Vector3(-0.3826834f, 0 , -0.9238796f),
        new Vector3(0,0,-1)
    };

    private static Vector3[] s4 = new Vector3[]
    {
        new Vector3(0,0,-1),
        new Vector3(0.3826834f,0,-0.9238796f),
        new Vector3(0.7071068f,0,-0.7071068f),
        new Vector3(0.9238796f,0,-0.3826834f),
        new Vector3(1,0,0)
    };
    
    /// <summary>
    /// Snaps a joystick direction to the nearest of the 16 directions by taking the sector vector
    /// with the largest dot product. dir need not be normalized, since scaling does not change
    /// which dot is largest, and its y is ignored because every sector vector has y 0. For (0.6, 0,
    /// 0.8) the dots in s1 are 0.6, 0.86, 0.99, 0.97 and 0.8, so (0.707, 0, 0.707) is returned.
    /// </summary>
    public static Vector3 Adjust(Vector3 dir)
    {
        Vector3[] sector = null;
        // An input lying on an axis matches the first test that admits it, and because
        // neighbouring sectors share their axis vectors the result is the same.
        if (dir.x >= 0 && dir.z >= 0)
        {
            sector = s1;
        }
        else if (dir.x <= 0 && dir.z >= 0)
        {
            sector = s2;
        }
        else if (dir.x <= 0 && dir.z <= 0)
        {
            sector = s3;
        }
        else if (dir.x >= 0 && dir.z <= 0)
        {
            sector = s4;
        }
        if (sector != null)
        {
            // Starting at 0 means a zero input beats no dot product and comes back unchanged.
            float max_dot = 0;
            Vector3 ret = dir;
            for (int i = 0; i < sector.Length; i++)
            {
                float dot = Vector3.Dot(dir, sector[i]);
                if (dot > max_dot)
                {
                    max_dot = dot;
                    ret = sector[i];
                }
            }
            return ret;
        }
        return dir;
    }
}

/// <summary>
/// used by role
/// </summary>
public partial class XYMonsterController : MonoBehaviour, IRoleController
{
    /// <summary>
    /// The player strategy sets this true when it queues a move, assault or retreat, and false when
    /// a stop arrives. The NPC strategies do not touch it.
    /// </summary>
    public bool IsMove;

    public static bool ClientMove = false;
    /// <summary>
    /// When false, Update skips the strategy and only lets the role settle onto the ground.
    /// </summary>
    public bool CanMove = true;

    /// <summary>
    /// This is compared with a squared distance, so an NPC is snapped to the server position once
    /// it drifts more than about 1.73 units.
    /// </summary>
    private const float ACCEPTABLE_DIFFERENCE = 3f;

    RoleObject ro;

    #region Strategy
    /// <summary>
    /// Assigned in Awake. It then receives every movement call this controller forwards.
    /// </summary>
    Strategy strategy_;

    public float MoveSpeed
    {
        get
        {
            return strategy_.MoveSpeed;
        }
    }

    public float MoveX
    {
        get
        {
            return strategy_.MoveX;
        }
    }
    public float MoveZ
    {
        get
        {
            return strategy_.MoveZ;
        }
    }

    public Strategy strategy { get { return strategy_; } }

    public void OnEventMove(float currentMoveSpeed)
    {
        strategy_.OnEventMove(currentMoveSpeed);
    }

    public void OnEventMoveDone(float x, float z)
    {
        strategy_.OnEventMoveDone(x, z);
    }

    public void OnTeleport(float x, float z, Proto.SyncEvent.Position.TeleportType type)
    {
        // The facing comes from the role's move data rather than from the caller.
        strategy_.OnTeleport(x, z, ro.cr.Forward_FromMoveData, type);
    }

    public void OnEventMovedataChange()
    {
        strategy_.OnEventMovedataChange();
    }
    #endregion

    /// <summary>
    /// If no RoleObject exists for this GameObject, the component removes itself. Otherwise the
    /// strategy is chosen in this order: players, roles flagged as never moving, human-standing
    /// NPCs, and any other standing type as the wolf-like mover.
    /// </summary>
    void Awake()
    {
        ro = RoleObject.GetRO(gameObject.GetInstanceID());
        if (!ro)
        {
            GameObject.Destroy(this);
            return;
        }

        if (ro.cr.IsPlayer)
        {
            // 玩家
            strategy_ = new Strategy_Player(this);
        }
        else if (ro.cr.IsNeverMove)
        {
            // 不会移动的NPC
            strategy_ = new Strategy_NPC_NeverMove(this);
        }
        else
        {
            switch (ro.BaseRoleConfig.StandingType)
            {
                case RoleStandingType.Human:
                    //普通NPC或走动怪
                    strategy_ = new Strategy_NPC_LikeHuman(this);
                    break;
                default:
                    // 狼型的走动怪
                    strategy_ = new Strategy_NPC_LikeWolf(this);
                    break;
            }
        }
    }

    /// <summary>
    /// Runs after Awake, so the strategy already exists. TurnImmediacy then applies the strategy's
    /// own Forward, which its constructor computed from the frontage values. A never-moving role
    /// starts disabled, and its strategy enables the component only while it plays a turn.
    /// </summary>
    void Start()
    {
        this.transform.forward = ro.cr.Forward_FromMoveData;
        if (ro.cr.IsNeverMove)
        {
            enabled = false;
        }
        strategy_.TurnImmediacy();
    }

    public void LookAt(Vector3 target)
    {
        strategy_.LookAt(target);
    }

    public void TurnOriginal()
    {
        strategy_.TurnOriginal();
    }

    void Update()
    {
        if (CanMove)
        {
            if(strategy_ == null)
            {
                LOG.Trace("XYMonsterController.Update, strategy is null.");
            }
            strategy_.Update();
        }
        else
        {
            // Even with movement blocked, the role keeps being pulled down onto the ground.
            ro.MoveDownIfNotGrounded();
        }
    }

    /// <summary>
    /// Disabling stops Update, so a dead role neither moves nor settles onto the ground.
    /// </summary>
    void OnDie()
    {
        enabled = false;
    }

    #region Strategy definition

    public abstract partial class Strategy
    {
        public abstract float MoveX { get; }
        public abstract float MoveZ { get; }
        public abstract float MoveSpeed { get; }
        
        public abstract void Update();
        public abstract void OnEventMove(float currentMoveSpeed);
        public abstract void OnEventMoveDone(float x, float z);
        public abstract void OnTeleport(float x, float z, Vector3 forward, Position.TeleportType type);
        public abstract void TurnImmediacy();
        /// <summary>
        /// Ctrl, RO, CR and MyTransform are captured once in the constructor. Forward is the facing
        /// the strategy turns toward, while the transform holds the facing currently shown.
        /// </summary>
        protected readonly XYMonsterController Ctrl;
        public readonly RoleObject RO;
        protected readonly Transform MyTransform;
        protected readonly ClientRole CR;
        protected Vector3 Forward;

        /// <summary>
        /// TurnImmediacy is virtual and is called here before any derived constructor body runs.
        /// Derived fields assigned in those bodies still hold their default values during this
        /// first turn.
        /// </summary>
        protected Strategy(XYMonsterController ctrl)
        {
            Ctrl = ctrl;
            RO = ctrl.ro;
            CR = RO.cr;
            MyTransform = ctrl.transform;

            CalcForwardWithFrontageXY(CR.frontage_x, CR.frontage_z, ref Forward);
            TurnImmediacy();
        }

        /// <summary>
        /// Default for strategies without their own falling state. The player strategy reports its
        /// current action's value instead.
        /// </summary>
        public virtual bool IsFalling { get { return true; } }

        public virtual void OnEventMovedataChange()
        {
        }

        /// <summary>
        /// Turns toward a point on the horizontal plane. A target straight above or below leaves
        /// the facing unchanged.
        /// </summary>
        public virtual void LookAt(Vector3 target)
        {
            Vector3 dir = target - MyTransform.position;
            dir.y = 0;
            if (dir.x != 0 || dir.z != 0)
            {
                float inverse_dist = 1f / Mathf.Sqrt(dir.x * dir.x + 0 + dir.z * dir.z);
                // Catches a squared length so large that it overflows to infinity, which would
                // give a reciprocal of 0 and a zero direction.
                if (inverse_dist == 0)
                {
                    return;
                }
                dir *= inverse_dist;
                Forward = dir;
                TurnImmediacy();

            }
        }

        /// <summary>
        /// The base strategy just reapplies Forward. The never-moving NPC overrides this to rotate
        /// back to its move-data facing.
        /// </summary>
        public virtual void TurnOriginal()
        {
            TurnImmediacy();
        }
    }

    /// <summary>
    /// Straight-line mover shared by the NPC strategies. OnEventMove sets one destination and a
    /// speed, and Update walks toward that destination until the remaining offset is zero.
    /// </summary>
    private abstract class Strategy_NPC : Strategy
    {
        /// <summary>
        /// Last ground normal under the NPC, refreshed by the downward raycasts and by successful
        /// moves. The wolf strategy tilts its body to match it.
        /// </summary>
        protected Vector3 normalGround_ = Vector3.up;
        private float destX_, destZ_;
        private float moveSpeed_;
       
        protected Strategy_NPC(XYMonsterController ctrl)
            : base(ctrl)
        {
            RO.StepOffset = XYDefines.CharCtrlStepOffset.Monster;
            // Putting the destination at the current server position keeps the NPC in place until
            // a move arrives.
            destX_ = CR.X;
            destZ_ = CR.Z;
        }

        /// <summary>
        /// NPCs report motion only straight ahead: MoveX is always 0, and MoveZ is 1 while moving
        /// and 0 when stopped.
        /// </summary>
        public override float MoveX
        {
            get
            {
                return 0;
            }
        }

        public override float MoveZ
        {
            get
            {
                return (moveSpeed_ == 0) ? (0) : (1);
            }
        }

        public override float MoveSpeed
        {
            get
            {
                return moveSpeed_; 
            }
        }

        /// <summary>
        /// Raycasts down from height 0 at (x, z), returns the hit point raised by
        /// RelativeYGroundToMesh, and stores the hit normal as the current ground normal.
        /// </summary>
        private void getGroundInfo(float x, float z, out Vector3 pos)
        {
            RaycastHit hit;
            XYClientCommon.RaycastDown(new Vector3(x, 0, z), true, out hit);
            pos = hit.point;
            pos.y += XYClientCommon.RelativeYGroundToMesh;
            this.normalGround_ = hit.normal;
        }

        public override void OnEventMove(float currentMoveSpeed)
        {
            // The 0.1 floor keeps moveSpeed_ above zero, because Update treats exactly 0 as
            // stopped.
            this.moveSpeed_ = Mathf.Max(currentMoveSpeed, 1e-1f);

            this.destX_ = CR.dest_x;
            this.destZ_ = CR.dest_z;

            Vector3 me = MyTransform.position;
            {
                // 优秀数（笑
                float diff_x = CR.X - me.x;
                float diff_z = CR.Z - me.z;
                // For example, a drift of 1.5 by 1.0 gives 2.25 + 1 = 3.25, which is above 3. The
                // NPC is then placed on the ground at the server position before it heads for the
                // new destination.
                if (diff_x * diff_x + diff_z * diff_z > ACCEPTABLE_DIFFERENCE)
                {
                    getGroundInfo(CR.X, CR.Z, out me);
                    RO.Transform.position = me;
                }
            }

            // The direction is measured from the possibly snapped position, so it points at the
            // destination from where the NPC now stands.
            float difx = destX_ - me.x;
            float difz = destZ_ - me.z;

            if (difx != 0 || difz != 0)
            {
                float b = Mathf.Sqrt(difx * difx + difz * difz);
                if (b != 0)
                {
                    b = 1f / b;
                    difx *= b;
                    difz *= b;
                    if (Forward.x != difx || Forward.z != difz)
                    {
                        Forward.x = difx;
                        Forward.z = difz;
                        this.TurnImmediacy();
                    }
                }
            }
        }

        /// <summary>
        /// Re-reads the frontage values after the move data changes, so an NPC standing still also
        /// takes up a new facing.
        /// </summary>
        public override void OnEventMovedataChange()
        {
            CalcForwardWithFrontageXY(CR.frontage_x, CR.frontage_z, ref Forward);
            this.TurnImmediacy();
        }

        /// <summary>
        /// A speed of 0 makes Update return at once, so the NPC stays where it is.
        /// </summary>
        public override void OnEventMoveDone(float x, float z)
        {
            moveSpeed_ = 0;
        }

        /// <summary>
        /// Only Normal teleports move an NPC. The destination is reset to the target so Update does
        /// not walk back, and the NPC is placed on the ground there. Any other teleport type leaves
        /// it unchanged.
        /// </summary>
        public override void OnTeleport(float x, float z, Vector3 forward, Position.TeleportType type)
        {
            switch (type)
            {
                case Position.TeleportType.Normal:
                    {
                        destX_ = x;
                        destZ_ = z;

                        Vector3 t;
                        getGroundInfo(x, z, out t);
                        RO.Transform.position = t;
                        Forward = forward;
                        TurnImmediacy();
                        break;
                    }
            }
        }

        /// <summary>
        /// Each frame moves at most moveSpeed_ * deltaTime toward the destination. With speed 4 and
        /// deltaTime 0.02 the step is 0.08, so from 2 units away the offset is scaled by 0.08 / 2.
        /// Once the remaining distance fits within one step, the whole offset is passed on.
        /// </summary>
        public override void Update()
        {
            if (moveSpeed_ == 0)
                return;

            var pos = MyTransform.position;

            // go step by step
            pos.x = destX_ - pos.x;
            pos.y = 0;
            pos.z = destZ_ - pos.z;
            // This is the squared distance. dot below holds its square root, the true horizontal
            // distance.
            float dist = pos.x * pos.x + pos.z * pos.z;

            if (pos.x == 0 && pos.z == 0)
            {
                moveSpeed_ = 0;
                return;
            }

            float dot = Mathf.Sqrt(dist);
            if (MyTransform.forward != Forward)
                MyTransform.forward = Vector3.Lerp(MyTransform.forward, Forward, Time.deltaTime * 20);

            var maxSpeed = moveSpeed_ * Time.deltaTime;

            if (dot > maxSpeed)
            {
                var pec = 1 / dot;
                pos.x *= pec * maxSpeed;
                pos.z *= pec * maxSpeed;
                dot = maxSpeed;
            }

            // The downward part is added after the horizontal step has been clamped, so it does
            // not shorten the step, and dot still carries only the horizontal length.
            pos.y = -9.8f * Time.deltaTime;
            Vector3 normal;
            if (RO.MoveWithoutCharctrl(pos, dot, out normal))
                normalGround_ = normal;
        }
    }

    private class Strategy_NPC_LikeHuman : Strategy_NPC
    {
        public Strategy_NPC_LikeHuman(XYMonsterController ctrl)
            : base(ctrl)
        {
        }

        /// <summary>
        /// Despite the name, a moving human NPC turns only part of the way per call, while an idle
        /// one turns at once. Strategy_NPC.Update keeps lerping toward Forward while the NPC moves.
        /// </summary>
        public override void TurnImmediacy()
        {
            if (MoveSpeed == 0)
            {
                MyTransform.forward = Forward;
                return;
            }
            MyTransform.forward = Vector3.Lerp(MyTransform.forward, Forward, Time.deltaTime * 20);
        }
    }

    /// <summary>
    /// Four-legged mover whose body follows the slope of the ground.
    /// </summary>
    private class Strategy_NPC_LikeWolf : Strategy_NPC
    {
        /// <summary>
        /// Read after the base constructor has finished, so the TurnImmediacy call made there sees
        /// this field's default value.
        /// </summary>
        readonly RoleStandingType standType_;

        public Strategy_NPC_LikeWolf(XYMonsterController ctrl)
            : base(ctrl)
        {
            standType_ = RO.BaseRoleConfig.StandingType;
        }

        public override void Update()
        {
            base.Update();
            // The ground normal changes as the wolf moves, so its rotation is rebuilt every frame
            // while moving. A stopped wolf keeps its last pose.
            if (this.MoveSpeed > 0.0001f)
            {
                TurnImmediacy();
            }
        }

        public override void TurnImmediacy()
        {
            // Projects Forward onto the ground plane. right is perpendicular to both vectors, and
            // crossing back gives a forward lying along the slope. On flat ground with normal up,
            // Forward (0, 0, 1) gives right (1, 0, 0) and realForward (0, 0, 1).
            var right = Vector3.Cross(normalGround_, Forward);
            var realForward = Vector3.Cross(right, normalGround_);
            // A flying wolf keeps world up as the up hint, so it follows the slope's pitch but
            // does not roll sideways with it.
            MyTransform.rotation = Quaternion.LookRotation(realForward, standType_ == RoleStandingType.WolfFly ? Vector3.up : normalGround_);
        }
    }

    /// <summary>
    /// Stationary NPC that can still turn to face a point and turn back. The turn plays only while
    /// the controller is enabled.
    /// </summary>
    private class Strategy_NPC_NeverMove : Strategy_NPC_LikeHuman
    {
        Quaternion begin_;
        Quaternion end_;
        float time_;

        public Strategy_NPC_NeverMove(XYMonsterController ctrl)
            : base(ctrl)
        {
        }

        public override void Update()
        {
            // time_ grows by 1.5 per second, so a turn finishes in about 0.67 s. The controller
            // then disables itself until the next LookAt or TurnOriginal.
            time_ += Time.deltaTime * 1.5f;
            MyTransform.rotation = Quaternion.Slerp(begin_, end_, time_);
            if (time_ >= 1.0f)
            {
                Ctrl.enabled = false;
            }
        }

        /// <summary>
        /// Replaces the base class's instant turn with a timed turn starting from the current
        /// rotation. Enabling the controller is what lets Update play it.
        /// </summary>
        public override void LookAt(Vector3 target)
        {
            var pos = MyTransform.position;
            float x = target.x - pos.x;
            float z = target.z - pos.z;
            if (x == 0 && z == 0)
                return;

            end_ = Quaternion.LookRotation(new Vector3(x, 0, z));
            begin_ = MyTransform.rotation;
            time_ = 0;
            Ctrl.enabled = true;
            return;
        }

        public override void TurnOriginal()
        {
            begin_ = MyTransform.rotation;
            // Turns back to the move-data facing, the same facing Start applies.
            end_ = Quaternion.LookRotation(CR.Forward_FromMoveData);
            time_ = 0;
            Ctrl.enabled = true;
        }
    }

    /// <summary>
    /// Strategy for player roles. Incoming moves are queued as actions and played back in order,
    /// and the facing is smoothed each frame toward the current action's direction.
    /// </summary>
    public class Strategy_Player : Strategy
    {
        const float TURN_SMOOTH = 15;

        /// <summary>
        /// Owned by this strategy. Its head is the action being played, and Action_Nothing stands
        /// in when the queue is empty.
        /// </summary>
        private readonly ActionQueue actionQueue_ = new ActionQueue();

        public Strategy_Player(XYMonsterController ctrl)
            : base(ctrl)
        {
            RO.StepOffset = XYDefines.CharCtrlStepOffset.OtherPlayer;
        }

        public override void TurnImmediacy()
        {
            MyTransform.forward = Forward;
        }

        /// <summary>
        /// These properties read the head action, so the values reported are those of the move
        /// being played. Action_Move reports 0 for them once it has completed.
        /// </summary>
        public override bool IsFalling
        {
            get
            {
                return actionQueue_.First.IsFalling;
            }
        }

        public override float MoveX
        {
            get
            {
                return actionQueue_.First.MoveX;
            }
        }

        public override float MoveZ
        {
            get
            {
                return actionQueue_.First.MoveZ;
            }
        }

        public override float MoveSpeed
        {
            get
            {
                return actionQueue_.First.Speed;
            }
        }

        private void MoveDownIfNotGrounded()
        {
            RO.MoveDownIfNotGrounded();
        }

        private void TurnSmooth()
        {
            var tf = MyTransform;
            var oldForward = tf.forward;
            if (oldForward != Forward)
            {
                // With TURN_SMOOTH at 15 and 60 frames per second, each frame turns a quarter of
                // the remaining angle.
                tf.forward = Vector3.Slerp(oldForward, Forward, Time.deltaTime * TURN_SMOOTH);
            }
        }

        /// <summary>
        /// First turns toward last frame's Forward, then takes the head action's facing, runs that
        /// action, and drops it once it reports Completed. Action_Nothing never completes, so
        /// Dequeue is not reached while the queue is empty.
        /// </summary>
        public override void Update()
        {
            TurnSmooth();
            var curAction = actionQueue_.First;
            curAction.GetForward(ref Forward);
            if (curAction.Update(RO, Ctrl) == Action.UpdateResult.Completed)
            {
                actionQueue_.Dequeue();
            }
        }

        /// <summary>
        /// For the action types defined here ResetForward returns false, so each move event appends
        /// a new Action_Move from the server position to its destination.
        /// </summary>
        public override void OnEventMove(float speed)
        {
            var forward = Vector3.forward;
            CalcForwardWithFrontageXY(CR.frontage_x, CR.frontage_z, ref forward);

            var curAction = actionQueue_.First;
            if (curAction.ResetForward(forward)) // 如果返回true，那么当前Action是支持愿望改变方向的类型，如移动中。
            {
                Forward = forward;
            }
            else
            {
                // Its start point is the current server position, and the action ahead of it uses
                // that start as its own end point.
                Action newAction = new Action_Move(forward, CR.X, CR.Z, CR.dest_x, CR.dest_z, CR.MoveX, CR.MoveZ, speed);
                actionQueue_.Enqueue(newAction);
            }
            Ctrl.IsMove = true;
        }

        /// <summary>
        /// Appends a zero-length action at the stop point. The move before it therefore heads to
        /// (x, z), and this stop action completes on its first update.
        /// </summary>
        public override void OnEventMoveDone(float x, float z)
        {
            var forward = Vector3.forward;
            CalcForwardWithFrontageXY(CR.frontage_x, CR.frontage_z, ref forward);
            Action newAction = new Action_MoveDone(forward, x, z, x, z, CR.MoveX, CR.MoveZ, CR.Speed);
            actionQueue_.Enqueue(newAction);
            Ctrl.IsMove = false;
        }


        /// <summary>
        /// Normal and BreakTrap place the role at once. Assault faces the target and rushes there.
        /// SkillTeleport places the role after a short delay. Retreat moves to the target while
        /// facing opposite the given forward. Types not listed are ignored.
        /// </summary>
        public override void OnTeleport(float x, float z, Vector3 forward, Position.TeleportType type)
        {
            switch (type)
            {
                case Position.TeleportType.Normal:
                case Position.TeleportType.BreakTrap:
                    TeleportNormal(x, z, forward);
                    break;

                case Position.TeleportType.Assault:
                    Ctrl.LookAt(new Vector3(x, 0, z));
                    {
                        // TURN_SMOOTH also serves as the movement speed here, 15 units per second.
                        Action newAction = new Action_Move(Ctrl.transform.forward, CR.X, CR.Z, x, z, CR.MoveX, CR.MoveZ, TURN_SMOOTH);
                        actionQueue_.Enqueue(newAction);
                    }
                    Ctrl.IsMove = true;
                    break;

                case Position.TeleportType.SkillTeleport:
                    XYCoroutineEngine.Execute(SkillTeleport(x, z, forward));
                    break;
                case Position.TeleportType.Retreat:
                    {
                        Action newAction = new Action_Move(-forward, CR.X, CR.Z, x, z, CR.MoveX, CR.MoveZ, TURN_SMOOTH);
                        actionQueue_.Enqueue(newAction);
                    }
                    Ctrl.IsMove = true;
                    break;
            }
        }

        private void TeleportNormal(float x, float z, Vector3 forward)
        {
            if (RO != null)
            {
                // Clearing throws away any queued moves, so no action walks the role away from the
                // teleport point afterwards.
                actionQueue_.Clear();

                var pos = new Vector3(x, 0, z);
                //获取第一个Action，初始化position。
                //以初始点作为起始位置，然后进行每帧移动
                RO.Transform.position = XYClientCommon.AdjustToGround(pos);
                Forward = forward;
                TurnImmediacy();
            }
        }

        private IEnumerator SkillTeleport(float x, float z, Vector3 forward)
        {
            // Waits 0.1 s before placing the role. The check after the wait covers a role or
            // controller that is gone by then.
            yield return new WaitForSeconds(0.1f);
            if (RO != null && RO.MonsterController_ != null)
            {
                actionQueue_.Clear();
                var pos = new Vector3(x, 0, z);
                //获取第一个Action，初始化position。
                //以初始点作为起始位置，然后进行每帧移动
                RO.Transform.position = XYClientCommon.AdjustToGround(pos);
                Forward = forward;
                TurnImmediacy();
            }
        }

        #region actions definitions

        /// <summary>
        /// One queued movement step. Actions link into a singly linked list, and each action's
        /// start point and BirthTime also tell the action ahead of it where and when to hand over.
        /// </summary>
        public abstract class Action
        {
            public enum UpdateResult
            {
                Waitting,
                Completed,
                Running
            }

            /// <summary>
            /// Game time at creation. It is compared with the next action's BirthTime to decide how
            /// long to keep walking before snapping.
            /// </summary>
            public float BirthTime;
            protected Vector3 Forward;

            public readonly float startX, startZ;
            public readonly float destX, destZ;
            readonly int moveX_, moveZ_;
            readonly float speed_;
            
            public abstract UpdateResult Update(RoleObject ro, XYMonsterController mc);

            protected Action(Vector3 forward, float startX, float startZ, float destX, float destZ, int moveX, int moveZ, float speed)
            {
                BirthTime = GameTimer.time;
                Forward = forward;
                this.startX = startX;
                this.startZ = startZ;
                this.destX = destX;
                this.destZ = destZ;
                this.moveX_ = moveX;
                this.moveZ_ = moveZ;
                this.speed_ = speed;
            }

            public virtual int MoveX
            {
                get { return moveX_; }
            }

            public virtual int MoveZ
            {
                get { return moveZ_; }
            }

            public virtual float Speed
            {
                get { return speed_; }
            }

            public virtual bool IsFalling { get { return true; } }

            //单链表实现游戏指令队列
            Action next_;
            public Action Next { get { return next_; } }

            public void Link(Action next)
            {
                next_ = next;
            }

            public virtual void GetForward(ref Vector3 forward)
            {
                forward = Forward;
            }

            /// <summary>
            /// Returns whether the action accepted the new facing. The base refuses, so the caller
            /// queues a new move instead.
            /// </summary>
            public virtual bool ResetForward(Vector3 newForward)
            {
                return false;
            }
        }

        // 包括：PATH和XY 类型的移动
        public class Action_Move : Action
        {
            protected UpdateResult updateResult_;
            public Action_Move(Vector3 forward, float startX, float startZ, float destX, float destZ, int moveX, int moveZ, float speed)
                : base(forward, startX, startZ, destX, destZ, moveX, moveZ, speed) { }

            /// <summary>
            /// Takes one step toward (destX, destZ), capped at Speed * deltaTime, and passes a
            /// fixed y of -10 with every step. Offsets within 1e-5 on both axes count as arrived.
            /// With Speed 5 and deltaTime 0.02 the cap is 0.1: from 3 units away the step is 0.1
            /// and the result is Running, while from 0.06 away the full 0.06 is moved and the
            /// result is Completed.
            /// </summary>
            private void DoMove(RoleObject ro, float destX, float destZ)
            {
                Vector3 mypos = ro.Transform.position;
                Vector3 pos = new Vector3(destX - mypos.x, -10, destZ - mypos.z);
                if (Mathf.Abs(pos.x) <= 1e-5f && Mathf.Abs(pos.z) <= 1e-5f)
                {
                    updateResult_ = UpdateResult.Completed;
                    return;
                }

                float dist = Mathf.Sqrt(pos.x * pos.x + pos.z * pos.z);
                float invdist = 1.0f / dist;
                // Speed reflects the previous frame's result. Strategy_Player drops an action as
                // soon as it completes, so a still-running action always uses its own speed here.
                float maxmove = Speed * Time.deltaTime;

                if (dist > maxmove)
                {
                    float p = invdist * maxmove;
                    pos.x *= p;
                    pos.z *= p;
                    updateResult_ = UpdateResult.Running;
                }
                else
                {
                    updateResult_ = UpdateResult.Completed;
                }
                ro.Move(pos);
            }

            protected void PlaceRoleTo(RoleObject ro, float x, float z)
            {
                var pos = new Vector3(x, 0, z);
                ro.Transform.position = XYClientCommon.AdjustToGround(pos);
            }

            /// <summary>
            /// If a following action exists, the target becomes that action's start. The move ends
            /// once the role is as far from its own start as the next start is. Otherwise it walks
            /// on while GameTimer.Within accepts BirthTime with a span of the gap between the two
            /// BirthTimes plus one second (1.5 s for births 0.5 s apart), and after that it snaps
            /// to the next start. With no following action, it walks to its own destination.
            /// </summary>
            public override UpdateResult Update(RoleObject ro, XYMonsterController mc)
            {
                Action next = this.Next;
                if (next != null)
                {
                    Vector3 mypos = ro.Transform.position;
                    float posx = (mypos.x - startX);
                    float posz = (mypos.z - startZ);
                    float otherx = (next.startX - startX);
                    float otherz = (next.startZ - startZ);

                    // Comparing squared distances from the start handles overshoot: a role already
                    // past the hand-over point stops here instead of turning back.
                    if (posx * posx + posz * posz >= otherx * otherx + otherz * otherz)
                    {
                        updateResult_ = UpdateResult.Completed;
                    }
                    else
                    {
                        if (GameTimer.Within(this.BirthTime, next.BirthTime - this.BirthTime + 1f))
                        {
                            DoMove(ro, next.startX, next.startZ);
                        }
                        else
                        {
                            updateResult_ = UpdateResult.Completed;
                            // Snapping makes the next action begin at its own start point, even if
                            // this one fell behind.
                            PlaceRoleTo(ro, next.startX, next.startZ);
                        }
                    }
                }
                else
                {
                    DoMove(ro, destX, destZ);
                }
                return updateResult_;
            }

            /// <summary>
            /// Reporting 0 once completed shows a stop in the same frame the action finishes.
            /// </summary>
            public override int MoveX
            {
                get
                {
                    return (updateResult_ == UpdateResult.Completed) ? 0 : (base.MoveX);
                }
            }

            public override int MoveZ
            {
                get
                {
                    return (updateResult_ == UpdateResult.Completed) ? 0 : (base.MoveZ);
                }
            }

            public override float Speed
            {
                get
                {
                    return (updateResult_ == UpdateResult.Completed) ? 0 : (base.Speed);
                }
            }
        }

        // 最后一次移动停止时插入的无效Action，用于移动状态的过度
        class Action_MoveDone : Action_Move
        {
            public Action_MoveDone(Vector3 forward, float startX, float startZ, float destX, float destZ, int moveX, int moveZ, float speed)
                : base(forward, startX, startZ, destX, destZ, moveX, moveZ, speed) { }

            /// <summary>
            /// Completes at once, so it is dropped on its first update, and it reports Speed, MoveX
            /// and MoveZ as 0 from then on.
            /// </summary>
            public override UpdateResult Update(RoleObject ro, XYMonsterController mc)
            {
                updateResult_ = UpdateResult.Completed;
                return updateResult_;
            }
        }

        class Action_Nothing : Action
        {
            /// <summary>
            /// Start, destination and speed are all zero. Only its Waitting result and its empty
            /// GetForward matter.
            /// </summary>
            protected Action_Nothing() : base(Vector3.forward, 0, 0, 0, 0, 0, 0, 0) { }

            /// <summary>
            /// One instance shared by every queue. It is never linked into a chain, because First
            /// returns it without enqueuing it.
            /// </summary>
            public static readonly Action Instance = new Action_Nothing();

            public override UpdateResult Update(RoleObject ro, XYMonsterController mc)
            {
                return UpdateResult.Waitting;
            }

            /// <summary>
            /// Leaves the caller's Forward untouched, so an idle player keeps its last facing.
            /// </summary>
            public override void GetForward(ref Vector3 forward)
            {
            }
        }

        /// <summary>
        /// First-in, first-out queue built on Action.Link. first_ is the action being played, and
        /// last_ receives new actions.
        /// </summary>
        public class ActionQueue
        {
            /// <summary>
            /// Static, so it records the largest count reached by any queue.
            /// </summary>
            static int max_ = 0;
            int count_ = 0;
            Action first_;
            Action last_;

            public void Enqueue(Action action)
            {
                if (first_ == null)
                    first_ = last_ = action;
                else
                {
                    last_.Link(action);
                    last_ = action;
                }
                if (++count_ > max_)
                {
                    max_ = count_;
                }
            }

            public void Dequeue()
            {
                // Removing the only element also clears last_, so the next Enqueue starts a new
                // chain.
                if (first_ == last_)
                    first_ = last_ = null;
                else
                    first_ = first_.Next;
                --count_;
            }

            public void Clear()
            {
                first_ = last_ = null;
                count_ = 0;
            }

            public Action First
            {
                // Never returns null, so callers can use First without checking.
                get { return first_ == null ? Action_Nothing.Instance : first_; }
            }
        }
        
        #endregion
    }
    
    #endregion
}
