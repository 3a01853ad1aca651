/*
 * Shows the crystal's health as a fraction and the player's war score, refreshing both on each
 * crystal-HP event.
 */
using ProtoBuf;
using UnityEngine;

public class MainFaceCountryWar : MonoBehaviour 
{
    public UILabel nameLabel;
    public UISlider hpBar;
    public UILabel scoreLabel;

    void Start()
    {
        nameLabel.text = ErrorCodes.GetText(ErrorCodes.COUNTRY_WAR_CRYSTAL_TITLE_LABEL);
        MainPlayer.OnEventCountryWarCrystalHP += UpdateInfo;
        // Setting both values to 1 makes the bar start full and gives the division below a nonzero
        // divisor until other code updates them.
        MainPlayer.Instance.country_war_crystal_hp = MainPlayer.Instance.country_war_max_crystal_hp = 1;
        UpdateInfo();
    }

    void OnDestroy()
    {
        MainPlayer.OnEventCountryWarCrystalHP -= UpdateInfo;
    }

    void UpdateInfo()
    {
        hpBar.sliderValue = (float)MainPlayer.Instance.country_war_crystal_hp / (float)MainPlayer.Instance.country_war_max_crystal_hp;
        scoreLabel.text = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_WAR_MY_SCORE, MainPlayer.Instance.country_war_my_score);
    }
}
