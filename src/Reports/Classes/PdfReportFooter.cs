/*
 * Draws the footer band directly onto the current page at a fixed position. It also returns the
 * table it built. It is called from the page-end event, so it runs for every page. The optional
 * logo is scaled to 40 by 40 points. The table has five borderless columns: two full-width text
 * rows, then a row of logo, empty cell, web address and two empty cells. It is written with
 * WriteSelectedRows at 40 points from the left and 100 points above the page bottom.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports
{
    public class PdfReportFooter
    {
        #region Fields

        private Font standarBoldFont;
        private Font standarFont;
        private Font standarGrayFont;
        private Font titleFontGray;
        #endregion Fields

        #region Constructors

        public PdfReportFooter(Font standarBoldFont, Font standarFont, Font standarGrayFont, Font titleFontGray)
        {
            this.standarBoldFont = standarBoldFont;
            this.standarFont = standarFont;
            this.standarGrayFont = standarGrayFont;
            this.titleFontGray = titleFontGray;
        }
        #endregion Constructors

        #region Methods

        public PdfPTable createFooter(byte[] imagenBytes, PdfWriter writer, Document document)
        {
            PdfPTable table = new PdfPTable(5);
            
            Image logo = null;
            
            // With no image bytes, logo stays null and the logo cell below is left empty.
            if (imagenBytes != null)
            {
                logo = iTextSharp.text.Image.GetInstance(imagenBytes);
                // Width and height are forced to 40 points each, so an image that is not square is
                // stretched.
                logo.ScaleAbsolute(40, 40);
                
            }
            PdfPCell cell11 = new PdfPCell(new Phrase("Galteto Tecnología de Automatización Industrial, S.A. de C.V.", standarGrayFont));
            cell11.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            cell11.VerticalAlignment = PdfPCell.ALIGN_TOP;
            cell11.Colspan = 5;
            cell11.Border = PdfPCell.NO_BORDER;
            cell11.PaddingBottom = 3f;


            string firma = "";
            PdfPCell cell111 = new PdfPCell(new Phrase(firma, standarGrayFont));
            cell111.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            cell111.VerticalAlignment = PdfPCell.ALIGN_TOP;
            cell111.Colspan = 5;
            cell111.Border = PdfPCell.NO_BORDER;
            cell111.PaddingBottom = 3f;


            // The cell starts empty and is replaced only when a logo exists. The layout settings
            // below are applied to whichever cell results.
            PdfPCell cell112 = new PdfPCell(new Phrase(""));
            if (logo != null)
            {
                // The image cell is created and then copied into a new cell; the settings after
                // this line act on the copy.
                cell112 = new PdfPCell(new PdfPCell(logo));
            }
            cell112.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell112.VerticalAlignment = PdfPCell.ALIGN_TOP;
            cell112.Colspan = 1;
            cell112.Border = PdfPCell.NO_BORDER;
            cell112.PaddingTop = 3f;
            cell112.PaddingBottom = 3f;

            PdfPCell cell12 = new PdfPCell(new Phrase("", standarBoldFont));
            cell12.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell12.VerticalAlignment = PdfPCell.ALIGN_TOP;
            cell12.Colspan = 1;
            cell12.Border = PdfPCell.NO_BORDER;
            cell12.PaddingBottom = 3f;

            PdfPCell cell13 = new PdfPCell(new Phrase("www.galteto.example", standarFont));
            cell13.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            cell13.VerticalAlignment = PdfPCell.ALIGN_TOP;
            cell13.Colspan = 1;
            cell13.Border = PdfPCell.NO_BORDER;
            cell13.PaddingBottom = 3f;

            PdfPCell cell14 = new PdfPCell(new Phrase("", standarGrayFont));
            cell14.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cell14.VerticalAlignment = PdfPCell.ALIGN_TOP;
            cell14.Colspan = 1;
            cell14.Border = PdfPCell.NO_BORDER;
            cell14.PaddingBottom = 3f;

            PdfPCell cell15 = new PdfPCell(new Phrase("", standarFont));
            cell15.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
            cell15.VerticalAlignment = PdfPCell.ALIGN_TOP;
            cell15.Colspan = 1;
            cell15.Border = PdfPCell.NO_BORDER;
            cell15.PaddingBottom = 3f;
            
            //Ingresar los elementos y configurar el footer del facturaElectronica
            table.AddCell(cell11);
            
            table.AddCell(cell111);
            table.AddCell(cell112);
            table.AddCell(cell12);
            table.AddCell(cell13);
            table.AddCell(cell14);
            table.AddCell(cell15);

            
            // WriteSelectedRows lays the table out at TotalWidth: on a Letter page 612 - 80 = 532
            // points, so starting at x = 40 it ends at 572 and leaves 40 points on each side.
            // WidthPercentage affects only tables added through the document, not this absolute
            // placement.
            table.TotalWidth = document.PageSize.Width - 80f;
            table.WidthPercentage = 70;

            // Rows 0 to -1 means all rows. The y value is the table's top edge and rows run
            // downward from it, so on a page whose bottom is 0 the footer starts 100 points up,
            // inside the 100-point bottom margin.
            table.WriteSelectedRows(0, -1, 40f, document.PageSize.Bottom + 100, writer.DirectContent);

            // The table has already been drawn on the page, so the returned object is only for the
            // caller's use.
            return table;
        }
        #endregion Methods
    }
}
