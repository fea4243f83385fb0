/*
 * Finds the example folder by walking up from the test's base directory, then feeds
 * example/stage1.txt to Program.Main as console input while capturing its output. It expects stage
 * 1's clear image and the server clear message, with no refused command and no exception.
 */
using System.IO;
using DinoDungeonExample;
using Xunit;

public class SampleTests
{
    [Fact]
    public void TheStageOneSamplePlaysToTheClear()
    {
        var dir = new DirectoryInfo(System.AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "example", "stage1.txt"))) dir = dir.Parent;
        var output = new StringWriter();
        System.Console.SetOut(output);
        System.Console.SetIn(new StreamReader(Path.Combine(dir.FullName, "example", "stage1.txt")));

        Program.Main();

        Assert.Contains("PopupStageSelect/Image_Clear1: activeSelf=True", output.ToString());
        Assert.Contains("[Server]StageClear:1", output.ToString());
        Assert.DoesNotContain("Refused", output.ToString());
        Assert.DoesNotContain("Exception", output.ToString());
    }
}
