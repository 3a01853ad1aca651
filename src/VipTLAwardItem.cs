/*
 * One row in the list of per-VIP-level rewards. SetItem fills the amount, description and item
 * slots from a config entry and records its VIP level, which every later status check and claim
 * uses. OnRcvGift checks bag space and asks MainPlayer to claim. The receipt event calls RcvdGift
 * on every row, and only the row whose level is now received hides itself and notifies its
 * ancestors. A static counter tracks how many rows are enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class VipTLAwardItem : MonoBehaviour 
{

    public UILabel awardDesc;
	public List<ThingItem> items;

    public GameObject canReceiveObj;
    public GameObject receivedObj;
    public UISprite spriteAmount;
    public UILabel lblAmount;
    ItemsConfig[] itemsConfigs;
    /// <summary>
    /// Stays -1 until SetItem runs, so an OnEnable before that queries level -1.
    /// </summary>
    int specifyVipLevel = -1;


	
    static int itemCount = 0;
    public static int GetItemCount() { return itemCount; }

    public void OnEnable()
    {
        ++itemCount;
        AwardStatus status = MainPlayer.Instance.GetVipTLAwardStatus(specifyVipLevel);
        SetAwardStatus(status);
    }

    public void OnDisable()
    {
        --itemCount;
    }

    void Awake()
    {
        MainPlayer.actionRcvVipUpTLAward += RcvdGift;
    }

    void OnDestroy()
    {
        MainPlayer.actionRcvVipUpTLAward -= RcvdGift;
    }

	 public void SetItem(TLVipLvUpConfig config)
	 {
        lblAmount.text = config.amount.ToString();
        specifyVipLevel = config.value;
        awardDesc.text = string.Format( ErrorCodes.GetText( ErrorCodes.VIP_LIMIT_GET), config.value.ToString());
        //get the item ref;
        itemsConfigs = config.award;
        // Fills at most as many slots as both lists allow; a config whose item reference is
        // missing leaves its slot unchanged.
        for (int i = 0; i < itemsConfigs.Length && i < items.Count; i++)
        {
            ItemReference itemRef = Global.item_mgr.GetReference(itemsConfigs[i].id);
            if (itemRef != null)
            {
                items[i].SetItemInfor(itemRef, itemsConfigs[i].count, true);
            }
		}

        //檢查獎勵是否已經被領取
        AwardStatus status = MainPlayer.Instance.GetVipTLAwardStatus(specifyVipLevel);
        SetAwardStatus(status);
	 }

    public void SetAwardStatus(AwardStatus status)
    {
        switch (status)
        {
            case AwardStatus.PREMISSION_NOT_OK:
                {
                    canReceiveObj.SetActive(false);
                    receivedObj.SetActive(false);
                    break;
                }
            case AwardStatus.CAN_RECEIVE :
                {
                    canReceiveObj.SetActive(true);
                    receivedObj.SetActive(false);
                    break;
                }
            case AwardStatus.RECEIVED :
                {
                    canReceiveObj.SetActive(false);
                    receivedObj.SetActive(true);
                    // Deactivating the row runs OnDisable, so a received row drops out of the
                    // enabled count.
                    this.gameObject.SetActive(false);
                    break;
                }
        }
    }

    //領取獎勵
    public void OnRcvGift() 
    {

        List<ItemCheck> lstItem = new List<ItemCheck>();
        // Checks space for every configured award, including any beyond the visible slots;
        // itemsConfigs is null until SetItem runs.
        for (int i = 0; i < itemsConfigs.Length; i++)
        {
            ItemCheck ic;
            ic = new ItemCheck();
            ic.itemRef = itemsConfigs[i].id;
            ic.itemCnt = itemsConfigs[i].count;
            lstItem.Add(ic);
        }

        if (!MainPlayer.Instance.HasEmptyPosInBag(lstItem))
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.COMMON_NOT_ENOUGH_BAG_SPACE, false, 0, 40, 1.5f);
            return;
        }
        MainPlayer.Instance.RcvVipTLAward(specifyVipLevel);	
	}

    //獎勵已經被領取
    public void RcvdGift()
    {
        if (MainPlayer.Instance.IsRcvdVipTLAward(specifyVipLevel))
        {
            SetAwardStatus(AwardStatus.RECEIVED);
            // DontRequireReceiver avoids an error when no ancestor has OnReceivedAward.
            SendMessageUpwards("OnReceivedAward", SendMessageOptions.DontRequireReceiver);
        }
    }
		
}
