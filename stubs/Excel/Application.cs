// Stand-in for Microsoft Excel's automation interface: Excel is a host program that does not run here.
// It holds the workbook's sheets and, while the application is visible, prints one line for each change
// it is asked to make, naming the sheet and range: that printout is what a user sees instead of Excel's window.
// Only the members that XLSWriter calls, with the names and signatures of Excel's object model.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public Workbooks Workbooks { get; }
        public bool Visible { get; set; }

        private string standardFont = "Calibri";
        public string StandardFont
        {
            get { return standardFont; }
            set { standardFont = value; show("Excel", "standard font " + value); }
        }

        private double standardFontSize = 11;
        public double StandardFontSize
        {
            get { return standardFontSize; }
            set { standardFontSize = value; show("Excel", "standard font size " + value); }
        }

        internal void show(string place, string change)
        {
            if (Visible)
                Console.WriteLine(place + ": " + change);
        }
    }

    public class Workbooks
    {
        private readonly Application application;

        internal Workbooks(Application application)
        {
            this.application = application;
        }

        public Workbook Add(object Template = null)
        {
            return new Workbook(application);
        }
    }

    public class Workbook
    {
        internal Workbook(Application application)
        {
            Worksheets = new Sheets(application);
            Worksheets.Add();
        }

        public Sheets Sheets { get { return Worksheets; } }
        public Sheets Worksheets { get; }
    }

    public class Sheets
    {
        private readonly Application application;
        private readonly List<Worksheet> sheets = new List<Worksheet>();
        private int created;

        internal Sheets(Application application)
        {
            this.application = application;
        }

        public int Count { get { return sheets.Count; } }

        /// Index counts from 1, as in Excel.
        public object this[object Index] { get { return sheets[(int)Index - 1]; } }

        /// A new sheet goes after After, else before Before, else first.
        public object Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            var sheet = new Worksheet(application, "Hoja" + ++created);
            int index = After != null ? sheets.IndexOf((Worksheet)After) + 1 : Before != null ? sheets.IndexOf((Worksheet)Before) : 0;
            sheets.Insert(index, sheet);
            return sheet;
        }
    }

    public class Worksheet
    {
        private readonly Application application;

        internal Worksheet(Application application, string name)
        {
            this.application = application;
            Name = name;
            Shapes = new SheetShapes(this);
        }

        public string Name { get; set; }
        public Shapes Shapes { get; }

        public Range get_Range(object Cell1, object Cell2 = null)
        {
            string address = Cell2 == null || Cell2 == System.Type.Missing || Cell2.Equals(Cell1) ? Cell1.ToString() : Cell1 + ":" + Cell2;
            return new Range(this, address);
        }

        internal void show(string place, string change)
        {
            application.show(Name + place, change);
        }
    }
}
