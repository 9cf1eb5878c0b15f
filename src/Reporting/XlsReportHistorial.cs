/*
 * Builds an Excel history sheet of FacturaElectronica records through a visible XLSWriter. header
 * draws the logo, the emitter name taken from the first invoice, a title, the date, and eight
 * captions in row 8, leaving the row cursor at 8. body then writes one row per invoice from row 9
 * on. Each row is isolated by try/catch, and the cursor always advances. Most cells are written
 * empty; only the receiver name and the issue date carry values.
 */
using Microsoft.Office.Interop.Excel;
using Model.Abstract;
using Model.Entities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Reports
{
    public class XlsReportHistorial
    {
        /// <summary>
        /// Visible Excel writer created once per report object; each new instance opens another
        /// workbook.
        /// </summary>
        private XLSWriter xlsWriter;

        /// <summary>
        /// Row cursor: 8 after header, then one past the last invoice row after body.
        /// </summary>
        private int row;

        public XlsReportHistorial()
        {
            row = 1;
            xlsWriter = new XLSWriter(true);
        }
        /// <summary>
        /// The emitter shown in the title comes from the first invoice only. An empty list gives a
        /// null emitter and no data rows.
        /// </summary>
        public void create(List<FacturaElectronica> historial, Imagen img)
        {
            
            header(historial.FirstOrDefault()?.Emisor,img);
            body(historial);
        }

        private void header(FacturaElectronicaEmisor emisor,Imagen img)
        {
            // Logo for row 1, 1 point from the left; the title block follows in rows 2 to 5.
            xlsWriter.writeImageInCell(img.Source, 1, 1f);
            xlsWriter.changeWidthCell("B1", 27);
            xlsWriter.changeWidthCell("C1", 37);
            xlsWriter.mergeCells("A2", "F2");
            xlsWriter.mergeCells("A3", "F3");
            xlsWriter.mergeCells("A4", "F4");
            xlsWriter.mergeCells("A5", "F5");
            xlsWriter.boldTextCell("A2", "F2");
            xlsWriter.boldTextCell("A3", "F3");
            xlsWriter.boldTextCell("A4", "F4");
            xlsWriter.boldTextCell("A5", "F5");
            xlsWriter.centerHorizontalRange("A2", "F2");
            xlsWriter.centerHorizontalRange("A3", "F3");
            xlsWriter.centerHorizontalRange("A4", "F4");
            xlsWriter.centerHorizontalRange("A5", "F5");
            xlsWriter.writeTextInCell("A2", emisor?.Nombre, "");
            xlsWriter.writeTextInCell("A3", "", "");
            xlsWriter.writeTextInCell("A4", "Historial de facturas", "");
            xlsWriter.writeTextInCell("A5", "Fecha: " + DateTime.Now.ToShortDateString(), "MM/DD/YYYY");
            // Medium border applied to each caption cell from A8 to H8 one at a time.
            xlsWriter.colorBorder("A8", "A8", Color.Black, XlBorderWeight.xlMedium);
            xlsWriter.colorBorder("B8", "B8", Color.Black, XlBorderWeight.xlMedium);
            xlsWriter.colorBorder("C8", "C8", Color.Black, XlBorderWeight.xlMedium);
            xlsWriter.colorBorder("D8", "D8", Color.Black, XlBorderWeight.xlMedium);
            xlsWriter.colorBorder("E8", "E8", Color.Black, XlBorderWeight.xlMedium);
            xlsWriter.colorBorder("F8", "F8", Color.Black, XlBorderWeight.xlMedium);
            xlsWriter.colorBorder("G8", "G8", Color.Black, XlBorderWeight.xlMedium);
            xlsWriter.colorBorder("H8", "H8", Color.Black, XlBorderWeight.xlMedium);

            xlsWriter.boldTextCell("A8", "H8");
            xlsWriter.centerHorizontalRange("A8", "H8");
            // The fill covers A8 to F8; G8 and H8 keep no background.
            xlsWriter.backgroundCell("A8", "F8", System.Drawing.Color.AliceBlue);
            xlsWriter.writeTextInCell("A8", "UUID", "");
            xlsWriter.writeTextInCell("B8", "RFC", "");
            xlsWriter.writeTextInCell("C8", "Fecha", "");
            xlsWriter.writeTextInCell("D8", "Empresa", "");
            xlsWriter.writeTextInCell("E8", "Folio", "");
            xlsWriter.writeTextInCell("F8", "Status", "");
            xlsWriter.writeTextInCell("G8", "Total", "");
            xlsWriter.writeTextInCell("H8", "Subtotal", "");
            // Leaves the cursor on caption row 8 so body starts at 9.
            row = 8;
        }

        private void body(List<FacturaElectronica> historial)
        {
            // Move from caption row 8 to the first invoice row, 9.
            row++;
            foreach (FacturaElectronica factura in historial)
            {
                // Per-invoice try, so one failing row does not stop the rest. The finally block
                // still advances the row, so later invoices keep their positions and the failed
                // row stays partly written.
                try
                {
                    FacturaElectronicaReceptor receptor = factura.Receptor;
                    // Columns A, B and E to H are written empty; only D (receiver name) and C
                    // (issue date) carry data.
                    xlsWriter.writeTextInCell("A" + row, "", "");
                    xlsWriter.writeTextInCell("B" + row, "", "");
                    xlsWriter.writeTextInCell("D" + row, receptor?.Nombre, "");
                    xlsWriter.writeTextInCell("E" + row, "", "");
                    xlsWriter.writeTextInCell("F" + row, "", "");
                    xlsWriter.writeTextInCell("G" + row, "", "");
                    xlsWriter.writeTextInCell("H" + row, "", "");
                    xlsWriter.writeTextInCell("C" + row, factura.FechaEmision.ToShortDateString(), "MM/DD/YYYY");
                }
                catch (Exception ex)
                {
                    // The exception fills the {0} placeholder through its ToString text.
                    Console.WriteLine("Error al escribir factura: {0}", ex);
                }
                finally
                {
                    row++;
                }
            }
        }

    
    }
}
