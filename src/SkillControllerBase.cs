/*
 * Base MonoBehaviour for a role's skill handling. Awake finds the RoleObject for its GameObject,
 * removes itself if there is none, and subscribes to the role's cast-skill, open-box and
 * break-trap events. Clear drops those subscriptions. Subclasses override the virtual handlers and
 * use CheckCombo and GetComboAction to step through combos.
 */
using UnityEngine;

public class SkillControllerBase : MonoBehaviour {
    protected RoleObject roleObject_ = null;

    /// <summary>
    /// Lets Clear run only once, so an explicit Clear followed by OnDestroy does not unsubscribe
    /// twice.
    /// </summary>
    private bool isClear = false;
    private uint combo_index_ = 0; // 连击index

    private int last_skill_id = 0; // 上一个使用的技能id
    /// <summary>
    /// Starts at the time the component is constructed.
    /// </summary>
    private int last_time_ = GameTimer.mtime; // 上一个技能的时间，用于判断连击，只在CheckCombo使用

    protected virtual void Awake() {
        roleObject_ = RoleObject.GetRO(gameObject.GetInstanceID());
        if (!roleObject_) {
            Destroy(this);
            return;
        }

        var cr = roleObject_.cr;
        cr.OnEventCastSkill += OnEventCastSkill;
        cr.OnEventOpenBox += OnOpenBox;
        cr.OnEventBreakTrap += OnBreakTrap;
    }

    void OnDestroy() {
        LOG.Trace("SkillControllerBase OnDestroy");
        Clear();
    }

    public virtual void Clear() {
        if (!roleObject_ || roleObject_.cr == null || isClear) {
            return;
        }

        var cr = roleObject_.cr;
        cr.OnEventCastSkill -= OnEventCastSkill;
        cr.OnEventOpenBox -= OnOpenBox;
        cr.OnEventBreakTrap -= OnBreakTrap;

        roleObject_ = null;
        isClear = true;
    }

    void OnEventCastSkill(System.IntPtr ptr) {
        OnCastSkill(ptr);
    }

    void OnEventOpenBox(System.IntPtr ptr) {
        OnOpenBox(ptr);
    }

    protected virtual void OnCastSkill(System.IntPtr ptr) {
        LOG.Debug("SkillControllerBase OnCastSkill");
    }

    protected virtual void OnOpenBox(System.IntPtr ptr)
    {
        LOG.Debug("SkillControllerBase OnOpenBox");
    }

    protected virtual void OnBreakTrap(System.IntPtr ptr)
    {
    }

    public virtual void ResetCombo() {
        combo_index_ = 0;
    }

    /// <summary>
    /// Switching skills stores the new id, resets the combo and returns false. For the same skill
    /// with time_out set, a gap of 1200 or more since the last stamp resets the combo, and the
    /// stamp is refreshed either way. Example: last 5000, now 6300 resets.
    /// </summary>
    protected virtual bool CheckCombo(ClientRole cr, int skill_id, int target, bool time_out) {
        if (cr == null) {
            return false;
        }

        // 切换技能了，重置。
        if (last_skill_id != skill_id) {
            last_skill_id = skill_id;
            ResetCombo();
            return false;
        }

        // 连击time_out索引
        if (time_out) {
            if (GameTimer.mtime >= last_time_ + 1200) {
                ResetCombo();
            }
            last_time_ = GameTimer.mtime;
        }

        return true;
    }

    /// <summary>
    /// For "attack__3", pos is 6 and max_index is 3, so successive calls give "attack_1",
    /// "attack_2", "attack_3" and then "attack_1" again. A suffix that is not an integer makes
    /// int.Parse throw.
    /// </summary>
    protected virtual string GetComboAction(ClientRole cr, string action) {
        if (cr == null) {
            return action;
        }

        int pos = action.IndexOf("__");
        if (pos == -1) {
            return action;
        }

        // 获取连击
        int max_index = int.Parse(action.Substring(pos + 2));
        string curr_action = action.Substring(0, pos + 1) + (combo_index_ % max_index + 1);

        // 移动到下一个连击
        ++combo_index_;
        return curr_action;
    }

}
