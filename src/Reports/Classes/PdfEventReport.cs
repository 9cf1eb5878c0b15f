/*
 * Adds the running page label to each page of the PDF as iTextSharp writes it. On open it creates
 * a Helvetica font and two templates on the writer's direct content. At the end of each page it
 * has the header and footer helpers draw themselves, then writes "Página N de " followed by the
 * header template. On close it writes the final page count into both templates, so the total
 * appears on pages that were finished before it was known. OnOpenDocument must run first, because
 * the other two handlers use cb, bf and headerTemplate.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.IO;

namespace Reports
{
    public class PdfEventReport : PdfPageEventHelper
    {
        PdfContentByte cb;
        PdfTemplate headerTemplate;
        PdfTemplate footerTemplate;
        BaseFont bf = null;

        private PdfReportHeader reportHeader;
        private PdfReportFooter reportFooter;
        private byte[] imagenBytesEmisor;
        private byte[] imagenBytesLocal;

        public PdfEventReport(PdfReportHeader reportHeader, PdfReportFooter reportFooter, byte[] imagenBytesEmisor, byte[] imagenBytesLocal)
        {
            this.reportHeader = reportHeader;
            this.reportFooter = reportFooter;
            this.imagenBytesEmisor = imagenBytesEmisor;
            this.imagenBytesLocal = imagenBytesLocal;
        }

        public override void OnOpenDocument(PdfWriter writer, Document document)
        {
            try
            {
                // Helvetica is a standard PDF font, so it is not embedded, and the CP1252 encoding
                // covers the accented letter in the page label.
                bf = BaseFont.CreateFont(BaseFont.HELVETICA,
                BaseFont.CP1252,
                BaseFont.NOT_EMBEDDED);

                cb = writer.DirectContent;
                headerTemplate = cb.CreateTemplate(100, 100);
                footerTemplate = cb.CreateTemplate(100, 100);
            }
            catch (DocumentException de)
            {
                Console.WriteLine("Exception Document: " + de.ToString());
            }
            catch (IOException ioe)
            {
                Console.WriteLine("IOException: " + ioe.ToString());
            }
        }

        public override void OnEndPage(PdfWriter writer, Document document)
        {
            base.OnEndPage(writer, document);

            reportHeader.createHeader(imagenBytesEmisor, writer, document);

            reportFooter.createFooter(imagenBytesLocal, writer, document);

            // Only the fixed part of the label is written on each page; the total comes from
            // headerTemplate, which is still empty at this point.
            String text = "Página " + writer.PageNumber + " de ";

            //Add paging to footer
            {
                cb.BeginText();
                cb.SetFontAndSize(bf, 8);
                cb.SetTextMatrix(document.PageSize.GetRight(108), document.PageSize.GetBottom(45));
                cb.ShowText(text);
                cb.EndText();
                // len is the label width measured at size 12. The template goes at the right edge
                // minus 190 plus len, on the same 45-point baseline as the label.
                float len = bf.GetWidthPoint(text, 12);
                cb.AddTemplate(headerTemplate, document.PageSize.GetRight(190) + len, document.PageSize.GetBottom(45));
            }

        }

        public override void OnCloseDocument(PdfWriter writer, Document document)
        {
            base.OnCloseDocument(writer, document);

            headerTemplate.BeginText();
            headerTemplate.SetFontAndSize(bf, 8);
            headerTemplate.SetTextMatrix(60, 0);
            // At close the writer's page number is one past the last page, so subtracting one
            // gives the total: after three pages it is 4, and "3" appears wherever the template
            // was placed.
            headerTemplate.ShowText((writer.PageNumber - 1).ToString());
            headerTemplate.EndText();

            footerTemplate.BeginText();
            footerTemplate.SetFontAndSize(bf, 12);
            footerTemplate.SetTextMatrix(0, 0);
            footerTemplate.ShowText((writer.PageNumber - 1).ToString());
            footerTemplate.EndText();
        }
    }
}
