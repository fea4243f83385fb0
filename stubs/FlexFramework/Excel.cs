// Stand-in for FlexFramework.Excel: a workbook read from .xlsx bytes by handing on to
// ExcelDataReader, and the attributes that map sheet columns to fields.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ExcelDataReader;

namespace FlexFramework.Excel
{
    public class WorkBook
    {
        readonly Dictionary<string, List<object[]>> _sheets = new Dictionary<string, List<object[]>>();

        public WorkBook(byte[] bytes)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            using (var reader = ExcelReaderFactory.CreateReader(new MemoryStream(bytes)))
            {
                do
                {
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++) row[i] = reader.GetValue(i);
                        rows.Add(row);
                    }
                    _sheets[reader.Name] = rows;
                } while (reader.NextResult());
            }
        }

        /// <summary>
        /// The rows of a sheet, header row first; numbers come back as double, empty cells as null.
        /// </summary>
        public List<object[]> this[string sheetName] => _sheets[sheetName];
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TableAttribute : Attribute
    {
        public TableAttribute(params int[] tables)
        {
            Tables = tables;
        }

        public int[] Tables { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ColumnAttribute : Attribute
    {
        public ColumnAttribute(int column)
        {
            Column = column;
        }

        public int Column { get; }
    }
}
