// Stands in for Microsoft Excel, driven over COM through Microsoft.Office.Interop.Excel, which
// can't be had here. It holds only the members that ExcelComm.Form_ImportExcel calls, behaves as
// Excel does for them, and reads the workbook for real through ExcelDataReader.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit() { }
    }


    public class Workbooks
    {
        /// <summary>
        /// Reads every sheet at once and closes the file, so nothing holds it open afterwards.
        /// </summary>
        public Workbook Open(string Filename)
        {
            var sheets = new List<Worksheet>();
            using (FileStream stream = File.OpenRead(Filename))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    var values = new Dictionary<(int Row, int Column), object>();
                    for (int row = 1; reader.Read(); row++)
                        for (int column = 1; column <= reader.FieldCount; column++)
                        {
                            object cell = reader.GetValue(column - 1);
                            if (cell != null) values[(row, column)] = cell;
                        }
                    sheets.Add(new Worksheet(reader.Name, values));
                } while (reader.NextResult());
            }
            return new Workbook(sheets);
        }
    }


    public class Workbook
    {
        internal Workbook(List<Worksheet> sheets) { Worksheets = new Sheets(sheets); }

        public Sheets Worksheets { get; }

        /// <summary>
        /// Changes are never written back, and the file was closed when it was read.
        /// </summary>
        public void Close(object SaveChanges) { }
    }


    /// <summary>
    /// The sheets in workbook order; the index is 1-based.
    /// </summary>
    public class Sheets : IEnumerable
    {
        private readonly List<Worksheet> sheets;

        internal Sheets(List<Worksheet> sheets) { this.sheets = sheets; }

        public object this[object Index] => sheets[(int)Index - 1];

        public IEnumerator GetEnumerator() => sheets.GetEnumerator();
    }


    public class Worksheet
    {
        internal readonly Dictionary<(int Row, int Column), object> Values;
        private readonly Range usedRange;

        internal Worksheet(string name, Dictionary<(int Row, int Column), object> values)
        {
            Name = name;
            Values = values;
            // An empty sheet's used range is A1, as in Excel.
            usedRange = values.Count == 0 ? new Range(this, 1, 1, 1, 1) : new Range(this,
                values.Keys.Min(k => k.Row), values.Keys.Min(k => k.Column), values.Keys.Max(k => k.Row), values.Keys.Max(k => k.Column));
        }

        public string Name { get; }

        public Range Rows => new Range(this, 1, 1, 1048576, 16384, Unit.Rows);

        public Range Columns => new Range(this, 1, 1, 1048576, 16384, Unit.Columns);

        public Range UsedRange => usedRange;

        public AddressedRanges Range => new AddressedRanges(this);
    }


    /// <summary>
    /// Worksheet.Range[Cell1, Cell2]: the smallest block holding both A1 addresses ("M3", "M45"),
    /// or the one range that Cell1 gives when Cell2 is Type.Missing ("M3:M45").
    /// </summary>
    public class AddressedRanges
    {
        private readonly Worksheet sheet;

        internal AddressedRanges(Worksheet sheet) { this.sheet = sheet; }

        public Range this[object Cell1, object Cell2]
        {
            get
            {
                var cells = (Cell1 + (Cell2 is string ? ":" + Cell2 : "")).Split(':').Select(ParseA1).ToList();
                return new Range(sheet, cells.Min(c => c.Row), cells.Min(c => c.Column), cells.Max(c => c.Row), cells.Max(c => c.Column));
            }
        }

        private static (int Row, int Column) ParseA1(string address)
        {
            string a1 = address.Replace("$", "").ToUpperInvariant();
            string letters = new string(a1.TakeWhile(char.IsLetter).ToArray());
            int column = letters.Aggregate(0, (sum, letter) => sum * 26 + letter - 'A' + 1);
            return (int.Parse(a1.Substring(letters.Length)), column);
        }
    }


    internal enum Unit { Cells, Rows, Columns }


    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int top, left, bottom, right;
        private readonly Unit countedIn;

        internal Range(Worksheet sheet, int top, int left, int bottom, int right, Unit countedIn = Unit.Cells)
        {
            this.sheet = sheet;
            this.top = top;
            this.left = left;
            this.bottom = bottom;
            this.right = right;
            this.countedIn = countedIn;
        }

        public Range Cells => new Range(sheet, top, left, bottom, right);

        public Range Rows => new Range(sheet, top, left, bottom, right, Unit.Rows);

        public Range Columns => new Range(sheet, top, left, bottom, right, Unit.Columns);

        public int Row => top;

        public int Count => countedIn == Unit.Rows ? bottom - top + 1
                          : countedIn == Unit.Columns ? right - left + 1
                          : (bottom - top + 1) * (right - left + 1);

        /// <summary>
        /// 1-based [row, column]: numbers as double, date-formatted cells as DateTime, text as
        /// string, TRUE/FALSE as bool, empty cells as null. A single cell gives its value itself, as
        /// Excel does, and no array.
        /// </summary>
        public dynamic Value
        {
            get
            {
                var value = (object[,])Array.CreateInstance(typeof(object), new[] { bottom - top + 1, right - left + 1 }, new[] { 1, 1 });
                for (int row = top; row <= bottom; row++)
                    for (int column = left; column <= right; column++)
                        if (sheet.Values.TryGetValue((row, column), out object cell)) value[row - top + 1, column - left + 1] = cell;
                return value.Length == 1 ? value[1, 1] : value;
            }
        }

        /// <summary>
        /// Drops the number formats, so a date reads as its serial number.
        /// </summary>
        public void ClearFormats()
        {
            foreach (var cell in sheet.Values.Where(v => v.Value is DateTime && Holds(v.Key)).ToList())
                sheet.Values[cell.Key] = ((DateTime)cell.Value).ToOADate();
        }

        private bool Holds((int Row, int Column) cell) =>
            cell.Row >= top && cell.Row <= bottom && cell.Column >= left && cell.Column <= right;
    }
}
