/*
 * Visible only in a country war world; a click opens CountryWarDefenceUI.
 */
using UnityEngine;
using Module.UICtrl;

public class CountryDefenceIcon : MonoBehaviour
{
	void Start()
	{
		this.gameObject.SetActive(World.IsCountryWar());
	}

    void OnClick()
    {
		CountryWarDefenceUI.OpenUI();
    }
}
