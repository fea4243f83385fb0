/*
 * Tests for the page-object rules, centred on the third page of stage 2 and on stage 1's NPC and
 * combination window. They drive handlers with Do and drop items onto objects with Drop. Their
 * checks cover the message box, the inventory, animator states and which pages are active. Some
 * tests set the scene state directly, or add inventory items, to reach a handler without the steps
 * before it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zensator.DinoDungeonExplorer;

/// <summary>
/// The rules the stages rest on, and the handlers that no stage's play-through reaches.
/// </summary>
public class PageObjectTests : Play
{
    /// <summary>
    /// The room is the third page of stage 2, where the chest, gates, door and stairs are.
    /// </summary>
    static readonly string Room = Page(2, 3);

    void OpenRoom()
    {
        Do(SelectStage(2));
        Do(MainGame + " OpenDungeonPage 3");
    }

    [Fact]
    public void ALockedObjectShowsItsLockMessageAndGivesNothing()
    {
        OpenRoom();
        // Touching the chest without its key shows the lock message and opens nothing.
        Do(Room + "/Object_Chest OnTouch");

        Assert.Equal("열쇠가 필요해요.", Get<Text>("Root/MessageBox/Text").text);
        Assert.True(Obj("Root/MessageBox").activeSelf);
        Assert.True(Get<DdDungeonPageObject>(Room + "/Object_Chest").State.Locked);
        Assert.Equal("", Slots.Replace(",", ""));
    }

    [Fact]
    public void TheConditionItemIsConsumedAndEachTouchGivesOneReward()
    {
        OpenRoom();
        // The gate game is won first to get Item45, the chest's key; CloseReward clears the reward
        // display before the drop.
        Do(Room + "/Object_GameGate OnTouch", Minigames + "/Minigame2(Clone) Win", Minigames + "/Minigame2(Clone) OnClick_Close");
        CloseReward();

        // Dropping the key consumes it, empties the first condition slot and gives Item47. The
        // treasure stays hidden until the next touch.
        Drop("Item45", Room + "/Object_Chest OnTouch");
        var chest = Get<DdDungeonPageObject>(Room + "/Object_Chest");
        Assert.Equal("상자가 열렸어요!", Get<Text>("Root/MessageBox/Text").text);
        Assert.Equal("", chest.Setting.ConditionItemIDs[0]);
        Assert.Equal("Item47", Slots.Replace(",", ""));
        Assert.False(Obj(Room + "/Object_Treasure").activeSelf);

        // The second touch shows the treasure and gives no second Item47.
        Do(Room + "/Object_Chest OnTouch");
        Assert.True(Obj(Room + "/Object_Treasure").activeSelf);
        Assert.True(Obj(Room).activeInHierarchy);
        Assert.Equal("Item47", Slots.Replace(",", ""));

        // The third touch leaves the room and goes back to stage 2's first page.
        Do(Room + "/Object_Chest OnTouch");
        Assert.True(Obj(Page(2)).activeInHierarchy);
        Assert.False(Obj(Room).activeInHierarchy);
    }

    [Fact]
    public void TheWrongItemDroppedChangesNothing()
    {
        Do(SelectStage(2));
        // Stage1_1_Potion is the state in which Item11 takes Item15; Item14 is added only to be
        // refused.
        DdScene_MainGame.instance._state = eCombinationState2.Stage1_1_Potion;
        DdScene_MainGame.instance.Setting.Inventory.AddItem("Item14");
        DdScene_MainGame.instance.Setting.Inventory.AddItem("Item15");

        // The wrong drop leaves both items in the inventory and Item11 in place.
        Drop("Item14", Page(2) + "/Item11 OnClick_Phase1_1");
        Assert.True(Obj(Page(2) + "/Item11").activeSelf);
        Assert.False(Obj(Page(2) + "/Item16").activeSelf);
        Assert.Equal("Item14,Item15", Slots.Trim(','));

        // The right drop hides Item11, shows Item16 and consumes only Item15.
        Drop("Item15", Page(2) + "/Item11 OnClick_Phase1_1");
        Assert.False(Obj(Page(2) + "/Item11").activeSelf);
        Assert.True(Obj(Page(2) + "/Item16").activeSelf);
        Assert.Equal("Item14", Slots.Trim(','));
    }

    [Fact]
    public void TheCombinationCheckCountsTheTicksAndRejectsTheWrongPair()
    {
        Do(SelectStage(1));
        // Collecting the three items fills slots 1 to 3, which is why ItemSlot4 below is not
        // interactable.
        foreach (var item in new[] { "Item01", "Item04", "Item05" })
        {
            Do(Page(1) + $"/{item} OnClick_Phase1_1");
            CloseReward();
        }
        const string Window = MainGame + "/Combination";
        Do(MainGame + "/CombinationUI/Button_Make OnClick_Combination");
        Assert.False(Get<Toggle>(Window + "/ItemSlot4").interactable);

        // "toggle" flips a slot's check. One ticked slot gives the "too few" message.
        Do($"toggle {Window}/ItemSlot1", Window + " OnClick_CombinationCheck");
        Assert.Equal("선택한 아이템 갯수가 적습니다.", Get<Text>(Window + "/Fail/Fail_text").text);
        // Ticking slots 2 and 3 makes three, which gives the "too many" message.
        Do($"toggle {Window}/ItemSlot2", $"toggle {Window}/ItemSlot3", Window + " OnClick_CombinationCheck");
        Assert.Equal("선택한 아이템 갯수가 너무 많습니다.", Get<Text>(Window + "/Fail/Fail_text").text);
        // Unticking slot 3 leaves slots 1 and 2, the right count but the wrong pair.
        Do($"toggle {Window}/ItemSlot3", Window + " OnClick_CombinationCheck");
        Assert.Equal("선택한 아이템이 올바르지 않습니다.", Get<Text>(Window + "/Fail/Fail_text").text);

        // A rejected check keeps the window open, shows no success and consumes no items.
        Assert.True(Obj(Window).activeSelf);
        Assert.False(Obj(MainGame + "/Success").activeSelf);
        Assert.Equal("Item01,Item04,Item05", Slots.Trim(','));
    }

    [Fact]
    public void TheStairsSwapTheMapPiecesForTheFinalPairThatOpensThePopup()
    {
        OpenRoom();
        Do(Room + "/Object_Stairs GoStage3");
        Assert.True(Obj(Page(2, 2)).activeInHierarchy);
        Assert.False(Obj(Page(2, 2) + "/Item26").activeSelf);
        Assert.Equal("획득한 아이템으로 무엇을 할 수 있을까요?", Get<Text>(MainGame + "/TI/TI_text").text);

        // One map piece alone does not open the final popup; the second piece does.
        Do(Page(2, 2) + "/Item50 GoFinal");
        Assert.False(Obj(StageRoot + "/DungeonStage2(Clone)/Popup_final_phase1").activeSelf);
        Do(Page(2, 2) + "/Item51 GoFinal");
        Assert.True(Obj(StageRoot + "/DungeonStage2(Clone)/Popup_final_phase1").activeSelf);

        // The final item's handler sends play back to the lobby's stage selection.
        Do(Page(2, 2) + "/Item08 SetActive true", Page(2, 2) + "/Item08 OnClick_Final 1");
        Assert.True(Obj(Lobby + "/PopupStageSelect").activeSelf);
    }

    [Fact]
    public void TheDoorAndTheColouredStones()
    {
        OpenRoom();
        const string Door = "/Object_Door";
        Do(Room + Door + " DoorState");
        Assert.Equal("Door_Active", Get<Animator>(Room + Door).CurrentState);
        Do(Room + Door + "/DoorCheck DoorState");
        Assert.Equal("Block_Closing", Get<Animator>(Room + Door + "/Door_up").CurrentState);
        Do(Room + Door + "/DoorCheck DoorState2");
        Assert.Equal("1_2Door_Active_Right", Get<Animator>(Room + Door).CurrentState);
        Do(Room + Door + "/DoorCheck DoorState3");
        Assert.Equal("1_2Door_Active", Get<Animator>(Room + Door).CurrentState);

        // Closing only the red and blue stones is not enough to bring the smoke.
        Do(Room + Door + "/DoorCheck RedClose", Room + Door + "/DoorCheck BlueClose", Room + Door + "/DoorCheck Statecheck");
        Assert.False(Obj(Room + "/Smoke").activeSelf);
        // Closing the yellow stone as well shows the smoke and reveals Item75 on page 2.
        Do(Room + Door + "/DoorCheck YellowClose", Room + Door + "/DoorCheck Statecheck");
        Assert.True(Obj(Room + "/Smoke").activeSelf);
        Assert.Equal("2_1Stone_Closing", Get<Animator>(Room + "/Stone_Yellow").CurrentState);
        Assert.True(Obj(Page(2) + "/Item75").activeSelf);

        Do(Room + Door + "/DoorCheck Close");
        Assert.False(Obj(Room + Door + "/DoorCheck").activeSelf);
    }

    [Fact]
    public void ThePotionTellsTheLobby()
    {
        OpenRoom();
        // The potion line is typed out, so the wait lets the whole line appear before it is read.
        Do(Room + "/Object_Potion PotionFinal", "wait 3");

        Assert.Equal("포션을 획득했구나!", Get<Text>(Overlay + "/Textbox/_Text").text);
        Assert.True(Obj(Overlay + "/Image_Man").activeSelf);
        Assert.True(Obj(Overlay + "/NPC1").activeSelf);
    }

    [Fact]
    public void TheNpcAsksItsQuizShowsItsLastBubbleAndLocksWhileAnimating()
    {
        Do(SelectStage(1));
        DdScene_MainGame.instance._state = eCombinationState2.Stage1_Book;
        // While the bubble animates, between Anim_Start and Anim_End, the NPC button is disabled
        // and the quiz is refused.
        Do(Page(1) + "/NPC OnClick_NPC", Bubble(1, 1, "Anim_End"), Bubble(1, 1, "Anim_Start"));
        Assert.False(Get<Button>(Page(1) + "/NPC").interactable);
        Assert.Contains("Refused", Do(Page(1) + "/NPC NPC_Quiz"));
        // After Anim_End the quiz opens its window and the NPC is hidden.
        Do(Bubble(1, 1, "Anim_End"), Page(1) + "/NPC NPC_Quiz");
        Assert.True(Obj(Window(0)).activeInHierarchy);
        Assert.False(Obj(Page(1) + "/NPC").activeSelf);

        Do(MainGame + "/UI/Button_Home OnClick_Home", $"{Lobby}/PopupStageSelect/Button_Stage2 OnClick_StageSelect 2");
        // Stage 2's Game1Fin plays the sixth NPC animation on its tenth text.
        Do(Page(2) + "/NPC Game1Fin");
        Assert.Equal("NPC_Active6", Get<Animator>(Page(2) + "/NPC/NPC_Text (9)").CurrentState);
    }
}
