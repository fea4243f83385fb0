/*
 * Lobby and stage-flow tests that drive the game with text commands passed to Do. A command is a
 * scene path followed by a handler name and its arguments, or "wait" with a number of seconds.
 * After the commands, each test checks which objects are active, the values held by UI components
 * and the text the game printed. Every test begins with the lobby already open, as the first test
 * checks. Game state lives in statics and is shared through DdScene_MainGame.instance,
 * DdScene_Lobby.instance and NetworkManager.
 */
using System.IO;
using System.Linq;
using DinoDungeonExample;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zensator.DinoDungeonExplorer;

public class LobbyTests : Play
{
    [Fact]
    public void StartLoadsTheWorkbookHidesTheTemplatesAndOpensTheLobby()
    {
        // A row found for (6, 67) is taken as proof that the workbook was read before the first
        // command.
        Assert.NotNull(ExcelDataInfoManager.Instance.FindQuestTableData(6, 67));
        // The templates are checked with activeSelf because only their clones are meant to show; a
        // visible template would appear next to its own clone.
        Assert.False(Obj("Root/Templates/DungeonStages/DungeonStage1").activeSelf);
        Assert.False(Obj("Root/Templates/Quizzes/Normal").activeSelf);
        Assert.False(Obj(MainGame + "/Minigames/Minigame5").activeSelf);
        // activeInHierarchy also requires every parent to be active, so this checks that the lobby
        // is actually showing.
        Assert.True(Obj(Lobby).activeInHierarchy);
        Assert.False(Obj(MainGame).activeSelf);
        Assert.Contains("[Sound]BGM:MainBGM", Output);
    }

    [Fact]
    public void TheDefaultStartSceneOpensTheMainGameOnTheStartStage()
    {
        // Copying StartScene from a fresh NGameSetting undoes the lobby start the tests otherwise
        // run with, so calling Start again takes the default path.
        DdRoot.Instance.GameSetting.StartScene = new DdRoot.NGameSetting().StartScene;
        DdRoot.Instance.Start();
        // The short wait lets work left for later frames run before the checks.
        Do("wait 0.04");

        Assert.True(Obj(MainGame).activeSelf);
        Assert.False(Obj(Lobby).activeSelf);
        // The first child under StageRoot being the stage 1 clone shows that the default path
        // instantiated a stage and did not just show the main game.
        Assert.Equal("DungeonStage1(Clone)", Obj(StageRoot).transform.GetChild(0).name);
        Assert.DoesNotContain("Exception", Output);
    }

    [Fact]
    public void GameStartLogsInAndShowsTheStageSelection()
    {
        // Game start both sets the login flag and opens stage selection with the help popup over
        // it.
        Do(Lobby + " OnClick_GameStart");

        Assert.True(NetworkManager.isLogin);
        Assert.True(Obj(Lobby + "/PopupStageSelect").activeInHierarchy);
        Assert.True(Obj(Lobby + "/Popup_help").activeSelf);
    }

    [Fact]
    public void StageOneOpensThePageAndTypesTheAuthoredText()
    {
        // Selecting a stage swaps the lobby for the main game and clones that stage's prefab under
        // StageRoot.
        Do(SelectStage(1));

        Assert.Equal("DungeonStage1(Clone)", Obj(StageRoot).transform.GetChild(0).name);
        Assert.True(Obj(Page(1)).activeInHierarchy);
        Assert.Equal(eCombinationState2.Stage1, DdScene_MainGame.instance.State);
        Assert.True(Obj(Overlay + "/NPC1").activeSelf);
        Assert.Equal("Textbox_Active", Get<Animator>(Overlay + "/Textbox").CurrentState);

        // The request line is typed out over time, so it is read only after three seconds.
        Do("wait 3");
        Assert.Equal("포션을 만들 재료를 찾아줘!", Get<Text>(Overlay + "/Textbox/_Text").text);

        // Another stage's request line does not replace the authored text.
        Do(MainGame + "/UI/Button_Home OnClick_Home");
        // Stage 3 writes its own request line into the same textbox that stage 1 uses.
        Do(SelectStage(3));
        // Waiting out stage 3's typing before going home would leave its full line in the textbox
        // if stage 1 did not write its own again.
        Do("wait 3", MainGame + "/UI/Button_Home OnClick_Home");
        Do(SelectStage(1));
        Do("wait 3");
        Assert.Equal("포션을 만들 재료를 찾아줘!", Get<Text>(Overlay + "/Textbox/_Text").text);
    }

