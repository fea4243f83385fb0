/*
 * Minigame tests that start each game through the stage that owns it, or by a direct StartMinigame
 * call. They drive the game with Do commands; "Win" marks the running game as succeeded before its
 * close handler runs. Each test checks what the close does to the page, the inventory, the scene
 * state and the gate or NPC that started the game. Several tests set
 * DdScene_MainGame.instance._state directly to skip earlier steps of a stage. They read the
 * inventory through Slots as a comma-joined list of item IDs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zensator.DinoDungeonExplorer;

public class MinigameTests : Play
{
    [Fact]
    public void StartingClonesThePrefabUnderItsParentAndReportsToTheCallback()
    {
        Do(SelectStage(2));
        bool? result = null;
        // The callback records the succeed flag that the minigame passes back when it closes.
        DdScene_MainGame.instance.StartMinigame(eMinigameType.Minigame2, succeed => result = succeed);

        var game = Get<DdMiniGame>(Minigames + "/Minigame2(Clone)");
        Assert.True(game.gameObject.activeInHierarchy);
        Assert.Same(game, DdMiniGame.Current);
        Assert.False(game.GameSucceed);

        // Winning and then closing passes true to the callback, destroys the clone and leaves the
        // template Minigame2 hidden.
        Do(Minigames + "/Minigame2(Clone) Win", Minigames + "/Minigame2(Clone) OnClick_Close");
        Assert.True(result);
        Assert.True(game == null);
        Assert.False(Obj(Minigames + "/Minigame2").activeSelf);
    }

    [Fact]
    public void MinigameFourStartsItsGameAtLevelZero()
    {
        Do(SelectStage(4));
        // Talking to the NPC and then running the bubble's Stage4_Game step is how stage 4 opens
        // its minigame.
        Do(Page(4) + "/NPC OnClick_NPC", Bubble(4, 1, "Stage4_Game"));

        Assert.Equal(0, Get<GameManager>(Minigames + "/Minigame4(Clone)").Level);
        Assert.False(Obj(Page(4) + "/NPC/NPC_Text (1)").activeSelf);
    }

    [Fact]
    public void MinigameFiveClosesAfterTenSecondsAndMovesStageThreeOn()
    {
        Do(SelectStage(3));
        // Jumping to Stage3_Bottle lets the NPC start minigame 5 at once.
        DdScene_MainGame.instance._state = eCombinationState2.Stage3_Bottle;
        Do(Page(3) + "/NPC OnClick_NPC");
        // Item20 stays disabled while minigame 5 runs.
        Assert.False(Get<Button>(Page(3) + "/Item20").interactable);

        // At 9.5 seconds the close button is still hidden, so it refuses. After another 0.6
        // seconds, 10.1 in all, the button is shown.
        Do("wait 9.5");
        Assert.Contains("Refused", Do(Minigames + "/Minigame5(Clone)/Button_Game5Close OnClick_Phase3_Close"));
        Do("wait 0.6");
        Assert.True(Obj(Minigames + "/Minigame5(Clone)/Button_Game5Close").activeSelf);

        // A won minigame 5 re-enables Item20, shows the fifth NPC text, moves the state to
        // Stage3_Dae and removes the clone.
        Do(Minigames + "/Minigame5(Clone) Win", Minigames + "/Minigame5(Clone)/Button_Game5Close OnClick_Phase3_Close");
        Assert.True(Get<Button>(Page(3) + "/Item20").interactable);
        Assert.True(Obj(Page(3) + "/NPC/NPC_Text (4)").activeSelf);
        Assert.Equal(eCombinationState2.Stage3_Dae, DdScene_MainGame.instance.State);
        Assert.Null(Game.Find(Minigames + "/Minigame5(Clone)"));
    }

    [Fact]
    public void ThePhaseFourCloseGrantsTheAxe()
    {
        Do(SelectStage(4));
        // The full phase 4 path is to talk, start the game from the bubble, win, and close with
        // the phase 4 handler.
        Do(Page(4) + "/NPC OnClick_NPC", Bubble(4, 1, "Stage4_Game"), Minigames + "/Minigame4(Clone) Win", Minigames + "/Minigame4(Clone) OnClick_Phase4_Close");

        Assert.Equal(eCombinationState2.Stage4_Axe, DdScene_MainGame.instance.State);
        Assert.Equal("Item24", Get<DdInventorySlot>(MainGame + "/Inventory/Slot1").ItemID);
        Assert.Equal("획득한 도끼로 상자를 깨볼까요?", Get<Text>(MainGame + "/TI/TI_text").text);
        Assert.Equal("TI_Active", Get<Animator>(MainGame + "/TI").CurrentState);
        // Clearing MinigameType to None stops the NPC from starting the game again.
        Assert.Equal(eMinigameType.None, Get<DdDungeonPageObject>(Page(4) + "/NPC").Setting.MinigameType);
    }

    [Fact]
    public void TheOneThreeCloseShowsTheMinigameRewardAndHidesTheFeathers()
    {
        Do(SelectStage(2));
        // The 1_3 close handler runs here without a win, yet it still shows the reward and hides
        // Item36. The gate stays locked.
        Do(MainGame + " OpenDungeonPage 3", Page(2, 3) + "/Object_GameGate OnTouch", Minigames + "/Minigame2(Clone) Onclick_1_3_Close");

        Assert.True(Obj(Page(2, 3) + "/Minigame5_Reward").activeInHierarchy);
        Assert.False(Obj(Page(2, 3) + "/Item36").activeSelf);
        Assert.True(Obj(Minigames + "/Smoke_Game5").activeSelf);
        Assert.True(Get<DdDungeonPageObject>(Page(2, 3) + "/Object_GameGate").State.Locked);
    }

    [Fact]
    public void ClosingTheLastMinigameOfStageSixShowsTheFinalPopup()
    {
        Do(SelectStage(6));
        // Jumping to Stage6_Fin makes closing minigame 6 the end of the stage.
        DdScene_MainGame.instance._state = eCombinationState2.Stage6_Fin;

        Do(Page(6) + "/NPC temptemp3", Minigames + "/Minigame6(Clone) OnClick_Close");

        Assert.True(Obj(Overlay + "/final_Phase6").activeSelf);
        Assert.All(DdScene_Lobby.instance.NPC, npc => Assert.False(npc.activeSelf));
        // MinigameType is left at Minigame6 because the game was closed without a win.
        Assert.Equal(eMinigameType.Minigame6, Get<DdDungeonPageObject>(Page(6) + "/NPC").Setting.MinigameType);
    }

    [Fact]
    public void AWonMinigameGrantsTheGameItemAndALostOneCannotBeRetried()
    {
        Do(SelectStage(2));
        // Losing the game started from bubble 8 gives no Item17 and disables the Item17 button, so
        // a retry is refused.
        DdScene_MainGame.instance._state = eCombinationState2.Stage1_1_Food;
        Do(Page(2) + "/NPC OnClick_NPC", Bubble(2, 8, "Game1"), Minigames + "/Minigame2(Clone) OnClick_Close");
        Assert.DoesNotContain("Item17", Slots);
        Assert.Contains("Refused", Do(Page(2) + "/Item17 temptemp"));

        // The button is re-enabled by hand only to prove that a won retry grants Item17 and scores
        // 100.
        Get<Button>(Page(2) + "/Item17").interactable = true;
        Do(Page(2) + "/Item17 temptemp", Minigames + "/Minigame2(Clone) Win", Minigames + "/Minigame2(Clone) OnClick_Close");
        Assert.Contains("Item17", Slots);
        Assert.Equal("100", Get<Text>(MainGame + "/UI/Score").text);
    }

    [Fact]
    public void TheMinigameGateUnlocksOnlyWhenWon()
    {
        Do(SelectStage(2));
        var gate = Get<DdDungeonPageObject>(Page(2, 3) + "/Object_GameGate");
        // A lost gate game leaves the gate locked and gives no Item45.
        Do(MainGame + " OpenDungeonPage 3", Page(2, 3) + "/Object_GameGate OnTouch", Minigames + "/Minigame2(Clone) OnClick_Close");
        Assert.True(gate.State.Locked);
        Assert.DoesNotContain("Item45", Slots);

        // Only a win unlocks the gate, clears its MinigameType and grants Item45.
        Do(Page(2, 3) + "/Object_GameGate OnTouch", Minigames + "/Minigame2(Clone) Win", Minigames + "/Minigame2(Clone) OnClick_Close");
        Assert.False(gate.State.Locked);
        Assert.Equal(eMinigameType.None, gate.Setting.MinigameType);
        Assert.Contains("Item45", Slots);
    }

    [Fact]
    public void TheNpcGatesClearOnlyWhenWon()
    {
        Do(SelectStage(4));
        var npc = Get<DdDungeonPageObject>(Page(4) + "/NPC");
        // A lost NPC game keeps its MinigameType, so it can be played again.
        Do(Page(4) + "/NPC temptemp2", Minigames + "/Minigame4(Clone) OnClick_Close");
        Assert.Equal(eMinigameType.Minigame4, npc.Setting.MinigameType);

        Do(Page(4) + "/NPC temptemp2", Minigames + "/Minigame4(Clone) Win", Minigames + "/Minigame4(Clone) OnClick_Close");
        Assert.Equal(eMinigameType.None, npc.Setting.MinigameType);
        // Even a won NPC game adds nothing to the inventory.
        Assert.Equal("", Slots.Replace(",", ""));
    }

    [Fact]
    public void ThePageGatesShowTheNextItemWonOrNot()
    {
        Do(SelectStage(2));
        // A lost page 2 gate game still shows Item19 with its cursor animation, but Item13 is not
        // granted.
        Do(MainGame + " OpenDungeonPage 3", Page(2, 3) + "/Object_Page2Gate GoPage2", Minigames + "/Minigame2(Clone) OnClick_Close");
        Assert.True(Obj(Page(2, 3) + "/Item19").activeSelf);
        Assert.Equal("Cursor_Active", Get<Animator>(Page(2, 3) + "/Item19").CurrentState);
        Assert.DoesNotContain("Item13", Slots);

        // Winning the page 3 gate game shows Item34 and grants Item26.
        Do(Page(2, 3) + "/Object_Page3Gate GoPage3", Minigames + "/Minigame4(Clone) Win", Minigames + "/Minigame4(Clone) OnClick_Close");
        Assert.True(Obj(Page(2, 3) + "/Item34").activeSelf);
        Assert.Contains("Item26", Slots);
    }
}
