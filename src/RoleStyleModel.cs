/*
 * Shows a 3D preview of a role under this transform, chosen by occupation from a RoleStyle.
 * CreateModel builds a ClientRole with the default Apprid, disposes any previous model, then
 * parents and resets the new one. Update keeps the "stand1" animation looping.
 */
using UnityEngine;

public class RoleStyleModel : MonoBehaviour {
    private RoleObject ro_;
    private RoleStyle roleStyle = null;
    void Start() {
        // Builds the model if a style was set before Start; with none set, CreateModel returns at
        // once.
        CreateModel();
    }

    void OnDestroy() {
        Dispose();
    }

    void Update() {
        if(!ro_) return;
        // When "stand1" exists but has stopped, playback restarts by cross-fading into it.
        if (ro_.Animation && ro_.Animation["stand1"] && !ro_.Animation["stand1"].enabled) {
            ro_.Animation.Stop();
            ro_.Animation.CrossFade("stand1");
        }
    }

    private void CreateModel() {
        if(roleStyle == null) return;
        ClientRole role = new ClientRole(0);
        role.Occupation = roleStyle.Occupation;
        role.Apprid = role.GetDefaultAppid();
        if (ro_) {
            ro_.Dispose();
            ro_ = null;
        }
        ro_ = RoleObject.CreateGameObject(role, true);
        if (ro_ != null) {
            ro_.Transform.parent = transform;
            ro_.Transform.localScale = Vector3.one;
            ro_.Transform.localEulerAngles = Vector3.zero;
            ro_.Transform.localPosition = new Vector3(0, 0, 0);

            ro_.Setlayer(11);
        } else {
            Debug.Log ("未找到对应的模型外观 Apprid=" + role.Apprid);
        }
    }

    /// <summary>
    /// Null clears the preview. Setting a style while a model exists disposes the old model and
    /// creates a new one.
    /// </summary>
    public void SetRoleStyle(RoleStyle roleStyle) {
        this.roleStyle = roleStyle;
        if(roleStyle != null) {
            CreateModel();
        }else {
            Dispose();
        }
    }

    public void Dispose()
    {
        // Also clears roleStyle, so a later CreateModel call does nothing until a new style is
        // set.
        roleStyle = null;
        if (ro_)
        {
            ro_.Dispose();
            ro_ = null;
        }
    }

    public void SetKingCandidate(KingCandidate kc) {
        // The same candidate (equal player_sn) does not rebuild the model.
        if(roleStyle != null && roleStyle.player_sn == kc.player_sn) return;
        roleStyle = new RoleStyle(kc);
        CreateModel();
    }
}
public class RoleStyle
{
    public int player_sn;
    public int Occupation;

    public RoleStyle(KingCandidate kc) {
        Occupation = kc.occupation;
        player_sn = kc.player_sn;
    }
}
