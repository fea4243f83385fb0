using System;
using System.IO;
using System.Linq;
using DinoDungeonExample;
using UnityEngine;
using Zensator.DinoDungeonExplorer;

/// <summary>
/// Starts the example's scene and runs commands as a player types them; Output holds every line
/// the game printed.
/// </summary>
public abstract class Play
{
    public const string Lobby = "Root/Scenes/Lobby";
    public const string MainGame = "Root/Scenes/MainGame";
    public const string Overlay = "Root/Overlay";
    public const string StageRoot = MainGame + "/StageRoot";
    public const string Reward = MainGame + "/Window_RewardItem";
    public const string Minigames = MainGame + "/Minigames";

    readonly StringWriter _output = new StringWriter();
    protected readonly Game Game;

    protected Play()
    {
        Console.SetOut(_output);
        Game = Game.Start();
    }

    protected string Output => _output.ToString();

    /// <summary>
    /// Runs the commands and returns what they printed.
    /// </summary>
    protected string Do(params string[] commands)
    {
        int start = _output.GetStringBuilder().Length;
        foreach (var command in commands) Game.Run(command);
        return _output.ToString().Substring(start);
    }

    protected GameObject Obj(string path) => Game.Find(path) ?? throw new ArgumentException("No object at " + path);

    protected T Get<T>(string path) => Obj(path).GetComponent<T>();

    protected static string Page(int stage, int page = 1) => $"{StageRoot}/DungeonStage{stage}(Clone)/Page{page}";

    /// <summary>
    /// A call on the stage NPC's speech bubble k, its path quoted for the space in its name.
    /// </summary>
    protected static string Bubble(int stage, int k, string method) => $"\"{Page(stage)}/NPC/NPC_Text ({k})\" {method}";

    protected static string Window(int k) => $"{MainGame}/QuizRoot/Window_Quiz{k}";

    /// <summary>
    /// The right view's number for the question on screen.
    /// </summary>
    protected static int RightAnswer
    {
        get
        {
            var quests = ExcelDataInfoManager.Instance;
            return quests.FindQuestTableData(quests._grade, quests._random).Answer;
        }
    }

    /// <summary>
    /// Types value on window k's keypad, presses OK, then the result panel's handler.
    /// </summary>
    protected string Answer(int k, int value, string handler)
        => Do($"{Window(k)} OnClick_Number {value}", $"{Window(k)} OnClick_OK {k}", $"{Window(k)} {handler}");

    protected static string Slots => string.Join(",", DdScene_MainGame.instance.Setting.Inventory._slots.Select(s => s.ItemID));

    /// <summary>
    /// Drags the inventory's item onto the object: the slot's select, then the object's handler.
    /// </summary>
    protected string Drop(string itemID, string target)
    {
        var slots = DdScene_MainGame.instance.Setting.Inventory._slots;
        var slot = slots.First(s => s.ItemID == itemID);
        return Do($"{MainGame}/Inventory/{slot.name} OnClick_Select", target);
    }

    protected string CloseReward() => Do(Reward + " OnClick_Close");

    /// <summary>
    /// Opens the offered craft, ticks the two items by their labels, checks and takes the result.
    /// </summary>
    protected string Craft(string first, string second)
    {
        var printed = Do(MainGame + "/CombinationUI/Button_Make OnClick_Combination");
        for (int slot = 1; slot <= Scene.SlotCount; slot++)
        {
            var label = Get<UnityEngine.UI.Text>($"{MainGame}/Combination/ItemSlot{slot}/Label").text;
            if (label == first || label == second) printed += Do($"toggle {MainGame}/Combination/ItemSlot{slot}");
        }
        return printed + Do(MainGame + "/Combination OnClick_CombinationCheck", MainGame + "/Success/Button_OK OnClick_MixSuccess");
    }

    protected string[] SelectStage(int stage)
        => new[] { Lobby + " OnClick_GameStart", $"{Lobby}/PopupStageSelect/Button_Stage{stage} OnClick_StageSelect {stage}" };
}
