using System;
using UnityEngine;
using G9ZModel;

/// <summary>
/// A mount model. In the scene it hangs under its rider's root and the rider sits on its
/// cavalry bone; in a window (isUI) it stands alone.
/// </summary>
public class RideObject : BaseObject
{
	/// <summary>The bone a rider sits on.</summary>
	public const string CAVALRY_BONE = "Cavalry";

	readonly RoleObject rider_;
	bool enable_ = true;
	Transform cavalryBone_;

	public RideObject(RoleConfig config, RoleObject rider, bool isUI)
		: base(config)
	{
		if (config == null)
			return;
		UI_ = isUI;
		rider_ = rider;
		if (rider_ && GameObject)
		{
			Transform.parent = rider_.Transform;
			Transform.localPosition = Vector3.zero;
			Transform.localEulerAngles = Vector3.zero;
			Transform.localScale = Vector3.one;
			Name = rider_.Name + "_ride";
		}
		LoadAsset();
	}

	/// <summary>The mount's model id.</summary>
	public int HorseApprid { get { return BaseRoleConfig == null ? 0 : BaseRoleConfig.ApprId; } }

	/// <summary>The bone the rider sits on (the mount's root when it has none).</summary>
	public Transform CavalryBonetrans
	{
		get
		{
			if (!cavalryBone_)
				cavalryBone_ = FindBonesWithName(CAVALRY_BONE);
			if (!cavalryBone_ && RoleGameObject)
				return RoleGameObject.transform;
			return cavalryBone_;
		}
	}

	/// <summary>Shown or hidden with its rider's mount state.</summary>
	public bool Enable
	{
		get { return enable_; }
		set
		{
			enable_ = value;
			if (GameObject)
				GameObject.SetActive(value);
		}
	}

	public override void AssetLoadOver()
	{
		base.AssetLoadOver();
		cavalryBone_ = null;
		if (UI_)
			PlayAni("stand");
	}

	public override void OnAllModelHaveLoaded()
	{
		base.OnAllModelHaveLoaded();
		if (GameObject)
			GameObject.SetActive(enable_);
		if (rider_ && rider_.xyRoleMotionAnimator)
			rider_.xyRoleMotionAnimator.ResetRideObjectAni();
	}

	/// <summary>Plays a clip of the mount.</summary>
	public void CrossFade(string name)
	{
		PlayAni(name);
	}
}
