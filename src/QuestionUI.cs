/*
 * Quiz activity window with three panes: an explanation pane showing last grade and attempts left,
 * an exam pane showing the current question, and a result pane. Enabling it subscribes to
 * ActivityData events, tells the server the window is open, and then resumes a pending question or
 * shows the explanation pane. Questions arrive through OnQuestionRequest and judgements through
 * OnQuestionAnswerResult. After each judgement a coroutine either requests the next question or
 * shows results. Progress lives on MainPlayer.Instance, and the static properties expose this
 * instance's answer state to the option items.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 答题界面
/// </summary>

public class QuestionUI : MonoBehaviour, IUIEntry
{
    /// <summary>
    /// 等待时间
    /// </summary>
    private const float DELAY_TIME = 2f;
	/// <summary>
	///实例
	/// </summary>
	private static QuestionUI instance_;
    /// <summary>
    /// 预覽界面
    /// </summary>
    public GameObject ExplainWnd_;

    /// <summary>
    /// 预览:标题
    /// </summary>
    public UILabel titleLabel_;

    /// <summary>
    /// 预览:剩余次数
    /// </summary>
    public UILabel remainCount_label_;

    /// <summary>
    /// 预览:上次总分数
    /// </summary>
    public UILabel gradeLabel_;

    /// <summary>
    /// 答题界面
    /// </summary>
    public GameObject ExamWnd_;

    /// <summary>
    /// 答题:问题内容
    /// </summary>
    public UILabel questionContent_;

    /// <summary>
    /// 答题:奖励
    /// </summary>
    public UILabel rewardExp_;

    /// <summary>
    /// Money reward for the current question, scaled the same way as the experience reward in
    /// MakeQuestionByRefid.
    /// </summary>
    public UILabel rewardMoney_;

    /// <summary>
    /// 答题:答题次数
    /// </summary>
    public UILabel amountLabel_;

    /// <summary>
    /// 答题:答对题目数量
    /// </summary>
    public UILabel correctCountLabel_;

	/// <summary>
	/// 答题:答错题目数量
	/// </summary>
	public UILabel incorrectCountLabel_;
	
	/// <summary>
	/// 答题:问答总数量
	/// </summary>
	public UILabel ExamremainCountLabel_;

    /// <summary>
    /// 答题:对
    /// </summary>
    public UISprite correctFlag_;

    /// <summary>
    /// 答题:错
    /// </summary>
    public UISprite incorrectFlag_;

    /// <summary>
    /// 广播显示
    /// </summary>
    public UILabel prompt_Label_;

    /// <summary>
    /// 选项
    /// </summary>
    public QuestionItem[] AnswerOption_;

    /// <summary>
    /// 是否提交选择答案
    /// </summary>
    private bool isSelectedAnswer_;

    /// <summary>
    /// 结果界面
    /// </summary>
    public GameObject ResultWnd_;

    /// <summary>
    /// 结果:内容
    /// </summary>
    public UILabel result_Label_;

    /// <summary>
    /// 结果:累积经验
    /// </summary>
    public UILabel cumExpLabel;

    /// <summary>
    /// 结果:累积金钱
    /// </summary>
    public UILabel cumMoneyLabel;

    /// <summary>
    /// 结果:钻石: amountLabel文本
    /// </summary>
    public UILabel amountAnswerLabel;

    /// <summary>
    /// 选项数据
    /// </summary>
    private List<OptionData> OptionList_ = new List<OptionData>(4);

	/// <summary>
	/// 选中的答案
	/// </summary>
	private int selectedAnswer_ = -1;

	/// <summary>
	/// Always returns 0 as this entry's define id.
	/// </summary>
	public int  GetDefineID()
	{
		return 0;
	}

	/// <summary>
	/// Registers OpenQuestionUI with the activity opener under key 10, so the activity panel can
	/// open this window.
	/// </summary>
	public static void Initialize()
	{
		ActivityUIOpener.RegOpener(10, OpenQuestionUI);
	}

    /// <summary>
    /// Stores the instance that OnEnable, OnDisable and the static properties rely on.
    /// </summary>
    void Awake()
    { 
		instance_ = this; 
    }

    void OnEnable()
    {
        // Handlers are attached only while the window is enabled and are removed in OnDisable, so
        // hidden windows get no events.
        ActivityData.OnQuestionRequest += OnQuestionRequest;
        ActivityData.OnQuestionAnswerResult += OnQuestionAnswerResult;
        ActivityData.OnQuestionResultPrompt += OnQuestionPrompt;
        ActivityData.OnQuestionDayChange += OnQuestionDayChange;

        // The server is told the window is open before the quiz resumes, and OnDisable reports it
        // closed.
        if (instance_ != null)
        {
            SendStatusQuestionMsg(true);
            StartQuestion();
        }
    }

    void OnDisable()
    {
        ActivityData.OnQuestionRequest -= OnQuestionRequest;
        ActivityData.OnQuestionAnswerResult -= OnQuestionAnswerResult;
        ActivityData.OnQuestionResultPrompt -= OnQuestionPrompt;
        ActivityData.OnQuestionDayChange -= OnQuestionDayChange;

        if (instance_ != null)
        {
            SendStatusQuestionMsg(false);
        }
    }

    /// <summary>
    /// 活动跨天后，界面操作处理
    /// </summary>
    /// <param name="flag"></param>
    private void OnQuestionDayChange(int flag)
    {
        // On a day change an open explanation pane is redrawn in place. An open exam pane gets a
        // confirm box instead. With only the result pane open, nothing changes.
        if (ExplainWnd_.gameObject.activeInHierarchy)
        {
            ShowExplainWnd();
        }
        else if (ExamWnd_.gameObject.activeInHierarchy)
        {
            CommonMsgBoxUI.CreateCommonMsgBox(OnDayChangeSure, ErrorCodes.GetText(ErrorCodes.COMMON_PROMPT), ErrorCodes.GetText(ErrorCodes.QUESTION_DAY_CHANGED),
				ErrorCodes.GetText(ErrorCodes.COMMON_SURE), null);
           
        }
    }

    private void OnDayChangeSure(CommonMsgBoxUI.CommonMsg om)
    {
        // Only the first button returns to the explanation pane.
        if (om.ct_ == CommonMsgBoxUI.ClickType.First)
        {
            ShowExplainWnd();
        }
    }

    /// <summary>
    /// 开始答题
    /// </summary>
    private void StartQuestion()
    {
        // A pending question id or any answered count means a quiz is under way, so the exam
        // resumes instead of showing the explanation pane.
        if (MainPlayer.Instance.QuestionCurRefid > 0 || MainPlayer.Instance.QuestionCurCount > 0)
        {
            StartExam();

        }
        else
        {
            ShowExplainWnd();

        }
    }

    /// <summary>
    /// 显示阐述窗口
    /// </summary>
    private void ShowExplainWnd()
    {
        if (!ExplainWnd_.gameObject.activeInHierarchy)
        {
            ExplainWnd_.gameObject.SetActive(true);

        }
        if (ExamWnd_.gameObject.activeInHierarchy)
        {
            ExamWnd_.gameObject.SetActive(false);

        }
        if (ResultWnd_.gameObject.activeInHierarchy)
        {
            ResultWnd_.gameObject.SetActive(false);

        }

		titleLabel_.text = string.Format(ErrorCodes.GetText(ErrorCodes.QUESTION_TITLE_TEXT));
        InitBegainWnd();
        ClearFlag();
    }

    /// <summary>
    /// 初始化预览窗口
    /// </summary>
    private void InitBegainWnd()
    {
        // A last grade of -1 shows dashes instead of a score out of the total count.
        if (MainPlayer.Instance.QuestionLastGrade == -1)
        {
            gradeLabel_.text = ErrorCodes.GetText(ErrorCodes.QUESTION_LAST_GRADE) + " -/-";
        }
        else
        {
			gradeLabel_.text = string.Format(ErrorCodes.GetText(ErrorCodes.QUESTION_LAST_GRADE) + " {0}/{1}", MainPlayer.Instance.QuestionLastGrade, MiscQuestionConfProxy.GetTotalCount());
        }

		// Shows valid attempts left over the free attempt count.
		remainCount_label_.text = string.Format(ErrorCodes.GetText(ErrorCodes.QUESTION_TIMES) + " {0}/{1}", MiscQuestionConfProxy.GetValidTimes(), MiscQuestionConfProxy.GetFreeCount());
    }

    /// <summary>
    /// 点击"开始答题"按钮回调
    /// </summary>
    private void OnStartAnswer()
    {
        // Starts only while attempts remain; otherwise a prompt says they are used up.
        if(MiscQuestionConfProxy.GetValidTimes() > 0)
        {
            StartExam();
        }
        else
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.QUESTION_TIMES_OVER);
        }
       
    }

    /// <summary>
    /// 显示答题窗口
    /// </summary>
    private void ShowExamWnd()
    {
        if (ExplainWnd_.gameObject.activeInHierarchy)
        {
            ExplainWnd_.gameObject.SetActive(false);

        }

        if (!ExamWnd_.gameObject.activeInHierarchy)
        {
            ExamWnd_.gameObject.SetActive(true);

        }
        if (ResultWnd_.gameObject.activeInHierarchy)
        {
            ResultWnd_.gameObject.SetActive(false);

        }

        // Shows the cost of answering the current question with currency.
        amountLabel_.text = MiscQuestionConfProxy.GetAmount().ToString();
        amountLabel_.gameObject.SetActive(true);


        SetExamIndexTitle();
        UpdateExamCumExp();//更新累计经验
    }

    /// <summary>
    /// 元宝答题
    /// </summary>
    private void OnAnserByAmount()
    {
        // Answers the current question by paying. It does nothing when no question is pending (id
        // -1) or a paid answer is already marked (answer id 100). Otherwise it marks the answer id
        // as 100, flags the answer as submitted, and sends the paid answer 0.2 seconds later. When
        // Global.edition_type is 2, the player must confirm the cost first. Short funds show the
        // recharge prompt.
        if (MainPlayer.Instance.AmountIsEnough(MiscQuestionConfProxy.GetAmount()))
        {
            if (MainPlayer.Instance.QuestionCurRefid == -1)
            {
                return;
            }
            if (MainPlayer.Instance.QuestionAnswerId == 100)
            {
				return;
            }

            if (Global.edition_type == 2)
            {
                MainPlayer.Instance.CostAmountReconfirm(amountAnswerLabel.text, MiscQuestionConfProxy.GetAmount(), (om) =>
                    {
                        if (om.ct_ == CommonMsgBoxUI.ClickType.First)
                        {
                            StartCoroutine("CoroutAmount");
                            MainPlayer.Instance.QuestionAnswerId = 100;
                            IsSelectedAnswer = true;
                        }

                    });
            }
            else
            {
                StartCoroutine("CoroutAmount");
                MainPlayer.Instance.QuestionAnswerId = 100;
                IsSelectedAnswer = true;
            }

           
        }
        else
        {
            GameMessgeUI.ShowAskRecharge();
        }

    }

    /// <summary>
    /// Because of the wait, the request uses QuestionCurRefid as it stands when the coroutine
    /// resumes.
    /// </summary>
    private IEnumerator CoroutAmount()
    {
        yield return new WaitForSeconds(0.2f);

        SendQuestionAnswerByAmount(MainPlayer.Instance.QuestionCurRefid);
    }

    /// <summary>
    /// 点击"立即答题"回调
    /// </summary>
    private void StartExam()
    {
        // A stored question id is shown locally without a request. Otherwise the server is asked,
        // and its reply comes back through OnQuestionRequest.
        int refid = MainPlayer.Instance.QuestionCurRefid;

        if (refid > 0)
        {
            MakeQuestionByRefid(refid);
        }
        else
        {
            SendQuestionRequest();
        }
    }

    /// <summary>
    /// 接受问题服务端回复
    /// </summary>
    /// <param name="questionId"></param>
    private void OnQuestionRequest(int questionId)
    {
        MakeQuestionByRefid(questionId);

    }

    /// <summary>
    /// 接受问题答案判定
    /// </summary>
    /// <param name="questionRefid"></param>
    /// <param name="answerId"></param>
    /// <param name="is_right"></param>
    private void OnQuestionAnswerResult(int questionRefid, int answerId, bool is_right)
    {

        JudgeAnswer(questionRefid, answerId, is_right);

    }

    /// <summary>
    /// 答题标题：第几个问题
    /// </summary>
    private void SetExamIndexTitle()
    {
		// Shows the number of the next question, which is the answered count plus one; 3 answered
		// shows 4.
		titleLabel_.text = string.Format(ErrorCodes.GetText(ErrorCodes.QUESTION_HOW_MUCH), MainPlayer.Instance.QuestionCurCount + 1);
    }

    /// <summary>
    /// 用题目ID 设置题目
    /// </summary>
    /// <param name="refid"></param>
    private void MakeQuestionByRefid(int refid)
    {
        // The reward row is chosen by player level, so level 1 reads row 0. A level outside the
        // rows stops setup after the question text, leaving the options, rewards and counters from
        // before.
        int index = MainPlayer.Instance.Level - 1;
        if (OptionList_.Count > 0)
        {
            OptionList_.Clear();
        }

        ShowExamWnd();
        ClearFlag();
        // A refid of 0 or less, or an unknown id, leaves the exam pane shown with its flags
        // cleared but no new question.
        if (refid > 0)
        {
            QuestionReference reference = Global.question_mgr.GetReference(refid);
            if (reference != null)
            {
                SetExamIndexTitle();
                questionContent_.text = "  " + reference.Topic;

                MiscReference miscRef = Global.misc_mgr.GetMiscReference(8);

                if (miscRef == null)
                {
                    return;
                }
                if (miscRef.misc_conf == null)
                {
                    return;
                }
                if (index < 0 || index >= miscRef.misc_conf.Length)
                {
                    return;
                }

                // Fields p2 and p3 of the level row give the base experience and money.
                int exp = miscRef.misc_conf[index].p2;
                int money = miscRef.misc_conf[index].p3;

                QuestionIndexConfig reward = MiscQuestionConfProxy.GetIndexReward(MainPlayer.Instance.QuestionCurCount);
                if (reward == null)
                {
                    return;
                }
                int rewardRate = reward.Rate;

                int rightRate = MiscQuestionConfProxy.GetResultRightRate();
                // Both rates are in ten-thousandths. Base money 1000 with reward rate 5000 and
                // right rate 8000 gives 1000 × 0.5 × 0.8 = 400, and the cast to int truncates
                // toward zero.
                money = (int)((float)money * ((float)rewardRate / 10000) * ((float)rightRate / 10000));
                exp = (int)((float)exp * ((float)rewardRate / 10000) * ((float)rightRate / 10000));

				// The experience value is shown under the COMMON_EXP label text and the money
				// under COMMON_MONEY.
				rewardExp_.text = string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_EXP) + " {0}", exp);
				rewardMoney_.text = string.Format(ErrorCodes.GetText(ErrorCodes.COMMON_MONEY) + " {0}", money);





                // Each option keeps its position 1 to 4 from the reference, so the shuffle moves
                // the text without losing that number. The number is passed to SetInformation
                // along with the text.
                OptionData option1 = new OptionData();
                option1.Answer = reference.OptionA;
                option1.Index = 1;
                OptionList_.Add(option1);


                OptionData option2 = new OptionData();
                option2.Answer = reference.OptionB;
                option2.Index = 2;
                OptionList_.Add(option2);

                OptionData option3 = new OptionData();
                option3.Answer = reference.OptionC;
                option3.Index = 3;
                OptionList_.Add(option3);

                OptionData option4 = new OptionData();
                option4.Answer = reference.OptionD;
                option4.Index = 4;
                OptionList_.Add(option4);

                RandomIndex();

                // AnswerOption_ must have no more than four entries, since OptionList_ holds
                // exactly four.
                for (int i = 0; i < AnswerOption_.Length; i++)
                {
                    AnswerOption_[i].ClearStatus();
                    AnswerOption_[i].SetInformation(i, OptionList_[i].Answer, OptionList_[i].Index);
                }

                correctCountLabel_.text = string.Format(ErrorCodes.GetText(ErrorCodes.QUESTION_ANSWER_CORRECT), MainPlayer.Instance.QuestionRightCount);
				incorrectCountLabel_.text = string.Format(ErrorCodes.GetText(ErrorCodes.QUESTION_ANSWER_INCOREECT), GetInCorrectCount());
				// While a question is pending, the remaining count shown is one less than the
				// valid count.
				ExamremainCountLabel_.text = string.Format(ErrorCodes.GetText(ErrorCodes.QUESTION_REAMIN_COUNT), MiscQuestionConfProxy.GetValidCount() + (MainPlayer.Instance.QuestionCurRefid > 0 ? -1 : 0));
                // Clears the submitted flag so an answer can be chosen for the new question.
                IsSelectedAnswer = false;
            }
        }
    }

    /// <summary>
    /// 随机生成选项
    /// </summary>
    private void RandomIndex()
    {
        // Makes four swaps between two positions drawn from 0 to 3. When both draws are equal that
        // swap is skipped, so the order can stay unchanged.
        int index1;
        int index2 = 0;

        OptionData selectedOption;
        for (int i = 0; i < 4; i++)
        {
            index1 = Random.Range(0, 4);
            index2 = Random.Range(0, 4);

            if (index1 != index2)
            {
                selectedOption = OptionList_[index1];
                OptionList_[index1] = OptionList_[index2];
                OptionList_[index2] = selectedOption;
            }
        }
    }

    /// <summary>
    /// 判题
    /// </summary>
    /// <param name="questionRefid"></param>
    /// <param name="answer"></param>
    /// <param name="is_right"></param>
    private void JudgeAnswer(int questionRefid, int answer, bool is_right)
    {
        // For a right answer, only the matching option gets the correct mark, plus a check mark
        // when the answer was paid (answer id 100). For a wrong answer, the right option gets the
        // correct mark and the player's chosen option gets the wrong mark.
        for (int i = 0; i < AnswerOption_.Length; i++)
        {

            if (is_right)
            {
                if (AnswerOption_[i].AnswerId == answer)
                {
                    SetJudgeFlag(AnswerOption_[i].transform, is_right);
                    //选择钻石回答
                    if (MainPlayer.Instance.QuestionAnswerId == 100)
                    {
                        AnswerOption_[i].SetCheckMark();
                    }
                }
            }
            else
            {
                if (AnswerOption_[i].AnswerId == answer)
                {
                    SetJudgeFlag(AnswerOption_[i].transform, true);
				}
				else if (AnswerOption_[i].AnswerId == MainPlayer.Instance.QuestionAnswerId)
				{
					SetJudgeFlag(AnswerOption_[i].transform, false);
				}
            }
        }
        correctCountLabel_.text = string.Format(ErrorCodes.GetText(ErrorCodes.QUESTION_ANSWER_CORRECT), MainPlayer.Instance.QuestionRightCount);
        incorrectCountLabel_.text = string.Format(ErrorCodes.GetText(ErrorCodes.QUESTION_ANSWER_INCOREECT), GetInCorrectCount());
        ExamremainCountLabel_.text = string.Format(ErrorCodes.GetText(ErrorCodes.QUESTION_REAMIN_COUNT), MiscQuestionConfProxy.GetValidCount());

        int continueCount = MainPlayer.Instance.QuestionContiuneCount;

        string text = string.Empty;
        // Streaks of exactly 5, 10 or 15 choose a prompt. Any other count leaves the text empty,
        // so no prompt shows.
        switch (continueCount)
        {
            case 5:
			text = ErrorCodes.GetText(ErrorCodes.QUESTION_PROMPT1);
                break;
            case 10:
				text = ErrorCodes.GetText(ErrorCodes.QUESTION_PROMPT2);
                break;
            case 15:
				text = ErrorCodes.GetText(ErrorCodes.QUESTION_PROMPT3);
                break;
        }

        if (!string.IsNullOrEmpty(text))
        {
			GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.QUESTION_CONTIUE_COUNT) + text, continueCount));
        }

        // Clears the chosen answer and the pending id, so the next question starts fresh and a
        // paid answer can be made again.
        MainPlayer.Instance.QuestionAnswerId = -1;//本地答错 刷新选项字体
        MainPlayer.Instance.QuestionCurRefid = -1;//本地设置没有未回答问题状态
        UpdateExamCumExp();//更新累计经验
        // With no valid count left, the results show after 1.2 seconds; otherwise the next
        // question is requested after DELAY_TIME.
        if (MiscQuestionConfProxy.GetValidCount() <= 0)
        {
            StartCoroutine("OnShowResult");

            return;
        }
        StartCoroutine("OnSendRequired");
    }

    /// <summary>
    /// 延时发送请求
    /// </summary>
    private IEnumerator OnSendRequired()
    {
        yield return new WaitForSeconds(DELAY_TIME);

        SendQuestionRequest();

    }

    /// <summary>
    /// 延时显示结果
    /// </summary>
    private IEnumerator OnShowResult()
    {
        yield return new WaitForSeconds(DELAY_TIME-0.8f);

        ShowResultWnd();
    }

    /// <summary>
    /// 设置判题标识
    /// </summary>
    /// <param name="tf"></param>
    /// <param name="flag"></param>
    private void SetJudgeFlag(Transform tf, bool flag)
    {
        // The mark is placed 60 units right of the option. There is only one correct sprite and
        // one wrong sprite, so marking again with the same flag moves the existing mark.
        float dis = 60f;
        Vector3 vec = new Vector3(tf.localPosition.x + dis, tf.localPosition.y, tf.localPosition.z);
        if (flag)
        {
            correctFlag_.transform.localPosition = vec;
            if (!correctFlag_.gameObject.activeInHierarchy)
            {
                correctFlag_.gameObject.SetActive(true);
            }
        }
        else
        {
            incorrectFlag_.transform.localPosition = vec;
            if (!incorrectFlag_.gameObject.activeInHierarchy)
            {
                incorrectFlag_.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 清除判题标识
    /// </summary>
    private void ClearFlag()
    {
        if (correctFlag_.gameObject.activeInHierarchy)
        {
            correctFlag_.gameObject.SetActive(false);
        }
        if (incorrectFlag_.gameObject.activeInHierarchy)
        {
            incorrectFlag_.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 获得答错数量
    /// </summary>
    /// <returns></returns>
    public int GetInCorrectCount()
    {
        // Wrong answers are the answered count minus the right count, floored at 0.
        int count = MainPlayer.Instance.QuestionCurCount - MainPlayer.Instance.QuestionRightCount;

        return count < 0 ? 0 : count;
    }

    /// <summary>
    /// 广播提示
    /// </summary>
    /// <param name="playerName"></param>
    /// <param name="count"></param>
    private void OnQuestionPrompt(string playerName, int count)
    {
        string countText = string.Empty;
        // Uses the same streak texts as JudgeAnswer. Other counts add no suffix, but the broadcast
        // line is still appended.
        switch (count)
        {
            case 5:
				countText = ErrorCodes.GetText(ErrorCodes.QUESTION_PROMPT1);
                break;
            case 10:
				countText = ErrorCodes.GetText(ErrorCodes.QUESTION_PROMPT2);
                break;
            case 15:
				countText = ErrorCodes.GetText(ErrorCodes.QUESTION_PROMPT3);
                break;
        }

		countText = string.Format(ErrorCodes.GetText(ErrorCodes.QUESTION_CONTINUE_PROMPT) + countText + "\n", playerName, count);
        QuestionPrompt(countText);
    }

    /// <summary>
    /// 广播显示
    /// </summary>
    /// <param name="msg"></param>
    private void QuestionPrompt(string msg)
    {
        // Each message is appended. Once the label is taller than 19 units its pivot becomes
        // bottom-left, and over 100 units the first 100 characters are dropped.
        prompt_Label_.text += msg;
        Vector3 size = NGUIMath.CalculateRelativeWidgetBounds(prompt_Label_.transform).size;

        if (size.y > 19)
        {
            prompt_Label_.pivot = UIWidget.Pivot.BottomLeft;
            
        }

        //裁剪
        if (size.y > 100)
        {
            string subString = prompt_Label_.text;
            subString = subString.Substring(100);
            prompt_Label_.text = subString;
        }
    }

    /// <summary>
    /// 发送问题请求
    /// </summary>
    private void SendQuestionRequest()
    {
        // Each request builds a disposable packet, sends it, and disposes it at the end of the
        // using block.
        using (MsgPacket.QuestionMsg om = new MsgPacket.QuestionMsg())
        {
            om.QuestionRequest();
            om.Send();
        }
    }

    /// <summary>
    /// 发送问题回答
    /// </summary>
    public static void SendQuestionAnswer(int answerId)
    {
        using(MsgPacket.QuestionMsg om = new MsgPacket.QuestionMsg())
        {
            om.SetQuestionAnswer(MainPlayer.Instance.QuestionCurRefid, answerId);
            om.Send();
        }
    }

    /// <summary>
    /// 发送钻石回答
    /// </summary>
    /// <param name="questionRefid"></param>
    private void SendQuestionAnswerByAmount(int questionRefid)
    {
        using (MsgPacket.QuestionMsg om = new MsgPacket.QuestionMsg())
        {
            om.SetQuestionAnswerByAmount(questionRefid);
            om.Send();
        }
    }

    /// <summary>
    /// 发送保活消息
    /// </summary>
    /// <param name="status"></param>
    private void SendStatusQuestionMsg(bool status)
    {
        using(MsgPacket.QuestionMsg om = new MsgPacket.QuestionMsg())
        {
            om.SetStatusQuestion(status);
            om.Send();
        }
    }

    /// <summary>
    /// 显示结果窗口
    /// </summary>
    private void ShowResultWnd()
    {
        if (!ResultWnd_.gameObject.activeInHierarchy)
        {
            ResultWnd_.gameObject.SetActive(true);

        }

        string resultProme = string.Empty;
        // Fewer than 15 right answers choose the first result text and exactly 15 the second.
        // Above 15, no suffix is added.
        if (MainPlayer.Instance.QuestionRightCount < 15)
        {
			resultProme = ErrorCodes.GetText(ErrorCodes.QUESTION_RESULT_PROMPT1);
        }
        else if (MainPlayer.Instance.QuestionRightCount == 15)
        {
			resultProme = ErrorCodes.GetText(ErrorCodes.QUESTION_RESULT_PROMPT2);
        }

		resultProme = string.Format(ErrorCodes.GetText(ErrorCodes.QUESTION_RESULT) + resultProme, MainPlayer.Instance.QuestionRightCount);

        result_Label_.text = resultProme;
        // The grade is stored before the reset, so the explanation pane later shows it as the last
        // grade.
        MainPlayer.Instance.QuestionLastGrade = MainPlayer.Instance.QuestionRightCount;

        // Counters reset only while attempts remain; with none left, the right, answered and
        // streak counts stay as they are.
        if (MiscQuestionConfProxy.GetValidTimes() > 0)
        {
            MainPlayer.Instance.QuestionRightCount = 0;
            MainPlayer.Instance.QuestionCurCount = 0;
            MainPlayer.Instance.QuestionContiuneCount = 0;
        }



    }

    /// <summary>
    /// 点击确认按钮
    /// </summary>
    private void OnResultBt()
    {
        // Returns to the explanation pane, which reloads the last grade and attempts left.
        ShowExplainWnd();

    }

    /// <summary>
    /// 累积经验/钻石
    /// </summary>
    private void UpdateExamCumExp()
    {
		cumExpLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.QUESTION_CUM_EXP), MainPlayer.Instance.QuestionCumExp);
		cumMoneyLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.QUESTION_CUM_MONEY), MainPlayer.Instance.QuestionCumMoney);
    }

	/// <summary>
	/// 用于活动面板打开
	/// </summary>
	/// <returns></returns>
	public static GameObject OpenQuestionUI()
	{
		// This is the opener registered in Initialize; it returns the window object that is shown.
		return WindowControl.ShowWindowWithCheckCoExist(109, true);
	}

	/// <summary>
	/// 选中的答案
	/// </summary>
	public static int SelectedAnswerIndex
	{
		// Both static properties read the single stored instance, so a window must have run Awake
		// first.
		get { return instance_.selectedAnswer_; }
		set { instance_.selectedAnswer_ = value; }
	}

    /// <summary>
    /// 是否提交选择的答案
    /// </summary>
    public static bool IsSelectedAnswer
    {
        get { return instance_.isSelectedAnswer_; }
        set { instance_.isSelectedAnswer_ = value; }
    }

    /// <summary>
    /// Pairs an option's text with its position from the question reference, kept through the
    /// shuffle.
    /// </summary>
    private struct OptionData
    {
        public string Answer;
        public int Index;

    }
}
