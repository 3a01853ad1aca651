/*
 * Icon that appears when a country quest is published. It hides when the published quest is
 * accepted with server result 0, cancelled or submitted, when its publish cooldown runs out, or
 * when the task window closes. It listens to static MainPlayer and CountryTaskUI events, and each
 * subscription made in Awake is removed in OnDestroy. Clicking opens the task window.
 */
using UnityEngine;
namespace Module
{
    namespace UICtrl
    {
        public class CountryTaskIcon : MonoBehaviour
        {
            private float lastTime = 0f;

            private bool IsUpDate = false;
            void Awake()
            {
                MainPlayer.OnEventCountryPublishQuest += OnEventRecCountryTask;
                MainPlayer.OnQuestAcceptEvent += OnAccpect;
                MainPlayer.OnQuestCancelEvent += OnCancel;
                MainPlayer.OnQuestSubmitEvent += OnQuestSubmit;
                CountryTaskUI.OnEventCloseUI += OnEventCountryTaskUIClose;
                // Hides itself after subscribing. The handlers stay attached while the icon is
                // inactive, so a publish event can show it again.
                this.gameObject.SetActive(false);
            }

            void OnDestroy()
            {
                MainPlayer.OnEventCountryPublishQuest -= OnEventRecCountryTask;
                MainPlayer.OnQuestAcceptEvent -= OnAccpect;
                MainPlayer.OnQuestCancelEvent -= OnCancel;
                MainPlayer.OnQuestSubmitEvent -= OnQuestSubmit;
                CountryTaskUI.OnEventCloseUI -= OnEventCountryTaskUIClose;
            }

            void OnDisable()
            {
                // Clearing the flag stops the cooldown check until the next publish event turns it
                // back on.
                IsUpDate = false;
            }

            void OnEventCountryTaskUIClose()
            {
                this.gameObject.SetActive(false);
            }

            void OnEventRecCountryTask()
            {
                this.gameObject.SetActive(true);
                IsUpDate = true;
            }

            void OnQuestSubmit(object sender, MainPlayer.QuestEventArgs args)
            {
                // Only events for the currently published quest id affect the icon.
                if (args != null && MainPlayer.Instance.PublishedQuestID == args.QuestId)
                    this.gameObject.SetActive(false);
            }


            void OnAccpect(object sender, MainPlayer.QuestEventArgs args)
            {
                if (args != null && MainPlayer.Instance.PublishedQuestID == args.QuestId)
                {
                    // Acceptance hides the icon only when the server result is 0; any other result
                    // leaves it visible.
                    if (args.ServerResult == 0)
                        this.gameObject.SetActive(false);
                }
            }

            void OnCancel(object sender, MainPlayer.QuestEventArgs args)
            {
                if (args != null && MainPlayer.Instance.PublishedQuestID == args.QuestId)
                    this.gameObject.SetActive(false);
            }

            void OnClick()
            {
                CountryTaskUI.OpenUI();
            }

            void Update()
            {
                if (IsUpDate)
                {
                    // Returns while less than one second of real time has passed since lastTime,
                    // and moves lastTime forward on that path.
                    if ((Time.realtimeSinceStartup - lastTime) < 1f)
                    {
                        lastTime = Time.realtimeSinceStartup;
                        return;
                    }

                    // Once the publish cooldown reaches zero, the icon hides and a prompt is
                    // shown. Hiding also clears IsUpDate through OnDisable, so the prompt appears
                    // once per publish.
                    if (MainPlayer.Instance.PublishQuestCD <= 0)
                    {
                        this.gameObject.SetActive(false);
                        GameMessgeUI.ShowGamePromptInfo(ErrorCodes.GetText(ErrorCodes.COUNTRY_TASK_NO_COMPLETE_PROMPT), GameMessgeUI.EnumGamePromptType.EnumGamePromptType_NONE, 1f);
                    }
                }
            }
        }
    }
}
