/*
 * Shows the number of pending rewards from MainPlayer.GetRewardCount on an icon and its highlight
 * effect. The display refreshes whenever the sign-in, offline experience or activity award events
 * fire while the icon is enabled. A click opens ActivitySignUI on a tab chosen from the player's
 * state. The public static instance_ lets SignOrLevelGiftItem request a refresh after a level gift
 * is claimed.
 */
using UnityEngine;

public class ClientReWardIcon : MonoBehaviour
{
    public   UILabel ReWardCountlabel;
    public   UIGrid  grid;
    public GameObject ActivitySignEffect;
    public static ClientReWardIcon instance_ = null;

    void Awake()
    {
        instance_ = this;
    }
    void OnDestroy()
    {
        instance_ = null;
    }

    void OnDetailUIAfterLoadLevel()
    {
        // The icon is active only in normal worlds. OnEnable runs this through Invoke, since the
        // engine refuses a deactivation while the object is being enabled.
        this.gameObject.SetActive(World.IsNormal());
        grid.Reposition();
		grid.repositionNow = true;
		
		if(this.gameObject.activeInHierarchy) 
		{
			PushActivitySign();
		}
    }
    void OnEnable()
    {
        // The count is refreshed at once and again after each subscribed event; OnDisable removes
        // the same three handlers.
        PushActivitySign();
        MainPlayer.SignInChangedEvent += SignInChanged;
        MainPlayer.OfflineExpDataEvent += OfflineExpData;
        MainPlayer.ActiveAwardResultEvent += OnActiveAwardResult;
        Invoke("OnDetailUIAfterLoadLevel", 0f);
    }

    void OnDisable()
    {
        MainPlayer.SignInChangedEvent -= SignInChanged;
        MainPlayer.OfflineExpDataEvent -= OfflineExpData;
        MainPlayer.ActiveAwardResultEvent -= OnActiveAwardResult;
    }

    void OnClick()
    {
        ActivitySignUI.OpenActiveSignUI(0);
        // When the effect is visible, the tab is chosen in this order: sign-in not done today
        // gives 0, pending rewards give 2, claimable level gifts give 1; with none of these the
        // effect is switched off.
        if (ActivitySignEffect.activeInHierarchy)
        {
            
            if (!MainPlayer.Instance.signIn_.isToday_)
            {
                ActivitySignUI.OpenActiveSignUI(0);
            }
            else if (MainPlayer.Instance.hasReward())
            {
                ActivitySignUI.OpenActiveSignUI(2);
            }
            else if (MainPlayer.Instance.GetLevelGiftCanRcvCount() > 0)
            {
                ActivitySignUI.OpenActiveSignUI(1);
            }
            else
            {
                ActivitySignEffect.SetActive(false);
            }
        }
    }

    public void PushActivitySign()
    {
        // A count of zero hides both the count badge and the effect, and any positive count shows
        // both.
        int count = MainPlayer.Instance.GetRewardCount();
        ReWardCountlabel.text = count.ToString();
        if (ReWardCountlabel.transform.parent)
        {
            ReWardCountlabel.transform.parent.gameObject.SetActive(count > 0);
        }
        ActivitySignEffect.SetActive(count > 0);
    }

    /// <summary>
    /// The event arguments are ignored; each handler just recounts.
    /// </summary>
    void SignInChanged(bool isday = false, int count = 0)
    {
        PushActivitySign();
    }

    public void OfflineExpData(bool isflag = false)
    {
        PushActivitySign();
    }

    public void OnActiveAwardResult()
    {
        PushActivitySign();
    }
}
