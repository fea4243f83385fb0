/*
 * Keeps static, app-wide game data: InitVirtualDatas fills the shared quiz list with fixed test
 * quizzes, FindQuiz looks them up by ID, and game state and user objects live alongside.
 */
using System.Collections.Generic;
using System.Linq;
using FlexFramework.Excel;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;

namespace Zensator.DinoDungeonExplorer
{
    public static class DdNetDataCenter
    {
        #region Virtual Data
        public static int Stage;
        /// <summary>
        /// Appends to Quizzes without clearing it, so each call adds both entries again.
        /// </summary>
        public static void InitVirtualDatas()
        {
            Quizzes.Add(new DdNetData_Quiz { Stage = 1, QuizID = "TestQuiz1", QuizType = eQuizType.Normal, Question = "식과 답을 연결하세요." });
            Quizzes.Add(new DdNetData_Quiz { Stage = 1, QuizID = "TestQuiz2", QuizType = eQuizType.Normal, Question = "120#100=#"});
        }

        public static DdNetData_Quiz FindQuiz(string id)
        {
            // Yields null when no ID matches; with duplicate IDs the first one added wins.
            return Quizzes.FirstOrDefault(i => i.QuizID == id);
        }

        public static List<DdNetData_Quiz> Quizzes = new List<DdNetData_Quiz>();
        #endregion

        public static DdNetData_GameState GameState = new DdNetData_GameState();
        public static DdNetData_User User = new DdNetData_User();
    }
}
