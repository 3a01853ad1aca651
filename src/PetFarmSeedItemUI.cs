/*
 * Seed entry in the pet farm list: InitSeed binds a crop config and sets its icon and quality
 * colour, and checking the entry reports that seed to PetUI.
 */
using UnityEngine;

public class PetFarmSeedItemUI : MonoBehaviour {
	
	public UISprite Icon_;
	public UISprite quality_;
	private CropsConfig cp_;
	public bool Active_ = false;
    public UICheckbox check;
	
	public void InitSeed(CropsConfig cp)
	{
		cp_ = cp;
		Icon_.spriteName = cp_.icon;
		quality_.color = ItemReference.GetColorByQuality(cp.quality);
	}

	public void OnActivate(bool isactive)
	{
		// Ignored when unchecked, when there is no PetUI instance, or before InitSeed has run.
		if(  isactive && PetUI.Instance_ && cp_ != null)
		{
				PetUI.Instance_.UpdateCurrentSeed( cp_);
		}
	}
}
