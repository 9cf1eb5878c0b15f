/*
 * Drives Excel through COM automation. The constructor starts Excel, adds a one-sheet workbook,
 * applies visibility and selects sheet 1 as the current worksheet. Later writes go to the
 * worksheet field until setSheet changes it. writeImageInCell writes the picture bytes to a fixed
 * file in the application folder and inserts that file as a shape sized from the target row.
 * getError reports which of the Excel objects is missing.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Drawing;
using System.IO;

namespace Reports
{
    public partial class XLSWriter
    {
        private Application xlApp;
        private Workbook workbook;
        private Worksheet worksheet;

        /// <summary>
        /// Excel sheet collections are 1-based, so 1 is the first sheet.
        /// </summary>
        private const int FIRST_SHEET = 1;

        public XLSWriter(bool visible)
        {
            // init must run first, because isVisible and setSheet both use the application and
            // workbook it creates.
            init();
            isVisible(visible);
            setSheet(FIRST_SHEET);
        }

        private void init()
        {
            xlApp = new Microsoft.Office.Interop.Excel.Application();
            // creating new WorkBook within Excel application
            workbook = xlApp.Workbooks.Add(XlWBATemplate.xlWBATWorksheet);
        }

        /**
         * Set font family and size in all workbook
         * 
         * @param fontFamily (i.e.: "Courier New")
         * @param size font size (i.e.: 14)
         */
        public void setDefaultFont(String fontFamily, int size)
        {
            xlApp.StandardFont = fontFamily;
            xlApp.StandardFontSize = size;
        }

        public void isVisible(bool visible)
        {
            xlApp.Visible = visible;
        }

        /**
         * Add sheet at ending
         *
         */
        public void addSheet()
        {
            // Appends after the current last sheet but leaves the current worksheet unchanged;
            // call setSheet with the new index to write there.
            workbook.Sheets.Add(After: workbook.Sheets[workbook.Sheets.Count]);
        }

        /**
         * Set sheet to work.
         * 
         * Note: sheet begin in 1 value
         */
        public void setSheet(int numberSheet)
        {
            worksheet = (Worksheet)workbook.Worksheets[numberSheet];
        }
        /**
         * Add image to cell
         */
        public void writeImageInCell(byte[] data,int row,float left)
        {
            // Every call reuses and overwrites the same tmp.jpg in the application's base folder.
            String path = AppDomain.CurrentDomain.BaseDirectory + "tmp.jpg";
            System.IO.File.WriteAllBytes(path, data);
            Image img = Image.FromFile(path);

            // Approximate top of the given row in points: row 1 gives 2.43 and row 3 gives 33.29.
            float top = row * 15.43F - 13;
            // Takes 70 percent of the pixel size and caps each side at 70 on its own. A 200 by 50
            // image becomes 140 by 35, then 70 by 35.
            float width = (float) (img.Width*0.7);
            float height = (float) (img.Height * 0.7);
          
            float awidth = 70;
            float aheight = 70;
            if (width > awidth)
            {
                width = awidth;
            }
            if (height > aheight)
            {
                height = aheight;
            }

            if (System.IO.File.Exists(path))
            {
              // LinkToFile msoFalse and SaveWithDocument msoCTrue store a copy of the picture in
              // the workbook instead of a link to tmp.jpg.
              worksheet.Shapes.AddPicture(path, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoCTrue, left, top, width, height);
            } else
            {
                // Without the file, the path is written as text in column A of the same row.
                writeTextInCell("A" + row, "No image: " + path, "");
            }
            img.Dispose();
        }
       
        /// <summary>
        /// Returns "" when both objects exist. The worksheet check comes last, so its message wins
        /// when both are null.
        /// </summary>
        public String getError()
        {
            String result = "";

            if (xlApp == null)
                result = "EXCEL could not be started. Check that your office installation and project references are correct.";

            if (worksheet == null)
                result = "Worksheet could not be created. Check that your office installation and project references are correct.";

            return result;
        }

    }
}
