/*
 * Drives a role's legacy Animation component through a small state machine built from nested
 * BaseState subclasses. Each state's constructor installs itself as aniState, sets rolestate and
 * starts its clip through CrossFade; Update polls the current state every frame, and that state
 * replaces itself according to death, a pending Skillname, movement and pet riding. CrossFade
 * plays a clip already on the Animation or loads it asynchronously from the role config, and the
 * load callback plays it only if the requesting state is still current. A static slow-motion flag,
 * raised when a boss dies, sets the speed of every subscribed animator until its timer runs out,
 * and LateUpdate tilts a ridden mount's root bone to the ground slope.
 */
using G9ZModel;
using System;
using System.Collections.Generic;
using UnityEngine;

public class XYRoleMotionAnimator : MonoBehaviour
{
	/// <summary>
	/// Context passed through the asynchronous clip load so the callback can configure the clip on
	/// the right role; Requester records which state asked for it.
	/// </summary>
	public class CB_DATA
	{
		public string name;

		public int layer;

		public WrapMode wrapMode;

		public float fadeIn;

		public float playBackSpeed;

		public BaseObject Role;

		public object Requester;

		public CB_DATA(BaseObject role, string aniName, int aniLayer, WrapMode aniWrapMode, float fadeInValue, float playBackSpeedValue)
		{
			name = aniName;
			layer = aniLayer;
			wrapMode = aniWrapMode;
			fadeIn = fadeInValue;
			playBackSpeed = playBackSpeedValue;
			Role = role;
		}
	}

	/// <summary>
	/// InMotionAndCanBreak is read by InMotionAndUnBreak; state keeps the AnimationState last
	/// cross-faded, which subclasses poll, since a Once clip's state turns disabled when it ends.
	/// </summary>
	private class BaseState
	{
		public bool InMotionAndCanBreak;

		public AnimationState state;

		public virtual void Update(XYRoleMotionAnimator owner)
		{
		}

		public virtual void CrossFadeAni(XYRoleMotionAnimator owner, Animation animation_, string aniname)
		{
			if ((bool)animation_ && (bool)animation_[aniname])
			{
				state = animation_[aniname];
				animation_.enabled = false;
				animation_.enabled = true;
				// The fade time is a fixed 0.2 seconds and PlayMode.StopAll fades out every other
				// playing clip.
				animation_.CrossFade(aniname, 0.2f, PlayMode.StopAll);
			}
		}
	}

	/// <summary>
	/// Idle state: plays stand1 in the city or outside a game session and stand otherwise, and may
	/// hand over to LeisureAni after a long idle.
	/// </summary>
	private class StandAni : BaseState
	{
		private int StartTime;

		private bool CanPlayLeisuer;

		public StandAni(XYRoleMotionAnimator owner)
		{
			StartTime = GameTimer.mtime;
			owner.aniState = this;
			owner.rolestate = RoleAniState.Stand;
			if (World.IsCity() ||!GameManager.isInGame)
			{
				
				owner.CrossFade(owner.ro_, "stand1", 1, WrapMode.Loop, 0.2f, 1f, false);
			}
			else
			{
				
				owner.CrossFade(owner.ro_, "stand", 1, WrapMode.Loop, 0.2f, 1f, false);
			}
			if (GameManager.isInGame)
			{
				// Outside a game session the field keeps its default of false, so no leisure clip
				// is ever chosen.
				CanPlayLeisuer = (owner.ro_.cr.IsNpc && owner.ro_.HasAnimation("stand2"));
			}
		}

