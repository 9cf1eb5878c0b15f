/*
 * Formatting helpers of XLSWriter that act on its worksheet field, which must point at a sheet
 * before any of them is called. Each takes A1-style addresses, one cell or the two corners of a
 * block, fetches a Range for them and changes one aspect of it.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Drawing;

namespace Reports
{
    public partial class XLSWriter
    {
        /**
         * Write text in a cell with a number format (i.e.: "MM/DD/YYYY", "#0"; "" for none)
         */
        public void writeTextInCell(String cell, String text, String format)
        {
            Range range = worksheet.get_Range(cell);
            // The format goes in before the value so Excel reads the text under that format rather
            // than converting it under the old one.
            range.NumberFormat = format;
            range.Value2 = text;
        }

        /**
         * Set the width of the cell's column
         */
        public void changeWidthCell(String cell, int width)
        {
            // ColumnWidth applies to the whole column holding the cell, measured in characters of
            // the standard font.
            worksheet.get_Range(cell).ColumnWidth = width;
        }

        public void mergeCells(String cell1, String cell2)
        {
            worksheet.get_Range(cell1, cell2).Merge();
        }

        public void boldTextCell(String cell1, String cell2)
        {
            worksheet.get_Range(cell1, cell2).Font.Bold = true;
        }

        public void centerHorizontalRange(String cell1, String cell2)
        {
            worksheet.get_Range(cell1, cell2).HorizontalAlignment = XlHAlign.xlHAlignCenter;
        }

        /**
         * Draw each edge of the range with a continuous line of that color and weight
         */
        public void colorBorder(String cell1, String cell2, Color color, XlBorderWeight weight)
        {
            Borders borders = worksheet.get_Range(cell1, cell2).Borders;
            // Only the four outer edges are drawn; inner lines of a multi-cell block are left as
            // they were.
            foreach (XlBordersIndex edge in new[] { XlBordersIndex.xlEdgeLeft, XlBordersIndex.xlEdgeTop, XlBordersIndex.xlEdgeBottom, XlBordersIndex.xlEdgeRight })
            {
                Border border = borders[edge];
                // ToOle turns the colour into Excel's BGR integer; Color.Red gives 255.
                border.Color = ColorTranslator.ToOle(color);
                border.LineStyle = XlLineStyle.xlContinuous;
                border.Weight = weight;
            }
        }

        public void backgroundCell(String cell1, String cell2, Color color)
        {
            worksheet.get_Range(cell1, cell2).Interior.Color = ColorTranslator.ToOle(color);
        }
    }
}
