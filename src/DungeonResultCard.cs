/*
 * Shows one reward card either face down or as an item icon with its name in the item's quality
 * colour.
 */
using UnityEngine;

public class DungeonResultCard : MonoBehaviour 
{
	public GameObject ItemInfoObject;
	public UIBagItem ItemInfo;
	public UILabel ItemName;
	public GameObject UnkownObject;
	public void SetUnkownState()
	{
		ItemInfoObject.SetActive(false);
		UnkownObject.SetActive(true);
	}

	public void SetItemInfo(int itemRefid,int count)
	{
		ItemReference itemreference = Global.item_mgr.GetReference (itemRefid);
		// An unknown item id leaves the card face down.
		if (itemreference == null)
			return;
		UnkownObject.SetActive(false);
		ItemInfo.SetItemInfo(itemreference,count,(short)0,true,true);
		ItemName.text = itemreference.Name;
		ItemName.color = ItemReference.GetColorByQuality(itemreference.Quality);
		ItemInfoObject.SetActive(true);
	}
}
