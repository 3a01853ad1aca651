/*
 * Weekly sign-in window with one reward row per configured day from Global.config.sign_manager,
 * each marked received, claimable or locked. Row states come from the player's sign-in bitmask
 * when the window opens, and from MainPlayer.SignInChangedEvent after that; the event also
 * refreshes ActivitySignUI's counter. Rows are built once in Awake and kept in itemObjList_, so
 * later updates only reapply states. The sign button forwards to MainPlayer.OnSignInSet, and
 * disabling the window clears any open SignInTips popup.
 */
using UnityEngine;
using System.Collections;

public class SignInUI : MonoBehaviour 
{
    private const int                   A_WEEK_DAYS = 7;
    public enum ACTIVITYDAY
    {
        One,
        Two,
        Three,
        Four,
        Five,
        Six,
        Seven
    };
    public SignOrLevelGiftItem			itemObj_;
    public UIGrid                       itemGrid_;

    /// <summary>
    /// Holds the rows in day order, one for each day whose items are non-null.
    /// </summary>
    public ArrayList                    itemObjList_ = new ArrayList( A_WEEK_DAYS );

    void Awake()
    {
        InitList();
    }

    void OnEnable()
    {
        MainPlayer.SignInChangedEvent += OnSignInEvent;
        InitItem();
    }

    void OnDisable()
    {
        MainPlayer.SignInChangedEvent -= OnSignInEvent;
        SignInTips.ClearTips();
    }

    void Close()
    {
        this.gameObject.SetActive( false );
    }

    void InitList()
    {
        SignManager sign_mgr = Global.config.sign_manager;

        SignItemInfo[] signItems = null;
        for (int i = 0; i < A_WEEK_DAYS; ++i)
        {
            signItems = sign_mgr.sign_setting[i].items;

            if (signItems != null)
            {
                // Each row is cloned from the template under the same parent, copying its scale
                // and position; the grid then lays the rows out.
                SignOrLevelGiftItem stItem = (SignOrLevelGiftItem.Instantiate(itemObj_)) as SignOrLevelGiftItem;
                stItem.transform.parent = itemObj_.transform.parent;
                stItem.transform.localScale = itemObj_.transform.localScale;
                stItem.transform.localPosition = itemObj_.transform.localPosition;
                stItem.gameObject.SetActive(true);
                // Days 1 to 6 get a numbered label, and the seventh gets the continuous sign-in
                // gift label.
                if (i < A_WEEK_DAYS - 1)
                {
                    stItem.SetItem(string.Format(ErrorCodes.GetText(ErrorCodes.SIGN_IN_NUMBER_DAY), i + 1), signItems);
                }
                else
                {
                    stItem.SetItem(ErrorCodes.GetText(ErrorCodes.SIGN_IN_CONTINUE_GIFT), signItems);
                }
                itemObjList_.Add(stItem);
            }
        }

        itemGrid_.repositionNow = true;
    }

    /// <summary>
    /// Returns the localized numeral for 1 to 7, and null for any other value.
    /// </summary>
    string intToChinese(int day)
    {
        switch (day)
        {
            case 1:
                return ErrorCodes.GetText(ErrorCodes.ZH_NUMBER_1);
            case 2:
                return ErrorCodes.GetText(ErrorCodes.ZH_NUMBER_2);
            case 3:
                return ErrorCodes.GetText(ErrorCodes.ZH_NUMBER_3);
            case 4:
                return ErrorCodes.GetText(ErrorCodes.ZH_NUMBER_4);
            case 5:
                return ErrorCodes.GetText(ErrorCodes.ZH_NUMBER_5);
            case 6:
                return ErrorCodes.GetText(ErrorCodes.ZH_NUMBER_6);
            case 7:
                return ErrorCodes.GetText(ErrorCodes.ZH_NUMBER_7);
            default:
                return null;
        }
    }

    void InitItem()
    {
        // Bit 0 of signCount says whether today is signed, and the loop counts set bits among the
        // low seven. Example: signCount 6 (binary 110) gives isday false and count 2, which is
        // raised to 3, so row 2 becomes claimable. signCount 7 gives isday true and count 3, so
        // row 2 shows received.
        bool isday = (MainPlayer.Instance.signIn_.signCount & 1) != 0 ? true : false;

        int count = 0;
        int tests = 1;

        for (int i = 0;i < SignInUI.A_WEEK_DAYS; i++ )
        {
            if ((MainPlayer.Instance.signIn_.signCount & tests) != 0)
            {
                count++;
            }
            tests = tests << 1;
        }

        if (!isday)
        {
            count++;
        }
        
        setAllState( isday, count );
    }

    void OnSignInEvent( bool isday, int count )
    {
        setAllState( isday, count );
        ActivitySignUI.UpdateNumber();
    }

    void setAllState( bool isday, int count )
    {
        int i = 0;

        // select is the zero-based row for count. Rows before it show received, the row itself
        // shows received or claimable depending on isday, and later rows are locked. Positions
        // follow itemObjList_ order.
        int select = count - 1;

        foreach (SignOrLevelGiftItem item in itemObjList_)
        {
            if (i == select)
            {
                if (isday)
                {
                    item.SetStatus( SignOrLevelGiftItem.RECEIVED );
                }
                else
                {
                    item.SetStatus( SignOrLevelGiftItem.CAN_RECEIVE );
                }
            }
            else if (i < select)
            {
                item.SetStatus( SignOrLevelGiftItem.RECEIVED );
            }
            else
            {
                item.SetStatus( SignOrLevelGiftItem.CANT_RECEIVE );
            }
            i++;
        }

    }

	void OnBtSignIn()
	{
		MainPlayer.Instance.OnSignInSet();
	}

    void OnClear()
    {
        SignInTips.ClearTips();
    }

    void ShowGetThingPrompt(int day)
    {
        SignManager sign_mgr = Global.config.sign_manager;
        
        // Here day is one-based, unlike ShowSignInTips, and each reward item raises its own
        // prompt.
        SignItemInfo[] signItems = sign_mgr.sign_setting[day-1].items;

        foreach (SignItemInfo item in signItems)
        {
            ItemReference reference = Global.item_mgr.GetReference(item.id);
            GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_REWARD) + ": {0}", reference.Name));
        }
    }
    public static void ShowUI()
    {
        WindowControl.ShowWindowWithCheckCoExist(WindowID.ID_SIGNIN);
    }

}
