/*
 * Builds an Excel sheet that lists ComprobanteXml vouchers through an XLSWriter. create writes the
 * logo and title block, then one row per voucher with a status looked up for each. header fills
 * rows 1 to 8 and leaves the shared row field at 8. body advances it to 9 before the first data
 * row, so header has to run before body. The twelve header captions in A8 to L8 line up with the
 * twelve cells written per data row. Each data row calls statusSat, so building the report costs
 * one status query per voucher.
 */
using Microsoft.Office.Interop.Excel;
using Model.Abstract;
using Model.Concrete;
using Model.Entities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Reports
{
    public class ReportHistorialFromXml
    {
        /// <summary>
        /// Created visible in the constructor. Every call writes to its current worksheet, which is
        /// the first sheet of a new workbook.
        /// </summary>
        private XLSWriter xlsWriter;

        /// <summary>
        /// Row cursor shared by header and body. It is 1 after construction, 8 after header, and
        /// one past the last written row after body.
        /// </summary>
        private int row;

        public ReportHistorialFromXml()
        {
            row = 1;
            xlsWriter = new XLSWriter(true);
        }
        /// <summary>
        /// Only the first company the repository yields is used for the title. The list order
        /// becomes the row order in the sheet.
        /// </summary>
        public void create(List<ComprobanteXml> comprobantes, IEmpresaCRRepository empresaRepository, Imagen img)
        {

            header(empresaRepository.Empresas.FirstOrDefault(), img);
            body(comprobantes);
        }

        private void header(Empresa empresa, Imagen img)
        {
            // Logo placed for row 1 at 1 point from the left edge; writeImageInCell caps its size
            // at 70 by 70 points.
            xlsWriter.writeImageInCell(img.Source, 1, 1f);
            xlsWriter.changeWidthCell("A1", 27);
            xlsWriter.changeWidthCell("B1", 25);
            xlsWriter.changeWidthCell("C1", 35);
            xlsWriter.changeWidthCell("I1", 24);

            // Rows 2 to 7 are merged across A to F so each title line can be centered over those
            // six columns.
            xlsWriter.mergeCells("A2", "F2");
            xlsWriter.mergeCells("A3", "F3");
            xlsWriter.mergeCells("A4", "F4");
            xlsWriter.mergeCells("A5", "F5");
            xlsWriter.mergeCells("A6", "F6");
            xlsWriter.mergeCells("A7", "F7");

            xlsWriter.boldTextCell("A2", "F2");
            xlsWriter.boldTextCell("A3", "F3");
            xlsWriter.boldTextCell("A4", "F4");
            xlsWriter.boldTextCell("A5", "F5");
            xlsWriter.boldTextCell("A6", "F6");
            xlsWriter.boldTextCell("A7", "F7");

            xlsWriter.centerHorizontalRange("A2", "F2");
            xlsWriter.centerHorizontalRange("A3", "F3");
            xlsWriter.centerHorizontalRange("A4", "F4");
            xlsWriter.centerHorizontalRange("A5", "F5");
            xlsWriter.centerHorizontalRange("A6", "F6");
            xlsWriter.centerHorizontalRange("A7", "F7");

            xlsWriter.writeTextInCell("A2", empresa.Nombre, "");
            // A3 gets an empty string, leaving a blank spacer line between the company name and
            // the report title.
            xlsWriter.writeTextInCell("A3", "", "");
            xlsWriter.writeTextInCell("A4", "Historial de facturas validadas", "");
            // The date is taken from the clock when the report is built, using the current
            // culture's short date pattern.
            xlsWriter.writeTextInCell("A5", "Fecha: " + DateTime.Now.ToShortDateString(), "MM/DD/YYYY");
            xlsWriter.writeTextInCell("A6", "PROFACT S.A.de C.V", "");
            xlsWriter.writeTextInCell("A7", "Proveedor Autorizado de Certificación: 56688", "");
            // Row 8 is the caption row: a medium border, bold, centered text and a fill span all
            // twelve columns A to L.
            xlsWriter.colorBorder("A8", "L8", Color.Black, XlBorderWeight.xlMedium);
            xlsWriter.boldTextCell("A8", "L8");
            xlsWriter.centerHorizontalRange("A8", "L8");
            xlsWriter.backgroundCell("A8", "L8", System.Drawing.Color.AliceBlue);
            xlsWriter.writeTextInCell("A8", "Tipo Comprobante", "");
            xlsWriter.writeTextInCell("B8", "Certificado SAT", "");
            xlsWriter.writeTextInCell("C8", "Certificado Emisor", "");
            xlsWriter.writeTextInCell("D8", "Fecha Emisión", "");
            xlsWriter.writeTextInCell("E8", "Fecha Certificado", "");
            xlsWriter.writeTextInCell("F8", "UUID", "");
            xlsWriter.writeTextInCell("G8", "Importe Total", "");
            xlsWriter.writeTextInCell("H8", "RFC Emisor", "");
            xlsWriter.writeTextInCell("I8", "Nombre Emisor", "");
            xlsWriter.writeTextInCell("J8", "RFC Receptor", "");
            xlsWriter.writeTextInCell("K8", "Nombre Receptor", "");
            xlsWriter.writeTextInCell("L8", "Resultado Validacion", "");
            // Marks row 8 as the last header row, which body relies on to start at row 9.
            row = 8;
        }

        private void body(List<ComprobanteXml> historial)
        {
            // Steps from caption row 8 to the first data row, 9.
            row++;
            foreach (ComprobanteXml comprobante in historial)
            {
               
                xlsWriter.writeTextInCell("A" + row, comprobante.tipoDeComprobante, "");
                // Concatenating with "" turns the certificate number into a string; "#0" is passed
                // as the format argument.
                xlsWriter.writeTextInCell("B" + row, comprobante.Complemento.TimbreFiscalDigital.noCertificadoSAT + "","#0");
                xlsWriter.writeTextInCell("C" + row, comprobante.noCertificado + "", "#0");
                xlsWriter.writeTextInCell("D" + row, comprobante.fecha.ToShortDateString(), "MM/DD/YYYY");
                xlsWriter.writeTextInCell("E" + row, comprobante.Complemento.TimbreFiscalDigital.FechaTimbrado.ToShortDateString(), "MM/DD/YYYY");
                xlsWriter.writeTextInCell("F" + row, comprobante.Complemento.TimbreFiscalDigital.UUID, "");
                xlsWriter.writeTextInCell("G" + row, comprobante.total.ToString(), "");
                xlsWriter.writeTextInCell("H" + row, comprobante.Emisor.rfc, "");
                xlsWriter.writeTextInCell("I" + row, comprobante.Emisor.nombre, "");
                xlsWriter.writeTextInCell("J" + row, comprobante.Receptor.rfc, "");
                xlsWriter.writeTextInCell("K" + row, comprobante.Receptor.nombre, "");
                // Status comes from a live lookup per voucher using that voucher's own emitter and
                // receiver RFC.
                xlsWriter.writeTextInCell("L" + row, statusSat(comprobante, comprobante.Emisor.rfc, comprobante.Receptor.rfc), "");

                // Thin border on A to L of the row just written, so every data row is boxed like
                // the caption row.
                xlsWriter.colorBorder("A" + row, "L" + row, Color.Black, XlBorderWeight.xlThin);

                row++;
            }
        }

        /// <summary>
        /// Builds a single expression from emitter RFC, receiver RFC, the stamp UUID and the total,
        /// then passes it to getSatus and returns only its Estado text. The parameter names say
        /// empresa, but body passes the voucher's Emisor and Receptor RFCs.
        /// </summary>
        private string statusSat(ComprobanteXml comprobanteXml, string empresaEmisor_Rfc, string empresaReceptor_Rfc)
        {
            CFDISat cfdiSat = new CFDISat();
            string expresionImpresa = cfdiSat.getCompleteUUID(empresaEmisor_Rfc, empresaReceptor_Rfc, comprobanteXml.Complemento.TimbreFiscalDigital.UUID, comprobanteXml.total.ToString());
            StatusAcuse statusAcuse = cfdiSat.getSatus(expresionImpresa);
            return statusAcuse.Estado;
        }

    }
}
