/*
 * Carries one quiz: its stage number, ID, quiz type and question text.
 */
namespace Zensator.DinoDungeonExplorer
{
    public class DdNetData_Quiz
    {
        public int Stage;
        public string QuizID;
        public eQuizType QuizType;
        public string Question;
    }
}
