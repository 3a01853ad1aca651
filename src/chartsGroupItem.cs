/*
 * Fills one group ranking row from a GroupRankInfo, giving every label the same colour.
 */
using UnityEngine;

public class chartsGroupItem : MonoBehaviour
{
    public UILabel chart;
    public UILabel groupname_;
    public UILabel level_;
    public UILabel leader;
    public UILabel fightvalue;
    public UISprite camp;
    public UILabel campname;
    public bool active_=true;

    /// <summary>
    /// The player's own group uses color_1; otherwise an i below 7 uses color_Chart, and the rest
    /// use color_4. The rank text is i + 4, so i = 0 shows 4. Camp 100 shows the camp name label
    /// and hides the camp sprite.
    /// </summary>
    public void SetChart(GroupRankInfo info,int i)
    {
        Color tmpcolor=UIManager.color_4; 
        if(info.sn==MainPlayer.Instance.Sn)
            tmpcolor = UIManager.color_1;
        else if(i<7)
            tmpcolor = UIManager.color_Chart;

        chart.text = (i+4).ToString();
        chart.color = tmpcolor;

        groupname_.text = info.name;
        groupname_.color = tmpcolor;
        level_.text = info.level.ToString();
        level_.color = tmpcolor;
        leader.text = info.leader_name;
        leader.color = tmpcolor;
        fightvalue.text = info.fight_value.ToString();
        fightvalue.color = tmpcolor;
        campname.enabled = info.camp == 100;
        campname.color = tmpcolor;

        camp.spriteName = ClientRole.CampUIname(info.camp);
        camp.enabled =! campname.enabled;
    }
}
