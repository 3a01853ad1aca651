/*
 * Icon for pending compensation that opens GameCompensationUI on click. It starts shown only in a
 * city while MainPlayer.CompensateCache has entries. Show and Hide switch the inherited Target and
 * the nimbus mark together and ask the grid to re-lay its icons, and the static Instance exposes
 * the live icon.
 */
using UnityEngine;

public class CompensateIcon : RewardType,IUIEntry
{
    public GameObject   nimbusMark = null;
    public UIGrid       iconGrid = null;
    public UILabel      timesLabel = null;

    private static CompensateIcon instance_ = null;
    public static CompensateIcon Instance
    {
        get
        {
            return instance_;
        }
    }

    void Awake()
    {
        NameLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_COMPENSATE);

        instance_ = this;
        if (MainPlayer.Instance.CompensateCache.Count > 0 && World.IsCity())
            Show();
        else
            Hide();
    }

    void OnDestroy()
    {
        instance_ = null;
    }

    public int GetDefineID()
    {
        return 0;
    }

    public void Show()
    {
        Target.SetActive(true);
        nimbusMark.SetActive(true);
        if (null != iconGrid)
            iconGrid.repositionNow = true;
    }

    public void Hide()
    {
        Target.SetActive(false);
        nimbusMark.SetActive(false);
        if (null != iconGrid)
            iconGrid.repositionNow = true;
    }

    void OnClick()
    {
        GameCompensationUI.ShowUI();
    }

    public override bool ShowMark()
    {
        // Uses activeSelf, so the result ignores hidden parents; both objects must be on.
        return nimbusMark.activeSelf && Target.activeSelf;
    }
}