		public override void Update(XYRoleMotionAnimator owner)
		{
			// Transitions are checked in priority order: death, then a pending skill, then
			// movement; each returns because the new state's constructor has already replaced
			// aniState.
			if (owner.isdead)
			{
				owner.aniState = new DeadAni(owner);
				return;
			}
			if (owner.Skillname != string.Empty)
			{

				owner.aniState = new MotionAni(owner);
				return;
			}
			if (owner.ro_.IsMoving())
			{
				owner.aniState = new MoveAni(owner);
				return;
			}
			// Once more than 10000 mtime units have passed, Random.Range(0, 100) gives 0 to 99, so
			// each frame has an even chance of starting stand2. While this branch is taken, the
			// riding check below is skipped.
			if (GameTimer.mtime - StartTime > 10000 && CanPlayLeisuer)
			{
				
				if (UnityEngine.Random.Range(0, 100) < 50)
				{
					owner.aniState = new LeisureAni(owner);
				}
			}
			else if (owner.ro_.IsPetMode() && (bool)owner.ro_.RideObject && (bool)owner.ro_.RideObject.Animation)
			{
				owner.aniState = new RidePetStandAni(owner);
			}
		}
	}

	/// <summary>
	/// Rider plays ridestand while the mount plays stand; movement leads to RidePetMoveAni, and
	/// leaving pet mode leads back to StandAni.
	/// </summary>
	private class RidePetStandAni : BaseState
	{
		public RidePetStandAni(XYRoleMotionAnimator owner)
		{
			owner.aniState = this;
			owner.rolestate = RoleAniState.RidePetStand;
			owner.CrossFade(owner.ro_, "ridestand", 1, WrapMode.Loop, 0.2f, 1f, false);
			owner.CrossFade(owner.ro_.RideObject, "stand", 1, WrapMode.Loop, 0.2f, 1f, false);
		}

		public override void Update(XYRoleMotionAnimator owner)
		{
			if (owner.ro_.IsMoving() && (bool)owner.ro_.RideObject && (bool)owner.ro_.RideObject.Animation)
			{
				owner.aniState = new RidePetMoveAni(owner);
			}
			else if (!owner.ro_.IsPetMode())
			{
				owner.aniState = new StandAni(owner);
			}
		}
	}

	/// <summary>
	/// Rider plays ridemove while the mount plays move; stopping returns to RidePetStandAni.
	/// </summary>
	private class RidePetMoveAni : BaseState
	{
		public RidePetMoveAni(XYRoleMotionAnimator owner)
		{
			owner.aniState = this;
			owner.rolestate = RoleAniState.RidePetMove;
			owner.CrossFade(owner.ro_, "ridemove", 1, WrapMode.Loop, 0.2f, 1f, false);
			owner.CrossFade(owner.ro_.RideObject, "move", 1, WrapMode.Loop, 0.2f, 1f, false);
		}

		public override void Update(XYRoleMotionAnimator owner)
		{
			if (!owner.ro_.IsMoving() && (bool)owner.ro_.RideObject && (bool)owner.ro_.RideObject.Animation)
			{
				owner.aniState = new RidePetStandAni(owner);
			}
			else if (!owner.ro_.IsPetMode())
			{
				// If the role has actually stopped, MoveAni hands over to StandAni on the
				// following frame.
				owner.aniState = new MoveAni(owner);
			}
		}
	}

	/// <summary>
	/// Plays stand2 once after stopping other clips; when its state turns disabled the clip has
	/// finished, and a fresh StandAni restarts the idle timer.
	/// </summary>
	private class LeisureAni : BaseState
	{
		public LeisureAni(XYRoleMotionAnimator owner)
		{
			owner.aniState = this;
			owner.rolestate = RoleAniState.Stand;
			owner.animation.Stop();
			owner.CrossFade(owner.ro_, "stand2", 1, WrapMode.Once, 0.2f, 1f, false);
		}

		public override void Update(XYRoleMotionAnimator owner)
		{
			if (owner.isdead)
			{
				owner.aniState = new DeadAni(owner);
			}
			else if (owner.Skillname != string.Empty)
			{
				owner.aniState = new MotionAni(owner);
			}
			else if (owner.ro_.IsMoving())
			{
				owner.aniState = new MoveAni(owner);
			}
			else if ((bool)state && !state.enabled)
			{
				owner.aniState = new StandAni(owner);
			}
		}
	}

