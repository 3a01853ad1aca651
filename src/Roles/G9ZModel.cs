using System;
using UnityEngine;

namespace G9ZModel
{
	/// <summary>An effect bound to a model: its asset, bone and local placement.</summary>
	[Serializable]
	public class EffectConfig
	{
		public string EffectAssetPath;
		public string BindBone;
		public Vector3 Scale = Vector3.one;
		public Vector3 Position;
		public Vector3 Rotation;
	}

	/// <summary>One animation clip a role can play: its name and the asset it loads from.</summary>
	[Serializable]
	public class AnimationConfig
	{
		public string Name;
		public string ClipPath;
	}

	/// <summary>
	/// The look of a role model (ResourceManager.GetRoleConfig): its model id, skeleton, base
	/// parts, clips, mount and placement values.
	/// </summary>
	[Serializable]
	public class RoleConfig
	{
		/// <summary>Model id (ResourceManager.GetRoleObject).</summary>
		public int ApprId;
		/// <summary>Name of the skeleton; roles without one are not animated.</summary>
		public string Bone;
		/// <summary>Root bone of a mount, that the rider follows.</summary>
		public string RootBone;
		/// <summary>Mount model id for roles that always ride; 0 none.</summary>
		public int RideId;
		/// <summary>Height of the head UI; 0 takes the collider height.</summary>
		public float TitleHeight;
		public Vector3 Scale = Vector3.one;
		public global::RoleStandingType StandingType = global::RoleStandingType.Human;
		public AnimationConfig[] Animations = new AnimationConfig[0];
		/// <summary>Equip assets (G9ZModel.Equip) that make the bare model.</summary>
		public string[] BaseLook = new string[0];
		/// <summary>Size of the pick box.</summary>
		public Vector3 BoxSize = new Vector3(1f, 2f, 1f);
		/// <summary>Body radius, for moving against the ground.</summary>
		public float Radius = 0.5f;
	}

	/// <summary>An equip asset: the model parts it puts on a role.</summary>
	public class Equip : UnityEngine.Object
	{
		/// <summary>One part: the slot it fills (Mask: 1 left hand, 2 right hand), its asset, bone and effects.</summary>
		[Serializable]
		public class ModelConfig
		{
			public int Mask;
			public string ModelAssetPath;
			/// <summary>Bone the part hangs on; empty for skinned parts on the root.</summary>
			public string BindBone;
			/// <summary>Glow effects by quality step.</summary>
			public EffectConfig[] Effects;
		}

		public ModelConfig[] Models = new ModelConfig[0];
	}
}

/// <summary>How a role stands on the ground: upright, or following the slope (fliers stay upright).</summary>
public enum RoleStandingType
{
	Human = 0,
	Beast = 1,
	WolfFly = 2,
}

/// <summary>Raycast masks a role object carries.</summary>
[Flags]
public enum MaskType
{
	None = 0,
	RaycastDownWithoutMesh = 1,
	RaycastDownWithoutBothMesh = 2,
}
