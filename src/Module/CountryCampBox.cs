/*
 * Draws one camp's badge for the war summary: a word sprite per camp, a colour sprite that is
 * replaced by one common sprite on a draw, and win, lose and draw markers once the war has ended.
 * SetCamp reads result and phase from MainPlayer.Instance.warSummary, so the summary must be set
 * before the call.
 */
using UnityEngine;
namespace Module
{
  namespace UICtrl
  {
    public class  CountryCampBox : MonoBehaviour
    {
        public UISprite colorSprite;
        public UISprite wordSprite;

        public GameObject win;
        public GameObject lose;
        public GameObject draw;

        void Start()
        {

        }

        public void SetCamp(int camp)
        {
            // Camp values outside the three listed leave the word sprite unchanged.
            switch (camp)
            {
                case (int)PlayerMode.CAMP.SHU:
                    wordSprite.spriteName = "guojia_shu";
                    break;
                case (int)PlayerMode.CAMP.WEI:
                    wordSprite.spriteName = "guojia_wei";
                    break;
                case (int)PlayerMode.CAMP.WU:
                    wordSprite.spriteName = "guojia_wu";
                    break;
            }

            // A drawn result overrides the per-camp colour sprite with one common sprite.
            if (MainPlayer.Instance.warSummary.warResult == CountryWarLogInfo.WarResult.Draw)
            {
                colorSprite.spriteName = "bg_pingpu_hui";
            }
            else
            {
                switch (camp)
                {
                    case (int)PlayerMode.CAMP.SHU:
                        colorSprite.spriteName = "bg_pingpu_lv";
                        break;
                    case (int)PlayerMode.CAMP.WEI:
                        colorSprite.spriteName = "bg_pingpu_huang";
                        break;
                    case (int)PlayerMode.CAMP.WU:
                        colorSprite.spriteName = "bg_pingpu_hong";
                        break;
                }
            }

            switch (MainPlayer.Instance.warSummary.warState)
            {
                case CountryWarLogInfo.WarState.WarPre:
                case CountryWarLogInfo.WarState.Waring:
                    // Before and during the war, no result markers show.
                    win.SetActive(false);
                    lose.SetActive(false);
                    draw.SetActive(false);
                    break;
                case CountryWarLogInfo.WarState.WarEnd:
                    switch (MainPlayer.Instance.warSummary.warResult)
                    {
                        case CountryWarLogInfo.WarResult.Draw:
                            draw.SetActive(true);
                            win.SetActive(false);
                            lose.SetActive(false);
                            break;
                        // When Camp1 wins, this box shows win if its camp equals warSummary.camp1
                        // and lose otherwise; with camp1 WEI, a WU box shows lose.
                        case CountryWarLogInfo.WarResult.Camp1:
                            win.SetActive(camp == MainPlayer.Instance.warSummary.camp1);
                            lose.SetActive(!(camp == MainPlayer.Instance.warSummary.camp1));
                            draw.SetActive(false);
                            break;
                        case CountryWarLogInfo.WarResult.Camp2:
                            win.SetActive(camp == MainPlayer.Instance.warSummary.camp2);
                            lose.SetActive(!(camp == MainPlayer.Instance.warSummary.camp2));
                            draw.SetActive(false);
                            break;
                    }
                    break;

            }
            

        }
    }
  }
}
