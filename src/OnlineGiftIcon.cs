/*
 * Shows the online gift entry icon with a countdown taken from the player's gift cooldown and
 * refreshed about once a second in Update. At zero the label switches to the claimable text, the
 * highlight mark appears and the funnel sprite hides. Clicking opens the gift window. Visibility
 * follows whether the gift sequence has ended, and is set once in Start and then on each
 * gift-count event.
 */
using UnityEngine;
public class OnlineGiftIcon : MonoBehaviour
{
	public UILabel NameLabel;
	public GameObject nimbusMark;
	public UILabel cdLabel;
	public UISprite funnelSprite;

	private float interval = 0;
    private bool mStart = false;

    
    void Awake()
    {
        NameLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_ONLINE_GIFT);

        // Subscribes only while gifts remain, but OnDestroy removes the handler either way;
        // removing a handler that was never added does nothing in C#.
        if (!ActivityData.Instance.IsEndOnlineGift())
        {
            ActivityData.OnEventOlineGiftCountChanged += OnEventOlineGiftCountChanged;
        }
    }

    void OnDestroy()
    {
        ActivityData.OnEventOlineGiftCountChanged -= OnEventOlineGiftCountChanged;
    }

    void Start()
    {
        // start第一次刷新下状态
        gameObject.SetActive(!ActivityData.Instance.IsEndOnlineGift() && World.IsCity());
    }

    void OnEventOlineGiftCountChanged()
    {
        gameObject.SetActive(!ActivityData.Instance.IsEndOnlineGift());
    }
    
	void Update()
	{
		float realTime = Time.realtimeSinceStartup;
		// 每秒
		if (realTime - interval >= 1.0f)
		{
			interval = realTime;
			UpdateCD();
		}
	}

	private int GetCD()
	{
		int cdRemain = 0;

		var cd = MainPlayer.Instance.CDGetOnlineGift();
		if (cd != null)
		{
			// Integer division truncates, so 2999 becomes 2 and 999 becomes 0, and 0 already
			// counts as claimable in UpdateCD.
			cdRemain = cd.remain / 1000; 
		}
		else
		{
			Debug.Log("在线送礼 CDObject=null");
		}
		return cdRemain;
	}

	private void UpdateCD()
	{
		int cdRemain = GetCD();
		string strTime = GameTimer.GetTimeString(cdRemain);
		if (cdRemain > 0)
		{
			cdLabel.text = strTime;
            HideNimbus();
		}
		else
		{
			cdLabel.text = ErrorCodes.GetText(ErrorCodes.ONLINE_GIFT_CAN_AWARD);
            ShowNimbus();
		}
		funnelSprite.gameObject.SetActive((cdRemain > 0));
        
	}


	private void OnClick()
	{
		OnlineGiftUI.ShowUI();
	}

    void ShowNimbus()
    {
        nimbusMark.SetActive(true);
    }

    void HideNimbus()
    {
        nimbusMark.SetActive(false);
    }
}
