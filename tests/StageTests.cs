/*
 * Plays each of the six stages end to end through Play's commands, in the order the stage's
 * objects, crafts, quizzes and minigames accept them. Reward windows are closed with CloseReward
 * before the next step, and items are used through Drop. Along the way the tests check texts,
 * animator states, the scene's state and the slots. Each test ends in AssertCleared.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zensator.DinoDungeonExplorer;

/// <summary>
/// Each stage played from its selection to its final popup, then back to the lobby.
/// </summary>
public class StageTests : Play
{
    /// <summary>
    /// Requires the clear button to be reachable, then checks that pressing it reports the clear to
    /// the server, shows the lobby's clear image for that stage and hides MainGame. Output spans
    /// the whole test, so any exception printed since the game started fails it.
    /// </summary>
    void AssertCleared(int stage, string clearButton)
    {
        Assert.True(Obj(clearButton).activeInHierarchy);
        Assert.Contains("[Server]StageClear:" + stage, Do(clearButton + " OnClick_Clear " + stage));
        Assert.True(Obj($"{Lobby}/PopupStageSelect/Image_Clear{stage}").activeInHierarchy);
        Assert.False(Obj(MainGame).activeSelf);
        Assert.DoesNotContain("Exception", Output);
    }

    [Fact]
    public void StageOne()
    {
        var p = Page(1);
        Do(SelectStage(1));
        // Each pickup opens the reward window, shown here with Item01's sprite, and it is closed
        // before the next pickup; after three pickups the state is Stage1_Hammer.
        Do(p + "/Item01 OnClick_Phase1_1");
        Assert.Equal("사다리 부품 획득!!", Get<Text>(Reward + "/ItemName").text);
        Assert.Equal("Item01", Get<Image>(Reward + "/Image_Reward").sprite.name);
        CloseReward();
        Do(p + "/Item04 OnClick_Phase1_1");
        CloseReward();
        Do(p + "/Item05 OnClick_Phase1_1");
        CloseReward();
        Assert.Equal(eCombinationState2.Stage1_Hammer, DdScene_MainGame.instance.State);

        Craft("망치 부품(위)", "망치 부품(아래)");
        // Slots lists all eight slots, with empty ones as blanks. The first craft leaves Item01
        // and Item06, and the second, whose second label matches Item01's reward name, turns both
        // into Item07.
        Assert.Equal("Item01,Item06,,,,,,", Slots);
        Craft("망치", "사다리 부품");
        Assert.Equal("Item07,,,,,,,", Slots);
        Do(MainGame + "/Button_Hint OnClick_Hint");
        Assert.True(Obj(MainGame + "/Button_Hint/Particle_book").activeSelf);
        // The hint lights the book particle and sets the first slot's cursor animation.
        Assert.Equal("Cursor_Active", Get<Animator>(MainGame + "/Inventory/Slot1/Target").CurrentState);

        Drop("Item07", p + "/Item02 OnClick_Phase1_1");
        Assert.False(Obj(p + "/Item02/Hint_Book").activeSelf);
        CloseReward();
        Assert.Equal("츄르아에게 제작북을 전달해 볼까요?", Get<Text>(MainGame + "/TI/TI_text").text);
        Do(p + "/NPC OnClick_NPC", Bubble(1, 1, "NPC_Quiz"));
        // Opening the NPC's quiz bubble empties the inventory.
        Assert.Equal("", Slots.Replace(",", ""));
        Answer(0, RightAnswer, "OnClick_PotionRecipe");
        Assert.Equal("NPC_Active", Get<Animator>(p + "/NPC/NPC_Text (2)").CurrentState);

        Do(p + "/Item08 OnClick_Phase1_1");
        AssertCleared(1, $"{StageRoot}/DungeonStage1(Clone)/Popup_final_phase1/Button_Clear");
        Assert.Equal("400", Get<Text>(MainGame + "/UI/Score").text);
    }

    [Fact]
    public void StageTwo()
    {
        var p = Page(2);
        Do(SelectStage(2));
        // Before the stage's steps are done, Fin2 is refused and its final popup stays hidden.
        Assert.Contains("Refused", Do(Bubble(2, 9, "Fin2")));
        Assert.False(Obj($"{StageRoot}/DungeonStage2(Clone)/Popup_final_phase2").activeSelf);
        Do(p + "/NPC OnClick_NPC", p + "/Item09 OnClick_Phase1_1");
        // Touching Item09 without Item10 only shows a message in the TI bar.
        Assert.Equal("등불이 너무 뜨거워 등불을 끌 수 없어요.", Get<Text>(MainGame + "/TI/TI_text").text);
        Do(p + "/Item10 OnClick_Phase1_1");
        CloseReward();
        Drop("Item10", p + "/Item09 OnClick_Phase1_1");
        Assert.Equal("Lamp_Active", Get<Animator>(p + "/Item09").CurrentState);
        Do(p + "/Item12 OnClick_Phase1_1", MainGame + "/Button_Hint OnClick_Hint");
        // Item12 opens page 2, and the hint then points at the hidden book.
        Assert.True(Obj(Page(2, 2)).activeInHierarchy);
        Assert.True(Obj(MainGame + "/Button_Hint/Particle_Hiddenbook").activeSelf);

        Do(MainGame + " OpenDungeonPage 1", p + "/Item13 OnClick_Phase1_1");
        CloseReward();
        Do(MainGame + " OpenDungeonPage 2", Page(2, 2) + "/Item08 OnClick_Phase1_1");
        Drop("Item13", p + "/NPC OnClick_NPC");
        Do(Bubble(2, 6, "Potion"));
        CloseReward();
        Assert.Equal("NPC_Active4", Get<Animator>(p + "/NPC/NPC_Text (7)").CurrentState);

        Do(Bubble(2, 7, "Quiz2"));
        Answer(1, RightAnswer, "OnClick_Box");
        CloseReward();
        Drop("Item15", p + "/Item11 OnClick_Phase1_1");
        Assert.True(Obj(p + "/Smoke_Box").activeSelf);
        Do(p + "/Item16 OnClick_Phase1_1");
        CloseReward();
        // The minigame opened from bubble 8 is won by command and closed, and that grants a
        // reward.
        Do(Bubble(2, 8, "Game1"), Minigames + "/Minigame2(Clone) Win", Minigames + "/Minigame2(Clone) OnClick_Close");
        CloseReward();
        Do(Bubble(2, 8, "Fin"));
        CloseReward();
        Assert.Equal("NPC_Active6", Get<Animator>(p + "/NPC/NPC_Text (9)").CurrentState);
        Assert.Equal("Item14,Item16,Item17,Item18,,,,", Slots);

        Do(Bubble(2, 9, "Fin2"));
        AssertCleared(2, $"{StageRoot}/DungeonStage2(Clone)/Popup_final_phase2/Button_Clear");
    }

    [Fact]
    public void StageThree()
    {
        var p = Page(3);
        Do(SelectStage(3));
        Do(p + "/NPC OnClick_NPC", Bubble(3, 1, "Quiz_Stage3"));
        Answer(2, RightAnswer, "OnClick_Phase3_Shield");
        Do(p + "/NPC OnClick_NPC", p + "/Item19 OnClick_Phase3");
        CloseReward();
        Drop("Item19", p + "/NPC OnClick_NPC");
        // After the Item19 drop, Minigame5 is won and closed through its close button's handler.
        Do("wait 11", Minigames + "/Minigame5(Clone) Win", Minigames + "/Minigame5(Clone)/Button_Game5Close OnClick_Phase3_Close");

        Do(p + "/Item20 OnClick_Phase1_1");
        CloseReward();
        Do(p + "/Item21 OnClick_Phase1_1");
        CloseReward();
        Craft("지렛대_아래", "지렛대_위");
        // After the craft the state is Stage3_final, and Item22 goes to the NPC before quiz window
        // 3 is answered.
        Assert.Equal(eCombinationState2.Stage3_final, DdScene_MainGame.instance.State);
        Drop("Item22", p + "/NPC OnClick_NPC");
        Answer(3, RightAnswer, "OnClick_Phase3_Dae");
        Do(Bubble(3, 5, "Stage3_Final"));
        CloseReward();

        Assert.Equal("Item23,,,,,,,", Slots);
        // Stages 3, 4 and 6 clear from a button under Overlay rather than inside the stage clone.
        AssertCleared(3, Overlay + "/final_Phase3/Button_Clear");
    }

    [Fact]
    public void StageFour()
    {
        var p = Page(4);
        Do(SelectStage(4));
        Do(p + "/NPC OnClick_NPC", Bubble(4, 1, "Stage4_Game"), Minigames + "/Minigame4(Clone) Win", Minigames + "/Minigame4(Clone) OnClick_Phase4_Close");
        CloseReward();
        Drop("Item24", p + "/Item25 OnClick_Phase4");
        Do(p + "/Item26 OnClick_Phase4");
        Answer(4, RightAnswer, "OnClick_Phase4_Map");
        CloseReward();
        foreach (var item in new[] { "Item27", "Item28", "Item29" })
        {
            Do($"{p}/{item} OnClick_Phase4");
            CloseReward();
        }
        Craft("화살_아래", "화살_위");
        // Item27 and then Item30 are handed to the NPC, after which bubble 3's animator is at
        // NPC_Active10.
        Drop("Item27", p + "/NPC OnClick_NPC");
        Drop("Item30", p + "/NPC OnClick_NPC");
        Assert.Equal("NPC_Active10", Get<Animator>(p + "/NPC/NPC_Text (3)").CurrentState);
        Do(Bubble(4, 3, "Stage4_Final"));
        CloseReward();
        Craft("지도조각1", "지도조각2");

        // The final map craft leaves Item32 as the only item.
        Assert.Equal("Item32", Slots.Replace(",", ""));
        AssertCleared(4, Overlay + "/final_Phase4/Button_Clear");
    }

    [Fact]
    public void StageFive()
    {
        var p = Page(5);
        Do(SelectStage(5));
        Do(p + "/NPC OnClick_NPC", p + "/Item33 OnClick_Phase5");
        // Touching Item33 shows snow smoke rather than a reward, so no reward window is closed
        // here.
        Assert.True(Obj(p + "/Smoke_Snow").activeSelf);
        Do(p + "/Item34 OnClick_Phase5");
        CloseReward();
        Drop("Item34", p + "/NPC OnClick_NPC");
        Do(MainGame + "/Button_Hint OnClick_Hint");
        Assert.True(Obj(MainGame + "/Button_Hint/Particle_Snowbird").activeSelf);
        Do(p + "/Item35 OnClick_Phase5");
        CloseReward();
        Do(p + "/Item36 OnClick_Phase5");
        CloseReward();
        // The craft is followed directly by quiz window 5, whose right answer leaves Item37 as the
        // only item.
        Craft("가죽", "깃털");
        Answer(5, RightAnswer, "OnClick_Phase5");
        CloseReward();

        Assert.Equal("Item37", Slots.Replace(",", ""));
        AssertCleared(5, $"{StageRoot}/DungeonStage5(Clone)/Popup_final_phase5/Button_Clear");
    }

    [Fact]
    public void StageSix()
    {
        var p = Page(6);
        Do(SelectStage(6));
        Do(p + "/NPC OnClick_NPC", p + "/Object_Monster OnClick_Phase6");
        // Touching the monster first only shows a message in the TI bar, and a second message
        // appears after Item38 is handed over.
        Assert.Equal("몬스터가 길을 막고 있어요.", Get<Text>(MainGame + "/TI/TI_text").text);
        Do(p + "/Item39 OnClick_Phase6");
        CloseReward();
        Drop("Item39", p + "/Item38 OnClick_Phase6");
        Answer(6, RightAnswer, "OnClick_Phase6");
        CloseReward();
        Drop("Item38", p + "/NPC OnClick_NPC");
        Assert.Equal("몬스터가 너무 강력해 처치할 수 없어요.", Get<Text>(MainGame + "/TI/TI_text").text);
        Do(p + "/Item40 OnClick_Phase6");
        CloseReward();
        Craft("성검", "강화석");
        Answer(7, RightAnswer, "OnClick_Phase6_fin");
        CloseReward();
        Drop("Item41", p + "/NPC OnClick_NPC");
        Do(Minigames + "/Minigame6(Clone) Win", Minigames + "/Minigame6(Clone) OnClick_Close");

        // After stage six every lobby NPC object is inactive.
        Assert.All(DdScene_Lobby.instance.NPC, npc => Assert.False(npc.activeSelf));
        AssertCleared(6, Overlay + "/final_Phase6/Button_Clear");
    }
}