    [Theory]
    [InlineData(2, eCombinationState2.Stage1_1, null)]
    [InlineData(3, eCombinationState2.Stage3, "몬스터의 공격을 막아내는 방패가 필요해!")]
    [InlineData(4, eCombinationState2.Stage4, "던전까지 가는 지도가 필요해!")]
    [InlineData(5, eCombinationState2.Stage5, "방한 용품이 필요해!")]
    [InlineData(6, eCombinationState2.Stage6, "몬스터를 처치하자!!")]
    public void EachStageSetsItsStateNpcAndRequestLine(int stage, eCombinationState2 state, string request)
    {
        Do(SelectStage(stage));
        Do("wait 3");

        Assert.Equal(state, DdScene_MainGame.instance.State);
        var npc = Get<DdDungeonPageObject>(Page(stage) + "/NPC");
        Assert.True(npc.gameObject.activeInHierarchy);
        Assert.Equal(stage - 1, npc.Setting.NPC.ToList().FindIndex(look => look.activeSelf));
        // The expected index of the active NPC text: stage 2 gives 3, stage 6 gives -1 (no text
        // active), and every other stage gives 0. For example, stage 4 expects its first text
        // shown and look index 3 from the line above.
        Assert.Equal(stage == 2 ? 3 : stage == 6 ? -1 : 0, npc.Setting.NPC_texts.ToList().FindIndex(text => text.activeSelf));
        // Stage 2 passes a null request, so its textbox is not checked.
        if (request != null)
            Assert.Equal(request, Get<Text>(Overlay + "/Textbox/_Text").text);
    }

    [Fact]
    public void ClearMarksTheStageAndReportsIt()
    {
        Do(SelectStage(3));
        // Item19 is put in the inventory only so that emptying it can be seen after the clear.
        DdScene_MainGame.instance.Setting.Inventory.AddItem("Item19");
        // The final popup is activated directly so that its clear button can be reached without
        // playing the stage.
        Do(Overlay + "/final_Phase3 SetActive true");

        // Do returns what was printed during the command, which is where the server report
        // appears.
        var printed = Do(Overlay + "/final_Phase3/Button_Clear OnClick_Clear 3");

        Assert.Contains("[Server]StageClear:3", printed);
        Assert.False(Obj(Overlay + "/final_Phase3").activeSelf);
        Assert.All(DdScene_Lobby.instance.NPC, npc => Assert.False(npc.activeSelf));
        Assert.Equal("", Get<DdInventorySlot>(MainGame + "/Inventory/Slot1").ItemID);
        Assert.True(Obj(Lobby + "/PopupStageSelect/Image_Clear3").activeSelf);
        // A cleared stage's button stays disabled, so a second attempt prints "Refused" below
        // instead of opening the stage.
        Assert.False(Get<Button>(Lobby + "/PopupStageSelect/Button_Stage3").interactable);
        Assert.False(Obj(MainGame).activeSelf);
        Assert.Equal(0, Obj(StageRoot).transform.childCount);
        Assert.Contains("Refused", Do($"{Lobby}/PopupStageSelect/Button_Stage3 OnClick_StageSelect 3"));
    }

    [Fact]
    public void GuestClearAndHomeReportNothing()
    {
        // As a guest, clears are still marked in the lobby but are not reported to the server.
        NetworkManager.isGuestLogin = true;
        Do(SelectStage(1));
        Assert.DoesNotContain("StageClear", Do($"{StageRoot}/DungeonStage1(Clone)/Popup_final_phase1 SetActive true", $"{StageRoot}/DungeonStage1(Clone)/Popup_final_phase1/Button_Clear OnClick_Clear 1"));
        Assert.True(Obj(Lobby + "/PopupStageSelect/Image_Clear1").activeSelf);

        // Leaving stage 2 by Home without a clear must report nothing and must leave its button
        // selectable.
        Do(SelectStage(2));
        var printed = Do(MainGame + "/UI/Button_Home OnClick_Home");
        Assert.DoesNotContain("StageClear", printed);
        Assert.False(Obj(Lobby + "/PopupStageSelect/Image_Clear2").activeSelf);
        Assert.True(Get<Button>(Lobby + "/PopupStageSelect/Button_Stage2").interactable);
        Assert.True(Obj(Lobby + "/PopupStageSelect").activeInHierarchy);
        Assert.False(Obj(MainGame).activeSelf);
    }

