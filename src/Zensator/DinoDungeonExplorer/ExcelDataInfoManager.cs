/*
 * Keeps game data in an array of dictionaries indexed by eDataInfoType, which has one slot.
 * LoadAll creates the shared instance when absent, clears it and reads an asset's bytes, while
 * ImportExcelDatas fills the Quest slot from four grade sheets. The static helpers go through
 * Instance, which is null until _instance holds an ExcelDataInfoManager. Quest rows are found by
 * scanning values for matching InnerKey, Grade and Semester.
 */
using System.Collections.Generic;
using System.IO;
using FlexFramework.Excel;
using UnityEngine;
using System;
using Sirenix.Utilities;

namespace Zensator.DinoDungeonExplorer
{
    #region ExcelDataInfoManager
    [Serializable]
    public class ExcelDataInfoManager : JDataInfoManager
    {
        public static ExcelDataInfoManager Instance => _instance as ExcelDataInfoManager;

        protected ExcelDataInfoManager()
        {
            // _allDatas already holds its one-element array from the field initializer when this
            // runs; the loop fills slot 0, so any eDataInfoType cast above 0 indexes past the
            // array.
            for (var i = 0; i < 1; ++i)
            {
                _allDatas[i] = new Dictionary<int, DdDataInfo>();
            }
        }

        public override void Clear()
        {
            base.Clear();

            for (var i = 0; i < 1; ++i)
            {
                // New dictionaries instead of clearing the old ones, so a dictionary obtained
                // earlier through GetDataInfos keeps its old contents.
                _allDatas[i] = new Dictionary<int, DdDataInfo>();
            }
        }
        public int _random = -1;
        public int _grade = -1;
        public void RandomCount(int stage)
        {
            switch (stage)
            {
                case 1:case 3:
                    // Random.Range with int arguments excludes the maximum: stages 1 and 3 give 0
                    // to 34, stages 2 and 4 to 6 give 0 to 67, and any other stage leaves _random
                    // as it was (-1 before the first call).
                    _random = UnityEngine.Random.Range(0, 35);
                    break;
                case 2:case 4: case 5:
                case 6:
                    _random = UnityEngine.Random.Range(0, 68);
                    break;
            }
        }
        public static Dictionary<int, DdDataInfo>[] AllDatas => Instance._allDatas;
        public Dictionary<int, DdDataInfo>[] _allDatas = new Dictionary<int, DdDataInfo>[1];

        /// <summary>
        /// Indexes by the enum value. Dictionary.Add throws on a duplicate Key.
        /// </summary>
        public static void AddDataInfo(eDataInfoType di, DdDataInfo data)
        {
            AllDatas[(int)di].Add(data.Key, data);
        }

        public static DdDataInfo Find(eDataInfoType di, int key)
        {
            return AllDatas[(int)di].GetValue(key);
        }

        public static Dictionary<int, DdDataInfo> GetDataInfos(eDataInfoType di)
        {
            return AllDatas[(int)di];
        }

        public static int GetDataInfoCount(eDataInfoType di)
        {
            return AllDatas[(int)di].Count;
        }

        public DdDataInfo_Quest FindQuestTableData(int grade, int key)

        {

            DdDataInfo_Quest tempData = null;
            
            // A linear scan, because the dictionary is keyed separately from InnerKey; it returns
            // the first match in enumeration order or null, and the cast throws if the slot holds
            // a non-quest entry.
            foreach (var item in this._allDatas[(int)eDataInfoType.Quest])

            {

                var v = (DdDataInfo_Quest)item.Value;

                if (v.InnerKey== key&&v.Grade==grade)
                {
                    tempData = v;
                    break;

                }

            }

            return tempData;

        }
        public DdDataInfo_Quest FindQuestTableData(int grade, int key,int semester)

        {

            DdDataInfo_Quest tempData = null;

            foreach (var item in this._allDatas[(int)eDataInfoType.Quest])

            {

                var v = (DdDataInfo_Quest)item.Value;

                // Semester narrows the match; the two-argument overload can return a row from
                // either semester when InnerKey and Grade repeat.
                if (v.InnerKey == key && v.Grade == grade && v.Semester == semester)
                {
                    tempData = v;
                    break;

                }

            }

            return tempData;

        }
        public static void LoadAll(TextAsset jsonText)
        {
            var isBinary = 1;

            JLogger.ColorWrite(eLogColor.BLUE, "jsonText Length:" + jsonText.bytes.Length);

            Path.Combine(Application.dataPath, DdConstValue.TextDataPath);

            if (_instance == null)
                _instance = new ExcelDataInfoManager();

            _instance.Clear();
            if (isBinary != 0)
            {
                // 바이너리 파일 읽기.
                _instance.ReadAllBinaryDataInfos(jsonText.bytes);
            }
            else
            {
                // 제이슨 파일 읽기.
                _instance.ReadAllJsonText(jsonText.text);
            }

        }

        public override void ImportExcelDatas(WorkBook workBook)
        {
            var questList = new List<DdDataInfo>();

            LoadExcelSheet<DdDataInfo_Quest>(workBook, "Grade3").ForEach(c => { questList.Add(c); });
            LoadExcelSheet<DdDataInfo_Quest>(workBook, "Grade4").ForEach(c => { questList.Add(c); });
            LoadExcelSheet<DdDataInfo_Quest>(workBook, "Grade5").ForEach(c => { questList.Add(c); });
            LoadExcelSheet<DdDataInfo_Quest>(workBook, "Grade6").ForEach(c => { questList.Add(c); });

            // Keys are running positions across all four sheets in read order: with 35 Grade3
            // rows, Grade4's first row gets key 35.
            for (int i = 0; i < questList.Count; i++)
            {
                _allDatas[(int)eDataInfoType.Quest].TryAdd(i, questList[i]);

            }
        }

        public override void OnLoad()
        {
            foreach (var dic in _allDatas)
            {
                foreach (var item in dic.Values)
                {
                    item.OnDeserialized();
                }
            }
        }

        public override void CloneDataInfos(JDataInfoManager src)
        {
            // Copies the array reference, so both managers then share the same dictionaries; the
            // as-cast yields null for another manager type, and the member access then throws.
            _allDatas = (src as ExcelDataInfoManager)._allDatas;
        }
    }
    #endregion
}
