/*
 * Acts as a drop target. When an object carrying NDragDropItem is released onto it, the surface
 * fills the shared NDragDropItemInfo record. The record gets the item's type and index as the drag
 * source and this surface's type and index as the drop place. The record is then sent to target
 * under functionName.
 */
using UnityEngine;

public class NDragDropSurface : MonoBehaviour
{
    public bool rotatePlacedObject = false;
    public int index;
    public GameObject target;
    public NDragDropItemType itemType = NDragDropItemType.SkillListItem;
    public string functionName = "OnDrop";

    /// <summary>
    /// Nothing is sent when the dropped object lacks NDragDropItem or no target is set. The info
    /// object is the same shared instance on every drop, so receivers should copy what they need
    /// before the next drop.
    /// </summary>
    void OnDrop(GameObject go)
    {
        NDragDropItem item = go.GetComponent<NDragDropItem>();
        if (item != null && null != target)
        {
            NDragDropItemInfo info = NDragDropItemInfo.GetInstance();
            info.drapItemType = item.itemType;
            info.drapItemIndex = item.index;
            info.dropItemType = itemType;
            info.dropItemIndex = index;
            target.SendMessage(functionName, info, SendMessageOptions.DontRequireReceiver);
        }
    }
}
