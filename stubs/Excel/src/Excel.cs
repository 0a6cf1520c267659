// Stand-in for the spreadsheet program's COM automation interface (namespace
// Microsoft.Office.Interop.Excel). The program itself can't run here; this holds workbooks,
// sheets and cells in memory, with only the members that 012's TestExportExcel calls.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        private Workbooks _workbooks = new Workbooks();

        public bool Visible { get; set; }
        public bool UserControl { get; set; }
        public Workbooks Workbooks
        {
            get { return _workbooks; }
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        private List<_Workbook> _items = new List<_Workbook>();

        /// <summary>A new workbook holds three empty sheets, the first one active.</summary>
        public _Workbook Add(object template)
        {
            _Workbook workbook = new _Workbook();
            _items.Add(workbook);
            return workbook;
        }
        public int Count
        {
            get { return _items.Count; }
        }
    }

    public class _Workbook
    {
        private Sheets _sheets = new Sheets();

        public _Workbook()
        {
            for (int i = 0; i < 3; i++)
            {
                _sheets.Active = null;
                _sheets.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            _sheets.Active = _sheets.Items[0];
        }

        public object ActiveSheet
        {
            get { return _sheets.Active; }
        }
        public Sheets Sheets
        {
            get { return _sheets; }
        }
    }

    public class Sheets
    {
        internal List<_Worksheet> Items = new List<_Worksheet>();
        internal _Worksheet Active;
        private int _created = 0;

        /// <summary>1-based, as in the spreadsheet program.</summary>
        public object this[object index]
        {
            get { return Items[Convert.ToInt32(index) - 1]; }
        }
        public int Count
        {
            get { return Items.Count; }
        }

        /// <summary>With no position given, the new sheet goes before the active one and becomes active.</summary>
        public object Add(object before, object after, object count, object type)
        {
            _created++;
            _Worksheet sheet = new _Worksheet();
            sheet.Name = "Tabelle" + _created;
            int position = Active == null ? Items.Count : Items.IndexOf(Active);
            Items.Insert(position, sheet);
            Active = sheet;
            return sheet;
        }
    }

    public class _Worksheet
    {
        private Range _cells = new Range();

        public string Name { get; set; }
        public Range Cells
        {
            get { return _cells; }
        }
    }

    public class Range
    {
        private Dictionary<KeyValuePair<int, int>, object> _values = new Dictionary<KeyValuePair<int, int>, object>();

        public object this[object row, object column]
        {
            get
            {
                object value;
                _values.TryGetValue(Key(row, column), out value);
                return value;
            }
            set { _values[Key(row, column)] = value; }
        }

        private static KeyValuePair<int, int> Key(object row, object column)
        {
            return new KeyValuePair<int, int>(Convert.ToInt32(row), Convert.ToInt32(column));
        }
    }
}
