/*
 * Keeps a static handle to the soul factory window, opens the window while asking for fresh player
 * data, and tells whether any temple still has a free extraction.
 */
using UnityEngine;

public class SoulFactoryUI : MonoBehaviour {
    public static SoulFactoryUI instance_;
    public SoulFactoryEffectUI Effect_;
    void Awake()
    {
        instance_ = this;
    }
	void OnDestroy () {
        instance_ = null;
    }
    void OnDisable()
    {
		// Closing the window ends the extract-soul guide action by setting it to -1, and also
		// hides the result panel.
		if (NoviceGuideUI.IsDoNoviceGuideAction ((int)NoviceGuideUI.NoviceAction.EndExtractSoul)) 
		{
			NoviceGuideUI.SetNoviceAction (-1);
		}
		Effect_.gameObject.SetActive(false);
    }
    public static GameObject OpenSoulFactoryUI()
    {
		MainPlayer.Instance.RequestPlayerMsg();
        return WindowControl.ShowWindowWithCheckCoExist((int)WindowManageFactoryUI.BenLunQiYing, true, true, true);
    }
    void Close()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Looks only at the first three temple configs and returns true as soon as one of them has
    /// free uses left beyond what the player has already used.
    /// </summary>
    public static bool HaveCanFreeExtractSoul()
    {
        for(int i = 0; i < 3; i++)
        {
            if(Global.config.soul_temple.Btn[i].FreeCount - MainPlayer.Instance.GetSoulTempleCount(i) > 0)
            {
                return true;
            }
        }
        return false;
    }
}
