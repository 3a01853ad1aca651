/*
 * Fills ten button labels with localized text from ErrorCodes.GetText once, in Awake. Each label
 * field must be assigned. An unassigned one throws in Awake, and the labels after it in this order
 * stay unset.
 */
using UnityEngine;

/// <summary>
///  UI图标与文本分离
/// </summary>
public class UIgridFirstIcon : MonoBehaviour
{
    public UILabel exitDungeonLabel;
    public UILabel hotActivtyLabel;
    public UILabel rewardLabel;
    public UILabel soulfactoryLabel;
    public UILabel btnFightRankLabel;
    public UILabel mysteryShopBtn;
    public UILabel contestFixturesLabel;
    public UILabel countryDefenceLabel;
    public UILabel countryScoreRankLabel;
    public UILabel IbVipScaleLabel;

    void Awake()
    {
        exitDungeonLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_EXIT_DUNGEON);
        hotActivtyLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_HOT_ACTIVTY);
        rewardLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_REWARD);
        soulfactoryLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_SOUL_FACTORY);
        btnFightRankLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_BTN_FIGHT_RANK);
        mysteryShopBtn.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_MYSTERY_SHOP_BTN);
        contestFixturesLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_CONTEST_FIXTURES);
        countryDefenceLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_COUNTRY_DEFENCE);
        countryScoreRankLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_COUNTRY_SCORE_RANK);
        IbVipScaleLabel.text = ErrorCodes.GetText(ErrorCodes.ICON_NAME_IB_VIP_SCALE_RANK);
    }
}