	private class MoveAni : BaseState
	{
		public MoveAni(XYRoleMotionAnimator owner)
		{
			owner.aniState = this;
			owner.rolestate = RoleAniState.Move;
			owner.CrossFade(owner.ro_, "move", 1, WrapMode.Loop, 0.2f, 1f, false);
		}

		public override void Update(XYRoleMotionAnimator owner)
		{
			if (owner.isdead)
			{
				owner.aniState = new DeadAni(owner);
			}
			else if (owner.Skillname != string.Empty)
			{
				owner.aniState = new MotionAni(owner);
			}
			else if (!owner.ro_.IsMoving())
			{
				owner.aniState = new StandAni(owner);
			}
			else if (owner.ro_.IsPetMode() && (bool)owner.ro_.RideObject && (bool)owner.ro_.RideObject.Animation)
			{
				owner.aniState = new RidePetMoveAni(owner);
			}
		}
	}

	/// <summary>
	/// Non-boss monsters pick at random among their config clips whose names contain "die";
	/// everyone else plays "die", on layer 5 with no fade. The forward direction is saved so a
	/// revive can restore it.
	/// </summary>
	private class DeadAni : BaseState
	{
		private string animame;

		public DeadAni(XYRoleMotionAnimator owner)
		{
			animame = string.Empty;
			owner.rolestate = RoleAniState.Dead;
			owner.aniState = this;
			owner.oldForward_ = owner.thisTransform_.forward;
			owner.animation.Stop();
			if (owner.deadNames.Count > 0 && owner.ro_.cr.IsMonster && !MonsterType.IsBoss(owner.ro_.cr.RoleRef.monster_type))
			{
				int index = UnityEngine.Random.Range(0, owner.deadNames.Count);
				animame = owner.deadNames[index];
			}
			animame = ((!string.IsNullOrEmpty(animame)) ? animame : "die");
			owner.CrossFade(owner.ro_, animame, 5, WrapMode.Once, 0f, 1f, false);
			
			// For a role that was already dead when spawned, jumping to 0.01 s before the end
			// shows the final pose at once; a 1.5 s clip starts at 1.49 s.
			if (owner.DeadWhenBorn)
			{
				owner.DeadWhenBorn = false;
				if (owner.ro_.Animation[animame] != null)
				{
					owner.ro_.Animation[animame].time = owner.ro_.Animation[animame].length - 0.01f;
				}
			}
		}

		/// <summary>
		/// If the clip was still loading when the constructor ran, its check failed, so this
		/// retries every frame until the clip exists.
		/// </summary>
		public override void Update(XYRoleMotionAnimator owner)
		{
			if ((bool)owner.ro_.Animation[animame] && owner.DeadWhenBorn)
			{
				owner.DeadWhenBorn = false;
				owner.ro_.Animation[animame].time = owner.ro_.Animation[animame].length - 0.01f;
			}
		}

		/// <summary>
		/// Unlike the base version, the component is not toggled. A boss death also starts slow
		/// motion: it records the start time, sets a 4 second delay, raises PlaySlowAni and starts
		/// an effect action.
		/// </summary>
		public override void CrossFadeAni(XYRoleMotionAnimator owner, Animation animation_, string aniname)
		{
			if ((bool)animation_ && (bool)animation_[aniname])
			{
				state = animation_[aniname];
				animation_.CrossFade(aniname, 0.2f, PlayMode.StopAll);
				if (MonsterType.IsBoss(owner.ro_.cr.RoleRef.monster_type))
				{
					XYRoleMotionAnimator.SlowAniTime_ = GameTimer.time;
					XYRoleMotionAnimator.SlowAniDelay = 4f;
					XYRoleMotionAnimator.PlaySlowAni = true;
					owner.ro_.StartAction("act_go_scene_eff_401", 0, Vector3.zero, EventPart.LeftHand);
				}
			}
		}
	}

	/// <summary>
	/// Plays the pending Skillname with Skillmode and then clears Skillname so no state re-enters
	/// MotionAni for the same request.
	/// </summary>
	private class MotionAni : BaseState
	{
		private string aniname = string.Empty;

