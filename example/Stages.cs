/*
 * BuildStages stores the stage root, the hint object and the lobby in static fields, then builds
 * the stages in order, one method each; the helpers read those fields, so they must be set first.
 * Each stage method makes its pages and objects through Stage, Page and Item, then fills in the
 * settings that differ from Item's defaults. Because Item resets several settings to empty
 * strings, every setting a stage needs is assigned after Item returns. Speech bubbles, NPC looks
 * and animated parts come from Animated, and each final popup's Button_Clear forwards to the
 * lobby.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Zensator.DinoDungeonExplorer;

namespace DinoDungeonExample
{
    /// <summary>
    /// The six stage templates. Objects that start hidden are built active with Setting.Active
    /// false, so they wake and hide when a stage is cloned. The NPC is the first Page1 object whose
    /// reward is "NPC". Stage 2's Page3 holds the objects that the handlers outside the six
    /// play-throughs look up.
    /// </summary>
    public static partial class Scene
    {
        /// <summary>
        /// Set by BuildStages for the helpers; each Build replaces them, so they refer to the scene
        /// built last.
        /// </summary>
        static GameObject _stageRoot;
        static GameObject _hint;
        static DdScene_Lobby _lobby;

        static void BuildStages(Transform parent, GameObject stageRoot, DdScene_Lobby lobby, DdScene_MainGame mainGame)
        {
            _stageRoot = stageRoot;
            _hint = mainGame.Setting.Hint;
            _lobby = lobby;
            Stage1(parent);
            Stage2(parent);
            Stage3(parent);
            Stage4(parent);
            Stage5(parent);
            Stage6(parent);
        }

        static void Stage1(Transform parent)
        {
            var stage = Stage(parent, 1);
            var page1 = Page(stage, 1);
            Item(page1, "Item01");
            Item(page1, "Item04");
            Item(page1, "Item05");
            var book = Item(page1, "Item02");
            // The book keeps a Hint_Book child and the shared hint object.
            book.Setting.Hint_Book = Obj(book.transform, "Hint_Book");
            book.Setting.Hint = _hint;
            // An empty reward id has no table entry, so the shelf gets no explanation and
            // UnlockDestroy false; it carries its TI text.
            Item(page1, "Object_Shelf", "").Setting.Text_TI = "망치와 사다리가 있으면 높은 곳의 제작북을 꺼낼 수 있어요.";
            // The NPC, with the NPC window on bubble 1.
            var npc = Npc(page1);
            NpcManager(npc, 1);
            // Item08 is not in the Items table, so it has no explanation and UnlockDestroy false;
            // it starts hidden and holds the first final popup.
            var recipe = Item(page1, "Item08", shown: false);
            recipe.Setting.QuizID = "Quiz00_Reward";
            recipe.Setting.Popup_final_phase1 = Popup(stage, "Popup_final_phase1");
        }

        static void Stage2(Transform parent)
        {
            var stage = Stage(parent, 2);
            var page1 = Page(stage, 1);
            var page2 = Page(stage, 2);
            var page3 = Page(stage, 3);

            var npc = Npc(page1);
            npc.Setting.Popup_final_phase2 = Popup(stage, "Popup_final_phase2");
            // Bubbles 6 to 9 answer Potion, Quiz2, Game1 and later Fin, and Fin2.
            for (int k = 6; k <= 9; k++)
                npc.Setting.NPC_texts[k].AddComponent<DdWindow_NPC2>().StageRoot = _stageRoot;
            // The lamp has six hidden bubbles of its own, Lamp_Text (0) to Lamp_Text (5).
            var lamp = Item(page1, "Item09");
            lamp.Setting.NPC_texts = Enumerable.Range(0, 6).Select(i => Bubble(lamp.transform, "Lamp_Text (" + i + ")")).ToArray();
            Item(page1, "Item10");
            // The box has a hidden Smoke_Box on the page and its own TI text.
            var box = Item(page1, "Item11");
            box.Setting.Smoke_Box = Obj(page1, "Smoke_Box", false);
            box.Setting.Text_TI = "상자가 잠겨 있어요. 열쇠가 필요해요.";
            // The hidden door opens Page2 and holds the NPC's own look and bubble arrays, not
            // copies.
            var door = Item(page1, "Item12", shown: false);
            door.Setting.OpenPageID = 2;
            door.Setting.NPC = npc.Setting.NPC;
            door.Setting.NPC_texts = npc.Setting.NPC_texts;
            door.Setting.Hint = _hint;
            // Hint_HiddenBook is an active object on Page1, not a child of the book.
            var hiddenBook = Item(page1, "Item13", shown: false);
            hiddenBook.Setting.Hint = _hint;
            hiddenBook.Setting.Hint_HiddenBook = Obj(page1, "Hint_HiddenBook");
            foreach (var id in new[] { "Item14", "Item15", "Item16", "Item18" })
                Item(page1, id, shown: false);
            Item(page1, "Item17", shown: false).Setting.MinigameType = eMinigameType.Minigame2;
            // Page2's Item08 leads back to Page1 and holds the same NPC arrays as the door.
            var back = Item(page2, "Item08", shown: false);
            back.Setting.QuizID = "Quiz00_Reward";
            back.Setting.OpenPageID = 1;
            back.Setting.NPC = npc.Setting.NPC;
            back.Setting.NPC_texts = npc.Setting.NPC_texts;

            // Rewards of the quiz handlers with their answers written in.
            foreach (var quiz in new[] { "Quiz01_Reward", "Quiz09_Reward", "Quiz10_Reward" })
                Item(page1, quiz, "", false).Setting.QuizID = quiz;
            // Two objects with no reward, and a hidden Item75 that has no table entry.
            Item(page1, "Object10_Box", "");
            Item(page1, "Object6_Bird", "");
            Item(page1, "Item75", shown: false);
            // Page2's quiz rewards start hidden, each with its own name as quiz id.
            foreach (var quiz in new[] { "Quiz02_Reward", "Quiz03_Reward", "Quiz06_Reward", "Quiz07_Reward", "Quiz08_Reward" })
                Item(page2, quiz, "", false).Setting.QuizID = quiz;
            // The sign has no reward; Quiz05_Reward, like the others, is hidden with its name as
            // quiz id.
            Item(page3, "Object6_Sign", "");
            Item(page3, "Quiz05_Reward", "", false).Setting.QuizID = "Quiz05_Reward";

            // Page2's way out: the stairs on Page3 swap the map pieces for the two final switches.
            Item(page2, "Item26");
            // Item26 and Item27 are plain pickups on Page2.
            Item(page2, "Item27");
            // One popup serves both switches: Item50 and Item51 reward themselves, have no table
            // entry, start hidden and hold the same Popup_final_phase1.
            var finalPopup = Popup(stage, "Popup_final_phase1");
            foreach (var id in new[] { "Item50", "Item51" })
                Item(page2, id, id, false).Setting.Popup_final_phase1 = finalPopup;
            // The stairs give nothing, open Page2 and hold the shared hint.
            var stairs = Item(page3, "Object_Stairs", "");
            stairs.Setting.OpenPageID = 2;
            stairs.Setting.Hint = _hint;

            // Minigame gates that show the next room's item.
            var gate2 = Item(page3, "Object_Page2Gate", "Item13");
            // Gate2 rewards Item13 and names Minigame2; gate3 below rewards Item26 and names
            // Minigame4.
            gate2.Setting.MinigameType = eMinigameType.Minigame2;
            Item(page3, "Item19", shown: false);
            var gate3 = Item(page3, "Object_Page3Gate", "Item26");
            gate3.Setting.MinigameType = eMinigameType.Minigame4;
            Item(page3, "Item34", shown: false);
            // Minigame5_Reward has no reward, starts hidden and carries its name as ObjectID.
            Item(page3, "Minigame5_Reward", "", false).Setting.ObjectID = "Minigame5_Reward";
            Item(page3, "Item36");
            // The potion object rewards Item18, which is in the table, so Item sets UnlockDestroy
            // true.
            Item(page3, "Object_Potion", "Item18");

            // Generic gates: a quiz, a minigame, and an item that opens a chest.
            var quizGate = Item(page3, "Object_QuizGate", "Item61");
            // Each generic gate starts locked. The quiz gate rewards Item61 and names TestQuiz1.
            quizGate.State.Locked = true;
            quizGate.Setting.QuizID = "TestQuiz1";
            // The game gate's reward, Item45, is the item the chest lists as its condition.
            var gameGate = Item(page3, "Object_GameGate", "Item45");
            gameGate.State.Locked = true;
            gameGate.Setting.MinigameType = eMinigameType.Minigame2;
            // The chest starts locked, and its UnlockDestroy, set true by Item because Item47 is
            // in the table, is turned back to false.
            var chest = Item(page3, "Object_Chest", "Item47");
            chest.State.Locked = true;
            chest.Setting.ConditionItemIDs = new[] { "Item45" };
            chest.Setting.LockMessage = "열쇠가 필요해요.";
            chest.Setting.UnlockMessage = "상자가 열렸어요!";
            // RewardObjectID Treasure matches the ObjectID of the hidden Object_Treasure below.
            chest.Setting.RewardObjectID = "Treasure";
            chest.Setting.OpenPageID = 1;
            chest.Setting.UnlockDestroy = false;
            Item(page3, "Object_Treasure", "", false).Setting.ObjectID = "Treasure";

            // The door and the three coloured stones.
            var stoneDoor = Item(page3, "Object_Door", "Item27");
            // The stone door rewards Item27 but keeps UnlockDestroy false; its three door parts
            // are animated children.
            stoneDoor.Setting.UnlockDestroy = false;
            stoneDoor.Setting.Door_up = Animated(stoneDoor.transform, "Door_up");
            stoneDoor.Setting.Door_down = Animated(stoneDoor.transform, "Door_down");
            stoneDoor.Setting.Door_middle = Animated(stoneDoor.transform, "Door_middle");
            // Each colour holds a one-element array of an animated stone on Page3.
            stoneDoor.Setting.Reds = new[] { Animated(page3, "Stone_Red") };
            stoneDoor.Setting.Blues = new[] { Animated(page3, "Stone_Blue") };
            stoneDoor.Setting.Yellows = new[] { Animated(page3, "Stone_Yellow") };
            // DoorCheck sits under the door with three check children; its Smoke is a hidden Page3
            // object.
            var check = Obj(stoneDoor.transform, "DoorCheck").AddComponent<DoorStateCheck>();
            check.RedCheck = Obj(check.transform, "RedCheck");
            check.BlueCheck = Obj(check.transform, "BlueCheck");
            check.YellowCheck = Obj(check.transform, "YellowCheck");
            check.Smoke = Obj(page3, "Smoke", false);
        }

        static void Stage3(Transform parent)
        {
            var page1 = Page(Stage(parent, 3), 1);
            // The NPC names Minigame5 and has NPC windows on bubbles 1 and 5.
            var npc = Npc(page1);
            npc.Setting.MinigameType = eMinigameType.Minigame5;
            NpcManager(npc, 1);
            NpcManager(npc, 5);
            // Items 19 to 21 are shown; Item23 starts hidden.
            Item(page1, "Item19");
            Item(page1, "Item20");
            Item(page1, "Item21");
            Item(page1, "Item23", shown: false);
        }

        static void Stage4(Transform parent)
        {
            var page1 = Page(Stage(parent, 4), 1);
            // The NPC names Minigame4, has BowCheck and ArrowCheck children, and NPC windows on
            // bubbles 1 and 3.
            var npc = Npc(page1);
            npc.Setting.MinigameType = eMinigameType.Minigame4;
            npc.Setting.BowCheck = Obj(npc.transform, "BowCheck");
            npc.Setting.ArrowCheck = Obj(npc.transform, "ArrowCheck");
            NpcManager(npc, 1);
            NpcManager(npc, 3);
            Item(page1, "Item24", shown: false);
            // Item25 has no table entry, so the box has UnlockDestroy false; its smoke is hidden
            // on the page.
            var box = Item(page1, "Item25");
            box.Setting.Smoke_Box = Obj(page1, "Smoke_Box", false);
            Item(page1, "Item26", shown: false);
            Item(page1, "Item27");
            Item(page1, "Item28");
            Item(page1, "Item29");
            Item(page1, "Item31", shown: false);
        }

        static void Stage5(Transform parent)
        {
            var stage = Stage(parent, 5);
            var page1 = Page(stage, 1);
            // The NPC holds Popup_final_phase5.
            Npc(page1).Setting.Popup_final_phase5 = Popup(stage, "Popup_final_phase5");
            // Item33 has no table entry; the tree holds a hidden Smoke_Snow on the page.
            var tree = Item(page1, "Item33");
            tree.Setting.Smoke_Snow = Obj(page1, "Smoke_Snow", false);
            Item(page1, "Item34", shown: false);
            Item(page1, "Item35");
            Item(page1, "Item36");
            Item(page1, "Item37", shown: false);
        }

        static void Stage6(Transform parent)
        {
            var page1 = Page(Stage(parent, 6), 1);
            // The NPC names Minigame6; the monster has no reward and carries its TI text.
            Npc(page1).Setting.MinigameType = eMinigameType.Minigame6;
            Item(page1, "Item39");
            Item(page1, "Item38");
            Item(page1, "Item40");
            Item(page1, "Item41", shown: false);
            Item(page1, "Object_Monster", "").Setting.Text_TI = "몬스터가 길을 막고 있어요.";
        }

        // Helpers ===============================================================================

        static DdDungeonStage Stage(Transform parent, int index)
        {
            // Named DungeonStage1 to DungeonStage6 under Templates/DungeonStages, with the
            // matching StageIndex.
            var stage = Obj(parent, "DungeonStage" + index).AddComponent<DdDungeonStage>();
            stage.StageIndex = index;
            return stage;
        }

        /// <summary>
        /// Returns the transform of Page1, Page2 and so on, for page objects to be parented under.
        /// </summary>
        static Transform Page(DdDungeonStage stage, int number)
            => Obj(stage.transform, "Page" + number).AddComponent<DdDungeonPage>().transform;

        /// <summary>
        /// A page object with a button and an animator; an item reward is picked up and hidden.
        /// </summary>
        static DdDungeonPageObject Item(Transform page, string name, string rewardItemID = null, bool shown = true)
        {
            var obj = Obj(page, name).AddComponent<DdDungeonPageObject>();
            obj.gameObject.AddComponent<Button>();
            obj.gameObject.AddComponent<Animator>();
            var setting = obj.Setting;
            // ?? replaces only null. Item(page, "Item10") rewards Item10, finds its table name and
            // sets UnlockDestroy true. Item(page, "Object10_Box", "") keeps the empty id, gets an
            // empty explanation and UnlockDestroy false.
            setting.RewardItemID = rewardItemID ?? name;
            setting.RewardExplanation = Items.Any(i => i.id == setting.RewardItemID) ? ItemName(setting.RewardItemID) : "";
            setting.UnlockDestroy = setting.RewardExplanation != "";
            // The object itself is built active; shown only sets Setting.Active.
            setting.Active = shown;
            setting.StageRoot = _stageRoot;
            // These five are reset to empty strings, so a stage must assign any of them after Item
            // returns, as the quiz rewards do with QuizID.
            setting.QuizID = setting.LockMessage = setting.UnlockMessage = setting.Text_TI = setting.RewardObjectID = "";
            return obj;
        }

        /// <summary>
        /// The stage's character: ten speech bubbles and six looks, one for each stage.
        /// </summary>
        static DdDungeonPageObject Npc(Transform page)
        {
            // The NPC rewards the id NPC, which is not in the table, so UnlockDestroy is false.
            var npc = Item(page, "NPC", "NPC");
            // Bubbles NPC_Text (0) to NPC_Text (9), all hidden.
            npc.Setting.NPC_texts = Enumerable.Range(0, 10).Select(i => Bubble(npc.transform, "NPC_Text (" + i + ")")).ToArray();
            npc.Setting.NPC = Enumerable.Range(0, 6).Select(i =>
            {
                // Looks NPC_Look1 to NPC_Look6, hidden, each with a Button.
                var look = Animated(npc.transform, "NPC_Look" + (i + 1), false);
                look.AddComponent<Button>();
                return look;
            }).ToArray();
            return npc;
        }

        /// <summary>
        /// Puts the NPC window on speech bubble k, whose handlers are due while the story shows it.
        /// </summary>
        static void NpcManager(DdDungeonPageObject npc, int k)
            => npc.Setting.NPC_texts[k].AddComponent<DdWindow_NPCManager>().StageRoot = _stageRoot;

        /// <summary>
        /// Bubbles are hidden animated objects.
        /// </summary>
        static GameObject Bubble(Transform parent, string name) => Animated(parent, name, false);

        static GameObject Animated(Transform parent, string name, bool active = true)
        {
            // Every bubble, look, stone and door part is made here.
            var go = Obj(parent, name, active);
            go.AddComponent<Animator>();
            return go;
        }

        /// <summary>
        /// A stage's final popup; its button returns to the lobby with OnClick_Clear.
        /// </summary>
        static GameObject Popup(DdDungeonStage stage, string name)
        {
            // Hidden under the stage object itself, not under a page.
            var popup = Obj(stage.transform, name, false);
            Button(popup.transform, "Button_Clear", _lobby);
            return popup;
        }
    }
}
