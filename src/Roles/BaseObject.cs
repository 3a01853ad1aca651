using System;
using System.Collections.Generic;
using UnityEngine;
using G9ZModel;

/// <summary>
/// One model part on a role (weapon, body, head...): its config, the object made from its asset,
/// and whether it was taken off.
/// </summary>
public class ObjectModel
{
	public readonly G9ZModel.Equip.ModelConfig ModelCfg;
	public GameObject GameObject;
	public bool IsDelete;

	public ObjectModel(G9ZModel.Equip.ModelConfig cfg, GameObject go)
	{
		ModelCfg = cfg;
		GameObject = go;
	}

	/// <summary>The part's config, which holds its effects.</summary>
	public G9ZModel.Equip.ModelConfig ModelInfo { get { return ModelCfg; } }

	public Transform Transform { get { return GameObject ? GameObject.transform : null; } }

	/// <summary>Takes the part off: its object is destroyed.</summary>
	public void Delete()
	{
		IsDelete = true;
		if (GameObject)
			UnityEngine.Object.Destroy(GameObject);
		GameObject = null;
	}

	public static implicit operator bool(ObjectModel m)
	{
		return m != null && !m.IsDelete;
	}
}

/// <summary>
/// The scene side of a role model: a root object holding the model of a RoleConfig, its parts
/// (one ObjectModel per slot), effects, animation, pick box and display state. Subclasses
/// (RoleObject, RideObject) decide what to load and when.
/// </summary>
public class BaseObject : IDisposable
{
	/// <summary>Loads the bare model, then the equipment parts, and reports each step.</summary>
	public class AssetLoader
	{
		readonly BaseObject owner_;

		public AssetLoader(BaseObject owner)
		{
			owner_ = owner;
		}

		/// <summary>
		/// Makes the model of the config under the owner's root, reports loadOver, then asks for
		/// the parts through updateEquip. equips and cr are the role whose parts follow.
		/// </summary>
		public void LoadAsset(RoleConfig config, Action loadOver, Action updateEquip, ClientItem[] equips, ClientRole cr)
		{
			if (owner_.Disposed || config == null)
				return;
			owner_.CreateModel(config);
			if (loadOver != null)
				loadOver();
			if (owner_.Disposed)
				return;
			if (updateEquip != null)
				updateEquip();
		}

		/// <summary>The role's parts changed: they are built again.</summary>
		public void UpdateEquip(ClientRole cr, Action updateEquip)
		{
			if (owner_.Disposed || owner_.RoleGameObject == null)
				return;
			if (updateEquip != null)
				updateEquip();
		}

		public static implicit operator bool(AssetLoader l)
		{
			return l != null && !l.owner_.Disposed;
		}
	}

	readonly RoleConfig config_;
	GameObject root_;
	GameObject model_;
	Animation animation_;
	bool disposed_;
	bool isLoadOver_;
	bool optimized_;

	protected AssetLoader xyAssetLoader_;
	/// <summary>Parts by slot (the ModelConfig mask).</summary>
	protected readonly Dictionary<int, ObjectModel> GameObjectAndModelInfoList = new Dictionary<int, ObjectModel>();
	readonly List<GameObject> effectObjects_ = new List<GameObject>();

	/// <summary>A preview in a window, not a role in the scene.</summary>
	public bool UI_;
	/// <summary>Shown by the settings (hide-all-players); hidden roles cannot be picked.</summary>
	public bool isShow_ = true;
	public int ObjectMask;
	public Vector3 BoxcolliderSize = Vector3.one;
	public float radius = 0.5f;

	public BaseObject(RoleConfig config)
	{
		config_ = config;
		if (config == null)
			return;
		root_ = new GameObject("role_" + config.ApprId);
		BoxcolliderSize = config.BoxSize;
		radius = config.Radius;
		xyAssetLoader_ = new AssetLoader(this);
	}

	public RoleConfig BaseRoleConfig { get { return config_; } }
	public GameObject GameObject { get { return root_; } }
	public Transform Transform { get { return root_ ? root_.transform : null; } }
	/// <summary>The loaded model under the root; null until loaded.</summary>
	public GameObject RoleGameObject { get { return model_; } }
	public Animation Animation { get { return animation_; } }
	public bool Disposed { get { return disposed_; } }
	/// <summary>The model and all its parts are loaded.</summary>
	public bool IsLoadOver { get { return isLoadOver_; } }

	public string Name
	{
		get { return root_ ? root_.name : string.Empty; }
		set { if (root_) root_.name = value; }
	}

