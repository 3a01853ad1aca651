/*
 * Country-war status panel showing the two camps of the current war summary, a countdown, and
 * enter and award buttons whose state depends on the war phase. Awake subscribes to the
 * war-summary event and requests a summary. OnEnable requests again at most once per 10 seconds
 * through OperateCD. Update runs its body at most once per second and reads
 * MainPlayer.Instance.warSummary directly, so button state follows the latest summary rather than
 * the event.
 */
using UnityEngine;
namespace Module
{
    namespace UICtrl
    {
        public class CampBattleStateView: MonoBehaviour
        {
            public PanelWarLog panelWarLog;
            public PanelWarRule panelWarRule;
            public PanelWarAward panelWarAward;

            public GameObject warCDGObj;
            public UILabel warCDLabel;

            public UIImageButton awardBtn;
            public UIImageButton enterBtn;

            public CountryCampBox campBox1;
            public CountryCampBox campBox2;
            public GameObject ContainerObj;
            bool _awaked;
            void Awake()
            {
                 _awaked = true;
                 MainPlayer.OnEventWarSummary += OnEventWarSummary;
                 // Registers for the daily country-quest reward attribute. OnDestroy unregisters
                 // with the same handler and attribute id.
                 MainPlayer.Instance.RegBasePropertyHandler(OnBasePropertyChanged, new int[]{(int)RoleAttribute.RA_TODAY_QUEST_COUNTRY_REWARD});
                 MainPlayer.Instance.RequestWarSummary(); 
             }
             void Start()
            {
            }
            void OnDestroy()
            {
                MainPlayer.OnEventWarSummary -= OnEventWarSummary;
                MainPlayer.Instance.UnregBasePropertyHandler(OnBasePropertyChanged, new int[] { (int)RoleAttribute.RA_TODAY_QUEST_COUNTRY_REWARD });
            }

            void OnEnable()
            {
                // Both buttons start disabled on each enable. Update turns them on once it reads a
                // summary in the right phase.
                awardBtn.isEnabled = false;
                enterBtn.isEnabled = false;
                if (_awaked && OperateCD.IsOperate("CampBattleStateView", 10000f))
                {
                    MainPlayer.Instance.RequestWarSummary();
                }
            }
            void OnDisable()
            {
                
            }

            void OnBasePropertyChanged(ClientRole role, int type, object value)
            {
                switch (type)
                {
                    case (int)RoleAttribute.RA_TODAY_QUEST_COUNTRY_REWARD:  //每日国家任务完成标识
                        break;
                }
             }
            void OnEventWarSummary()
            {
                campBox1.SetCamp(MainPlayer.Instance.warSummary.camp1);
                campBox2.SetCamp(MainPlayer.Instance.warSummary.camp2);
            }
             void Update()
            {
                // Throttles the body to once per 1000 ms under this key.
                if (!OperateCD.IsOperate("CampBattleStateView_Update", 1000f)) return;

                string timeStr = string.Empty;

                // With no summary yet only the countdown is hidden, and the buttons keep the
                // disabled state set in OnEnable.
                if (MainPlayer.Instance.warSummary == null)
                {
                    warCDGObj.SetActive(false);
                    return;
                }
                // The camp container is hidden after the war ends and shown in the preparation and
                // fighting phases.
                if (MainPlayer.Instance.warSummary.warState == CountryWarLogInfo.WarState.WarEnd)
                {
                    ContainerObj.SetActive(false);
                }
                else
                {
                    ContainerObj.SetActive(true);
                }
                timeStr = XYTime.GetCountDownHourStr(MainPlayer.Instance.warSummary.cd);

                switch (MainPlayer.Instance.warSummary.warState)
                {
                    case CountryWarLogInfo.WarState.WarPre:
                        warCDLabel.text = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_WARPRE_CD, timeStr);
                        warCDGObj.SetActive(true);
                        enterBtn.isEnabled = false;
                        awardBtn.isEnabled = false;
                        break;
                    case CountryWarLogInfo.WarState.Waring:
                        warCDLabel.text = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_WARING_CD, timeStr);
                        warCDGObj.SetActive(true);
                        // Entry is allowed only while fighting, and only when World.IsCity()
                        // holds.
                        enterBtn.isEnabled = World.IsCity();
                        awardBtn.isEnabled = false;
                        break;
                    case CountryWarLogInfo.WarState.WarEnd:
                        warCDGObj.SetActive(false);
                        enterBtn.isEnabled = false;

                        // After the war, the award button follows the summary's hasCountryWarAward
                        // flag.
                        awardBtn.isEnabled = MainPlayer.Instance.warSummary.hasCountryWarAward;
                        break;
                }
            }

            void BtnBattleLogClick()
            {
                panelWarLog.gameObject.SetActive(true);
               
            }

            void BtnBattleRuleClick()
            {
                panelWarRule.gameObject.SetActive(true);
            }

            void BtnBattleRewardClick()
            {
                panelWarAward.gameObject.SetActive(true);
            }
             void BtnBattleEnterClick()
            {
                MainPlayer.Instance.RequestEnterWar();
            }
        }
    }
}
