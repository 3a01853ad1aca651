/*
 * A single popup that lists one day's sign-in rewards near a screen point. It hides itself 20
 * seconds after the last ShowSignInTips call, or on ClearTips. Awake sets the static instance_ and
 * Start hides the object, so callers reach the hidden popup only through the static methods.
 */
using UnityEngine;

public class SignInTips : MonoBehaviour 
{
    public UILabel			contentLabel_;

    public Camera           camera_;

    private const int       DELAY_TIME = 20;

    private float           startTime_ = 0.0f;

    private static SignInTips instance_ = null;

    void Awake()
    {
        instance_ = this;
    }

    void Start()
    {
        this.gameObject.SetActive( false );
    }

    public static void ShowSignInTips( Vector3 inputPos, int day )
    {
        if( SignInTips.instance_ != null )
        {
            string sContent = string.Empty;

            SignManager sign_mgr = Global.config.sign_manager;
            // day is a zero-based index into sign_setting; each reward adds one line of name, x
            // and count, such as "Potionx5".
            SignItemInfo[] signItems = sign_mgr.sign_setting[day].items;

            foreach (SignItemInfo item in signItems)
            {
                ItemReference reference = Global.item_mgr.GetReference(item.id);
                sContent += string.Format("{0}x{1}\n", reference.Name, item.count);
            }

            SignInTips.instance_.contentLabel_.text = sContent;
            // The timer restarts on every call, so repeated calls keep the tip up.
            SignInTips.instance_.startTime_ = Time.time;

            if( false == SignInTips.instance_.gameObject.activeInHierarchy )
            {
                SignInTips.instance_.gameObject.SetActive( true );
            }

            Vector3 popTipsPos = inputPos;
            // Shifts the anchor 90 pixels right and 100 down in screen space, converts it to world
            // space, and then forces the local z to -5 after placement.
            popTipsPos.x    += 90;
            popTipsPos.y    -= 100;

            popTipsPos = SignInTips.instance_.camera_.ScreenToWorldPoint( popTipsPos );

            SignInTips.instance_.transform.position = popTipsPos;

            popTipsPos = SignInTips.instance_.transform.localPosition;
            popTipsPos.z    = -5;

            SignInTips.instance_.transform.localPosition = popTipsPos;
        }
    }

    public static void ClearTips()
    {
        if( instance_ != null )
        {
            if( instance_.gameObject.activeInHierarchy )
            {
                instance_.gameObject.SetActive( false );
            }
        }
    }

    void Update()
    {
        if( instance_.gameObject.activeInHierarchy )
        {
            // DELAY_TIME is compared with Time.time, so it counts seconds.
            if( Time.time - startTime_ >= DELAY_TIME )
            {
                ClearTips();
            }
        }
    }
}
