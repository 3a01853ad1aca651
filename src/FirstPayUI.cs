/*
 * Shows the first-recharge reward window: a head picture loaded asynchronously, reward slots
 * filled from the first-pay award config, and one button that either opens recharging or claims
 * the award. Awake subscribes to the player's active-enter-count event and sets the layout by
 * edition type. Start begins the texture load and fills the slots, and OnEnable refreshes the
 * button each time the window appears. OnDestroy sets the Disposed flag, which the load callback
 * checks, and removes the event handler.
 */
using UnityEngine;
using System.Collections.Generic;

public class FirstPayUI : MonoBehaviour
{
    #region 外部初始化数据
	
    public UITexture headTexture;						//充值条头像
    public UIImageButton button;						//按钮控件
    public UILabel buttonLabel;							//按钮
    public UILabel label3;								//label 控件 3
    public UILabel label4;								//label控件 4
    public UISprite sprite4;							//sprite 精灵控件
	
	#endregion
	
    #region 初始化字段
    /// <summary>
    /// Set only in OnDestroy; OnHeadLoad checks it because the asynchronous load can finish after
    /// this object is gone.
    /// </summary>
    private bool  Disposed = false;						//是否已销毁
    /// <summary>
    /// Slot components assigned in the scene; ShowItems fills only as many as both this list and
    /// the award config allow.
    /// </summary>
    public List<FirstPayItem> items = new List<FirstPayItem>();						//充值条的list
    #endregion
	
    /// <summary>
    /// The head texture stays hidden until OnHeadLoad gives it a texture. Edition type 2 shows the
    /// sprite instead of label4 and moves label3 to x 229; other editions show label4 and hide the
    /// sprite.
    /// </summary>
    void Awake()
    {
        // 注册玩家事件
        MainPlayer.OnEvent_ActiveEnterCount += OnEventActiveEnterCount;
        // 隐藏玩家头像项
        headTexture.gameObject.SetActive(false);
        if (Global.edition_type == 2)
        {
            sprite4.spriteName = "shouchongzi";		//使用首充子 资源名字
            sprite4.gameObject.SetActive(true);		//激活平台对应的控件的活动状态
            label4.gameObject.SetActive(false);		
            Vector3 v = label3.transform.localPosition;
            v.x = 229f;
            label3.transform.localPosition = v;
        }
        else
        {
            sprite4.gameObject.SetActive(false);
            label4.gameObject.SetActive(true);
        }
    }
    void Start()
    {
        XYSingleAssetLoader.AsyncLoad("res/gui/icon_shouchongmeinv.tex", OnHeadLoad, null, true);	//附加资源 加载头像
        ShowItems();
    }

    void OnDestroy()
    {
        Disposed = true;	//销毁
        // 注销玩家事件
        MainPlayer.OnEvent_ActiveEnterCount -= OnEventActiveEnterCount;
    }
    /// <summary>
    /// Reacts only to the first-pay award type with a positive enter count; it marks the award as
    /// taken and disables the button so it cannot be claimed again.
    /// </summary>
    private void OnEventActiveEnterCount(int type, int count)
    {
        if (type == ActiveType.ActiveType_FirstPayAward && MainPlayer.Instance.GetActEnterCount(ActiveType.ActiveType_FirstPayAward) > 0)
        {
            MainPlayer.Instance.firstPayAward = true;
            button.isEnabled = false;
        }
    }
    private void OnHeadLoad(object context, UnityEngine.Object res)
    {
        if (Disposed)
        {
            return;
        }
        Texture texture = res as Texture;
        headTexture.mainTexture = texture;
        headTexture.gameObject.SetActive(true);
    }
    void OnEnable()
    {
        UpdateButton();
    }

    private void ShowItems()
    {
        ItemsConfig[] awards = Global.config.pay.first_pay_award;
        if (awards != null)
        {
            // Uses the smaller length, e.g. 5 awards and 4 slots fill slots 0 to 3, so neither
            // collection is indexed past its end.
            int i = (awards.Length <= items.Count) ? awards.Length : items.Count;
            for (int index = 0; index < i; ++index)
            {
                FirstPayItem item = items[index];
                ItemsConfig award = awards[index];
                ItemReference reference = Global.item_mgr.GetReference(award.id);
                // Awards whose id has no item reference are skipped, and that slot keeps its
                // previous content.
                if (reference != null)
                {
                    item.SetCount(award.count);
                    item.SetRef(reference);
                }
            }
        }
    }

    /// <summary>
    /// With any accumulated payment the button claims the award and is enabled only while
    /// firstPayAward is false; otherwise it shows the pay text and its enabled state is left as it
    /// was.
    /// </summary>
    private void UpdateButton()
    {
        if (MainPlayer.Instance.AccumulatePay > 0)
        {
            buttonLabel.text = ErrorCodes.GetText(ErrorCodes.COMMON_GET_AWARD);
            button.isEnabled = !MainPlayer.Instance.firstPayAward;
        }
        else
        {
            buttonLabel.text = ErrorCodes.GetText(ErrorCodes.COMMON_PAY_MONEY);
        }
    }

    /// <summary>
    /// Uses the same AccumulatePay test as UpdateButton, so the click matches the label shown.
    /// </summary>
    private void PayButtonClick()
    {
        if (MainPlayer.Instance.AccumulatePay > 0)
        {
            ReqAward();
        }
        else
        {
            RechargeView.OpenRechargeView();
        }
    }

    private void Close()
    {
        gameObject.SetActive(false);
    }

    public static void ShowUI()
    {
        WindowControl.ShowWindowWithCheckCoExist(WindowID.WindowID_FirstPayUI, true, true, true);
    }

    /// <summary>
    /// The using block disposes the packet after Send returns; the button is disabled later by
    /// OnEventActiveEnterCount, not here.
    /// </summary>
    private void ReqAward()
    {
        using (MsgPacket.FirstPayMsg msg = new MsgPacket.FirstPayMsg())
        {
            msg.Send();
        }
    }
    
}
