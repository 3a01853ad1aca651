/*
 * Country window with tabbed pages. The page shown is chosen by a static defaultTab, which OpenUI
 * sets before showing the window and OnEnable applies. A static _instance, set in Awake, lets
 * CloseUI hide the window from anywhere.
 */
using UnityEngine;
namespace Module
{
    namespace UICtrl
    {
        public class CountryUI : MonoBehaviour
        {
            public const string TAB_OFFICER = "officer";
            public const string TAB_SPECIAL = "special";
            public const string TAB_ELECTION = "election";
            public const string TAB_CAMP_BATTLE_STATE = "campBattleState";

            public TabButtonGroup tabGroup;

            public PanelVote panelVote;

            /// <summary>
            /// Static, so the value survives between openings; OnEnable reapplies it each time the
            /// window becomes active.
            /// </summary>
            static string defaultTab = TAB_OFFICER;

            static CountryUI _instance = null;

            public static void CloseUI()
            {
                if (null != _instance)
                    _instance.Close();
            }

            void Awake()
            {
                _instance = this;
            }

            public void Close()
            {
                gameObject.SetActive(false);
            }

            void OnEnable()
            {
                tabGroup.selectedTabName = defaultTab;
            }

            void OnDisable()
            {
                // The vote panel is hidden whenever the window goes inactive.
                panelVote.HidePanel();
            }

            void OnAfterSelectedCheckBox(UITabCheckbox checkBox)
            {
            }

            void GlodVoteClick()
            {
                panelVote.ShowPanel();
            }

            public static GameObject OpenUI(string tabName = null)
            {
                // Null or empty tab names fall back to the officer tab.
                if (string.IsNullOrEmpty(tabName))
                    tabName = TAB_OFFICER;
                defaultTab = tabName;
                return WindowControl.ShowWindowWithCheckCoExist((int)EWindow.WINDOW_COUNTRY);
            }
        }
    }
}
