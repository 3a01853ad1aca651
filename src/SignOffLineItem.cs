/*
 * One offline experience tier whose rate and gold cost are read in Start from
 * offlineExp_config.consume[rateIndex_]. doubleRate is kept in ten-thousandths, so 10000 is a
 * factor of 1.0 and DoubleRates turns 15000 into 1.5. SignOffLine reads doubleRate and needGold
 * and calls the setters that update the labels and the button.
 */
using UnityEngine;

public class SignOffLineItem : MonoBehaviour 
{
    public UILabel          titleLabel_;
    public UILabel          expLabel_;
    public UILabel          goldLabel_;
    public UILabel          buttonLabel_;
    public UIImageButton    button_;

    public UISprite         gemBox_;
    public UISprite         openGem_;

    public int              rateIndex_;

    public int              doubleRate
    {
        get;
        set;
    }

    public int              needGold
    {
        get;
        set;
    }


	// Use this for initialization
    void Start()
    {
        doubleRate = Global.config.offlineExp_config.consume[rateIndex_].DoubleRate;
        needGold = Global.config.offlineExp_config.consume[rateIndex_].Consumes;

        // A rate of exactly 10000 keeps the title from the prefab; any other rate formats the
        // title with DoubleRates.
        if( doubleRate != 10000 )
        {
            titleLabel_.text = string.Format( ErrorCodes.GetText( ErrorCodes.ACTIVE_OFFLINE_DOUBLES_EXP ), DoubleRates );
        }

        if( goldLabel_ != null )
        {
            goldLabel_.text = needGold.ToString();
        }

    }

    public void SetGemState( bool isgot )
    {
        if( isgot )
        {
            gemBox_.gameObject.SetActive( false );
            openGem_.gameObject.SetActive( true );
        }
        else
        {
            gemBox_.gameObject.SetActive( true );
            openGem_.gameObject.SetActive( false );
        }
    }

    public void SetItemButtonState()
    {
        // Hides the button's object; nothing here shows it again.
        if (button_.gameObject.activeInHierarchy)
        {
            button_.gameObject.SetActive(false);
        }
    }

    void OnButtonClick()
    {
    }

    public void SetOffilineItemInfo( int normalExp, float doubleRate )
    {
        // The cast truncates, so 1001 at 1.5 shows 1501.
        expLabel_.text = string.Format( ErrorCodes.GetText( ErrorCodes.COMMON_EXP ) + ":{0}", (int)(normalExp * doubleRate) );
    }

    public float DoubleRates
    {
        get
        {
            return doubleRate / 10000.0f;
        }
    }
}
