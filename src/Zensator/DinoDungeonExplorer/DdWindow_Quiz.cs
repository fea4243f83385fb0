/*
 * Runs a numeric-keypad quiz window for the dungeon stages. Digit buttons build a number in
 * NumberText, and OnClick_OK checks it against an answer and swaps the question panels for a
 * result panel. A result handler then either closes the quiz and reveals, unlocks or removes
 * something on a stage page, or brings the question back for another try. Some handlers compare
 * against the Answer of the quest row that ExcelDataInfoManager returns for its _grade and _random
 * values, and others compare against a number written into the handler itself. The table-driven
 * stage handlers share the Count field: once enough misses pile up, they show Button_Quit and
 * colour the right view green, after which any entry passes. StartQuiz and OnClick_Answer form a
 * separate path that stores a callback and later reports success before asking the main game to
 * close the quiz.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

//퀴즈창
namespace Zensator.DinoDungeonExplorer
{
    public class DdWindow_Quiz : JWindow_base
    {
        public eQuizType QuizType;
        /// <summary>
        /// Receives the label StartQuiz writes, the quiz prefix followed by the QuizID of the data
        /// it was given.
        /// </summary>
        public Text TestText;
        /// <summary>
        /// Keypad display and the only source of the player's answer; every checking handler runs
        /// int.Parse on it, so it must hold digits only. The keypad handlers keep it between one
        /// and eight characters, so the largest possible value, 99999999, stays inside int range.
        /// </summary>
        public Text NumberText;

        /// <summary>
        /// Quiz, Answer and Result switch as a group: OnClick_OK hides Quiz and Answer and shows
        /// Result, and every miss path in the result handlers turns them back the other way.
        /// </summary>
        public GameObject Quiz;
        public GameObject Answer;

        public GameObject Result;
        /// <summary>
        /// Gets either the correct message or the try-again message chosen in OnClick_OK.
        /// </summary>
        public Text Result_Text;

        /// <summary>
        /// Parent of the loaded stage. Most handlers take its first child and search that for a
        /// page by name (Page1, Page2 or Page3), while the stage 2 handlers look up the child named
        /// "DungeonStage2(Clone)" instead; Transform.Find returns null for an absent name, so a
        /// renamed page makes the following GetComponent call throw.
        /// </summary>
        public GameObject StageRoot;
        public GameObject Hint;

        /// <summary>
        /// Switched on together with several stone and box rewards; nothing in this class switches
        /// it off again.
        /// </summary>
        public GameObject Smoke_stone;
        public GameObject Smoke_Recipe;

        /// <summary>
        /// Shown only by the sign quiz, which marks its target object instead of activating a page
        /// object.
        /// </summary>
        public GameObject UI_QuizReward;
        /// <summary>
        /// OnClick_ResultOK_1_3_Sign overwrites this with Page3's Object6_Sign, so any inspector
        /// value is replaced once that quiz is solved.
        /// </summary>
        public GameObject TargetObj;

        public GameObject Box_2_1;

        public Text Title;
        public Text Body;
        /// <summary>
        /// Answer choice labels, indexed by the table Answer minus one, so Answers are 1-based: an
        /// Answer of 3 colours Views[2]. An Answer of 0, or one larger than the array length,
        /// throws IndexOutOfRangeException when the hint is revealed.
        /// </summary>
        public Text[] Views;
        /// <summary>
        /// Each handled case of OnClick_OK leaves exactly one of Correct and Wrong active.
        /// </summary>
        public GameObject Correct;
        public GameObject Wrong;
        /// <summary>
        /// Also works as the hint-unlocked flag: the table-driven stage handlers read its
        /// activeSelf and accept any entry while it is on.
        /// </summary>
        public GameObject Button_Quit;
        /// <summary>
        /// Read before it is incremented, so starting from 0 the test Count &gt; 1 first holds on
        /// the third miss. Only the hint handlers change it in this class, and they all share it,
        /// so misses on one quiz count toward the next.
        /// </summary>
        public int Count = 0;  //2-1 퀴즈 및 NPC 말 풍선 세번 클릭 예외 처리 값

        /// <summary>
        /// Set by StartQuiz; only its QuizID is read in this class.
        /// </summary>
        private DdNetData_Quiz _netdata;
        private string _quizID;
        /// <summary>
        /// May be null: OnClick_Answer calls it with the null-conditional operator, so with no
        /// callback nothing is reported.
        /// </summary>
        private Action<bool> _onEventResult;

        /// <summary>
        /// The callback is kept only for OnClick_Answer.
        /// </summary>
        public void StartQuiz(DdNetData_Quiz quizData, Action<bool> fun_res)
        {
            // Both fields are replaced on each call, so only the callback from the most recent
            // StartQuiz fires when an answer is clicked.
            _onEventResult = fun_res;
            _netdata = quizData;


            // Reads QuizID from the argument, so a null quizData throws here after the callback
            // has already been stored.
            TestText.text = string.Format("퀴즈:{0}", _netdata.QuizID);
        }


        //보기 클릭테스트
        public void OnClick_Answer()
        {
            // Always reports true; no choice is compared with any answer on this path before the
            // main game is asked to close the current quiz.
            _onEventResult?.Invoke(true);
            DdRoot.Instance.MainGame.CloseCurrentQuiz();
        }

        //숫자패드 클릭
        public void OnClick_Number(int number)
        {
            // Caps the display at eight characters, so a ninth digit press is ignored. Eight
            // digits keep int.Parse below int.MaxValue in every checking handler.
            if (NumberText.text.Length > 7)
            {
                return;
            }
            
            
            // Replaces the placeholder zero instead of appending, so pressing 5 on "0" gives "5",
            // not "05". Pressing 0 on "0" leaves "0", so leading zeros never build up.
            if (NumberText.text == "0")
            {
                NumberText.text = number.ToString();
                return;
            }
            

            // Otherwise the digit is appended: "12" followed by 3 becomes "123".
            NumberText.text += number.ToString();
        }

        //숫자패드 지우기
        public void OnClick_RemoveNumber()
        {
            // Deleting the last remaining digit leaves "0" instead of an empty string, which keeps
            // later int.Parse calls from throwing FormatException.
            if (NumberText.text.Length == 1)
            {
                NumberText.text = "0";
                return;
            }

            // Longer text loses its final character, so "123" becomes "12". An empty text matches
            // neither branch and stays empty.
            if (NumberText.text.Length > 1)
            {
                NumberText.text = NumberText.text.Remove(NumberText.text.Length - 1);
            }
        }




        //숫자 클릭 OK
        public void OnClick_OK(int number)
        {
            // Fetches the current quest row through the shared ExcelDataInfoManager by its _grade
            // and _random fields; the row's Answer is the expected number. Each checking handler
            // fetches the row again, so changing either field between OK and the result handler
            // changes which answer is checked.
            DdDataInfo_Quest randomTableResourceInfo = ExcelDataInfoManager.Instance.FindQuestTableData(ExcelDataInfoManager.Instance._grade, ExcelDataInfoManager.Instance._random);

            // number selects one of eight cases, 0 through 7, that compare the same parsed entry
            // with the same Answer and differ only in log output; any other value matches no case
            // and leaves the window as it was.
            switch (number)
            {
                case 0:
                    if (int.Parse(NumberText.text) == randomTableResourceInfo.Answer)
                    {
                        Result_Text.text = "정답! 대단한걸요?";
                        Correct.SetActive(true);
                        Wrong.SetActive(false);
                        JSoundManager.Instance.PlayEffectSync("Correct_Sound");
                        Debug.Log("정답");
                    }
                    else
                    {
                        Result_Text.text = "음.. 다시 한번 생각해 볼까요?";
                        Wrong.SetActive(true);
                        Correct.SetActive(false);
                        JSoundManager.Instance.PlayEffectSync("BuzzError");
                        Debug.Log("땡");
                        // Case 0 is the only case that also logs the expected answer on a miss.
                        Debug.Log("정답 : " + randomTableResourceInfo.Answer);
                    }

                    // Whatever the outcome, the question and keypad panels close and the result
                    // panel opens; the result handler called next decides between closing the quiz
                    // and retrying.
                    Quiz.SetActive(false);
                    Answer.SetActive(false);
                    Result.SetActive(true);
                    break;





                // Same comparison and panel switch as case 0, without the logged answer on a miss.
                case 1:

                    if (int.Parse(NumberText.text) == randomTableResourceInfo.Answer)
                    {
                        Result_Text.text = "정답! 대단한걸요?";
                        Correct.SetActive(true);
                        Wrong.SetActive(false);

                        JSoundManager.Instance.PlayEffectSync("Correct_Sound");
                        Debug.Log("정답");
                    }
                    else
                    {
                        Result_Text.text = "음.. 다시 한번 생각해 볼까요?";
                        Correct.SetActive(false);
                        Wrong.SetActive(true);

                        JSoundManager.Instance.PlayEffectSync("BuzzError");
                        Debug.Log("땡");
                    }

                    Quiz.SetActive(false);
                    Answer.SetActive(false);
                    Result.SetActive(true);
                    break;






                case 2:
                    if (int.Parse(NumberText.text) == randomTableResourceInfo.Answer)
                    {
                        Result_Text.text = "정답! 대단한걸요?";
                        Correct.SetActive(true);
                        Wrong.SetActive(false);

                        JSoundManager.Instance.PlayEffectSync("Correct_Sound");
                        Debug.Log("정답");
                    }
                    else
                    {
                        Result_Text.text = "음.. 다시 한번 생각해 볼까요?";
                        Correct.SetActive(false);
                        Wrong.SetActive(true);

                        JSoundManager.Instance.PlayEffectSync("BuzzError");
                        Debug.Log("땡");
                    }

                    Quiz.SetActive(false);
                    Answer.SetActive(false);
                    Result.SetActive(true);
                    break;



                case 3:

                    if (int.Parse(NumberText.text) == randomTableResourceInfo.Answer)
                    {
                        Result_Text.text = "정답! 대단한걸요?";
                        Correct.SetActive(true);
                        Wrong.SetActive(false);

                        JSoundManager.Instance.PlayEffectSync("Correct_Sound");
                        Debug.Log("정답");
                    }
                    else
                    {
                        Result_Text.text = "음.. 다시 한번 생각해 볼까요?";
                        Correct.SetActive(false);
                        Wrong.SetActive(true);

                        JSoundManager.Instance.PlayEffectSync("BuzzError");
                        Debug.Log("땡");
                    }



                    Quiz.SetActive(false);
                    Answer.SetActive(false);
                    Result.SetActive(true);
                    break;



                case 4:

                    if (int.Parse(NumberText.text) == randomTableResourceInfo.Answer)
                    {
                        Result_Text.text = "정답! 대단한걸요?";
                        Correct.SetActive(true);
                        Wrong.SetActive(false);

                        JSoundManager.Instance.PlayEffectSync("Correct_Sound");
                        Debug.Log("정답");
                    }
                    else
                    {
                        Result_Text.text = "음.. 다시 한번 생각해 볼까요?";
                        Correct.SetActive(false);
                        Wrong.SetActive(true);

                        JSoundManager.Instance.PlayEffectSync("BuzzError");
                        Debug.Log("땡");
                    }



                    Quiz.SetActive(false);
                    Answer.SetActive(false);
                    Result.SetActive(true);
                    break;



                case 5:

                    if (int.Parse(NumberText.text) == randomTableResourceInfo.Answer)
                    {
                        Result_Text.text = "정답! 대단한걸요?";
                        Correct.SetActive(true);
                        Wrong.SetActive(false);

                        JSoundManager.Instance.PlayEffectSync("Correct_Sound");
                        Debug.Log("정답");
                    }
                    else
                    {
                        Result_Text.text = "음.. 다시 한번 생각해 볼까요?";
                        Correct.SetActive(false);
                        Wrong.SetActive(true);

                        JSoundManager.Instance.PlayEffectSync("BuzzError");
                        Debug.Log("땡");
                    }

                    Quiz.SetActive(false);
                    Answer.SetActive(false);
                    Result.SetActive(true);
                    break;





                case 6:

                    if (int.Parse(NumberText.text) == randomTableResourceInfo.Answer)
                    {
                        Result_Text.text = "정답! 대단한걸요?";
                        Correct.SetActive(true);
                        Wrong.SetActive(false);

                        JSoundManager.Instance.PlayEffectSync("Correct_Sound");

                        Debug.Log("정답");
                    }
                    else
                    {
                        Result_Text.text = "음.. 다시 한번 생각해 볼까요?";
                        Correct.SetActive(false);
                        Wrong.SetActive(true);

                        JSoundManager.Instance.PlayEffectSync("BuzzError");
                        Debug.Log("땡");
                    }

                    Quiz.SetActive(false);
                    Answer.SetActive(false);
                    Result.SetActive(true);
                    break;




                case 7:

                    if (int.Parse(NumberText.text) == randomTableResourceInfo.Answer)
                    {
                        Result_Text.text = "정답! 대단한걸요?";
                        Correct.SetActive(true);
                        Wrong.SetActive(false);

                        JSoundManager.Instance.PlayEffectSync("Correct_Sound");

                        Debug.Log("정답");
                    }
                    else
                    {
                        Result_Text.text = "음.. 다시 한번 생각해 볼까요?";
                        Correct.SetActive(false);
                        Wrong.SetActive(true);

                        JSoundManager.Instance.PlayEffectSync("BuzzError");

                        Debug.Log("땡");
                    }

                    Quiz.SetActive(false);
                    Answer.SetActive(false);
                    Result.SetActive(true);
                    break;

            }
            
           
        }




        //퀴즈1_0
        public void OnClick_ResultOK()
        {
            // Fetches the same row OnClick_OK used, so the entry is judged against the Answer the
            // result screen was shown for, as long as _grade and _random have not changed.
            DdDataInfo_Quest randomTableResourceInfo = ExcelDataInfoManager.Instance.FindQuestTableData(ExcelDataInfoManager.Instance._grade, ExcelDataInfoManager.Instance._random);
            // Parses the keypad text again instead of reusing the outcome from OnClick_OK.
            int i = int.Parse(NumberText.text);
            if (i == randomTableResourceInfo.Answer)
            {
                // On a match, the first quiz window and the shared QuizRoot are hidden before the
                // reward is revealed.
                DdScene_MainGame.instance.Setting.Window_Quiz[0].gameObject.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(false);


                // Searches Page1 under StageRoot's first child; the first page object whose QuizID
                // is "Quiz01_Reward" is activated and the method returns, so later duplicates stay
                // hidden. If nothing matches, the quiz still closes and no reward appears.
                DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
                for (int ch = 0; ch < pageObjects.Length; ch++)
                {
                    if (pageObjects[ch].GetComponent<DdDungeonPageObject>().Setting.QuizID == "Quiz01_Reward")
                    {
                        pageObjects[ch].gameObject.SetActive(true);
                        return;
                    }
                }
            }
            else if (i != randomTableResourceInfo.Answer)
            {
                // A miss restores the question and keypad, hides the result and resets the entry
                // to "0" so the next attempt starts fresh.
                Quiz.SetActive(true);
                Answer.SetActive(true);
                Result.SetActive(false);
                NumberText.text = "0";

            }
        }


        //퀴즈1_2_2(첫번째 방향을 들고 있는 돌)
        public void OnClick_ResultOK_1_2()
        {

            // Fixed-answer quiz: the expected value, 400, is written in the handler instead of
            // coming from the quest table.
            int i = int.Parse(NumberText.text);
            if (i == 400)
            {
                // Each fixed-answer handler closes its own Window_Quiz index, from 1 up to 8, and
                // the box and bird quizzes both use 8.
                DdScene_MainGame.instance.Setting.Window_Quiz[1].gameObject.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(false);


                // Page2 holds the "Quiz02_Reward" object; the first match is shown and the search
                // stops.
                DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild(0).Find("Page2").GetComponent<DdDungeonPage>()._pageObjects;
                for (int ch = 0; ch < pageObjects.Length; ch++)
                {
                    if (pageObjects[ch].GetComponent<DdDungeonPageObject>().Setting.QuizID == "Quiz02_Reward")
                    {
                        pageObjects[ch].gameObject.SetActive(true);
                        return;
                    }
                }
            }
            else if (i != 400)
            {
                Quiz.SetActive(true);
                Answer.SetActive(true);
                Result.SetActive(false);
                NumberText.text = "0";

            }
        }




        //퀴즈1_2_3(두번째 한자리 숫자를 들고 있는 돌(부호이용))
        public void OnClick_ResultOK_1_3()
        {

            int i = int.Parse(NumberText.text);
            if (i == 33)
            {
                DdScene_MainGame.instance.Setting.Window_Quiz[2].gameObject.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(false);


                DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild(0).Find("Page2").GetComponent<DdDungeonPage>()._pageObjects;
                for (int ch = 0; ch < pageObjects.Length; ch++)
                {
                    if (pageObjects[ch].GetComponent<DdDungeonPageObject>().Setting.QuizID == "Quiz03_Reward")
                    {
                        // Smoke_stone is switched on inside the match, so the smoke appears only
                        // when Page2 actually holds a "Quiz03_Reward" object.
                        Smoke_stone.SetActive(true);
                        pageObjects[ch].gameObject.SetActive(true);
                        return;
                    }
                }
            }
            else if (i != 33)
            {
                Quiz.SetActive(true);
                Answer.SetActive(true);
                Result.SetActive(false);
                NumberText.text = "0";

            }
        }



        //퀴즈2-1_플러스퀴즈
        public void OnClick_ResultOK_1_3_Sign()
        {

            int i = int.Parse(NumberText.text);
            if (i == 45)
            {
                DdScene_MainGame.instance.Setting.Window_Quiz[3].gameObject.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(false);

                // Activates no page object. It stores Page3's Object6_Sign in TargetObj, sets
                // isCorrect in its DdDungeonPageObject settings and shows UI_QuizReward. If
                // Object6_Sign is absent, Find returns null and the .gameObject access throws.
                TargetObj = StageRoot.transform.GetChild(0).Find("Page3").Find("Object6_Sign").gameObject;
                TargetObj.GetComponent<DdDungeonPageObject>().Setting.isCorrect = true;

                UI_QuizReward.SetActive(true);

            }
            else if (i != 45)
            {
                Quiz.SetActive(true);
                Answer.SetActive(true);
                Result.SetActive(false);
                NumberText.text = "0";
            }
        }


        //퀴즈2-1_생각나무퀴즈
        public void OnClick_ResultOK_1_3_MoonBox()
        {
            int i = int.Parse(NumberText.text);
            if (i == 21)
            {
                DdScene_MainGame.instance.Setting.Window_Quiz[4].gameObject.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(false);

                DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild(0).Find("Page3").GetComponent<DdDungeonPage>()._pageObjects;
                for (int ch = 0; ch < pageObjects.Length; ch++)
                {
                    // Looks on Page3 for "Quiz05_Reward" and, like the 33 quiz, shows Smoke_stone
                    // along with it.
                    if (pageObjects[ch].GetComponent<DdDungeonPageObject>().Setting.QuizID == "Quiz05_Reward")
                    {
                        Smoke_stone.SetActive(true);
                        pageObjects[ch].gameObject.SetActive(true);
                        return;
                    }                   

                }
            }

            else if (i != 21)
            {
                Quiz.SetActive(true);
                Answer.SetActive(true);
                Result.SetActive(false);
                NumberText.text = "0";
            }

        }


        //퀴즈1_2_2_LeftStone
        public void OnClick_ResultOK_1_2_2_LeftStone()
        {
            int i = int.Parse(NumberText.text);
            if (i == 11)
            {
                DdScene_MainGame.instance.Setting.Window_Quiz[5].gameObject.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(false);


                DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild(0).Find("Page2").GetComponent<DdDungeonPage>()._pageObjects;
                for (int ch = 0; ch < pageObjects.Length; ch++)
                {
                    // The "Quiz06_Reward" object only serves as a presence check: it is not
                    // activated, and Item41 is removed from the scene inventory instead. If no
                    // such object is on Page2, no item is removed, yet the window has already
                    // closed.
                    if (pageObjects[ch].GetComponent<DdDungeonPageObject>().Setting.QuizID == "Quiz06_Reward")
                    {
                        DdScene_MainGame.instance.Setting.Inventory.RemoveItem("Item41");
                        return;
                    }
                }
            }
            else if (i != 11)
            {
                Quiz.SetActive(true);
                Answer.SetActive(true);
                Result.SetActive(false);
                NumberText.text = "0";

            }
        }



        //퀴즈1_2_2_MiddleStone
        public void OnClick_ResultOK_1_2_2_MiddleStone()
        {
            int i = int.Parse(NumberText.text);
            if (i == 12)
            {
                DdScene_MainGame.instance.Setting.Window_Quiz[6].gameObject.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(false);


                DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild(0).Find("Page2").GetComponent<DdDungeonPage>()._pageObjects;
                for (int ch = 0; ch < pageObjects.Length; ch++)
                {
                    // Same pattern as the left stone, with answer 12, "Quiz07_Reward" and Item45.
                    if (pageObjects[ch].GetComponent<DdDungeonPageObject>().Setting.QuizID == "Quiz07_Reward")
                    {
                        DdScene_MainGame.instance.Setting.Inventory.RemoveItem("Item45");
                        return;
                    }
                }
            }
            else if (i != 12)
            {
                Quiz.SetActive(true);
                Answer.SetActive(true);
                Result.SetActive(false);
                NumberText.text = "0";

            }
        }



        //퀴즈1_2_2_RightStone
        public void OnClick_ResultOK_1_2_2_RightStone()
        {
            int i = int.Parse(NumberText.text);
            if (i == 16)
            {
                DdScene_MainGame.instance.Setting.Window_Quiz[7].gameObject.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(false);


                DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild(0).Find("Page2").GetComponent<DdDungeonPage>()._pageObjects;
                for (int ch = 0; ch < pageObjects.Length; ch++)
                {
                    // Answer 16 removes Item47 once a "Quiz08_Reward" object is found on Page2.
                    if (pageObjects[ch].GetComponent<DdDungeonPageObject>().Setting.QuizID == "Quiz08_Reward")
                    {
                        DdScene_MainGame.instance.Setting.Inventory.RemoveItem("Item47");
                        return;
                    }
                }
            }
            else if (i != 16)
            {
                Quiz.SetActive(true);
                Answer.SetActive(true);
                Result.SetActive(false);
                NumberText.text = "0";

            }
        }



        //2-1정답 Box
        public void OnClick_ResultOK_2_1_Box()
        {
            int i = int.Parse(NumberText.text);
            if (i == 36)
            {
                DdScene_MainGame.instance.Setting.Window_Quiz[8].gameObject.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(false);


                // Stage 2 handlers find the stage by its instance name "DungeonStage2(Clone)"
                // instead of StageRoot's first child, so they do not depend on child order.
                DdDungeonPageObject[] pageObjects = StageRoot.transform.Find("DungeonStage2(Clone)").Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
                for (int ch = 0; ch < pageObjects.Length; ch++)
                {
                    if (pageObjects[ch].GetComponent<DdDungeonPageObject>().Setting.QuizID == "Quiz09_Reward")
                    {
                        DdScene_MainGame.instance.Setting.Inventory.RemoveItem("Item61");
                        Smoke_stone.SetActive(true);
                        pageObjects[ch].gameObject.SetActive(true);
                        // continue instead of return: every "Quiz09_Reward" object is shown, and
                        // Item61 is removed once per match, so two matching objects remove it
                        // twice. The loop always runs to the end, so the box below is hidden even
                        // when nothing matched.
                        continue;
                    }
                }
                // Hides Object10_Box on stage 2's Page1 on every correct answer, after the scan.
                StageRoot.transform.Find("DungeonStage2(Clone)").Find("Page1").Find("Object10_Box").gameObject.SetActive(false);
            }
            
            
            else if (i != 36)
            {
                Quiz.SetActive(true);
                Answer.SetActive(true);
                Result.SetActive(false);
                NumberText.text = "0";

            }
        }



        //2-1정답 Bird
        public void OnClick_ResultOK_2_1_Bird()
        {

            int i = int.Parse(NumberText.text);
            if (i == 8)
            {
                // Closes Window_Quiz[8], the same index the box quiz closes.
                DdScene_MainGame.instance.Setting.Window_Quiz[8].gameObject.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(false);


                DdDungeonPageObject[] pageObjects = StageRoot.transform.Find("DungeonStage2(Clone)").Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
                for (int ch = 0; ch < pageObjects.Length; ch++)
                {
                    if (pageObjects[ch].GetComponent<DdDungeonPageObject>().Setting.QuizID == "Quiz10_Reward")
                    {

                        Smoke_stone.SetActive(true);
                        pageObjects[ch].gameObject.SetActive(true);
                        // break stops at the first "Quiz10_Reward" match but, unlike return, still
                        // falls through to hide Object6_Bird.
                        break;
                    }
                }
                StageRoot.transform.Find("DungeonStage2(Clone)").Find("Page1").Find("Object6_Bird").gameObject.SetActive(false);
            }


            else if (i != 8)
            {
                Quiz.SetActive(true);
                Answer.SetActive(true);
                Result.SetActive(false);
                NumberText.text = "0";

            }
        }


        //포션 레시피 클릭
        public void OnClick_PotionRecipe()
        {
            // First of the hint-enabled handlers: a correct entry passes, and so does any entry
            // once Button_Quit is active.
            int i = int.Parse(NumberText.text);
            DdDataInfo_Quest randomTableResourceInfo = ExcelDataInfoManager.Instance.FindQuestTableData(ExcelDataInfoManager.Instance._grade, ExcelDataInfoManager.Instance._random);
            // activeSelf reads only the button's own flag, not its parents', so the bypass holds
            // even while the button's parent is hidden.
            if (i == randomTableResourceInfo.Answer || Button_Quit.activeSelf)
            {
                // The table-driven handlers close Window_Quiz[0] through [7] in this order:
                // recipe, box, Phase3_Shield, Phase3_Dae, map, Phase5, Phase6, Phase6_fin. These
                // are the same indices the fixed-answer handlers use.
                DdScene_MainGame.instance.Setting.Window_Quiz[0].gameObject.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(false);

                DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
                for (int ch = 0; ch < pageObjects.Length; ch++)
                {
                    if (pageObjects[ch].GetComponent<DdDungeonPageObject>().Setting.QuizID == "Quiz00_Reward")
                    {
                        pageObjects[ch].gameObject.SetActive(true);

                        // NPC and its child "NPC_Text (2)" are looked up by name on Page1; both
                        // are activated, and the bubble's Animator is switched to the "NPC_Active"
                        // state.
                        Transform NPC = StageRoot.transform.GetChild(0).Find("Page1").Find("NPC");
                        GameObject NPCText = StageRoot.transform.GetChild(0).Find("Page1").Find("NPC").Find("NPC_Text (2)").gameObject;



                        NPC.gameObject.SetActive(true);
                        NPCText.SetActive(true);
                        NPCText.GetComponent<Animator>().Play("NPC_Active");


                        // _state moves to Stage1_RecipeOpen only when the "Quiz00_Reward" object
                        // was found; otherwise the window closes and the state stays as it was.
                        DdScene_MainGame.instance._state = eCombinationState2.Stage1_RecipeOpen;
                        return;
                    }
                }
            }
            else if (i != randomTableResourceInfo.Answer)
            {
                // Hint rule, traced from Count = 0: the first miss fails the test and sets Count
                // to 1, and the second sets it to 2. The third passes the test, shows Button_Quit
                // and colours Views[Answer - 1] green, so Answer 4 colours Views[3]. Count is then
                // 3.
                if (Count > 1)
                {
                    Button_Quit.SetActive(true);
                    Views[randomTableResourceInfo.Answer - 1].color = Color.green;
                }

                Quiz.SetActive(true);
                Answer.SetActive(true);
                Result.SetActive(false);
                NumberText.text = "0";
                Count++;
            }


        }




        //상자 클릭
        public void OnClick_Box()
        {

            int i = int.Parse(NumberText.text);
            DdDataInfo_Quest randomTableResourceInfo = ExcelDataInfoManager.Instance.FindQuestTableData(ExcelDataInfoManager.Instance._grade, ExcelDataInfoManager.Instance._random);
            if (i == randomTableResourceInfo.Answer || Button_Quit.activeSelf)
            {

                DdScene_MainGame.instance.Setting.Window_Quiz[1].gameObject.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(false);

                DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
                for (int ch = 0; ch < pageObjects.Length; ch++)
                {
                    // Matches on RewardItemID "Item15" instead of QuizID, and has no return, so
                    // every page object carrying Item15 is activated and unlocked; this handler
                    // leaves _state unchanged.
                    if (pageObjects[ch].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item15")
                    {
                        pageObjects[ch].gameObject.SetActive(true);
                        pageObjects[ch].GetComponent<DdDungeonPageObject>().UnlockItem();
                    }
                }
            }
            else if (i != randomTableResourceInfo.Answer)
            {

                // Same three-miss hint rule as the recipe quiz, on the same shared Count, so
                // misses there count here too.
                if (Count > 1)
                {
                    Button_Quit.SetActive(true);
                    Views[randomTableResourceInfo.Answer - 1].color = Color.green;
                }
                Quiz.SetActive(true);
                Answer.SetActive(true);
                Result.SetActive(false);
                NumberText.text = "0";
                Count++;
            }
        }


        //신령술사 View
        public void OnClick_Phase3_Shield()
        {
            int i = int.Parse(NumberText.text);
            DdDataInfo_Quest randomTableResourceInfo = ExcelDataInfoManager.Instance.FindQuestTableData(ExcelDataInfoManager.Instance._grade, ExcelDataInfoManager.Instance._random);
            if (i == randomTableResourceInfo.Answer || Button_Quit.activeSelf)
            {

                DdScene_MainGame.instance.Setting.Window_Quiz[2].gameObject.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(false);

                DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
                for (int ch = 0; ch < pageObjects.Length; ch++)
                {
                    // The first page object with RewardItemID "NPC" gets NPC_texts[2] activated
                    // and _state set to Stage3_Quiz; the array needs at least three entries.
                    if (pageObjects[ch].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "NPC")
                    {
                        pageObjects[ch].GetComponent<DdDungeonPageObject>().Setting.NPC_texts[2].SetActive(true);
                        DdScene_MainGame.instance._state = eCombinationState2.Stage3_Quiz;
                        return;
                    }
                }
            }
            else if (i != randomTableResourceInfo.Answer)
            {

                if (Count > 1)
                {
                    Button_Quit.SetActive(true);
                    Views[randomTableResourceInfo.Answer - 1].color = Color.green;
                }
                Quiz.SetActive(true);
                Answer.SetActive(true);
                Result.SetActive(false);
                NumberText.text = "0";
                Count++;
            }
            
        }





        //대장장이 View
        public void OnClick_Phase3_Dae()
        {
            int i = int.Parse(NumberText.text);
            DdDataInfo_Quest randomTableResourceInfo = ExcelDataInfoManager.Instance.FindQuestTableData(ExcelDataInfoManager.Instance._grade, ExcelDataInfoManager.Instance._random);
            if (i == randomTableResourceInfo.Answer || Button_Quit.activeSelf)
            {

                DdScene_MainGame.instance.Setting.Window_Quiz[3].gameObject.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(false);

                
                DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
                for (int ch = 0; ch < pageObjects.Length; ch++)
                {
                    if (pageObjects[ch].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "NPC")
                    {
                        // Shows NPC_texts[5] and plays its "NPC_Active8" Animator state; unlike
                        // the other stage handlers it leaves _state alone. NPC_texts needs at
                        // least six entries here.
                        pageObjects[ch].GetComponent<DdDungeonPageObject>().Setting.NPC_texts[5].SetActive(true);
                        pageObjects[ch].GetComponent<DdDungeonPageObject>().Setting.NPC_texts[5].GetComponent<Animator>().Play("NPC_Active8");
                        return;
                    }
                }
            }
            else if (i != randomTableResourceInfo.Answer)
            {

                if (Count > 1)
                {
                    Button_Quit.SetActive(true);
                    Views[randomTableResourceInfo.Answer - 1].color = Color.green;
                }
                Quiz.SetActive(true);
                Answer.SetActive(true);
                Result.SetActive(false);
                NumberText.text = "0";
                Count++;
            }
            
        }


        //4단계 지도
        public void OnClick_Phase4_Map()
        {
            int i = int.Parse(NumberText.text);
            DdDataInfo_Quest randomTableResourceInfo = ExcelDataInfoManager.Instance.FindQuestTableData(ExcelDataInfoManager.Instance._grade, ExcelDataInfoManager.Instance._random);
            if (i == randomTableResourceInfo.Answer || Button_Quit.activeSelf)
            {

                DdScene_MainGame.instance.Setting.Window_Quiz[4].gameObject.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(false);

                DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
                for (int ch = 0; ch < pageObjects.Length; ch++)
                {
                    // Unlike Phase5 and Phase6, the Item26 object is not activated before
                    // UnlockItem; only _state changes, to Stage4_Map.
                    if (pageObjects[ch].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item26")
                    {
                        DdScene_MainGame.instance._state = eCombinationState2.Stage4_Map;
                        pageObjects[ch].GetComponent<DdDungeonPageObject>().UnlockItem();
                        return;
                    }
                }
            }
            else if (i != randomTableResourceInfo.Answer)
            {

                if (Count > 1)
                {
                    Button_Quit.SetActive(true);
                    Views[randomTableResourceInfo.Answer - 1].color = Color.green;
                }
                Quiz.SetActive(true);
                Answer.SetActive(true);
                Result.SetActive(false);
                NumberText.text = "0";
                Count++;
            }
        }


        //5단계
        public void OnClick_Phase5()
        {
            int i = int.Parse(NumberText.text);
            DdDataInfo_Quest randomTableResourceInfo = ExcelDataInfoManager.Instance.FindQuestTableData(ExcelDataInfoManager.Instance._grade, ExcelDataInfoManager.Instance._random);
            if (i == randomTableResourceInfo.Answer || Button_Quit.activeSelf)
            {

                DdScene_MainGame.instance.Setting.Window_Quiz[5].gameObject.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(false);

                DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
                for (int ch = 0; ch < pageObjects.Length; ch++)
                {
                    if (pageObjects[ch].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item37")
                    {
                        // _state becomes Stage5_Final before the Item37 object is activated and
                        // unlocked, so the new state is already set when UnlockItem runs.
                        DdScene_MainGame.instance._state = eCombinationState2.Stage5_Final;
                        pageObjects[ch].gameObject.SetActive(true);
                        pageObjects[ch].GetComponent<DdDungeonPageObject>().UnlockItem();
                        return;
                    }
                }
            }
            else if (i != randomTableResourceInfo.Answer)
            {

                if (Count > 1)
                {
                    Button_Quit.SetActive(true);
                    Views[randomTableResourceInfo.Answer - 1].color = Color.green;
                }
                Quiz.SetActive(true);
                Answer.SetActive(true);
                Result.SetActive(false);
                NumberText.text = "0";
                Count++;
            }
        }



        //6단계
        public void OnClick_Phase6()
        {
            int i = int.Parse(NumberText.text);
            DdDataInfo_Quest randomTableResourceInfo = ExcelDataInfoManager.Instance.FindQuestTableData(ExcelDataInfoManager.Instance._grade, ExcelDataInfoManager.Instance._random);
            if (i == randomTableResourceInfo.Answer || Button_Quit.activeSelf)
            {

                DdScene_MainGame.instance.Setting.Window_Quiz[6].gameObject.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(false);

                DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
                for (int ch = 0; ch < pageObjects.Length; ch++)
                {
                    if (pageObjects[ch].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item38")
                    {
                        // Same order for Item38, with _state set to Stage6_Sword.
                        DdScene_MainGame.instance._state = eCombinationState2.Stage6_Sword;
                        pageObjects[ch].gameObject.SetActive(true);
                        pageObjects[ch].GetComponent<DdDungeonPageObject>().UnlockItem();
                        return;
                    }
                }
            }
            else if (i != randomTableResourceInfo.Answer)
            {

                if (Count > 1)
                {
                    Button_Quit.SetActive(true);
                    Views[randomTableResourceInfo.Answer - 1].color = Color.green;
                }
                Quiz.SetActive(true);
                Answer.SetActive(true);
                Result.SetActive(false);
                NumberText.text = "0";
                Count++;
            }
        }

        //Final 방 슬롯 퀴즈
        public void OnClick_Phase6_fin()
        {
            int i = int.Parse(NumberText.text);
            DdDataInfo_Quest randomTableResourceInfo = ExcelDataInfoManager.Instance.FindQuestTableData(ExcelDataInfoManager.Instance._grade, ExcelDataInfoManager.Instance._random);
            if (i == randomTableResourceInfo.Answer || Button_Quit.activeSelf)
            {

                // The final slot quiz unlocks the Item41 object and sets _state to Stage6_Fin;
                // Item41 is also the item the left stone quiz removes from the inventory.
                DdScene_MainGame.instance.Setting.Window_Quiz[7].gameObject.SetActive(false);
                DdScene_MainGame.instance.Setting.QuizRoot.SetActive(false);

                DdDungeonPageObject[] pageObjects = StageRoot.transform.GetChild(0).Find("Page1").GetComponent<DdDungeonPage>()._pageObjects;
                for (int ch = 0; ch < pageObjects.Length; ch++)
                {
                    if (pageObjects[ch].GetComponent<DdDungeonPageObject>().Setting.RewardItemID == "Item41")
                    {
                        DdScene_MainGame.instance._state = eCombinationState2.Stage6_Fin;
                        pageObjects[ch].gameObject.SetActive(true);
                        pageObjects[ch].GetComponent<DdDungeonPageObject>().UnlockItem();
                        return;
                    }
                }
            }
            else if (i != randomTableResourceInfo.Answer)
            {

                // Last copy of the shared hint rule; like the others, a miss here also resets the
                // display to "0" and increments the shared Count.
                if (Count > 1)
                {
                    Button_Quit.SetActive(true);
                    Views[randomTableResourceInfo.Answer - 1].color = Color.green;
                }
                Quiz.SetActive(true);
                Answer.SetActive(true);
                Result.SetActive(false);
                NumberText.text = "0";
                Count++;
            }
        }




    }
}
