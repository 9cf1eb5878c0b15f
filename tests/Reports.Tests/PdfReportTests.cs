/*
 * Builds invoice PDFs with PdfReport and reads them back with iTextSharp's PdfReader, checking the
 * text drawn on page one. Text shows in the content stream as literal strings before the Tj
 * operator, so the assertions match "(text)Tj". Bytes are decoded as Windows-1252 so that "Página"
 * compares as written.
 */
using iTextSharp.text.pdf;
using Model.Entities;
using Reports;
using System.IO;
using System.Text;
using Xunit;

namespace Reports.Tests
{
    public class PdfReportTests
    {
        private static readonly Imagen logo = new Imagen { Source = File.ReadAllBytes("logo.png") };

        [Fact]
        public void CreateWritesReceptorDetailAndPageCount()
        {
            var factura = new FacturaElectronica
            {
                Emisor = new FacturaElectronicaEmisor { Nombre = "Emisor Prueba" },
                Receptor = new FacturaElectronicaReceptor { Nombre = "Receptor Prueba" },
                DetalleServicio = new[] { new FacturaElectronicaLineaDetalle { NumeroLinea = "1", Cantidad = 3, Detalle = "Tornillos", PrecioUnitario = 2.5m, MontoTotalLinea = 7.5m } }
            };

            // create reports whether the PDF was made, and here it must succeed.
            Assert.True(new PdfReport("factura.pdf") { Factura = factura }.create(logo, logo));

            var reader = new PdfReader("factura.pdf");
            string page = Encoding.GetEncoding(1252).GetString(reader.GetPageContent(1));
            Assert.Contains("Nombre: Receptor Prueba", page);
            Assert.Contains("(Tornillos)Tj", page);
            Assert.Contains("(Página 1 de )Tj", page);
            // the total of "Página N de M" is written at the end into a template that each page shows
            var templates = new StringBuilder();
            // The templates are the page's XObjects; their streams are joined so the total can be
            // found whichever one holds it. With a single page the total is 1.
            PdfDictionary xobjects = reader.GetPageN(1).GetAsDict(PdfName.Resources).GetAsDict(PdfName.Xobject);
            foreach (PdfName name in xobjects.Keys)
                templates.Append(Encoding.GetEncoding(1252).GetString(PdfReader.GetStreamBytes((PrStream)xobjects.GetAsStream(name))));
            Assert.Contains("(1)Tj", templates.ToString());
        }

        [Fact]
        public void CreateWithoutFacturaReportsFailure()
        {
            // With no Factura set, create must return false rather than throw.
            Assert.False(new PdfReport("vacia.pdf").create(logo, logo));
        }
    }
}
