/*
 * Fills the storehouse slots from the player's storehouse entries in enumeration order, at Start
 * and whenever UpdateStore is called.
 */
using System.Collections.Generic;
using UnityEngine;

//仙录
public class SkyStoreHouse : MonoBehaviour
{
	//item list
	public List<SealedBookItem> storeItemList;
	#region
	void Start()
	{
		UpdateStore();
	}
	public void UpdateStore()
	{
		int i = 0;
		// Entry n goes into slot n. Slots past the last entry keep whatever they showed before.
		foreach (ClientSkyBookWithIndex skyBookWith in MainPlayer.Instance.GetSkyBookStoreHouseEnumerator())
		{
			SealedBookItem item = storeItemList[i];
			i++;
			item.SetInfo(skyBookWith);
		}
	}
	public SealedBookItem GetItemByIndex(int index)
	{
		return storeItemList[index];
	}
	#endregion
}
