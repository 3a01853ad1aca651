using System;
using System.Collections.Generic;
using UnityEngine;

namespace G9ZModel
{
	/// <summary>What a role's scene object does with the moves its ClientRole reports.</summary>
	public interface IRoleController
	{
		void OnEventMove(float currentMoveSpeed);
		void OnEventMoveDone(float x, float z);
		void OnEventMovedataChange();
		void OnTeleport(float x, float z, Proto.SyncEvent.Position.TeleportType type);
	}

	/// <summary>
	/// The camera behind the main player: it looks at the player from distance_ away and
	/// height_ up, following each frame; ResetPos snaps it there at once.
	/// </summary>
	public class CameraControll : MonoBehaviour
	{
		public static CameraControll Instance { get; private set; }

		/// <summary>Distance from the player on the ground plane.</summary>
		public float distance_ = 10f;
		public float height_ = 8f;
		/// <summary>How fast the camera catches up (per second); 0 snaps.</summary>
		public float damping_ = 5f;
		/// <summary>Direction from the player to the camera, on the ground plane.</summary>
		public Vector3 direction_ = new Vector3(0f, 0f, -1f);

		void Awake()
		{
			Instance = this;
		}

		void OnDestroy()
		{
			if (Instance == this)
				Instance = null;
		}

		/// <summary>Where the camera should be for the current player position; false without a player.</summary>
		public bool GetTargetPosition(out Vector3 pos, out Vector3 lookAt)
		{
			pos = Vector3.zero;
			lookAt = Vector3.zero;
			RoleObject ro = RoleObject.mainPlayer;
			if (!ro || !ro.Transform)
				return false;
			lookAt = ro.Transform.position;
			Vector3 dir = direction_;
			dir.y = 0f;
			if (dir == Vector3.zero)
				dir = new Vector3(0f, 0f, -1f);
			pos = lookAt + dir.normalized * distance_ + Vector3.up * height_;
			return true;
		}

		void LateUpdate()
		{
			Vector3 pos, lookAt;
			if (!GetTargetPosition(out pos, out lookAt))
				return;
			float t = damping_ <= 0f ? 1f : Mathf.Clamp01(damping_ * Time.deltaTime);
			transform.position = Vector3.Lerp(transform.position, pos, t);
			transform.LookAt(lookAt);
		}

		/// <summary>Puts the camera at its place behind the player now (after a mount or teleport).</summary>
		public static void ResetPos()
		{
			if (!Instance)
				return;
			Vector3 pos, lookAt;
			if (!Instance.GetTargetPosition(out pos, out lookAt))
				return;
			Instance.transform.position = pos;
			Instance.transform.LookAt(lookAt);
		}
	}
}

/// <summary>Where on the body an action's effect starts.</summary>
public enum EventPart
{
	EventPart_StartAct = 0,
	Foot = 1,
	LeftHand = 2,
	RightHand = 3,
	EP_COMBAT = 4,
}

/// <summary>
/// Plays named actions (effects) on a role: each action loads its effect and puts it on the
/// body part, or at the target's position when one is given. StopAllAction removes them.
/// </summary>
public class ActionPerformer : MonoBehaviour
{
	/// <summary>Seconds an action's effect stays.</summary>
	public const float ACTION_TIME = 3f;

	class Running
	{
		public string name;
		public GameObject effect;
		public float endTime;
	}

	readonly List<Running> running_ = new List<Running>();

	public int RunningCount { get { return running_.Count; } }

	static string BoneOf(EventPart ep)
	{
		switch (ep)
		{
		case EventPart.LeftHand: return "LeftHand";
		case EventPart.RightHand: return "RightHand";
		default: return null;
		}
	}

