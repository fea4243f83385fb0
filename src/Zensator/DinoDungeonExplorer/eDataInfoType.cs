namespace Zensator.DinoDungeonExplorer
{
    /// <summary>
    /// Quest is 0: it indexes the one slot of ExcelDataInfoManager's tables.
    /// </summary>
    public enum eDataInfoType
    {
        Quest = 0,
        Unknown
    }
}