		public MotionAni(XYRoleMotionAnimator owner)
		{
			owner.aniState = this;
			if (string.IsNullOrEmpty(owner.Skillname))
			{
				owner.aniState = new StandAni(owner);
				return;
			}
			owner.rolestate = RoleAniState.Motion;
			aniname = owner.Skillname;
			// Animation.Stop rewinds the clip, so repeating the same skill starts it from the
			// beginning.
			owner.ro_.Animation.Stop(aniname);
			owner.CrossFade(owner.ro_, owner.Skillname, 1, owner.Skillmode, 0.1f, 1f, false);
			owner.Skillname = string.Empty;
			InMotionAndCanBreak = false;
		}

		public override void Update(XYRoleMotionAnimator owner)
		{
			if (owner.isdead)
			{
				owner.aniState = new DeadAni(owner);
			}
			// The motion becomes breakable once the clip has ended, once at most a third of it
			// remains, or whenever the role is not moving. With length 1.2 and time 0.9, 0.3
			// remains, which is not more than 0.4, so it breaks. A moving role switches to
			// MoveAni; a still one waits for the clip to end.
			if ((bool)state && (!state.enabled || !(state.length - state.time > state.length / 3f) || !owner.ro_.IsMoving()))
			{
				InMotionAndCanBreak = true;
				if (owner.ro_.IsMoving())
				{
					owner.aniState = new MoveAni(owner);
				}
				else if (!state.enabled)
				{
					owner.aniState = new StandAni(owner);
				}
			}
		}

		/// <summary>
		/// A clip marked by setAniname is stopped and its mark consumed instead of being
		/// cross-faded.
		/// </summary>
		public override void CrossFadeAni(XYRoleMotionAnimator owner, Animation animation_, string aniname)
		{
			if ((bool)animation_ && (bool)animation_[aniname])
			{
				state = animation_[aniname];
				if (owner.sameSkillname.ContainsKey(aniname))
				{
					animation_.Stop(aniname);
					owner.sameSkillname.Remove(aniname);
				}
				else
				{
					animation_.CrossFade(aniname, 0.2f, PlayMode.StopAll);
				}
			}
		}
	}

	/// <summary>
	/// Used as a set of clip names marked by setAniname; the values are always true.
	/// </summary>
	private Dictionary<string, bool> sameSkillname = new Dictionary<string, bool>();

	/// <summary>
	/// Names of every config clip, filled by InitAnimation and used for speed changes and clip
	/// removal.
	/// </summary>
	private List<string> Aniclips = new List<string>();

	private XYRoleMotionAnimator.BaseState aniState;

	/// <summary>
	/// A non-empty value is a skill request that Stand, Leisure and Move states turn into MotionAni
	/// on their next update.
	/// </summary>
	public string Skillname = string.Empty;

	public WrapMode Skillmode = WrapMode.Once;

	public RoleObject ro_;

	public RoleAniState rolestate;

	public float Currentspeed;

	/// <summary>
	/// True when the role was already dead at initialisation; DeadAni consumes it by snapping the
	/// death clip to its end.
	/// </summary>
	private bool DeadWhenBorn;

	public bool isdead;

	private List<string> deadNames = new List<string>();

	/// <summary>
	/// Slow motion lasts while GameTimer.Within(SlowAniTime_, SlowAniDelay) holds; Update clears
	/// the flag afterwards.
	/// </summary>
	private static float SlowAniDelay = 4f;

	private static float SlowAniTime_;

	public Transform RootBone_;

	/// <summary>
	/// Forward direction saved at death and restored when the role revives.
	/// </summary>
	private Vector3 oldForward_ = Vector3.forward;

	public static bool PlaySlowAni_;

	/// <summary>
	/// Every animator adds SetAniSpeed in Awake and removes it in Clear, so one boss death sets
	/// speed 0.1 on all live animators.
	/// </summary>
	public static Action<float> OnPlaySlowAniEvent;

