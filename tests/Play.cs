using System;
using System.IO;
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

    protected static string Window(int k) => $"{MainGame}/QuizRoot/Window_Quiz{k}";

    /// <summary>
    /// The right view's number for the question on screen.
    /// </summary>
    protected static int RightAnswer
    {
        get
        {
            var quests = ExcelDataInfoManager.Instance;
            return quests.FindQusetTableData(quests._grade, quests._random).Answer;
        }
    }

    /// <summary>
    /// Types value on window k's keypad, presses OK, then the result panel's handler.
    /// </summary>
    protected string Answer(int k, int value, string handler)
        => Do($"{Window(k)} OnClick_Number {value}", $"{Window(k)} OnClick_OK {k}", $"{Window(k)} {handler}");

    protected string[] SelectStage(int stage)
        => new[] { Lobby + " OnClick_GameStart", $"{Lobby}/PopupStageSelect/Button_Stage{stage} OnClick_StageSelect {stage}" };
}
