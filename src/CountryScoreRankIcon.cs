/*
 * Visible only in a country war world; a click opens CountryWarScoreRankUI.
 */
using UnityEngine;
using Module.UICtrl;

public class CountryScoreRankIcon : MonoBehaviour
{
	void Start()
	{
		this.gameObject.SetActive(World.IsCountryWar());
	}

    void OnClick()
    {
		CountryWarScoreRankUI.OpenUI();
    }
}
