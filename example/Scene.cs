/*
 * Build assembles the tree under one top object named Root and returns it inactive for Game.Start
 * to activate. The order matters: the two scene objects come first, then MainGame's UI, then the
 * lobby, which reads objects that MainGame's build stored in its Setting. The stage and quiz
 * templates come last, because they read the hint object. Obj, Label and Button name, parent and
 * set the active flag of each object, so command paths follow these names, for example
 * Root/Scenes/MainGame/Inventory/Slot1. Button adds a PersistentCall, through which a command on
 * the button reaches a script on another object.
 */
using System.IO;
using System.Linq;
using LeTai.TrueShadow;
using UnityEngine;
using UnityEngine.UI;
using Zensator.Dino;
using Zensator.DinoDungeonExplorer;

namespace DinoDungeonExample
{
    /// <summary>
    /// Builds in code the objects the scripts look up, wired as Unity's inspector would have wired
    /// the scene. The top object carries DdRoot, so its Awake hides the templates before their
    /// children wake.
    /// </summary>
    public static partial class Scene
    {
        /// <summary>
        /// Sizes three views of the inventory: the Slot objects, the combination window's ItemSlot
        /// toggles, and the reward window's ItemSlot, which is the slots array itself.
        /// </summary>
        public const int SlotCount = 8;

        /// <summary>
        /// Ids with display names. The data manager gets one entry per row, each with a new sprite
        /// named by its id, so show reports sprite=Item01 and the like. Item in Stages takes its
        /// reward explanation from here, and an id missing from this table gets an empty one.
        /// </summary>
        static readonly (string id, string name)[] Items =
        {
            ("Item01", "사다리 부품"), ("Item02", "제작북"), ("Item04", "망치 부품(위)"), ("Item05", "망치 부품(아래)"),
            ("Item06", "망치"), ("Item07", "사다리"), ("Item10", "고무장갑"), ("Item13", "책"), ("Item14", "포션 재료"),
            ("Item15", "열쇠"), ("Item16", "음식"), ("Item17", "보석"), ("Item18", "포션"), ("Item19", "병"),
            ("Item20", "지렛대_아래"), ("Item21", "지렛대_위"), ("Item22", "지렛대"), ("Item23", "방패"), ("Item24", "도끼"),
            ("Item26", "지도조각1"), ("Item27", "활"), ("Item28", "화살_아래"), ("Item29", "화살_위"), ("Item30", "화살"),
            ("Item31", "지도조각2"), ("Item32", "지도"), ("Item34", "장갑"), ("Item35", "가죽"), ("Item36", "깃털"),
            ("Item37", "방한용품"), ("Item38", "성검"), ("Item39", "성수"), ("Item40", "강화석"), ("Item41", "성검(강화)"),
            ("Item45", "작은 열쇠"), ("Item47", "보물"), ("Item61", "돌멩이"),
        };

        /// <summary>
        /// First throws for an id not in the table, so callers check with Any first, as Item does.
        /// </summary>
        public static string ItemName(string id) => Items.First(i => i.id == id).name;

