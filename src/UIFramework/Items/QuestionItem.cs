using UnityEngine;

/// <summary>
/// One answer of the quiz window (QuestionUI): the answer's text, shown at place index of the
/// shuffled options, and its answer id (1 to 4, A to D of the question). Clicking it answers the
/// question waiting on the player, once per question: the choice is kept (QuestionUI's selected
/// index, the player's QuestionAnswerId) for the judging, and its check mark shows.
/// </summary>
public class QuestionItem : MonoBehaviour
{
    public UILabel AnswerLabel;
    public GameObject CheckMark;

    int index_ = -1;
    int answerId_ = -1;

    public int AnswerId
    {
        get { return answerId_; }
    }

    public void SetInformation(int index, string answer, int answerId)
    {
        index_ = index;
        answerId_ = answerId;
        if (AnswerLabel != null)
            AnswerLabel.text = answer;
    }

    /// <summary>Hides the check mark before a new question.</summary>
    public void ClearStatus()
    {
        if (CheckMark != null)
            CheckMark.SetActive(false);
    }

    public void SetCheckMark()
    {
        if (CheckMark != null)
            CheckMark.SetActive(true);
    }

    void OnClick()
    {
        if (answerId_ < 0 || QuestionUI.IsSelectedAnswer || MainPlayer.Instance.QuestionCurRefid <= 0)
            return;
        QuestionUI.SelectedAnswerIndex = index_;
        QuestionUI.IsSelectedAnswer = true;
        MainPlayer.Instance.QuestionAnswerId = answerId_;
        SetCheckMark();
        QuestionUI.SendQuestionAnswer(answerId_);
    }
}
