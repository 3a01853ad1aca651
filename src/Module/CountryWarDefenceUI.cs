/*
 * Window listing country-war defences in two fixed lists, one for the player's camp and one for
 * all others. It requests defence data on Start and on every later enable, and fills the rows when
 * MainPlayer raises the defence event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Module
{
    namespace UICtrl
    {
        public class CountryWarDefenceUI : MonoBehaviour
        {
            /// <summary>
            /// Set in Start, so the first OnEnable, which runs before Start, does not send a
            /// request alongside Start's.
            /// </summary>
            bool _started;

            public List<CountryWarDefenceItem> myItemList = new List<CountryWarDefenceItem>();
            public List<CountryWarDefenceItem> enemyItemList = new List<CountryWarDefenceItem>();
            void Awake()
            {
                MainPlayer.OnEventCountryWarDefence += UpdateInfo;
            }
            void Start()
            {
                _started = true;
                MainPlayer.Instance.RequestCountryWarDefence();
            }
            void OnDestroy()
            {
                MainPlayer.OnEventCountryWarDefence -= UpdateInfo;
            }
            void OnEnable()
            {
                if (_started)
                    MainPlayer.Instance.RequestCountryWarDefence();
            }

            void UpdateInfo()
            {
                int myIndex = 0;
                int enemyIndex = 0;
                // Entries are split by camp in enumeration order, and each list's index counts
                // only its own entries.
                foreach (CountryWarDefenceInfo info in MainPlayer.Instance.GetCountryWarDefenceEnumerator())
                {
                    if (info.camp == MainPlayer.Instance.Camp)
                    {
                        // Entries beyond the prepared rows are skipped. Rows not reached keep
                        // their earlier values and stay visible.
                        if (myIndex < myItemList.Count)
                        {
                            myItemList[myIndex].SetCountryWarDefenceInfo(info);
                        }
                        myIndex++;
                    }
                    else
                    {
                        if (enemyIndex < enemyItemList.Count)
                        {
                            enemyItemList[enemyIndex].SetCountryWarDefenceInfo(info);
                        }
                        enemyIndex++;
                    }
                }
            }

            void Close()
            {
                gameObject.SetActive(false);
            }

            public static void OpenUI()
            {
                WindowControl.ShowWindowWithCheckCoExist((int)EWindow.WINDOW_COUNTRY_WAR_DEFENCE);
            }
        }
    }
}
