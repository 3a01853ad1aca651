/*
 * Shows a skill tooltip when a hotkey slot is clicked. On the first click it turns the object's
 * name into a slot position, fetches that slot's skill reference and caches it. It then looks up
 * the player's own copy of the skill, so the tip shows the player's current level.
 */
using UnityEngine;

public class HotkeyListItem : MonoBehaviour
{

    public UISprite Icon_;
    public UISprite FixIcon;
    public UISprite checkMark_;
    public UILabel levelLabel_;
    public UICheckbox checkBox_;

    public Camera camera_;

    private SkillReference skillref_;

    /// <summary>
    /// Returns i for a name equal to "skill0" through "skill8", and 0 for any other name.
    /// </summary>
    private int getPosbyName(string name)
    {
        int pos = 0;
        string findname;

        for (int i = 0; i < 9; i++)
        {
            findname = string.Format("skill{0}", i);
            if (string.Equals(name, findname))
            {
                pos = i;
                break;
            }
        }
        return pos;
    }
    void OnClick()
    {
        if ( skillref_ == null )
        {
            // The minus one maps "skill1" to position 0. Any name outside the nine patterns also
            // gives 0 from getPosbyName, so posid becomes -1.
            int posid = getPosbyName(this.name)-1;

        
            skillref_ = SkillHotKeywindow.getListSkillReference(posid);

       
        }

        // The lookup can fail; skillref_ then stays null and the lookup is tried again on the next
        // click.
        if (skillref_ == null)
            return; 

        ClientSkill skill = MainPlayer.Instance.SkillGetByRefid(skillref_.ID, false);
        if (skill != null)
        {
            SkillTipsUI.SetTips(this.transform, skill.reference, skill.level,camera_);
        }
    }
}