	/// <summary>Hidden to keep the number of shown roles within the budget.</summary>
	public bool optimized
	{
		get { return optimized_; }
		set { optimized_ = value; }
	}

	/// <summary>Shown: allowed by the settings and not hidden by the budget.</summary>
	public bool Active { get { return !disposed_ && isShow_ && !optimized_; } }

	/// <summary>Effects attached to the model.</summary>
	public IEnumerable<GameObject> EffectObjects { get { return effectObjects_; } }

	public ObjectModel LeftWeaponmod { get { return FindModel(1); } }
	public ObjectModel RightWeaponmod { get { return FindModel(2); } }

	ObjectModel FindModel(int mask)
	{
		ObjectModel m;
		return GameObjectAndModelInfoList.TryGetValue(mask, out m) ? m : null;
	}

	#region loading
	public virtual void LoadAsset()
	{
		if (xyAssetLoader_)
			xyAssetLoader_.LoadAsset(config_, AssetLoadOver, UpdateEquip, null, null);
	}

	/// <summary>Makes the model object from the shared role object of the config's model id.</summary>
	void CreateModel(RoleConfig config)
	{
		if (model_)
			UnityEngine.Object.Destroy(model_);
		GameObject prefab = ResourceManager.GetRoleObject(config.ApprId);
		model_ = prefab ? (GameObject)UnityEngine.Object.Instantiate(prefab) : new GameObject("model_" + config.ApprId);
		model_.transform.parent = root_.transform;
		model_.transform.localPosition = Vector3.zero;
		model_.transform.localEulerAngles = Vector3.zero;
		model_.transform.localScale = config.Scale;
		model_.layer = root_.layer;
	}

	/// <summary>The bare model is there: its animation component is taken (or added).</summary>
	public virtual void AssetLoadOver()
	{
		if (disposed_ || !model_)
			return;
		animation_ = model_.GetComponent<Animation>();
		if (!animation_)
			animation_ = model_.AddComponent<Animation>();
	}

	/// <summary>Builds the parts: the base look of the config.</summary>
	public virtual void UpdateEquip()
	{
		if (disposed_ || !model_)
			return;
		Dictionary<int, G9ZModel.Equip.ModelConfig> parts = new Dictionary<int, G9ZModel.Equip.ModelConfig>();
		foreach (string look in config_.BaseLook)
			AddModelConfig(ResourceManager.Get(look) as G9ZModel.Equip, ref parts);
		InitModelListAndLoad(parts);
	}

	/// <summary>Adds the parts of an equip asset; a later part takes the slot of an earlier one.</summary>
	public void AddModelConfig(G9ZModel.Equip equip, ref Dictionary<int, G9ZModel.Equip.ModelConfig> parts)
	{
		if (equip == null || equip.Models == null)
			return;
		if (parts == null)
			parts = new Dictionary<int, G9ZModel.Equip.ModelConfig>();
		foreach (G9ZModel.Equip.ModelConfig cfg in equip.Models)
		{
			if (cfg != null)
				parts[cfg.Mask] = cfg;
		}
	}

	/// <summary>
	/// Puts on exactly the given parts: parts that are gone or changed are taken off, new ones
	/// are made from their assets and hung on their bone. Then every part is loaded.
	/// </summary>
	public void InitModelListAndLoad(Dictionary<int, G9ZModel.Equip.ModelConfig> parts)
	{
		if (disposed_ || !model_)
			return;
		foreach (int slot in new List<int>(GameObjectAndModelInfoList.Keys))
		{
			G9ZModel.Equip.ModelConfig cfg;
			ObjectModel cur = GameObjectAndModelInfoList[slot];
			if (!parts.TryGetValue(slot, out cfg) || cur.ModelCfg != cfg)
			{
				cur.Delete();
				GameObjectAndModelInfoList.Remove(slot);
			}
		}
		foreach (KeyValuePair<int, G9ZModel.Equip.ModelConfig> kv in parts)
		{
			if (GameObjectAndModelInfoList.ContainsKey(kv.Key))
				continue;
			GameObject go = null;
			if (!string.IsNullOrEmpty(kv.Value.ModelAssetPath))
			{
				GameObject asset = ResourceManager.Get(kv.Value.ModelAssetPath) as GameObject;
				if (asset)
					go = (GameObject)UnityEngine.Object.Instantiate(asset);
			}
			if (!go)
				go = new GameObject("part_" + kv.Key);
			Transform parent = string.IsNullOrEmpty(kv.Value.BindBone) ? null : FindBonesWithName(kv.Value.BindBone);
			go.transform.parent = parent ? parent : model_.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localEulerAngles = Vector3.zero;
			go.transform.localScale = Vector3.one;
			go.layer = root_.layer;
			go.SetActive(Active);
			GameObjectAndModelInfoList[kv.Key] = new ObjectModel(kv.Value, go);
		}
		OnAllModelHaveLoaded();
	}

