/*
 * Shows the sign-in icon with a mark that is lit until today's sign-in is done. Start reads
 * isToday_ for the initial state, and SignInChangedEvent keeps it current. The IUIEntry members
 * return 0 and do nothing.
 */
using UnityEngine;

public class SignInIcon : RewardType, IUIEntry
{
	public GameObject nimbusMark;

	public UIGrid iconGrid;

	void Awake()
	{
        NameLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_SIGN_IN);
		MainPlayer.SignInChangedEvent += SignInChanged;
	}

	void OnDestroy()
	{
		MainPlayer.SignInChangedEvent -= SignInChanged;
	}

    #region IUIEntry 成员

    public int GetDefineID()
    {
        return 0;
    }

    static public void Initialize()
    {
    }
    #endregion

    void Start()
	{
		if (!MainPlayer.Instance.signIn_.isToday_)
			ShowNimbus();
		else
			HideNimbus();
	}


    // -------- UI Event -------------
	public void OnClick()
	{
		SignInUI.ShowUI();
	}

	// - Net Event -
	void SignInChanged(bool isday = false, int count = 0)
	{
		// isday true means today is signed, so the mark goes off; count is ignored.
		if (!isday) ShowNimbus(); else HideNimbus();
	}

    public void Show()
	{
		Target.SetActive(true);
		ShowNimbus();
		if (null != iconGrid)
			iconGrid.repositionNow = true;
	}

    public void Hide()
	{
		Target.SetActive(false);
		// Hiding also clears the mark so ShowMark stays false.
		HideNimbus();
		if (null != iconGrid)
			iconGrid.repositionNow = true;
	}

	void ShowNimbus()
	{
		nimbusMark.SetActive(true);
	}

	void HideNimbus()
	{
		nimbusMark.SetActive(false);
	}

    public override bool ShowMark()
    {
        return nimbusMark.activeSelf && Target.activeSelf;
    }
}
