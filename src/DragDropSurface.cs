/*
 * Drop target: when a DragDropItem lands on it while SealedBookUI exists, it fills the shared
 * DragDropItemInfo with the dragged item's type and index plus its own, then hands that to
 * SealedBookUI.OnDrop.
 */
using UnityEngine;

public class DragDropSurface : MonoBehaviour
{
	public bool rotatePlacedObject = false;
	public DragDropItemType itemType;

	public int index;

	void OnDrop (GameObject go)
	{
		DragDropItem drapDropItem = go.GetComponent<DragDropItem>();
		if(drapDropItem!=null && null!=SealedBookUI.instance)
		{
			DragDropItemInfo dragDropItemInfo	= DragDropItemInfo.GetInstance();
			dragDropItemInfo.drapItemType	= drapDropItem.itemType;
			dragDropItemInfo.drapItemIndex	= drapDropItem.index;
			dragDropItemInfo.dropItemType	= itemType;
			dragDropItemInfo.dropItemIndex	= index;
			SealedBookUI.instance.OnDrop(dragDropItemInfo);
		}
	}
}
