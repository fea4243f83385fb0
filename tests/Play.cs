using System;
using System.IO;
using DinoDungeonExample;
using UnityEngine;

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

    protected string[] SelectStage(int stage)
        => new[] { Lobby + " OnClick_GameStart", $"{Lobby}/PopupStageSelect/Button_Stage{stage} OnClick_StageSelect {stage}" };
}