        public static GameObject Build()
        {
            var rootObject = new GameObject("Root");
            // Root stays inactive through the whole build; Game.Start activates it once every
            // reference is wired.
            rootObject.SetActive(false);
            var root = rootObject.AddComponent<DdRoot>();
            var top = rootObject.transform;

            // Each manager sits on its own child of Root and is stored on DdRoot.Manager.
            root.Manager.SoundManager = Obj(top, "SoundManager").AddComponent<JSoundManager>();
            root.Manager.DataInfoManager = Obj(top, "DataInfoManager").AddComponent<DdDataInfoManager>();
            root.Manager.DataInfoManager.Items = Items
                .Select(i => new DdDataInfoManager.NItem { ID = i.id, Name = i.name, Icon = new Sprite { name = i.id } }).ToArray();

            var scenes = Obj(top, "Scenes");
            root.Manager.SceneManager = scenes.AddComponent<JSceneManager>();
            // Both scenes start hidden; StartScene below names the Lobby object.
            var lobby = Obj(scenes.transform, "Lobby", false).AddComponent<DdScene_Lobby>();
            var mainGame = Obj(scenes.transform, "MainGame", false).AddComponent<DdScene_MainGame>();
            root.Manager.Scene_Lobby = lobby;
            root.Manager.Scene_MainGame = mainGame;

            // The message box starts hidden; its Button_OK forwards to MainGame, so an OK command
            // runs a MainGame method that the button object lacks.
            var messageBox = Obj(top, "MessageBox", false).AddComponent<JWindow_MessageBox>();
            messageBox.Text = Label(messageBox.transform, "Text");
            Button(messageBox.transform, "Button_OK", mainGame);
            root.Manager.Window_MessageBox = messageBox;

            var templates = Obj(top, "Templates");
            // StageRoot must exist before BuildMainGame, which hands it to the hint, reward,
            // combination, quiz and minigame scripts. BuildLobby follows BuildMainGame because it
            // reads Setting.Inventory, StageRoot and Hint, which BuildMainGame sets.
            var stageRoot = Obj(mainGame.transform, "StageRoot");
            BuildMainGame(mainGame, stageRoot, lobby, root);
            BuildLobby(lobby, Obj(top, "Overlay").transform, mainGame);

            // Stage templates go under Templates/DungeonStages; BuildStages takes Hint from
            // mainGame.Setting, so it must also follow BuildMainGame.
            root.ResourceSetting.DungeonStagePrefabRoot = Obj(templates.transform, "DungeonStages");
            BuildStages(root.ResourceSetting.DungeonStagePrefabRoot.transform, stageRoot, lobby, mainGame);
            root.ResourceSetting.QuizPrefabRoot = Obj(templates.transform, "Quizzes");
            // A single quiz template named Normal, of type Normal.
            var normal = Obj(root.ResourceSetting.QuizPrefabRoot.transform, "Normal").AddComponent<DdWindow_Quiz>();
            normal.QuizType = eQuizType.Normal;
            normal.TestText = Label(normal.transform, "TestText");

            // The data file is read from disk relative to Application.dataPath; if it is missing,
            // ReadAllBytes throws and Build, and with it Game.Start, fails.
            var bytes = File.ReadAllBytes(Path.Combine(Application.dataPath, DdConstValue.ExcelDataPath));
            root.GameSetting.DataInfoJson = new TextAsset(bytes);
            root.GameSetting.StartScene = "Lobby";
            return rootObject;
        }

