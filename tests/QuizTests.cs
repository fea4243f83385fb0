/*
 * Drives the quiz windows under QuizRoot through Play's commands. Each test selects a stage and
 * opens a window in one of three ways: through the NPC's speech bubble, through OnTouch_Quiz with
 * the window's number, or by activating QuizRoot and the window by path. It then types an answer
 * with Answer and checks the hierarchy, the manager's drawn _grade and _random, the scene's state
 * and the slots. RightAnswer reads the question drawn for the open window, so it is only read
 * after that window opens.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zensator.DinoDungeonExplorer;

public class QuizTests : Play
{
    [Fact]
    public void AQuestionIsDrawnForTheStageAndShownOverTheQuizRoot()
    {
        Do(SelectStage(3));
        Do(Page(3) + "/NPC OnClick_NPC", Bubble(3, 1, "Quiz_Stage3"));

        // The test looks up the drawn question by the key the manager picked, then requires grade
        // 4 for stage 3 and window texts matching that entry.
        var quests = ExcelDataInfoManager.Instance;
        var quest = quests.FindQuestTableData(4, quests._random);
        Assert.Equal(4, quests._grade);
        Assert.True(Obj(Window(2)).activeInHierarchy);
        Assert.Equal(quest.QuestTitle, Get<Text>(Window(2) + "/Quiz/Title").text);
        // The workbook stores line breaks as a literal backslash and n, and the body shown must
        // have them turned into real newlines.
        Assert.Equal(quest.QuestBody.Replace("\\n", "\n"), Get<Text>(Window(2) + "/Quiz/Body").text);
        Assert.Contains("\n", Get<Text>(Window(2) + "/Quiz/Body").text);
        Assert.Equal("③ : " + quest.View3, Get<Text>(Window(2) + "/Quiz/View3").text);
        Assert.False(Obj(Window(2) + "/Result").activeSelf);
        Assert.False(Obj(MainGame + "/TI").activeSelf);
    }

    /// <summary>
    /// Stages 1 and 2 draw from grade 3, 3 and 4 from grade 4, and 5 and 6 from their own number;
    /// keys stay within 0 to 34 for stages 1 and 3 and 0 to 67 otherwise.
    /// </summary>
    [Theory]
    [InlineData(1, 3)]
    [InlineData(2, 3)]
    [InlineData(3, 4)]
    [InlineData(4, 4)]
    [InlineData(5, 5)]
    [InlineData(6, 6)]
    public void EachStageDrawsFromItsGrade(int stage, int grade)
    {
        Do(SelectStage(stage));
        Do(Page(stage) + "/NPC OnTouch_Quiz 1");

        Assert.Equal(grade, ExcelDataInfoManager.Instance._grade);
        Assert.InRange(ExcelDataInfoManager.Instance._random, 0, stage == 1 || stage == 3 ? 34 : 67);
    }

    [Fact]
    public void TheKeypadTypesAtMostEightDigitsAndFallsBackToZero()
    {
        Do(SelectStage(3));
        Do(Page(3) + "/NPC OnClick_NPC", Bubble(3, 1, "Quiz_Stage3"));
        var number = Get<Text>(Window(2) + "/NumberText");

        // A 0 typed on the keypad shows "0", and the next digit replaces it instead of following
        // it. Nine digits therefore read 12345678, with the ninth dropped at eight, and removing
        // the seven left falls back to "0".
        Do($"{Window(2)} OnClick_Number 0");
        Assert.Equal("0", number.text);
        for (int digit = 1; digit <= 9; digit++) Do($"{Window(2)} OnClick_Number {digit}");
        Assert.Equal("12345678", number.text);
        Do($"{Window(2)} OnClick_RemoveNumber");
        Assert.Equal("1234567", number.text);
        for (int i = 0; i < 7; i++) Do($"{Window(2)} OnClick_RemoveNumber");
        Assert.Equal("0", number.text);
    }

    [Fact]
    public void OkShowsTheRightOrWrongPanel()
    {
        Do(SelectStage(3));
        Do(Page(3) + "/NPC OnClick_NPC", Bubble(3, 1, "Quiz_Stage3"));

        // OK is pressed with no view number typed, so the value can't match an answer in 1 to 4;
        // the wrong panel shows and the keypad is hidden.
        var wrong = Do($"{Window(2)} OnClick_OK 2");
        Assert.True(Obj(Window(2) + "/Result/Wrong").activeSelf);
        Assert.False(Obj(Window(2) + "/Answer").activeSelf);
        Assert.Contains("[Sound]Effect:BuzzError", wrong);

        // The shield handler on the wrong panel brings the keypad back, as the next test checks,
        // so the right number can be typed in the same window.
        Do($"{Window(2)} OnClick_Phase3_Shield", $"{Window(2)} OnClick_Number {RightAnswer}");
        var right = Do($"{Window(2)} OnClick_OK 2");
        Assert.True(Obj(Window(2) + "/Result/Correct").activeSelf);
        Assert.False(Obj(Window(2) + "/Result/Wrong").activeSelf);
        Assert.Equal("정답! 대단한걸요?", Get<Text>(Window(2) + "/Result/Result_Text").text);
        Assert.Contains("[Sound]Effect:Correct_Sound", right);
    }

    [Fact]
    public void AMissBringsTheKeypadBackAndTheWindowStaysOpen()
    {
        Do(SelectStage(3));
        Do(Page(3) + "/NPC OnClick_NPC", Bubble(3, 1, "Quiz_Stage3"));
        // RightAnswer % 4 + 1 always differs from the answer and stays in 1 to 4: 2 gives 3, and 4
        // gives 1.
        int wrong = RightAnswer % 4 + 1;

        Answer(2, wrong, "OnClick_Phase3_Shield");

        Assert.True(Obj(Window(2)).activeInHierarchy);
        Assert.True(Obj(Window(2) + "/Quiz").activeSelf);
        Assert.True(Obj(Window(2) + "/Answer").activeSelf);
        Assert.False(Obj(Window(2) + "/Result").activeSelf);
        Assert.Equal("0", Get<Text>(Window(2) + "/NumberText").text);
        Assert.Equal(eCombinationState2.Stage3, DdScene_MainGame.instance.State);
    }

    [Fact]
    public void FromTheThirdMissTheQuitButtonShowsAndAnyValuePasses()
    {
        Do(SelectStage(1));
        // The state is set directly instead of playing stage 1's earlier steps, and the test's end
        // checks that it moved on to Stage1_RecipeOpen.
        DdScene_MainGame.instance._state = eCombinationState2.Stage1_Book;
        Do(Page(1) + "/NPC OnClick_NPC", Bubble(1, 1, "NPC_Quiz"));
        int right = RightAnswer, wrong = right % 4 + 1;

        Answer(0, wrong, "OnClick_PotionRecipe");
        Answer(0, wrong, "OnClick_PotionRecipe");
        // Two misses are not enough; after the third, the quit button appears and the right view's
        // text turns green.
        Assert.False(Obj(Window(0) + "/Button_Quit").activeSelf);
        Answer(0, wrong, "OnClick_PotionRecipe");
        Assert.True(Obj(Window(0) + "/Button_Quit").activeSelf);
        Assert.Equal(Color.green, Get<Text>(Window(0) + "/Quiz/View" + right).color);

        // Any value now passes, so a fourth wrong number closes the window and runs the recipe
        // handler.
        Answer(0, wrong, "OnClick_PotionRecipe");
        Assert.False(Obj(Window(0)).activeSelf);
        Assert.Equal(eCombinationState2.Stage1_RecipeOpen, DdScene_MainGame.instance.State);
    }

    /// <summary>
    /// Each row names the stage, the window k opened by OnTouch_Quiz and the result handler. It
    /// also names either a page child that must become visible or an item that must land in the
    /// inventory.
    /// </summary>
    [Theory]
    [InlineData(1, 0, "OnClick_PotionRecipe", "Item08", null)]
    [InlineData(2, 0, "OnClick_ResultOK", "Quiz01_Reward", null)]
    [InlineData(2, 1, "OnClick_Box", null, "Item15")]
    [InlineData(3, 2, "OnClick_Phase3_Shield", "NPC/NPC_Text (2)", null)]
    [InlineData(3, 3, "OnClick_Phase3_Dae", "NPC/NPC_Text (5)", null)]
    [InlineData(4, 4, "OnClick_Phase4_Map", null, "Item26")]
    [InlineData(5, 5, "OnClick_Phase5", null, "Item37")]
    [InlineData(6, 6, "OnClick_Phase6", null, "Item38")]
    [InlineData(6, 7, "OnClick_Phase6_fin", null, "Item41")]
    public void ARightAnswerClosesTheQuizAndDoesItsReveal(int stage, int k, string handler, string shown, string granted)
    {
        Do(SelectStage(stage));
        Do($"{Page(stage)}/NPC OnTouch_Quiz {k}");

        Answer(k, RightAnswer, handler);

        Assert.False(Obj(Window(k)).activeSelf);
        Assert.False(Obj(MainGame + "/QuizRoot").activeSelf);
        if (shown != null) Assert.True(Obj($"{Page(stage)}/{shown}").activeSelf);
        if (granted != null) Assert.Contains(granted, Slots);
    }

    /// <summary>
    /// These windows have fixed numeric answers rather than table questions. Answer minus one keeps
    /// the window open with the keypad back at 0, and then the exact value closes it; for window 1
    /// that means 399, then 400.
    /// </summary>
    [Theory]
    [InlineData(1, "OnClick_ResultOK_1_2", 400, "Page2/Quiz02_Reward")]
    [InlineData(2, "OnClick_ResultOK_1_3", 33, "Page2/Quiz03_Reward")]
    [InlineData(4, "OnClick_ResultOK_1_3_MoonBox", 21, "Page3/Quiz05_Reward")]
    [InlineData(8, "OnClick_ResultOK_2_1_Box", 36, "Page1/Quiz09_Reward")]
    [InlineData(8, "OnClick_ResultOK_2_1_Bird", 8, "Page1/Quiz10_Reward")]
    public void AWrittenInAnswerRevealsItsReward(int k, string handler, int answer, string reward)
    {
        Do(SelectStage(2));
        Do(MainGame + "/QuizRoot SetActive true", Window(k) + " SetActive true");

        Answer(k, answer - 1, handler);
        Assert.True(Obj(Window(k)).activeSelf);
        Assert.Equal("0", Get<Text>(Window(k) + "/NumberText").text);

        Answer(k, answer, handler);
        Assert.False(Obj(Window(k)).activeSelf);
        Assert.True(Obj($"{StageRoot}/DungeonStage2(Clone)/{reward}").activeSelf);
    }

    [Fact]
    public void TheBoxAndBirdAnswersHideTheirObjectsAndTheSignIsMarked()
    {
        Do(SelectStage(2));
        // Item61 is added first so the box answer has an item to take, which the slot check then
        // shows is gone.
        DdScene_MainGame.instance.Setting.Inventory.AddItem("Item61");
        Do(MainGame + "/QuizRoot SetActive true", Window(8) + " SetActive true");
        Answer(8, 36, "OnClick_ResultOK_2_1_Box");
        Assert.False(Obj(Page(2) + "/Object10_Box").activeSelf);
        Assert.DoesNotContain("Item61", Slots);
        Assert.True(Obj(Window(8) + "/Smoke_stone").activeSelf);

        // The two removals clear the two digits of 36 still on window 8's keypad, so typing 8
        // doesn't append to them.
        Do(MainGame + "/QuizRoot SetActive true", Window(8) + " SetActive true", Window(8) + " OnClick_RemoveNumber", Window(8) + " OnClick_RemoveNumber");
        Answer(8, 8, "OnClick_ResultOK_2_1_Bird");
        Assert.False(Obj(Page(2) + "/Object6_Bird").activeSelf);

        Do(MainGame + "/QuizRoot SetActive true", Window(3) + " SetActive true");
        Answer(3, 45, "OnClick_ResultOK_1_3_Sign");
        Assert.True(Get<DdDungeonPageObject>(Page(2, 3) + "/Object6_Sign").Setting.isCorrect);
        Assert.True(Obj(Window(3) + "/UI_QuizReward").activeSelf);
    }

    [Theory]
    [InlineData(5, "OnClick_ResultOK_1_2_2_LeftStone", 11, "Item41")]
    [InlineData(6, "OnClick_ResultOK_1_2_2_MiddleStone", 12, "Item45")]
    [InlineData(7, "OnClick_ResultOK_1_2_2_RightStone", 16, "Item47")]
    public void AStoneAnswerTakesItsItem(int k, string handler, int answer, string item)
    {
        Do(SelectStage(2));
        DdScene_MainGame.instance.Setting.Inventory.AddItem(item);
        Do(MainGame + "/QuizRoot SetActive true", Window(k) + " SetActive true");

        Answer(k, answer, handler);

        Assert.False(Obj(Window(k)).activeSelf);
        Assert.DoesNotContain(item, Slots);
    }

    [Fact]
    public void TheQuizGateOpensTheNormalQuizAndUnlocksOnAnswer()
    {
        Do(SelectStage(2));
        // The gate on page 3 opens a Normal quiz under StageRoot. Answering it grants Item61,
        // unlocks the gate, shows the reward window and removes the Normal clone, which leaves the
        // stage clone as StageRoot's only child.
        Do(MainGame + " OpenDungeonPage 3", Page(2, 3) + "/Object_QuizGate OnTouch");

        Assert.Equal("퀴즈:TestQuiz1", Get<Text>(StageRoot + "/Normal(Clone)/TestText").text);
        Do(StageRoot + "/Normal(Clone) OnClick_Answer");

        Assert.Contains("Item61", Slots);
        Assert.False(Get<DdDungeonPageObject>(Page(2, 3) + "/Object_QuizGate").State.Locked);
        Assert.True(Obj(Reward).activeSelf);
        Assert.Equal(1, Obj(StageRoot).transform.childCount);
    }

    [Fact]
    public void AnUnknownQuizIsLoggedAndChangesNothing()
    {
        Do(SelectStage(2));
        var gate = Get<DdDungeonPageObject>(Page(2, 3) + "/Object_QuizGate");
        // With an unknown quiz id the touch only logs its message: the gate stays locked, no quiz
        // clone is added and no item is given.
        gate.Setting.QuizID = "Quiz99";

        var printed = Do(MainGame + " OpenDungeonPage 3", Page(2, 3) + "/Object_QuizGate OnTouch");

        Assert.Contains("Quiz DataInfo Not Found.Quiz99", printed);
        Assert.True(gate.State.Locked);
        Assert.Equal(1, Obj(StageRoot).transform.childCount);
        Assert.DoesNotContain("Item61", Slots);
    }
}