    [Fact]
    public void ExitGameTellsTheServerAndEndsTheHost()
    {
        var output = new StringWriter();
        // Console output and input are redirected so that Program.Main reads the two lines below
        // as commands.
        System.Console.SetOut(output);
        System.Console.SetIn(new StringReader(Lobby + " OnClick_ExitGame\nshow " + Lobby + "\n"));

        Program.Main();

        Assert.Contains("[Server]QuitGame", output.ToString());
        // The second line would print its "show" output if the host kept reading after the quit;
        // its absence shows the loop stopped at the exit command.
        Assert.DoesNotContain("show", output.ToString());
    }

    [Fact]
    public void BackgroundChangeTakesThatPairOfSprites()
    {
        foreach (var number in new[] { 0, 1, 2 })
        {
            // BackgroundChange n takes sprites 2n and 2n+1; for n = 2 that gives Background4 and
            // Background5.
            Do($"{Lobby} BackgroundChange {number}");
            Assert.Equal("Background" + number * 2, Get<Image>(Lobby + "/Background1").sprite.name);
            Assert.Equal("Background" + (number * 2 + 1), Get<Image>(Lobby + "/Background2").sprite.name);
        }
    }

    [Fact]
    public void InGameUiShowsPlayTimeScoreAndMap()
    {
        Do(SelectStage(1));
        // After 65 seconds the timer reads "1 : 05", that is 1 minute and 5 seconds, and picking
        // Item01 brings the score to 100.
        Do("wait 65", Page(1) + "/Item01 OnClick_Phase1_1");

        Assert.Equal("1 : 05", Get<Text>(MainGame + "/UI/GameTime").text);
        Assert.Equal("100", Get<Text>(MainGame + "/UI/Score").text);
        Do(MainGame + "/UI MapActive");
        Assert.True(Obj(MainGame + "/UI/Map").activeSelf);
        Do(MainGame + "/UI Close");
        Assert.False(Obj(MainGame + "/UI/Map").activeSelf);
    }

    [Fact]
    public void MessageBoxShowsTheTextAndClosingCallsBack()
    {
        Do(SelectStage(1));
        eMessageBoxButton? pressed = null;

        // The callback stores the pressed button, so the close step below can be seen reaching it.
        DdScene_MainGame.instance.ShowMessageBox(eMessageBoxType.OK, "안녕", button => pressed = button);
        Assert.True(Obj("Root/MessageBox").activeSelf);
        Assert.Equal("안녕", Get<Text>("Root/MessageBox/Text").text);

        Do("Root/MessageBox/Button_OK CloseMessageBox");
        Assert.False(Obj("Root/MessageBox").activeSelf);
        Assert.Equal(eMessageBoxButton.OK, pressed);
    }

    [Fact]
    public void ASecondStageAfterAClearReplacesTheFirst()
    {
        Do(SelectStage(1));
        var first = DdScene_MainGame.instance._currentStage;

        // The clear and the new selection run in the same step, so the old stage is still a child
        // until it is destroyed later. That is why the count is 2 here and only 1 after the wait.
        DdScene_Lobby.instance.OnClick_Clear(1);
        DdScene_Lobby.instance.OnClick_StageSelect(2);
        Assert.Equal(2, Obj(StageRoot).transform.childCount);
        Do("wait 0.04");

        // The check uses == null rather than Assert.Null, because a destroyed engine object
        // compares equal to null while the reference itself stays set.
        Assert.True(first == null);
        Assert.Equal(1, Obj(StageRoot).transform.childCount);
        Assert.Equal("DungeonStage2(Clone)", Obj(StageRoot).transform.GetChild(0).name);
    }
}
