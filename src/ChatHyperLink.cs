/*
 * Clickable item link in chat: it holds the item and player serial numbers and a tag, and setting
 * itemName only resizes the attached box collider to the name.
 */
using UnityEngine;
using System.Text;
/// <summary>
/// 超链接物品
/// </summary>
public class ChatHyperLink : MonoBehaviour
{
    private long item_sn_;
    private int playersn_;
    private int itemtag_;
    void Start()
    {

    }

    public long itemSn
    {
        get { return item_sn_; }
        set { item_sn_ = value; }
    }

    public int playerSn
    {
        get { return playersn_; }
        set { playersn_ = value; }
    }

    public int ItemTags
    {
        get
        {
            return itemtag_;
        }
        set
        {
            itemtag_ = value;
        }
    }

    public string itemName
    {
        set
        {
            SetBoxCollider(value);
        }
    }

    public void SetInformation(string p_itemName, int p_playerSn, long p_itemSn)
    {
        itemName = p_itemName;
        playerSn = p_playerSn;
        itemSn = p_itemSn;

    }

    private void SetBoxCollider(string text)
    {
        if (collider)
        {
            BoxCollider b = collider as BoxCollider;
            // Width comes from the byte count under the system default encoding, at 10 units per
            // byte; a 5-byte name gives size x 50 and centre x 50, so non-ASCII names can vary
            // with the code page.
            int count = Encoding.Default.GetByteCount(text);
            text = string.Format("[{0}]", text);
            b.size = new Vector3(count * 10, 22, -5);
            b.center = new Vector3(count * 10, -10, 0);
        }
    }
}
