using Model.Abstract;
using Model.Entities;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Xunit;

// the Excel stand-in prints to the console, which the tests capture
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Reports.Tests
{
    public class ExcelReportsTests
    {
        /// <summary>
        /// Read once, when the class is first used, from logo.png in the working directory; if the
        /// file is missing, every test in the class fails with a type initialization error.
        /// </summary>
        private static readonly Imagen logo = new Imagen { Source = File.ReadAllBytes("logo.png") };

        /// <summary>
        /// Swaps the console writer for a StringWriter while action runs and returns all text
        /// written meanwhile; finally puts the old writer back even when the report throws, so
        /// later output does not end up in this test's buffer.
        /// </summary>
        private static string printout(Action action)
        {
            TextWriter console = Console.Out;
            var text = new StringWriter();
            Console.SetOut(text);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return text.ToString();
        }

        /// <summary>
        /// Row 8 holds the column heads, and each invoice gets one row after it in list order:
        /// Receptor Uno at row 9, Receptor Dos at row 10.
        /// </summary>
        [Fact]
        public void HistorialShowsHeadsAndOneRowPerInvoice()
        {
            var emisor = new FacturaElectronicaEmisor { Nombre = "Emisor Prueba" };
            var facturas = new List<FacturaElectronica>
            {
                new FacturaElectronica { Emisor = emisor, Receptor = new FacturaElectronicaReceptor { Nombre = "Receptor Uno" }, FechaEmision = new DateTime(2026, 11, 2) },
                new FacturaElectronica { Emisor = emisor, Receptor = new FacturaElectronicaReceptor { Nombre = "Receptor Dos" } }
            };

            string sheet = printout(() => new XlsReportHistorial().create(facturas, logo));

            Assert.Contains("Hoja1: picture ", sheet);
            Assert.Contains("Hoja1!A2: value \"Emisor Prueba\"", sheet);
            Assert.Contains("Hoja1!A4: value \"Historial de facturas\"", sheet);
            // Bold covers all heads from A to H, while the fill stops at F and H8 gets its own
            // bottom border.
            Assert.Contains("Hoja1!A8:H8: bold True", sheet);
            Assert.Contains("Hoja1!A8:F8: fill #F0F8FF", sheet);
            Assert.Contains("Hoja1!H8: border xlEdgeBottom #000000 xlContinuous xlMedium", sheet);
            Assert.Contains("Hoja1!F8: value \"Status\"", sheet);
            Assert.Contains("Hoja1!D9: value \"Receptor Uno\"", sheet);
            Assert.Contains("Hoja1!D10: value \"Receptor Dos\"", sheet);
            // The expected text uses the current culture's short date, so the test holds under any
            // culture, while the cell format string stays fixed.
            Assert.Contains("Hoja1!C9: value \"" + new DateTime(2026, 11, 2).ToShortDateString() + "\" format \"MM/DD/YYYY\"", sheet);
        }

        [Fact]
        public void HistorialOfNoInvoicesShowsTheHeads()
        {
            string sheet = printout(() => new XlsReportHistorial().create(new List<FacturaElectronica>(), logo));

            Assert.Contains("Hoja1!A4: value \"Historial de facturas\"", sheet);
            // A substring check, so any address in sheet one that starts with A9, a range
            // included, would fail it.
            Assert.DoesNotContain("Hoja1!A9", sheet);
        }

        [Fact]
        public void AddSheetThenSetSheetWritesToTheNewSheet()
        {
            var writer = new XLSWriter(true);

            string sheet = printout(() =>
            {
                writer.addSheet();
                writer.setSheet(2);
                writer.writeTextInCell("A1", "segunda", "");
            });

            Assert.Contains("Hoja2!A1: value \"segunda\"", sheet);
            // The writer's error text must stay empty after these three calls.
            Assert.Equal("", writer.getError());
        }

        /// <summary>
        /// A fake repository with one company, whose name is expected at A2.
        /// </summary>
        private class EmpresaRepository : IEmpresaCRRepository
        {
            public IEnumerable<Empresa> Empresas { get; } = new[] { new Empresa { Nombre = "Empresa Prueba" } };
        }

        [Fact]
        public void ValidatedHistorialShowsEachCfdiWithItsSatState()
        {
            var serializer = new XmlSerializer(typeof(ComprobanteXml));
            // Files are loaded in this order, so vigente, cancelado and no-registrado land on rows
            // 9, 10 and 11.
            List<ComprobanteXml> comprobantes = new[] { "vigente", "cancelado", "no-registrado" }
                .Select(name => (ComprobanteXml)serializer.Deserialize(new StringReader(File.ReadAllText("cfdi/" + name + ".xml")))).ToList();

            string sheet;
            using (Sat.ConsultaCFDIService.start(ConfigurationManager.AppSettings["ConsultaCFDIService"], "registry.txt"))
                sheet = printout(() => new ReportHistorialFromXml().create(comprobantes, new EmpresaRepository(), logo));

            Assert.Contains("Hoja1!A2: value \"Empresa Prueba\"", sheet);
            Assert.Contains("Hoja1!L8: value \"Resultado Validacion\"", sheet);
            Assert.Contains("Hoja1!B9: value \"00001000000301234567\" format \"#0\"", sheet);
            Assert.Contains("Hoja1!D9: value \"" + new DateTime(2026, 11, 2).ToShortDateString() + "\"", sheet);
            Assert.Contains("Hoja1!F9: value \"5A1B2C3D-4E5F-4A6B-8C7D-9E0F1A2B3C4D\"", sheet);
            Assert.Contains("Hoja1!G9: value \"1160.00\"", sheet);
            Assert.Contains("Hoja1!H9: value \"EJE010101AB1\"", sheet);
            Assert.Contains("Hoja1!I9: value \"Comercial Ejemplo S.A. de C.V.\"", sheet);
            Assert.Contains("Hoja1!J9: value \"CUN020202CD2\"", sheet);
            Assert.Contains("Hoja1!K9: value \"Cliente Uno S.A. de C.V.\"", sheet);
            Assert.Contains("Hoja1!L9: value \"Vigente\"", sheet);
            Assert.Contains("Hoja1!L10: value \"Cancelado\"", sheet);
            // not in the stand-in's registry
            Assert.Contains("Hoja1!L11: value \"No Encontrado\"", sheet);
        }
    }
}