        static void BuildMainGame(DdScene_MainGame mainGame, GameObject stageRoot, DdScene_Lobby lobby, DdRoot root)
        {
            var t = mainGame.transform;
            var setting = mainGame.Setting;
            setting.StageRoot = stageRoot.transform;

            setting.Inventory = Obj(t, "Inventory").AddComponent<DdInventory>();
            // Slots are named Slot1 to Slot8 while the array runs 0 to 7. Each gets a label, an
            // icon image, a disabled TrueShadow and a hidden Target child with an animator.
            var slots = new GameObject[SlotCount];
            for (int i = 0; i < SlotCount; i++)
            {
                slots[i] = Obj(setting.Inventory.transform, "Slot" + (i + 1));
                var slot = slots[i].AddComponent<DdInventorySlot>();
                slot.ItemName = Label(slots[i].transform, "ItemName");
                slot.ItemIcon = Obj(slots[i].transform, "ItemIcon").AddComponent<Image>();
                slots[i].AddComponent<TrueShadow>().enabled = false;
                Obj(slots[i].transform, "Target", false).AddComponent<Animator>();
            }

            // The hint button is one object carrying the hint script, a Button and an Animator,
            // and its four particle children start hidden. Setting.Hint, the lobby, the
            // combination window and the stage objects all hold this same object.
            var hint = Obj(t, "Button_Hint").AddComponent<DdWindow_Hint>();
            hint.gameObject.AddComponent<Button>();
            hint.gameObject.AddComponent<Animator>();
            hint.inventory = setting.Inventory.gameObject;
            hint.StageRoot = stageRoot;
            hint.Particle_book = Obj(hint.transform, "Particle_book", false);
            hint.Particle_Hiddenbook = Obj(hint.transform, "Particle_Hiddenbook", false);
            hint.Particle_Snowtree = Obj(hint.transform, "Particle_Snowtree", false);
            hint.Particle_Snowbird = Obj(hint.transform, "Particle_Snowbird", false);
            setting.Hint = hint.gameObject;

            setting.TI = Obj(t, "TI", false);
            setting.TI.AddComponent<Animator>();
            setting.TI_text = Label(setting.TI.transform, "TI_text");

            // The reward window's ItemSlot and the combination window's Inventory both point at
            // the same slots array, so they see the same eight objects.
            var reward = Obj(t, "Window_RewardItem", false).AddComponent<DdWindow_RewardItem>();
            setting.Window_RewardItem = reward;
            reward.ItemName = Label(reward.transform, "ItemName");
            reward.ItemExplanation = Label(reward.transform, "ItemExplanation");
            reward.Image_Reward = Obj(reward.transform, "Image_Reward", false).AddComponent<Image>();
            reward.ItemSlot = slots;
            reward.StageRoot = stageRoot;
            // CombinationUI is a sibling of the reward window under MainGame, not its child; its
            // Button_Make forwards to the reward script.
            reward.CombinationUI = Obj(t, "CombinationUI", false);
            reward.CombinationUI_Text = Label(reward.CombinationUI.transform, "CombinationUI_Text");
            Button(reward.CombinationUI.transform, "Button_Make", reward);

            var combination = Obj(t, "Combination", false).AddComponent<DdWindow_Combination>();
            reward.CombinationUI2 = combination.gameObject;
            combination.Inventory = slots;
            // Eight toggles, ItemSlot1 to ItemSlot8, each with a Background image and a Label;
            // they are separate objects from the inventory slots.
            combination.ItemSlot = new GameObject[SlotCount];
            for (int i = 0; i < SlotCount; i++)
            {
                var itemSlot = combination.ItemSlot[i] = Obj(combination.transform, "ItemSlot" + (i + 1));
                itemSlot.AddComponent<Toggle>();
                Obj(itemSlot.transform, "Background").AddComponent<Image>();
                Label(itemSlot.transform, "Label");
            }
            combination.Title = Label(combination.transform, "Title");
            combination.Fail = Obj(combination.transform, "Fail", false);
            combination.Fail_text = Label(combination.Fail.transform, "Fail_text");
            // Success hangs under MainGame, not under the combination window, and its Button_OK
            // forwards to the combination script; combination.check is the reward window.
            combination.Success = Obj(t, "Success", false);
            combination.Success_text = Label(combination.Success.transform, "Success_text");
            Button(combination.Success.transform, "Button_OK", combination);
            combination.Hint = hint.gameObject;
            combination.StageRoot = stageRoot;
            combination.check = reward;

            setting.QuizRoot = Obj(t, "QuizRoot");
            // Nine hidden quiz windows, Window_Quiz0 to Window_Quiz8, stored in index order.
            setting.Window_Quiz = Enumerable.Range(0, 9).Select(i => QuizWindow(setting.QuizRoot.transform, "Window_Quiz" + i, stageRoot)).ToArray();

            var ui = Obj(t, "UI").AddComponent<DdWindow_UI>();
            ui.gameobjectMap = Obj(ui.transform, "Map");
            ui.gameTimeUI = Label(ui.transform, "GameTime");
            ui.Score = Label(ui.transform, "Score");
            // Home forwards to the lobby script.
            Button(ui.transform, "Button_Home", lobby);

            var minigames = Obj(t, "Minigames").transform;
            // One hidden smoke object shared by all four minigames.
            var smoke = Obj(minigames, "Smoke_Game5", false);
            // One object per listed type, named after the enum value, so the paths end
            // Minigames/Minigame2 and so on; ToArray makes the lazy Select build them now. Only
            // Minigame5 gets a close button, built hidden and forwarding to its own DdMiniGame.
            root.ResourceSetting.MinigamePrefabs = new[] { eMinigameType.Minigame2, eMinigameType.Minigame4, eMinigameType.Minigame5, eMinigameType.Minigame6 }
                .Select(type =>
                {
                    var game = Obj(minigames, type.ToString()).AddComponent<DdMiniGame>();
                    game.MinigameType = type;
                    game.StageRoot = stageRoot;
                    game.Smoke_Game5 = smoke;
                    game.gameObject.AddComponent<GameManager>();
                    if (type == eMinigameType.Minigame5)
                        game.Button_Game5Close = Button(game.transform, "Button_Game5Close", game, false);
                    return game;
                }).ToArray();
        }

        static DdWindow_Quiz QuizWindow(Transform parent, string name, GameObject stageRoot)
        {
            // The window is built hidden, with Quiz and Answer active inside it. Result with its
            // Correct and Wrong marks, Button_Quit, Smoke_stone and UI_QuizReward start hidden.
            // Button_Quit is a plain object here, with no Button component.
            var window = Obj(parent, name, false).AddComponent<DdWindow_Quiz>();
            var t = window.transform;
            window.StageRoot = stageRoot;
            window.NumberText = Label(t, "NumberText", "0");
            window.Quiz = Obj(t, "Quiz");
            window.Title = Label(window.Quiz.transform, "Title");
            window.Body = Label(window.Quiz.transform, "Body");
            window.Views = Enumerable.Range(1, 4).Select(i => Label(window.Quiz.transform, "View" + i)).ToArray();
            window.Answer = Obj(t, "Answer");
            window.Result = Obj(t, "Result", false);
            window.Result_Text = Label(window.Result.transform, "Result_Text");
            window.Correct = Obj(window.Result.transform, "Correct", false);
            window.Wrong = Obj(window.Result.transform, "Wrong", false);
            window.Button_Quit = Obj(t, "Button_Quit", false);
            window.Smoke_stone = Obj(t, "Smoke_stone", false);
            window.UI_QuizReward = Obj(t, "UI_QuizReward", false);
            return window;
        }