	public bool Disposed;

	private Transform thisTransform_;

	/// <summary>
	/// Pitch in degrees applied to the mount's root bone; kept from the last slope measurement and
	/// reapplied while standing.
	/// </summary>
	public float angle;

	public static bool PlaySlowAni
	{
		get
		{
			return PlaySlowAni_;
		}
		set
		{
			// Side effects run only on a real change, and only when at least one animator is
			// subscribed. Entering slow motion closes the special UI, sets the camera distance to
			// 5 and speed 0.1; leaving reopens it and restores speed 1.
			if (PlaySlowAni_ != value)
			{
				PlaySlowAni_ = value;
				if (OnPlaySlowAniEvent != null)
				{
					if (PlaySlowAni_)
					{
						UIManager.CloseSpecielUIFace(false);
						CameraControll.Instance.distance_ = 5f;
						OnPlaySlowAniEvent(0.1f);
					}
					else
					{
						UIManager.OpenSpecielUIFace(false);
						OnPlaySlowAniEvent(1f);
					}
				}
			}
		}
	}

	public bool IsDead()
	{
		return isdead;
	}

	/// <summary>
	/// Checks the role's config list, not whether the clip is loaded on the Animation.
	/// </summary>
	public bool checkAnimation(string aniname, RoleObject role)
	{
		if (!role)
		{
			return false;
		}
		foreach (AnimationConfig animationConfig in role.BaseRoleConfig.Animations)
		{
			if (animationConfig.Name == aniname)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Each state constructor assigns aniState before calling this, so the new state performs the
	/// cross-fade and becomes the load's Requester. A clip already present is configured and
	/// cross-faded at once; otherwise the first config entry with that name is loaded
	/// asynchronously, and a name missing from the config does nothing.
	/// </summary>
	public void CrossFade(BaseObject role, string aniName, int aniLayer, WrapMode wrapMode, float fadeIn, float playBackSpeed = 1f, bool ispet=false)
	{
		if (!role || !role.Animation)
		{
			Debug.Log("ERRO role==null");
			return;
		}
		// The incoming playBackSpeed is replaced: 0.1 during slow motion, otherwise 1.
		playBackSpeed = (PlaySlowAni_ ? 0.1f : 1f);
		if ((bool)role.Animation[aniName])
		{
			role.Animation[aniName].wrapMode = wrapMode;
			role.Animation[aniName].layer = aniLayer;
			role.Animation[aniName].speed = playBackSpeed;
			if (aniState != null)
			{
				aniState.CrossFadeAni(this, role.Animation, aniName);
			}
		}
		else
		{
			foreach (AnimationConfig animation in role.BaseRoleConfig.Animations)
			{
				if (aniName.Equals("stand2"))
				{
					Debug.Log("rad.Name : " + animation.Name);
				}
				if (animation.Name == aniName)
				{
					CB_DATA callbackData = new CB_DATA(role, animation.Name, aniLayer, wrapMode, fadeIn, playBackSpeed);
					callbackData.Requester = aniState;
					XYSingleAssetLoader.AsyncLoad(animation.ClipPath, OnCrossFadeAnimationLoaded, callbackData);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Ignored once Clear has run. The clip is renamed to the config name, added and configured,
	/// but cross-faded only if the state that requested it is still current; otherwise it just
	/// stays on the Animation for later.
	/// </summary>
	private void OnCrossFadeAnimationLoaded(object context, UnityEngine.Object res)
	{
		if (!Disposed)
		{
			CB_DATA data = context as CB_DATA;
			if (data != null && (bool)res && (bool)data.Role && (bool)data.Role.Animation)
			{
				AnimationClip animationClip = res as AnimationClip;
				animationClip.name = data.name;
				data.Role.Animation.AddClip(animationClip, animationClip.name);
				data.Role.Animation[animationClip.name].layer = data.layer;
				data.Role.Animation[animationClip.name].wrapMode = data.wrapMode;
				data.Role.Animation[animationClip.name].speed = data.playBackSpeed;
				if (data.Role.Animation[animationClip.name] != null && aniState != null && data.Requester == aniState)
				{
					aniState.CrossFadeAni(this, data.Role.Animation, animationClip.name);
				}
				// The clip is also added to the GameObject ResourceManager returns for the
				// config's ApprId, unless it already has a clip of that name.
				if (data.Role.BaseRoleConfig != null)
				{
					GameObject roleObject = ResourceManager.GetRoleObject(data.Role.BaseRoleConfig.ApprId);
					if ((bool)roleObject && (bool)roleObject.animation && roleObject.animation[animationClip.name] == null)
					{
						roleObject.animation.AddClip(animationClip, animationClip.name);
					}
				}
			}
		}
	}

	public void RemoveAllAnimations()
	{
		foreach (string aniclip in Aniclips)
		{
			if ((bool)ro_.Animation.GetClip(aniclip))
			{
				ro_.Animation.RemoveClip(aniclip);
			}
		}
	}

	/// <summary>
	/// The role is found through the parent GameObject's instance ID, so this component must sit on
	/// a child of the role. Without a role, Animation or cr it destroys itself; the subscriptions
	/// made here are undone in Clear.
	/// </summary>
	private void Awake()
	{
		ro_ = RoleObject.GetRO(base.transform.parent.gameObject.GetInstanceID());
		if (!ro_ || !ro_.Animation || ro_.cr == null)
		{
			LOG.Trace("Fuck, ActionPerformer.Awake(), the ro is gone.");
			UnityEngine.Object.Destroy(this);
			return;
		}

		ResetTransform();
		ro_.cr.DeathStateChanged += OnDeathStateChanged;
		OnPlaySlowAniEvent += SetAniSpeed;
		InitAnimation();
	}

	/// <summary>
	/// While riding, orientation and slope work use the mount's transform; this is evaluated only
	/// here, so it must be called again after the riding setup changes.
	/// </summary>
	public void ResetTransform()
	{
		if (ro_.IsPetMode() && ro_.RideObject)
		{
			thisTransform_ = ro_.RideObject.Transform;
		}
		else
		{
			thisTransform_ = base.gameObject.transform;
		}
	}

	private void OnDestroy()
	{
		LOG.Trace("XYRoleMotionAnimator OnDestroy");
		Clear();
		
	}

	/// <summary>
	/// Runs once, guarded by Disposed. Afterwards ro_ is null, so Update and LateUpdate destroy the
	/// component, and pending clip loads are ignored. Any boss being cleared during slow motion
	/// ends it.
	/// </summary>
	public void Clear()
	{
		if (!Disposed)
		{
			Disposed = true;
			OnPlaySlowAniEvent -= SetAniSpeed;
			if ((bool)ro_)
			{
				RemoveAllAnimations();
				if (ro_.cr != null)
				{
					ro_.cr.DeathStateChanged -= OnDeathStateChanged;
					if (PlaySlowAni && ro_.cr.RoleRef != null && MonsterType.IsBoss(ro_.cr.RoleRef.monster_type))
					{
						PlaySlowAni = false;
					}
				}
			}
			ro_ = null;
			if (Aniclips != null)
			{
				Aniclips.Clear();
			}
			Aniclips = null;
			if (deadNames != null)
			{
				deadNames.Clear();
			}
			deadNames = null;
		}
	}

	/// <summary>
	/// A role already dead at spawn gets isdead and DeadWhenBorn set, so the StandAni started here
	/// moves to DeadAni on its first update and snaps to the final pose. Names such as "die" and
	/// "die2" go into deadNames.
	/// </summary>
	private void InitAnimation()
	{
		Skillname = string.Empty;
		sameSkillname.Clear();
		DeadWhenBorn = false;
		if (ro_.cr.StateDead)
		{
			DeadWhenBorn = true;
			isdead = true;
			if (!ro_.cr.IsPlayer)
			{
				ro_.EnableRoleBound(false);
			}
		}
		if ((bool)ro_)
		{
			foreach (AnimationConfig animationConfig in ro_.BaseRoleConfig.Animations)
			{
				Aniclips.Add(animationConfig.Name);
				if (animationConfig.Name.Contains("die"))
				{
					deadNames.Add(animationConfig.Name);
				}
			}
		}
		RsetAniState();
	}

	public void RsetAniState()
	{
		aniState = new StandAni(this);
	}

	/// <summary>
	/// Only clips whose names come from the config and are present on the Animation change speed.
	/// </summary>
	public void SetAniSpeed(float anispeed)
	{
		if ((bool)ro_ && (bool)ro_.Animation)
		{
			foreach (string aniclip in Aniclips)
			{
				AnimationState animationState = ro_.Animation[aniclip];
				if ((bool)animationState)
				{
					animationState.speed = anispeed;
				}
			}
		}
	}

	/// <summary>
	/// On death only isdead is set, and the current state's Update switches to DeadAni; the riding
	/// states do not check it. A revive restores an upright pose and the saved forward, drops any
	/// pending skill and restarts in StandAni.
	/// </summary>
	private void OnDeathStateChanged(ClientRole cr, bool dead)
	{
		if (!ro_ || !ro_.Animation || ro_.cr==null)
		{
			UnityEngine.Object.Destroy(this);
		}
		else
		{
			isdead = dead;
			if (!dead)
			{
				thisTransform_.up = Vector3.up;
				thisTransform_.forward = oldForward_;
				Skillname = string.Empty;
				aniState = new StandAni(this);
				if (cr.IsMainPlayer() && (bool)ro_.mActionPerformer)
				{
					ro_.mActionPerformer.StartAction("act_scene_eff_001", 0, Vector3.zero, EventPart.LeftHand);
				}
			}
		}
	}

	public Transform thisTransform
	{
		get
		{
			return thisTransform_;
		}
		set
		{
			thisTransform_ = value;
		}
	}

	/// <summary>
	/// Only Move and Stand are handled; any other value just clears the pending skill.
	/// </summary>
	public void GotoSpecielState(RoleAniState state)
	{
		Skillname = string.Empty;
		if (state == RoleAniState.Move)
		{
			aniState = new MoveAni(this);
		}
		else if (state == RoleAniState.Stand)
		{
			aniState = new StandAni(this);
		}
	}

	/// <summary>
	/// A playing clip is stopped and unmarked; otherwise the name is marked, so MotionAni's
	/// cross-fade of it stops it instead, unless StartMotion clears the mark first.
	/// </summary>
	public void setAniname(string aniname)
	{
		if ((bool)ro_ && (bool)ro_.Animation)
		{
			if (ro_.Animation.IsPlaying(aniname))
			{
				ro_.Animation.Stop(aniname);
				if (sameSkillname.ContainsKey(aniname))
				{
					sameSkillname.Remove(aniname);
				}
			}
			else
			{
				sameSkillname[aniname] = true;
			}
		}
	}

	/// <summary>
	/// Empty names and names missing from the config are ignored. The motion starts immediately
	/// rather than on the next update, always on layer 1.
	/// </summary>
	public void StartMotion(string skillname, int layer, WrapMode mode, bool weapontrail)
	{
		if (!(skillname == string.Empty) && checkAnimation(skillname, ro_))
		{
			if (sameSkillname.ContainsKey(skillname))
			{
				sameSkillname.Remove(skillname);
			}
			Skillname = skillname;
			Skillmode = mode;
			aniState = new MotionAni(this);
		}
	}

	/// <summary>
	/// Inactive roles freeze both the state machine and the slow-motion timer; the first animator
	/// to see the timer expire clears the shared flag.
	/// </summary>
	private void Update()
	{
		if (!ro_ || !ro_.Animation || ro_.cr == null)
		{
			UnityEngine.Object.Destroy(this);
		}
		else if (ro_.Active)
		{
			if (aniState != null)
			{
				aniState.Update(this);
			}
			if (PlaySlowAni && !GameTimer.Within(SlowAniTime_, SlowAniDelay))
			{
				PlaySlowAni = false;
			}
		}
	}

	/// <summary>
	/// Runs after animation has been applied for the frame. The mount's root bone is looked up once
	/// and cached, and is tilted only after the ride has loaded and has a stand clip: a fresh slope
	/// while moving, the last angle while still. KeepTransformWithPet runs on every active frame,
	/// riding or not.
	/// </summary>
	private void LateUpdate()
	{
		if (!ro_ || !ro_.Animation || ro_.cr == null)
		{
			UnityEngine.Object.Destroy(this);
		}
		else
		{
			if (!ro_.Active)
			{
				return;
			}
			if (!isdead && ro_.IsPetMode() && (bool)ro_.RideObject && ro_.RideObject.IsLoadOver && (bool)ro_.RideObject.Animation["stand"])
			{
				if (!RootBone_)
				{
					RootBone_ = ro_.RideObject.FindBonesWithName(ro_.RideObject.BaseRoleConfig.RootBone);
				}
				if ((bool)RootBone_)
				{
					if (ro_.IsMoving())
					{
						perfectRotate();
					}
					else
					{
						RootBone_.RotateAround(thisTransform_.position, thisTransform_.right, angle);
					}
				}
			}
			ro_.KeepTransformWithPet();
		}
	}

	/// <summary>
	/// Applies only when the role is inactive, alive, riding a loaded mount whose root bone is
	/// cached, and not moving.
	/// </summary>
	public void ResetRideObjectAni()
	{
		if (!ro_.Active && !isdead && ro_.IsPetMode() && (bool)ro_.RideObject && ro_.RideObject.IsLoadOver && (bool)RootBone_ && !ro_.IsMoving())
		{
			aniState = new RidePetStandAni(this);
		}
	}

	/// <summary>
	/// Casts rays straight down, against layer mask 8192, from 1.5 above the transform at one unit
	/// ahead, one unit behind and at the position itself. If a ray misses, or the front-to-back
	/// slope is not within 22.5 degrees of perpendicular to the ground normal, the previous angle
	/// is reused.
	/// </summary>
	public void perfectRotate()
	{
		Vector3 forward = thisTransform_.forward;
		bool bothHit = true;
		Vector3 position = thisTransform_.position;
		position.y += 1.5f;
		RaycastHit frontHit;
		if (!Physics.Raycast(position + forward, Vector3.down, out frontHit, 10f, 8192))
		{
			bothHit = false;
		}
		RaycastHit backHit;
		if (!Physics.Raycast(position - forward, Vector3.down, out backHit, 10f, 8192))
		{
			bothHit = false;
		}
		RaycastHit groundHit;
		Physics.Raycast(position, Vector3.down, out groundHit, 100f, 8192);
		if (bothHit)
		{
			Vector3 slope = frontHit.point - backHit.point;
			float slopeAngle = Vector3.Angle(groundHit.normal, slope);
			if (slopeAngle > 67.5f && slopeAngle < 112.5f)
			{
				// For a flat forward (0,0,1) with hits at heights 0.5 ahead and -0.5 behind, slope
				// is (0,1,2), giving about 26.6 degrees, which becomes -26.6 because slope.y is at
				// least forward.y.
				angle = Vector3.Angle(forward, slope.normalized);
				if (slope.y >= forward.y)
				{
					angle = 0f - angle;
				}
			}
		}
		RootBone_.RotateAround(thisTransform_.position, thisTransform_.right, angle);
	}

	public bool IsMotionState()
	{
		return rolestate == RoleAniState.Motion;
	}

	/// <summary>
	/// True only while in the Motion state and before MotionAni has marked the motion as breakable.
	/// </summary>
	public bool InMotionAndUnBreak()
	{
		if (IsMotionState())
		{
			return !aniState.InMotionAndCanBreak;
		}
		return false;
	}
}
