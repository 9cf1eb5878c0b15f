// Stand-in for Microsoft Excel's automation interface (see Application.cs): a range of cells and its parts.
// Each change prints a line; a value comes with its number format, a border's colour and style with its weight.
using Microsoft.Office.Core;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Each get_Range call in this stub builds a new Range with its own value, format and
    /// alignment, so a value set through one Range is not read back through another for the same
    /// cell; in Excel both reach the sheet's cell.
    /// </summary>
    public class Range
    {
        private readonly Worksheet worksheet;
        private readonly string address;
        private object value2;
        private object horizontalAlignment;
        private object columnWidth;

        internal Range(Worksheet worksheet, string address)
        {
            this.worksheet = worksheet;
            this.address = address;
            Font = new RangeFont(this);
            Interior = new Interior(this);
        }

        public object NumberFormat { get; set; } = "General";
        public Font Font { get; }
        public Interior Interior { get; }
        public Borders Borders { get { return new Borders(this); } }

        public object Value2
        {
            get { return value2; }
            set { value2 = value; show("value \"" + value + "\" format \"" + NumberFormat + "\""); }
        }

        public object HorizontalAlignment
        {
            get { return horizontalAlignment; }
            set { horizontalAlignment = value; show("horizontal alignment " + value); }
        }

        public object ColumnWidth
        {
            get { return columnWidth; }
            set { columnWidth = value; show("column width " + value); }
        }

        /// <summary>
        /// Only prints a line; the cells stay separate, unlike Excel, which merges them into one.
        /// </summary>
        public object Merge(object Across = null)
        {
            show("merge");
            return null;
        }

        internal void show(string change)
        {
            worksheet.show("!" + address, change);
        }

        /// An OLE colour (0xBBGGRR) as #RRGGBB.
        internal static string rgb(object oleColor)
        {
            Color color = ColorTranslator.FromOle(System.Convert.ToInt32(oleColor));
            return string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        }
    }

    public class Interior
    {
        private readonly Range range;
        private object color;

        internal Interior(Range range)
        {
            this.range = range;
        }

        public object Color
        {
            get { return color; }
            set { color = value; range.show("fill " + Range.rgb(value)); }
        }
    }

    public class Borders
    {
        private readonly Range range;

        internal Borders(Range range)
        {
            this.range = range;
        }

        public Border this[XlBordersIndex Index] { get { return new RangeBorder(range, Index); } }
    }

    internal class RangeBorder : Border
    {
        private readonly Range range;
        private readonly XlBordersIndex index;

        internal RangeBorder(Range range, XlBordersIndex index)
        {
            this.range = range;
            this.index = index;
        }

        public object Color { get; set; } = 0;
        public object LineStyle { get; set; } = XlLineStyle.xlContinuous;

        private object weight;
        /// <summary>
        /// The stub prints only when Weight is set, using the Color and LineStyle set before it,
        /// and each Borders lookup makes a new border that keeps nothing; Excel applies each
        /// property to the range as it is set.
        /// </summary>
        public object Weight
        {
            get { return weight; }
            set { weight = value; range.show("border " + index + " " + Range.rgb(Color) + " " + LineStyle + " " + value); }
        }
    }

    internal class RangeFont : Font
    {
        private readonly Range range;
        private object bold = false;

        internal RangeFont(Range range)
        {
            this.range = range;
        }

        public object Bold
        {
            get { return bold; }
            set { bold = value; range.show("bold " + value); }
        }
        public object Italic { get; set; } = false;
        public object Size { get; set; } = 11;
    }

    public class Shape
    {
    }

    internal class SheetShapes : Shapes
    {
        private readonly Worksheet worksheet;
        private readonly List<Shape> shapes = new List<Shape>();

        internal SheetShapes(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public Shape _Default(object Index)
        {
            return shapes[(int)Index - 1];
        }

        public Shape AddPicture(string Filename, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            var shape = new Shape();
            shapes.Add(shape);
            worksheet.show("", string.Format("picture {0} at left {1} top {2}, {3} x {4}", Filename, Left, Top, Width, Height));
            return shape;
        }

        public IEnumerator GetEnumerator()
        {
            return shapes.GetEnumerator();
        }
    }

    public enum XlWBATemplate
    {
        xlWBATWorksheet = -4167
    }

    public enum XlBorderWeight
    {
        xlThin = 2,
        xlMedium = -4138
    }

    public enum XlLineStyle
    {
        xlContinuous = 1
    }

    public enum XlBordersIndex
    {
        xlEdgeLeft = 7,
        xlEdgeTop = 8,
        xlEdgeBottom = 9,
        xlEdgeRight = 10
    }

    public enum XlHAlign
    {
        xlHAlignCenter = -4108
    }
}