	/// <summary>
	/// Starts an action; false for an empty name. targetSN (or targetPos when not zero) places
	/// the effect at the target instead of on the role.
	/// </summary>
	public bool StartAction(string actionName, int targetSN, Vector3 targetPos, EventPart ep)
	{
		if (string.IsNullOrEmpty(actionName))
			return false;
		Running r = new Running();
		r.name = actionName;
		r.endTime = Time.time + ACTION_TIME;
		running_.Add(r);
		XYSingleAssetLoader.AsyncLoad("res/action/" + actionName + ".go", delegate(object context, UnityEngine.Object res)
		{
			GameObject go = res as GameObject;
			if (!go)
				return;
			if (!this || !running_.Contains(r))
			{
				Destroy(go);
				return;
			}
			r.effect = go;
			Place(go, targetSN, targetPos, ep);
		});
		return true;
	}

	void Place(GameObject go, int targetSN, Vector3 targetPos, EventPart ep)
	{
		RoleObject target = targetSN != 0 ? RoleObject.GetBySN(targetSN) : null;
		if (target && target.Transform)
		{
			go.transform.position = target.Transform.position;
			return;
		}
		if (targetPos != Vector3.zero)
		{
			go.transform.position = targetPos;
			return;
		}
		RoleObject self = RoleObject.GetRO(gameObject.GetInstanceID());
		Transform parent = transform;
		string bone = BoneOf(ep);
		if (self && bone != null)
		{
			Transform b = self.FindBonesWithName(bone);
			if (b)
				parent = b;
		}
		go.transform.parent = parent;
		go.transform.localPosition = Vector3.zero;
		go.transform.localEulerAngles = Vector3.zero;
		go.layer = gameObject.layer;
	}

	void Update()
	{
		for (int i = running_.Count - 1; i >= 0; --i)
		{
			if (Time.time < running_[i].endTime)
				continue;
			if (running_[i].effect)
				Destroy(running_[i].effect);
			running_.RemoveAt(i);
		}
	}

	public void StopAllAction()
	{
		foreach (Running r in running_)
			if (r.effect)
				Destroy(r.effect);
		running_.Clear();
	}

	void OnDestroy()
	{
		StopAllAction();
	}
}

/// <summary>
/// Skill playback of the main player: a cast from the server plays the skill's action on the
/// role, stepping through its combo ("name__n" actions).
/// </summary>
public class SkillController : SkillControllerBase
{
	protected override void OnCastSkill(IntPtr ptr)
	{
		PlayCast(ptr, true);
	}

	/// <summary>
	/// Reads a Proto.SyncEvent.CastSkill and starts its action (combo step when combo is set).
	/// </summary>
	protected void PlayCast(IntPtr ptr, bool combo)
	{
		if (!roleObject_ || roleObject_.cr == null)
			return;
		int skillId = Proto.SyncEvent.CastSkill.get_skill_refid(ptr);
		int targetSn = Proto.SyncEvent.CastSkill.get_target_sn(ptr);
		Vector3 pos = Vector3.zero;
		if (Proto.SyncEvent.CastSkill.has_x(ptr))
			pos = new Vector3(Proto.SyncEvent.CastSkill.get_x(ptr), 0f, Proto.SyncEvent.CastSkill.get_y(ptr));
		SkillReference sr = Global.sr_mgr.GetReference(skillId);
		if (sr == null || string.IsNullOrEmpty(sr.Action))
			return;
		string action = sr.Action;
		if (combo)
		{
			CheckCombo(roleObject_.cr, skillId, targetSn, true);
			action = GetComboAction(roleObject_.cr, action);
		}
		roleObject_.StartAction(action, targetSn, pos, EventPart.EP_COMBAT);
	}
}

/// <summary>Skill playback of monsters, NPCs and other players: each cast plays the skill's action.</summary>
public class NpcSkillController : SkillController
{
	protected override void OnCastSkill(IntPtr ptr)
	{
		PlayCast(ptr, false);
	}
}

/// <summary>
/// The main player's movement in the scene: it walks the role object toward the destination of
/// the move its ClientRole reports, at the role's speed, and stops on arrival or when the move
/// ends; a teleport puts it there at once.
/// </summary>
public class MainPlayControl : MonoBehaviour, G9ZModel.IRoleController
{
	public static MainPlayControl Instance { get; private set; }

