using UnityEngine;

/// <summary>
/// The head of a team mate on the main screen (outside cities): the mate's occupation head, name,
/// level and HP bar; the head is greyed while the mate is off line.
/// </summary>
public class TeamHeadUI : MonoBehaviour
{
    public UISprite headIcon;
    public UILabel nameLabel;
    public UILabel levelLabel;
    public UISlider hpSlider;

    public void setDisplayInfo(TeamMember member)
    {
        if (member == null)
            return;
        if (headIcon != null)
        {
            headIcon.spriteName = ClientRole.HeadUIname(member.Occupation);
            headIcon.color = member.online ? Color.white : Color.gray;
        }
        if (nameLabel != null)
            nameLabel.text = member.Name;
        if (levelLabel != null)
            levelLabel.text = member.Level.ToString();
        if (hpSlider != null)
            hpSlider.sliderValue = member.MaxHp > 0 ? Mathf.Clamp01((float)member.Hp / member.MaxHp) : 0f;
    }
}
