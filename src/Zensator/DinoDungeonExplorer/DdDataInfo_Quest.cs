/*
 * Describes one quest row mapped from a spreadsheet through FlexFramework.Excel attributes, with
 * each field bound to a column index and InnerKey on column 0. DataInfoType reports Quest for
 * every instance of this type.
 */
using System;
using FlexFramework.Excel;

namespace Zensator.DinoDungeonExplorer
{
    #region DdDataInfo_Quest
    [Serializable]
    [Table(new[] { 0 })]
    public class DdDataInfo_Quest : DdDataInfo
    {
        public override eDataInfoType DataInfoType => eDataInfoType.Quest;
        [Column(1)] public int Grade;
        [Column(2)] public int Semester;
        [Column(3)] public int Level;
        [Column(4)] public string Unit;
        [Column(5)] public int QuestType;
        [Column(6)] public string QuestBody;
        [Column(7)] public string QuestTitle;
        [Column(8)] public string View1;
        [Column(9)] public string View2;
        [Column(10)] public string View3;
        [Column(11)] public string View4;
        [Column(12)] public int Answer;
        [Column(13)] public string Hint;
        [Column(14)] public string Solution;
        [Column(0)] public int InnerKey;
        // Carries no Column attribute, unlike every other field here.
        public bool QuestDataValidity;
    }
    #endregion
}
