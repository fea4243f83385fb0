// Stand-in for the maker's in-house framework: data rows and the manager that loads them from a
// workbook or from JSON.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FlexFramework.Excel;
using Newtonsoft.Json;

[Serializable]
public abstract class JDataInfo
{
    public virtual void OnDeserialized()
    {
    }
}

public abstract class JDataInfoManager
{
    protected static JDataInfoManager _instance;

    public virtual void Clear()
    {
    }

    public abstract void ImportExcelDatas(WorkBook workBook);

    public abstract void OnLoad();

    public abstract void CloneDataInfos(JDataInfoManager src);

    public void ReadAllBinaryDataInfos(byte[] bytes)
    {
        ImportExcelDatas(new WorkBook(bytes));
        OnLoad();
    }

    public void ReadAllJsonText(string json)
    {
        JsonConvert.PopulateObject(json, this);
        OnLoad();
    }

    /// <summary>
    /// Row 0 is the header. Every later non-empty row gives a T whose [Column(n)] fields,
    /// inherited ones included, take cell n converted to the field's type.
    /// </summary>
    protected List<T> LoadExcelSheet<T>(WorkBook workBook, string sheetName) where T : new()
    {
        var columns = typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .Select(f => (field: f, column: f.GetCustomAttribute<ColumnAttribute>()))
            .Where(c => c.column != null).ToArray();
        var list = new List<T>();
        foreach (var row in workBook[sheetName].Skip(1))
        {
            if (row.All(cell => cell == null || cell is DBNull || cell.ToString() == ""))
                continue;
            var data = new T();
            foreach (var (field, column) in columns)
            {
                var cell = column.Column < row.Length ? row[column.Column] : null;
                if (cell != null && !(cell is DBNull))
                    field.SetValue(data, Convert.ChangeType(cell, field.FieldType));
            }
            list.Add(data);
        }
        return list;
    }
}
