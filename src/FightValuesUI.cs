/*
 * Shows the player's combat value and a 3D copy of the main player wearing their equipment, placed
 * under ModelParent. OnEnable builds the model, starts an async load of the background texture,
 * fills the value label and subscribes to combat-attribute and equipment changes. OnDisable
 * disposes the model and removes both subscriptions, so the two must stay paired. The remaining
 * methods hide this window or open other feature windows.
 */
using System;
using UnityEngine;

public class FightValuesUI : MonoBehaviour
{
    public UILabel FightValue;
    public UITexture Bk_;
    public GameObject ModelParent;
    static public void OpenFightValuesUI()
    {
        WindowControl.ShowWindowWithCheckCoExistDelay((int)WindowID.WindowID_FightValues, true, true, true);
    }
    private RoleObject ro_;
    /// <summary>
    /// Rebuilds only when ro_ is missing or has not finished loading; a half-loaded model is
    /// disposed first. Each non-null equip slot of the main player is cloned into a fresh
    /// ClientRole, and null slots stay empty.
    /// </summary>
    void CreatePetModel()
    {
        if (!(bool)ro_ || !ro_.IsLoadOver)
        {
            if ((bool)ro_)
            {
                ro_.Dispose();
                ro_ = null;
            }

            ClientRole cr = new ClientRole((int)GameObjectType.Role);
            for (int i = 0; i < MainPlayer.Instance.Equip.Length; i++)
            {
                if (MainPlayer.Instance.Equip[i] != null)
                    cr.Equip[i] = ClientItem.Clone(MainPlayer.Instance.Equip[i]);
            }
            cr.Occupation = MainPlayer.Instance.Occupation;
            cr.Apprid = cr.GetDefaultAppid();
            ro_ = RoleObject.CreateGameObject(cr, true);
            ro_.Setlayer(11);
            // Parented before the local transform values are set, so scale 1, no rotation and
            // origin are relative to ModelParent.
            ro_.Transform.parent = ModelParent.transform;
            ro_.Transform.localScale = Vector3.one;
            ro_.Transform.localEulerAngles = Vector3.zero;
            ro_.Transform.localPosition = new Vector3(0, 0, 0);
        }
    }

    void OnEnable()
    {
        CreatePetModel();
        // Bk_ stays hidden until OnhalfheadLoad assigns the texture, which avoids drawing it with
        // no texture.
        Bk_.enabled = false;
        XYSingleAssetLoader.AsyncLoad("res/gui/bj_zhandouli.tex", OnhalfheadLoad, this.gameObject, false);

        // Called once directly so the label is filled before any change event arrives; the
        // defaults on its parameters allow the bare call.
        OnRolePropertyChanged();
        MainPlayer.Instance.RegBasePropertyHandler(OnRolePropertyChanged, (int)RoleAttributeType.ATTR_COMBAT);
        MainPlayer.EquipPropertyChanged += OnEquipChanged;
    }

    void OnDisable()
    {
        if ((bool)ro_)
        {
            ro_.Dispose();
            ro_ = null;
        }
        MainPlayer.Instance.UnregBasePropertyHandler(OnRolePropertyChanged, (int)RoleAttributeType.ATTR_COMBAT);
        MainPlayer.EquipPropertyChanged -= OnEquipChanged;
    }
    void OnDestroy()
    {
        if ((bool)ro_)
        {
            ro_.Dispose();
            ro_ = null;
        }
    }
    /// <summary>
    /// Context is the window's gameObject; if it was destroyed before the load finished, the
    /// callback returns without touching Bk_. The uvRect of 0,0,1,1 shows the whole texture.
    /// </summary>
    void OnhalfheadLoad(object context, UnityEngine.Object res)
    {
        GameObject go = context as GameObject;
        if (!(bool)go)
            return;
        Bk_.enabled = true;
        Bk_.mainTexture = res as Texture;
        Bk_.uvRect = new UnityEngine.Rect(0, 0, 1, 1);
    }


    /// <summary>
    /// A non-null item whose reference has an empty Resource changes nothing, so the old item stays
    /// on the model; a null item clears the slot. SyncEquipEvent runs after the slot is written so
    /// the model sees the new value.
    /// </summary>
    void OnEquipChanged(int index, ClientItem equip)
    {
        if ((bool)ro_)
        {
            if (equip != null && !string.IsNullOrEmpty(equip.reference.Resource))
            {
                ro_.cr.Equip[index] = ClientItem.Clone(equip);
                ro_.cr.SyncEquipEvent(index);
            }
            else if (equip == null)
            {
                ro_.cr.Equip[index] = null;
                ro_.cr.SyncEquipEvent(index);
            }
            
        }
    }

    void OnRolePropertyChanged(ClientRole sender = null, int type = 0, object oldValue = null)
    {
        // The label gets "Y" before each digit: a value of 305 gives "Y3Y0Y5", and 0 gives "Y0".
        string fv = MainPlayer.Instance.FightValue.ToString();
        FightValue.text = string.Empty;
        for (int i = 0; i < fv.Length; i++)
        {
            FightValue.text += string.Format("Y{0}",fv[i]);
        }
    }

    void OpenEquipUI()//打开装备总览界面
    {
        EquipEnchanceMainUI.OpenEquipEnchance();
    }

    void OpenPetUI()
    {
        PetUI.OpenPetUI();
    }

    void OpenSkyBookUI()
    {
        SealedBookUI.ShowUI();
    }
    void OpenSoulUI()
    {
        SoulUI.OpenSoulUI();
    }
    void OpenStarUI()
    {
        AstrologyUI.ShowUI();
    }
    void OpenWingUI()
    {
        WingUI.OpenWingUI();
    }
    void OpenMagicWeapon()
    {
        MagicWeaponView.OpenInfoView();
    }
    /// <summary>
    /// Hiding the object triggers OnDisable, which disposes the model and unsubscribes.
    /// </summary>
    public void Close()
    {
        gameObject.SetActive(false);
    }
}
