/*
 * Dialog showing the currently published country quest: its description, its first completion
 * clause, and whichever of the experience, money and reputation rewards are above zero. Accepting
 * sends a quest-accept request for that quest id and closes the dialog. Every close raises the
 * static OnEventCloseUI, which CountryTaskIcon uses to hide itself.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace Module
{
    namespace UICtrl
    {
        public class   CountryTaskUI : MonoBehaviour
            {



                /// <summary>
                /// Static, so listeners stay attached across window instances and must unsubscribe
                /// themselves.
                /// </summary>
                public static event System.Action OnEventCloseUI;



                public UILabel descLabel;
                public UILabel targetLabel;

                public List<UILabel> awardList = new List<UILabel>();


                void OnEnable()
                {
                    //任务的内容显示
                    QuestReference publishQuest = Global.quest_mgr.GetReference(MainPlayer.Instance.PublishedQuestID);
                    //描述
                    if (publishQuest != null)
                    {
                        descLabel.text = publishQuest.TaskDesc;
                        List<string> completeDesxClauses = publishQuest.GetCompleteDesc(publishQuest);
                        // Only the first completion clause is shown; if there is none, the target
                        // label keeps its old text.
                        if (completeDesxClauses != null && completeDesxClauses.Count > 0)
                        {
                            targetLabel.text = completeDesxClauses[0];
                        }

                        //任务奖励
                        string awardExp = string.Format(ErrorCodes.GetText(ErrorCodes.COUNTRY_TASK_AWARD_EXP), publishQuest.AwardExp);
                        string awardMoney = string.Format(ErrorCodes.GetText(ErrorCodes.COUNTRY_TASK_AWARD_MONEY), publishQuest.AwardMoney);
                        string awardReput = string.Format(ErrorCodes.GetText(ErrorCodes.COUNTRY_TASK_AWARD_REPUTATION), publishQuest.AwardReputation);
                        //奖励
                        string[] award = { awardExp, awardMoney, awardReput};

                        // Parallel to award: entry i of awardCount decides whether award[i] is
                        // shown.
                        int[] awardCount ={publishQuest.AwardExp, publishQuest.AwardMoney, publishQuest.AwardReputation};

                        int index = 0;
                        // Positive rewards fill labels from the top with no gaps. With exp 0,
                        // money 50 and reputation 10, label 0 shows money, label 1 shows
                        // reputation, and label 2 is hidden.
                        for (int i = 0; i < awardCount.Length; i++)
                        {
                            if (awardCount[i] > 0)
                            {
                                awardList[index].text = award[i];
                                awardList[index].gameObject.SetActive(true);
                                index++;
                            }
                        }

                        for (int i = index; i < awardList.Count; i++)
                        {
                            awardList[i].gameObject.SetActive(false);
                        }
                    }
                }
                void Close()
                {
                    gameObject.SetActive(false);
                    // Raised after the window has been hidden.
                    if (OnEventCloseUI != null)
                        OnEventCloseUI();
                }


                /// <summary>
                /// 取消，直接关闭
                /// </summary>
                void CancelClick()
                {
                    Close();
                }
                /// <summary>
                /// 接受，则自动接取当前任务
                /// </summary>
                void AcceptTaskClick()
                {
                    // Closes right after sending, without waiting for the server reply;
                    // CountryTaskIcon's accept handler reacts to the reply.
                    MainPlayer.Instance.RequestQuestAccept(-1,MainPlayer.Instance.PublishedQuestID);
                    Close();
                }

                public static void OpenUI()
                {
                    WindowControl.ShowWindowWithCheckCoExist((int)EWindow.WINDOW_COUNTRY_TASK);
                }
            }
    }
}