        static void BuildLobby(DdScene_Lobby lobby, Transform overlay, DdScene_MainGame mainGame)
        {
            var t = lobby.transform;
            // The lobby holds references to objects built under MainGame, not copies.
            lobby.MainGame = mainGame.gameObject;
            lobby.Inventory = mainGame.Setting.Inventory.gameObject;
            lobby.StageRoot = mainGame.Setting.StageRoot.gameObject;
            lobby.Button_Hint = mainGame.Setting.Hint;

            // Six sprites, Background0 to Background5, are held by the lobby but attached to no
            // object; Background1 and Background2 are the two Image objects.
            lobby.Backgrounds = Enumerable.Range(0, 6).Select(i => new Sprite { name = "Background" + i }).ToArray();
            lobby.OBJ_Backgrounds = Enumerable.Range(1, 2).Select(i => Obj(t, "Background" + i).AddComponent<Image>()).ToArray();
            lobby.PopupStageSelect = Obj(t, "PopupStageSelect", false);
            // Button_Stage1 to Button_Stage6 forward to the lobby; the popup holding them and the
            // six clear marks start hidden.
            lobby.Button_Stage = Enumerable.Range(1, 6).Select(i => Button(lobby.PopupStageSelect.transform, "Button_Stage" + i, lobby)).ToArray();
            lobby.Image_Clear = Enumerable.Range(1, 6).Select(i => Obj(lobby.PopupStageSelect.transform, "Image_Clear" + i, false)).ToArray();
            // Lock is an empty array, not null.
            lobby.Lock = new GameObject[0];
            lobby.Popup_help = Obj(t, "Popup_help", false);

            // The overlay is a separate child of Root, outside both scenes.
            lobby.Image_Man = Obj(overlay, "Image_Man", false);
            lobby.Textbox = Obj(overlay, "Textbox", false);
            lobby.Textbox.AddComponent<Animator>();
            lobby._Text = Label(lobby.Textbox.transform, "_Text", "포션을 만들 재료를 찾아줘!");
            // lobby.NPC1 here and lobby.NPC[1] below are two different objects, both named NPC1
            // under Overlay; this one starts hidden.
            lobby.NPC1 = Obj(overlay, "NPC1", false);
            // Six hidden popups, final_Phase1 to final_Phase6, each with a Button_Clear forwarding
            // to the lobby, stored one per field below.
            var finals = Enumerable.Range(1, 6).Select(i =>
            {
                var popup = Obj(overlay, "final_Phase" + i, false);
                Button(popup.transform, "Button_Clear", lobby);
                return popup;
            }).ToArray();
            lobby.final_Phase1 = finals[0];
            lobby.final_Phase2 = finals[1];
            lobby.final_Phase3 = finals[2];
            lobby.final_Phase4 = finals[3];
            lobby.final_Phase5 = finals[4];
            lobby.final_Phase6 = finals[5];
            // NPC0 to NPC5 start active.
            lobby.NPC = Enumerable.Range(0, 6).Select(i => Obj(overlay, "NPC" + i)).ToArray();
        }

        // Helpers ===============================================================================

        static GameObject Obj(Transform parent, string name, bool active = true)
        {
            // Every object in the tree is made here: named, parented, and active unless the caller
            // passes false.
            var go = new GameObject(name);
            go.transform.SetParent(parent);
            go.SetActive(active);
            return go;
        }

        static Text Label(Transform parent, string name, string text = "")
        {
            // Labels are always active, with empty text unless given.
            var label = Obj(parent, name).AddComponent<Text>();
            label.text = text;
            return label;
        }

        /// <summary>
        /// A button whose persistent call goes to target.
        /// </summary>
        static GameObject Button(Transform parent, string name, Component target, bool active = true)
        {
            var go = Obj(parent, name, active);
            go.AddComponent<Button>();
            // Game.Call reads this only when the button object's own components lack the commanded
            // method.
            go.AddComponent<PersistentCall>().Target = target;
            return go;
        }
    }
}
