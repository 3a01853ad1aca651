/*
 * On each enable, shows the camp's war result from the stored war summary and the player's
 * official title.
 */
using UnityEngine;

public class PanelWarAward : MonoBehaviour
{
    public UILabel resultLabel;
    public UILabel officialLabel;

    void OnEnable()
    {
        //本阵营胜负
        switch (MainPlayer.Instance.warSummary.myWarResult)
        {
            // Each case formats the same result label with its own text; a value outside these
            // four cases leaves resultLabel as it was from the last enable.
            case CountryWarLogInfo.MyWarResult.None:
                resultLabel.text = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_WAR_RESULT_LABEL, ErrorCodes.GetText(ErrorCodes.NONE));
                break;
            case CountryWarLogInfo.MyWarResult.Win:
                resultLabel.text = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_WAR_RESULT_LABEL, ErrorCodes.GetText(ErrorCodes.COUNTRY_WAR_RESULT_WIN));
                break;
            case CountryWarLogInfo.MyWarResult.Draw:
                resultLabel.text = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_WAR_RESULT_LABEL, ErrorCodes.GetText(ErrorCodes.COUNTRY_WAR_RESULT_DRAW));
                break;
            case CountryWarLogInfo.MyWarResult.Lose:
                resultLabel.text = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_WAR_RESULT_LABEL, ErrorCodes.GetText(ErrorCodes.COUNTRY_WAR_RESULT_LOSE));
                break;
        }
        //本玩家官衔
        officialLabel.text = MiscCountryConfig.GetOfficialName(MainPlayer.Instance.official_position);
    }
}
