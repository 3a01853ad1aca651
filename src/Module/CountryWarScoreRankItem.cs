/*
 * Fills one rank row. The rank is shown 1-based, so index 0 displays 1, and an empty group name is
 * replaced by the text for ErrorCodes.NONE.
 */
using UnityEngine;
namespace Module
{
    namespace UICtrl
    {
        public class CountryWarScoreRankItem : MonoBehaviour
        {
          public  UILabel rankLabel;
          public    UILabel groupLabel;
          public   UILabel nameLabel;
           public  UILabel scoreLabel;

            public void SetCountryWarRankInfo(int rank, CountryWarRankInfo info)
            {
                rankLabel.text = (rank + 1).ToString();
                groupLabel.text = string.IsNullOrEmpty(info.group_name) ? ErrorCodes.GetText(ErrorCodes.NONE) : info.group_name;
                nameLabel.text = info.player_name;
                scoreLabel.text = info.score.ToString();
            }

        }

    }
}
