/*
 * Writes an invoice PDF to a file. The constructor creates the file and binds an iTextSharp
 * document and writer to it. create sets fonts, page size and margins, and registers the
 * page-event handler that draws the header, footer and page count. It then opens the document,
 * adds the body tables built from Factura, and closes both the document and the stream. Factura
 * must be set before create, because the header and element builders read it. Any exception is
 * caught, so create reports failure by returning false.
 */
using Model.Entities;
using System.IO;
using System.Collections.Generic;
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports
{
    public class PdfReport
    {
        
        #region Properties

        private Document doc;
        private PdfWriter writer;
        private System.IO.FileStream reportStream;
        Font standarBoldFont;
        Font standarRedBoldFont;
        Font standarWhiteBoldFont;
        Font standarFont;
        Font smallFont;
        Font standarGrayFont;
        Font titleFontGray;

        public FacturaElectronica Factura { get; set; }
        public FacturaElectronicaEmisor EmpresaEmisor { get; set; }
        public FacturaElectronicaReceptor EmpresaReceptor { get; set; }
        #endregion Properties

        #region Constructors

        public PdfReport(string fileName)
        {
            // FileMode.Create truncates an existing file, and FileShare.None keeps others from
            // opening it while it is open. The file is created as soon as the object is built,
            // even if create is never called.
            reportStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
            
            doc = new Document();
            writer = PdfWriter.GetInstance(doc, reportStream);
            
        }
        #endregion Constructors
        #region Methods

        /// <summary>
        /// The first logo's bytes go to the header and the second logo's bytes go to the footer on
        /// every page. Both arguments must be non-null, since Source is read from each; otherwise
        /// create returns false.
        /// </summary>
        public bool create(Imagen logoEmpresa, Imagen logoGalteto)
        {
            bool created = true;
            try
            {
                setFonts();
                // Page size and margins are set before doc.Open so that the first page uses them.
                // The 130-point top and 100-point bottom margins keep body content clear of the
                // header and footer that the page event draws.
                setSize();

                //Crear encabezados, pies de pagina para los recibos de consumo
                PdfReportHeader rptHeader = new PdfReportHeader(standarBoldFont, standarFont);
                rptHeader.Factura = Factura;

                PdfReportFooter rptFooter = new PdfReportFooter(standarBoldFont, standarFont, standarGrayFont, titleFontGray);

                PdfReportElements pdfCreator = new PdfReportElements(standarFont, standarBoldFont, standarWhiteBoldFont);
                pdfCreator.Factura = Factura;
                // The handler is registered before Open so that its OnOpenDocument runs and
                // prepares the font and templates used at each page end.
                writer.PageEvent = new PdfEventReport(rptHeader, rptFooter, logoEmpresa.Source, logoGalteto.Source);
                

                doc.Open();

                #region Linea
                var table = new PdfPTable(3);
                var cellLinea = new PdfPCell(new Phrase("", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 8, iTextSharp.text.Font.BOLD, BaseColor.Black)));
                table.AddCell(cellLinea);
                doc.Add(cellLinea);
                #endregion Linea

                //Se crean los elementos del facturaElectronica y se añaden los elementos al documento PDF
                List<PdfPTable> lstPdfElements = pdfCreator.createElements();
                // Tables are added in the order createElements returns them: receiver, line items,
                // totals, then observations and bank details.
                foreach (PdfPTable pdfTable in lstPdfElements)
                {
                    doc.Add(pdfTable);
                }
                            
                // Closing the document triggers OnCloseDocument, which writes the total page count
                // into the template already placed on every page.
                doc.Close();
                reportStream.Close(); // the writer of iTextSharp.LGPLv2.Core leaves it open
            }
            catch (Exception exc)
            {
                // Errors are only written to the console; the caller sees nothing but the false
                // result.
                created = false;
                Console.WriteLine("Error: " + exc);
            }
            return created;
        }

        private void setSize()
        {
            // Letter is 612 by 792 points, so the 40-point side margins leave a body width of 532
            // points.
            doc.SetPageSize(PageSize.Letter);
            doc.SetMargins(40f, 40f, 130f, 100f);
        }

        private void setFonts()
        {
            standarBoldFont = new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 8, iTextSharp.text.Font.BOLD, BaseColor.Black);
            standarRedBoldFont = new Font(Font.HELVETICA, 8, Font.BOLD, BaseColor.Red);
            // Despite its name, standarWhiteBoldFont is black bold, the same as standarBoldFont;
            // the gray header cells therefore show black text.
            standarWhiteBoldFont = new Font(Font.HELVETICA, 8, Font.BOLD, BaseColor.Black);
            standarFont = new iTextSharp.text.Font(Font.HELVETICA, 8, Font.NORMAL, BaseColor.Black);
            smallFont = new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 7, iTextSharp.text.Font.BOLD, BaseColor.Black);
            standarGrayFont = new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 8, Font.NORMAL, BaseColor.Gray);
            titleFontGray = new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 12, iTextSharp.text.Font.BOLD, BaseColor.Gray);
        }
        #endregion Methods
    }
}
