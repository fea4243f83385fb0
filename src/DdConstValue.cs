/// <summary>
/// Shared strings: resource paths for game text and spreadsheet data, plus the main music key.
/// </summary>
public static class DdConstValue
{
        public static string TextDataPath = "Resources/00. DataInfo/DungeonExplorerText.txt";
        public static string ExcelDataPath = "Resources/00. DataInfo/DungeonExplorer.xlsx";

    public static string Sound_MainBgm = "MainBGM";
}
