/*
 * Offline experience window with one SignOffLineItem per tier: index 0 is the normal claim, and 1
 * and 2 are the gold-priced claims. InitExp computes base experience from the player's level and
 * AvailHours and shows each tier's multiplied amount. A claim stores the tier's doubleRate and
 * asyncFlag; gold tiers first ask for confirmation and check the balance, then the request goes to
 * MainPlayer.OnOfflineExpExchange. The exchange result locks the buttons and reports the gain in
 * chat, and the offline data event reports it again and recomputes.
 */
using UnityEngine;

public class SignOffLine : MonoBehaviour 
{
    public SignOffLineItem[] offlineExpItem_;
    public UILabel       	 descrLabel_;

    private int              offlineExp;
    private int              offlineHours;
    private int              doubleRate = 0;

    //对界面是否已有操作进行标识  0：表示普通领取  1：表示第二档领取  2：表示第三档领取
    private int asyncFlag = -1;

	void Start () 
    {
        InitExp();
    }

    void InitExp()
    {
        offlineHours = MainPlayer.Instance.offline_data.AvailHours;
        descrLabel_.text = string.Format(ErrorCodes.GetText(ErrorCodes.ACTIVE_OFFLINE_WARRNING), offlineHours);

        // levelList is indexed by Level - 1. Example: ExpPerHour 200 and 5 hours give 1000, and a
        // tier with DoubleRate 15000 shows 1500.
        if (Global.config.offlineExp_config.levelList[MainPlayer.Instance.Level - 1] != null)
        {
            offlineExp = Global.config.offlineExp_config.levelList[MainPlayer.Instance.Level - 1].ExpPerHour * offlineHours;

            foreach( SignOffLineItem item in offlineExpItem_ )
            {
                item.SetOffilineItemInfo(offlineExp, Global.config.offlineExp_config.consume[item.rateIndex_].DoubleRate / 10000.0f);

                // With less than one available hour, every button is disabled and hidden.
                if (offlineHours < 1)
                {
                    item.button_.isEnabled = false;
                    item.SetItemButtonState();
                }
            }
        }
    }

    void OnEnable()
    {
        MainPlayer.OfflineExpExchangedEvent += OnOfflineExpChange;
        MainPlayer.OfflineExpDataEvent += OnOfflineData;
        // Reset on each open, so a result that arrives before any click passes -1 to
        // setButtonState.
        asyncFlag = -1;
    }

    void OnDisable()
    {
        MainPlayer.OfflineExpExchangedEvent -= OnOfflineExpChange;
        MainPlayer.OfflineExpDataEvent -= OnOfflineData;
    }

    void OnNormalGotExp()
    {
        // The normal claim has no confirmation and no gold check.
        doubleRate = offlineExpItem_[0].doubleRate;
        MainPlayer.Instance.OnOfflineExpExchange( doubleRate );
        asyncFlag = 0;
    }

    void OnGetByGold()
    {
        if (offlineExpItem_[1] != null)
        {
            doubleRate = offlineExpItem_[1].doubleRate;
            CommonMsgBoxUI.CreateCommonMsgBox(OnHandlePay, ErrorCodes.GetText(ErrorCodes.COMMON_PROMPT), string.Format(ErrorCodes.GetText(ErrorCodes.ACTIVE_OFFLINE_MORE_EXP), offlineExpItem_[1].needGold), ErrorCodes.GetText(ErrorCodes.COMMON_OK), ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL));
        }
        // asyncFlag is set as soon as the box opens, before the player confirms.
        asyncFlag = 1;
    }

    void OnHandlePay( CommonMsgBoxUI.CommonMsg om )
    {
        if (om.ct_ == CommonMsgBoxUI.ClickType.First)
        {
            // Only the box's first button goes ahead; if gold is short, the recharge prompt is
            // shown and nothing is sent.
            if (!MainPlayer.Instance.AmountIsEnough(offlineExpItem_[1].needGold))
            {
                GameMessgeUI.ShowAskRecharge();
                return;
            }

            MainPlayer.Instance.OnOfflineExpExchange(doubleRate);
        }
    }

    void OnGetByMuchGold()
    {
        if (offlineExpItem_[2] != null)
        {
            doubleRate = offlineExpItem_[2].doubleRate;
            CommonMsgBoxUI.CreateCommonMsgBox(OnHandlePayMore, ErrorCodes.GetText(ErrorCodes.COMMON_PROMPT), string.Format(ErrorCodes.GetText(ErrorCodes.ACTIVE_OFFLINE_DOUBLE_EXP), offlineExpItem_[2].needGold), ErrorCodes.GetText(ErrorCodes.COMMON_OK), ErrorCodes.GetText(ErrorCodes.COMMON_CANCEL));
        }
        asyncFlag = 2;
    }

    void OnHandlePayMore( CommonMsgBoxUI.CommonMsg om )
    {
        if (om.ct_ == CommonMsgBoxUI.ClickType.First)
        {
            if (!MainPlayer.Instance.AmountIsEnough(offlineExpItem_[2].needGold))
            {
                GameMessgeUI.ShowAskRecharge();
                return;
            }

            MainPlayer.Instance.OnOfflineExpExchange(doubleRate);
        }
    }

    void OnOfflineExpChange(bool isflag)
    {
        if (isflag)
        {
            setButtonState(asyncFlag);
            // The gain uses the stored doubleRate: a base of 1000 at rate 20000 reports 2000.
            Chat.AddChatSystemMsg( string.Format( ErrorCodes.GetText( ErrorCodes.ACTIVE_OFFLINE_GET_SUCCESS ),  offlineExp * (doubleRate / 10000.0f ) ) );
        }
    }

    void OnOfflineData(bool isflag)
    {
        Chat.AddChatSystemMsg(string.Format(ErrorCodes.GetText(ErrorCodes.ACTIVE_OFFLINE_GET_SUCCESS), offlineExp * (doubleRate / 10000.0f)));

        InitExp();

        ActivitySignUI.UpdateNumber();
    }

    void setButtonState( int index )
    {
        SignOffLineItem item = null;

        // Every button is disabled. The claimed tier gets the got label and the open gem, and the
        // others get the closed gem; when index is not -1, every button is also hidden.
        for( int i = 0; i < offlineExpItem_.Length; i++ )
        {
            item = offlineExpItem_[i];

            if( index == i )
            {
                item.button_.isEnabled = false;
                item.buttonLabel_.text = ErrorCodes.GetText( ErrorCodes.ACTIVE_OFFLINE_GOT );
                item.SetGemState( true );

                
            }
            else
            {
                item.button_.isEnabled = false;
                item.SetGemState( false );
            }
            if (index != -1)
            {
                item.SetItemButtonState();
            }
        }
    }
}