	/// <summary>The model and all its parts are in place.</summary>
	public virtual void OnAllModelHaveLoaded()
	{
		isLoadOver_ = true;
	}
	#endregion

	#region model
	/// <summary>The bone of that name under the model (the root when there is no model).</summary>
	public Transform FindBonesWithName(string name)
	{
		if (!model_ || string.IsNullOrEmpty(name))
			return null;
		return FindChild(model_.transform, name);
	}

	static Transform FindChild(Transform t, string name)
	{
		if (t.name == name)
			return t;
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform found = FindChild(t.GetChild(i), name);
			if (found)
				return found;
		}
		return null;
	}

	public bool HasAnimation(string name)
	{
		if (animation_ && animation_[name] != null)
			return true;
		if (config_ != null)
			foreach (AnimationConfig a in config_.Animations)
				if (a != null && a.Name == name)
					return true;
		return false;
	}

	/// <summary>Plays a clip, loading it first from the config when the model lacks it.</summary>
	public void PlayAni(string name)
	{
		if (!animation_)
			return;
		if (animation_[name] == null && config_ != null)
		{
			foreach (AnimationConfig a in config_.Animations)
			{
				if (a == null || a.Name != name)
					continue;
				AnimationClip clip = ResourceManager.Get(a.ClipPath) as AnimationClip;
				if (clip)
					animation_.AddClip(clip, name);
				break;
			}
		}
		if (animation_[name] != null)
			animation_.CrossFade(name);
	}

	/// <summary>Puts the whole object (root, model, parts) on a layer.</summary>
	public void Setlayer(int layer)
	{
		if (root_)
			SetLayer(root_.transform, layer);
	}

	static void SetLayer(Transform t, int layer)
	{
		t.gameObject.layer = layer;
		for (int i = 0; i < t.childCount; ++i)
			SetLayer(t.GetChild(i), layer);
	}

	/// <summary>Translucent (seen through what hides it) or the normal player shader, on every part.</summary>
	public void ChangePlayerShader(bool translucent)
	{
		foreach (ObjectModel m in GameObjectAndModelInfoList.Values)
		{
			if (!m || !m.GameObject || !m.GameObject.renderer)
				continue;
			Material mat = m.GameObject.renderer.sharedMaterial;
			if (mat == null)
				continue;
			mat.shader = Shader.Find(translucent ? "FX/Player_Translucent" : "FX/Player_Nomal");
		}
	}
	#endregion

	#region picking
	/// <summary>The layer the pick box is on.</summary>
	public virtual void ChangeRoleBoundLayer(int layer)
	{
		if (root_)
		{
			BoxCollider box = root_.GetComponent<BoxCollider>();
			if (box)
				box.gameObject.layer = layer;
		}
	}

	/// <summary>Whether the role can be picked.</summary>
	public virtual void EnableRoleBound(bool enabled)
	{
		if (root_)
		{
			BoxCollider box = root_.GetComponent<BoxCollider>();
			if (box)
				box.enabled = enabled;
		}
	}

	/// <summary>The role was picked.</summary>
	public virtual void OnSelect()
	{
	}
	#endregion

	public bool IsMainPlayer()
	{
		RoleObject ro = this as RoleObject;
		return ro != null && ro.cr != null && ro.cr.IsMainPlayer();
	}

	public void SendMessage(string methodName, object value, SendMessageOptions options)
	{
		if (root_)
			root_.SendMessage(methodName, value, options);
	}

	#region dispose
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	/// <summary>Destroys the parts, effects and root; the object reads as false afterwards.</summary>
	protected virtual void Dispose(bool isDisposing)
	{
		if (disposed_)
			return;
		disposed_ = true;
		foreach (ObjectModel m in GameObjectAndModelInfoList.Values)
			m.Delete();
		GameObjectAndModelInfoList.Clear();
		foreach (GameObject e in effectObjects_)
			if (e) UnityEngine.Object.Destroy(e);
		effectObjects_.Clear();
		if (root_)
			UnityEngine.Object.Destroy(root_);
		root_ = null;
		model_ = null;
		animation_ = null;
		isLoadOver_ = false;
	}

	public static implicit operator bool(BaseObject o)
	{
		return o != null && !o.disposed_ && o.root_;
	}
	#endregion
}
