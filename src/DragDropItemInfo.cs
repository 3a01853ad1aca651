/*
 * GetInstance lazily creates one shared record, so every drop overwrites the same object and every
 * holder sees the latest values.
 */
using UnityEngine;

public class DragDropItemInfo
{
	public DragDropItemType	drapItemType;
	public int				drapItemIndex;
	public DragDropItemType	dropItemType;
	public int				dropItemIndex;
	static private DragDropItemInfo _dragDropItemInfo;
	static public DragDropItemInfo GetInstance()
	{
		if(_dragDropItemInfo == null)
		{
			_dragDropItemInfo = new DragDropItemInfo();
		}
		return _dragDropItemInfo;
	}
	
}
