// Stands in for the game server: the quiz (ACTIVITY, Proto.C2SActivity), from the game's quiz table
// (QuestionReference.txt), the misc row question (TotalCount questions a round, Amount, RightRate,
// IndexReward) and misc row 8 (the base exp and money of each level, p2 and p3). Kept per role: the
// question asked now, how many were answered, how many right and in a row (sent at entering in
// ExtData question_data). Answers, as the client's MainPlayer.OnActivity reads them:
//   QuestionRequest          QuestionArrived (question_id): the question asked now, else the next
//                            row of the table; none past TotalCount answered (dropped).
//   QuestionAnswer           (question_id, answer_id) for the question asked now: QuestionAnswered
//                            (question_id, answer_id the right answer, status right); a right one
//                            gives the experience and money the client shows (base times the
//                            question's rate times RightRate), sent as property syncs.
//   QuestionAnswerByAmount   (question_id) the same, right, for Amount of the store's amount.
using System;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        /// <summary>The quiz question asked now (0: none).</summary>
        public int QuizQuestion { get; set; }
        public int QuizAnswered { get; set; }
        public int QuizRight { get; set; }
        /// <summary>Right answers in a row.</summary>
        public int QuizStreak { get; set; }
    }

    public partial class GameServer
    {
        static readonly QuestionConfig quiz_ = (ConfigRows.Misc<QuestionConfig>("question") ?? new QuestionConfig());
        /// <summary>The misc row the code names for the quiz's base exp and money by level.</summary>
        const int QuizBaseRow = 8;
        static readonly MiscConfig[] quizBase_ = ConfigRows.MiscConf(QuizBaseRow);

        void OnQuiz(Session session, Proto.C2SActivity.Request request, IntPtr msg)
        {
            int sn = session.InGameSn;
            int questionId = Proto.C2SActivity.get_question_id(msg);
            int answerId = Proto.C2SActivity.get_answer_id(msg);
            string refused = null;
            QuestionReference row = null;
            bool right = false, paid = false;
            RoleRecord after = state_.ChangeRole(sn, role =>
            {
                if (request == Proto.C2SActivity.Request.QuestionRequest)
                {
                    if (role.QuizQuestion == 0 && role.QuizAnswered < quiz_.TotalCount)
                    {
                        int i = 0;
                        questionTable_.Find(r => { row = r; return i++ == role.QuizAnswered % questionTable_.Count; });
                        role.QuizQuestion = row == null ? 0 : row.ID;
                    }
                    if (role.QuizQuestion == 0)
                        refused = "the round's " + quiz_.TotalCount + " questions were answered";
                    return role.Copy();
                }
                row = questionTable_.GetReference(role.QuizQuestion);
                if (row == null || questionId != role.QuizQuestion)
                {
                    refused = "question " + questionId + " is not the one asked";
                    return null;
                }
                if (request == Proto.C2SActivity.Request.QuestionAnswerByAmount)
                {
                    int amount = role.Amount ?? StarterAmount;
                    if (amount < quiz_.Amount)
                    {
                        refused = "amount " + amount + " below " + quiz_.Amount;
                        return null;
                    }
                    role.Amount = amount - quiz_.Amount;
                    paid = true;
                }
                right = paid || answerId == row.Answer;
                if (right)
                {
                    role.Money += QuizAward(role.Level, role.QuizAnswered, b => b.p3);
                    AddExpLocked(role, QuizAward(role.Level, role.QuizAnswered, b => b.p2));
                    role.QuizRight++;
                }
                role.QuizStreak = right ? role.QuizStreak + 1 : 0;
                role.QuizAnswered++;
                role.QuizQuestion = 0;
                return role.Copy();
            });
            if (after == null || refused != null)
            {
                Log("dropped quiz " + request + " of " + sn + ": " + (refused ?? "no such role"));
                return;
            }
            Log("quiz " + request + " of " + sn + ": question " + (row == null ? 0 : row.ID) + (request == Proto.C2SActivity.Request.QuestionRequest ? "" : right ? " right" : " wrong"));
            if (paid)
                SendAmount(session, sn);
            SendInGame(session, Proto.PROTOCAL_TYPE.ACTIVITY, Proto.C2SActivity.Create, Proto.C2SActivity.Free, Proto.C2SActivity.Serialize, m =>
            {
                if (request == Proto.C2SActivity.Request.QuestionRequest)
                {
                    Proto.C2SActivity.set_subid(m, (int)Proto.C2SActivity.Action.QuestionArrived);
                    Proto.C2SActivity.set_question_id(m, after.QuizQuestion);
                    return;
                }
                Proto.C2SActivity.set_subid(m, (int)Proto.C2SActivity.Action.QuestionAnswered);
                Proto.C2SActivity.set_question_id(m, row.ID);
                Proto.C2SActivity.set_answer_id(m, row.Answer);
                Proto.C2SActivity.set_status(m, right);
            });
        }

        /// <summary>The role's quiz, in the enter-game ExtData (question_data).</summary>
        static void FillQuizExtData(IntPtr ext, RoleRecord role)
        {
            IntPtr data = Proto.ExtData.get_question_data(ext);
            Proto.QuestionData.set_qd_answer_count(data, role.QuizAnswered);
            Proto.QuestionData.set_qd_right_count(data, role.QuizRight);
            Proto.QuestionData.set_qd_continuous_count(data, role.QuizStreak);
            Proto.QuestionData.set_qd_cur_question_refid(data, role.QuizQuestion != 0 ? role.QuizQuestion : -1);
        }

        /// <summary>The experience (p2) or money (p3) of the index-th question (0 up) answered right at the level.</summary>
        static int QuizAward(int level, int index, Func<MiscConfig, int> basePart)
        {
            if (level < 1 || level > quizBase_.Length || quiz_.IndexReward == null || index >= quiz_.IndexReward.Length)
                return 0;
            return (int)(basePart(quizBase_[level - 1]) * (quiz_.IndexReward[index].Rate / 10000f) * (quiz_.RightRate / 10000f));
        }
    }
}
