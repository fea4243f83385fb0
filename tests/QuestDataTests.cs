/*
 * Loads the quest workbook shipped under the application's data path into ExcelDataInfoManager,
 * then checks every grade from 3 to 6 for a question at each key from 0 to 67.
 */
using System.IO;
using UnityEngine;
using Xunit;
using Zensator.DinoDungeonExplorer;

public class QuestDataTests
{
    [Fact]
    public void ShippedWorkbookHoldsAQuestionForEveryGradeAndKey()
    {
        var bytes = File.ReadAllBytes(Path.Combine(Application.dataPath, DdConstValue.ExcelDataPath));

        ExcelDataInfoManager.LoadAll(new TextAsset(bytes));

        for (int grade = 3; grade <= 6; grade++)
        {
            for (int key = 0; key < 68; key++)
            {
                var quest = ExcelDataInfoManager.Instance.FindQuestTableData(grade, key);
                Assert.NotNull(quest);
                Assert.InRange(quest.Answer, 1, 4);
            }
        }
        // Key 68 is past the last key checked, so grade 3's lookup there must come back null.
        Assert.Null(ExcelDataInfoManager.Instance.FindQuestTableData(3, 68));
    }
}
