/*
 * Draws the top header of an invoice PDF with iTextSharp. createHeader builds a three-column
 * table: logo, emitter contact lines, and a block of key, consecutive number and date. It writes
 * the table at a fixed spot on the current page through the writer's direct content. Factura must
 * be set before createHeader is called. Null parts of it become empty text through
 * null-conditional access instead of throwing. The constructor supplies the fonts: the standard
 * one for emitter lines and the bold one for the key block.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Model.Abstract;
using Model.Entities;
using System;

namespace Reports
{
    public class PdfReportHeader
    {
        /// <summary>
        /// Read by tableCsdEmisor and tableDatosEmisor at the moment createHeader runs; a null
        /// value leaves those fields blank.
        /// </summary>
        public FacturaElectronica Factura { get; set; }
        private Font standarBoldFont;
        private Font standarFont;

        public PdfReportHeader(Font standarBoldFont, Font standarFont)
        {
            this.standarBoldFont = standarBoldFont;
            this.standarFont = standarFont;
        }
        public PdfPTable createHeader(byte[] imagenBytes, PdfWriter writer, Document document)
        {
            var headerTable = new PdfPTable(3);

            // Actual width of table in points
            headerTable.TotalWidth = 516f;
            // fix the absolute width of the table
            headerTable.LockedWidth = true;
            // relative col widths in proportions - 2/13, 4/13 and 7/13
            float[] widths = new float[] {2f, 4f, 7f};
            // With 516 points, the 2:4:7 proportions give columns of about 79.4, 158.8 and 277.8
            // points.
            headerTable.SetWidths(widths);

            // Cells fill columns left to right, so this order places the logo, then the emitter
            // data, then the key block.
            headerTable.AddCell(getCellImage(imagenBytes));
            headerTable.AddCell(getCellWrapper(tableDatosEmisor(), 1));
            headerTable.AddCell(getCellWrapper(tableCsdEmisor(), 1));

            // Replaces the 516-point width with the page width minus 80, leaving 40 points on each
            // side to match x = 40 below. A 612-point page gives 532. LockedWidth is still true,
            // so this absolute width is the one used for layout.
            headerTable.TotalWidth = document.PageSize.Width - 80f;
            headerTable.WidthPercentage = 70;
            // Rows 0 through -1, meaning through the last row, are drawn with the top-left corner
            // at x = 40 and 20 points below the page top. PDF y coordinates count up from the
            // bottom.
            headerTable.WriteSelectedRows(0, -1, 40, document.PageSize.Height - 20, writer.DirectContent);

            return headerTable;
        }

        private PdfPTable tableCsdEmisor()
        {
            var tableCsd = new PdfPTable(2);
            // Label column to value column in a 3:10 ratio.
            float[] widthsCsd = new float[] { 3f, 10f };
            tableCsd.SetWidths(widthsCsd);
            tableCsd.AddCell(getCellBold("Clave: ", 1, PdfPCell.ALIGN_LEFT));
            tableCsd.AddCell(getCellBold(Factura?.Clave ?? "", 1, PdfPCell.ALIGN_RIGHT));
            tableCsd.AddCell(getCellBold("Numero consecutivo:", 1, PdfPCell.ALIGN_LEFT));
            tableCsd.AddCell(getCellBold(Factura?.NumeroConsecutivo ?? "", 1, PdfPCell.ALIGN_RIGHT));
            tableCsd.AddCell(getCellBold("Fecha de emisión:", 1, PdfPCell.ALIGN_LEFT));
            // If Factura is null the whole null-conditional chain yields null, so the cell gets
            // "".
            tableCsd.AddCell(getCellBold(Factura?.FechaEmision.ToShortDateString() ?? "", 1, PdfPCell.ALIGN_RIGHT));
            tableCsd.AddCell(getCellBold("Tipo de CFDI:", 1, PdfPCell.ALIGN_LEFT));
            // The type value is the fixed text "Factura", whatever the invoice holds.
            tableCsd.AddCell(getCellBold("Factura", 1, PdfPCell.ALIGN_RIGHT));
            
            return tableCsd;
        }

        private PdfPTable tableDatosEmisor()
        {
            var datosEmisor = new PdfPTable(1);
            // Null phone parts are formatted as empty by string.Format, leaving only the
            // "Telefono:" label.
            string telefono = string.Format("Telefono: {0} {1}", Factura?.Emisor?.Telefono?.CodigoPais, Factura?.Emisor?.Telefono?.NumTelefono);
            // Concatenating a null value with the label yields the label alone, so a missing
            // emitter prints bare captions.
            datosEmisor.AddCell(getCellStandar("Nombre: " + Factura?.Emisor?.Nombre));
            datosEmisor.AddCell(getCellStandar("Numero de cedula juridica: " + Factura?.Emisor?.Identificacion?.Numero));
            datosEmisor.AddCell(getCellStandar("Codigo de provincia: " + Factura?.Emisor?.Ubicacion?.Provincia));
            datosEmisor.AddCell(getCellStandar("Codigo Canton: " + Factura?.Emisor?.Ubicacion?.Canton));
            datosEmisor.AddCell(getCellStandar("Otras Señas: " + Factura?.Emisor?.Ubicacion?.OtrasSenas));
            datosEmisor.AddCell(getCellStandar(telefono));
            datosEmisor.AddCell(getCellStandar("Correo electronico: " + Factura?.Emisor?.CorreoElectronico));
            return datosEmisor;
        }

        /// <summary>
        /// Borderless, left-aligned cell with 3 points of bottom padding, used for the emitter
        /// lines.
        /// </summary>
        private PdfPCell getCellStandar(string textCell)
        {
            var pdfCell = new PdfPCell(new Phrase(textCell, standarFont));
            pdfCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            pdfCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            pdfCell.Border = PdfPCell.NO_BORDER;
            pdfCell.PaddingBottom = 3f;
            return pdfCell;
        }
        private PdfPCell getCellBold(string textCell, int colspan=1,int horizontalAlignment= PdfPCell.ALIGN_LEFT)
        {
            var pdfCell = new PdfPCell(new Phrase(textCell, standarBoldFont));
            pdfCell.HorizontalAlignment = horizontalAlignment; //0=Left, 1=Centre, 2=Right
            pdfCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            // Only a top border, so each bold label and value pair is separated from the row above
            // by a line.
            pdfCell.Border = PdfPCell.TOP_BORDER;
            pdfCell.PaddingBottom = 3f;
            pdfCell.Colspan = colspan;
            return pdfCell;
        }
        /// <summary>
        /// Wraps a nested table in a borderless cell so it occupies one column of the outer header
        /// table.
        /// </summary>
        private PdfPCell getCellWrapper(PdfPTable table, int colspan = 1)
        {
            var pdfCell = new PdfPCell(table);
            pdfCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            pdfCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            pdfCell.Border = PdfPCell.NO_BORDER;
            pdfCell.PaddingBottom = 3f;
            pdfCell.Colspan = colspan;
            return pdfCell;
        }
        private PdfPCell getCellImage(byte[] bytes)
        {
            // This plain default cell is what gets returned if reading or scaling the image
            // throws.
            var pdfCell = new PdfPCell();
            try
            {
                var img = Image.GetInstance(bytes);
                // Forced to 57 by 57 points whatever the source aspect ratio.
                img.ScaleAbsolute(57f, 57f);
           
                // The false argument keeps the image at its scaled size instead of fitting it to
                // the cell. The outer constructor copies that cell.
                pdfCell = new PdfPCell(new PdfPCell(img, false));
                pdfCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER; //0=Left, 1=Centre, 2=Right
                pdfCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                pdfCell.Colspan = 1;
                pdfCell.Border = PdfPCell.NO_BORDER;
                pdfCell.PaddingBottom = 3f;
            }
            catch (Exception ex)
            {
                // A failure is only logged to the console. The header is still built, with an
                // empty logo cell.
                Console.WriteLine("ex: "+ex.ToString());
            }

            return pdfCell;
        }

    }
}