	RoleObject ro_;
	float moveX_;
	float moveZ_;

	/// <summary>Move direction (unit), 0 when standing.</summary>
	public float MoveX { get { return moveX_; } }
	public float MoveZ { get { return moveZ_; } }

	public Vector3 Position { get { return transform.position; } }

	void Awake()
	{
		Instance = this;
		ro_ = RoleObject.GetRO(gameObject.GetInstanceID());
	}

	void OnDestroy()
	{
		if (Instance == this)
			Instance = null;
	}

	ClientRole Role { get { return ro_ ? ro_.cr : null; } }

	public void OnEventMove(float currentMoveSpeed)
	{
		ClientRole cr = Role;
		if (cr == null)
			return;
		moveX_ = cr.frontage_x;
		moveZ_ = cr.frontage_z;
	}

	public void OnEventMoveDone(float x, float z)
	{
		Stop(x, z);
	}

	public void OnEventMovedataChange()
	{
		OnEventMove(Role == null ? 0f : Role.Speed);
	}

	public void OnTeleport(float x, float z, Proto.SyncEvent.Position.TeleportType type)
	{
		Stop(x, z);
		G9ZModel.CameraControll.ResetPos();
	}

	void Stop(float x, float z)
	{
		moveX_ = 0f;
		moveZ_ = 0f;
		Vector3 p = transform.position;
		transform.position = new Vector3(x, p.y, z);
	}

	void Update()
	{
		ClientRole cr = Role;
		if (cr == null || (moveX_ == 0f && moveZ_ == 0f))
			return;
		Vector3 p = transform.position;
		float dx = cr.dest_x - p.x, dz = cr.dest_z - p.z;
		float left = Mathf.Sqrt(dx * dx + dz * dz);
		float step = cr.Speed * Time.deltaTime;
		if (step >= left)
		{
			Stop(cr.dest_x, cr.dest_z);
			return;
		}
		ro_.Move(new Vector3(moveX_ * step, 0f, moveZ_ * step));
		ro_.Transform.forward = new Vector3(moveX_, 0f, moveZ_);
	}
}

/// <summary>
/// A window's preview of the main player: a UI copy of the role whose equipment the window can
/// try on (UpdateEquip), without touching the player's own.
/// </summary>
public class RoleModel : MonoBehaviour
{
	public int layer = 11;
	ClientRole role_;
	RoleObject ro_;

	public ClientRole Role { get { return role_; } }

	void Start()
	{
		CreateModel();
	}

	void OnDestroy()
	{
		if (ro_)
			ro_.Dispose();
		ro_ = null;
	}

	/// <summary>Copies the main player's looks and equipment and shows them.</summary>
	public void CreateModel()
	{
		MainPlayer mp = MainPlayer.Instance;
		if (mp == null)
			return;
		role_ = new ClientRole(0);
		role_.Occupation = mp.Occupation;
		role_.Apprid = mp.Apprid;
		for (int i = 0; i < mp.Equip.Length && i < role_.Equip.Length; ++i)
			role_.Equip[i] = ClientItem.Clone(mp.Equip[i]);
		if (ro_)
			ro_.Dispose();
		ro_ = RoleObject.CreateGameObject(role_, true);
		if (!ro_)
			return;
		ro_.Transform.parent = transform;
		ro_.Transform.localScale = Vector3.one;
		ro_.Transform.localEulerAngles = Vector3.zero;
		ro_.Transform.localPosition = Vector3.zero;
		ro_.Setlayer(layer);
	}

	/// <summary>Shows item (a copy; null takes it off) in the slot pos.</summary>
	public void UpdateEquip(int pos, ClientItem item)
	{
		if (role_ == null || pos < 0 || pos >= role_.Equip.Length)
			return;
		role_.Equip[pos] = ClientItem.Clone(item);
		role_.SyncEquipEvent(pos);
	}
}
