using Model.Entities;
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

// the Excel stand-in prints to the console, which the tests capture
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Reports.Tests
{
    public class ExcelReportsTests
    {
        private static readonly Imagen logo = new Imagen { Source = File.ReadAllBytes("logo.png") };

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

        [Fact]
        public void HistorialShowsHeadsAndOneRowPerInvoice()
        {
            var emisor = new FacturaElectronicaEmisor { Nombre = "Emisor Prueba" };
            var facturas = new List<FacturaElectronica>
            {
                new FacturaElectronica { Emisor = emisor, Receptor = new FacturaElectronicaReceptor { Nombre = "Receptor Uno" } },
                new FacturaElectronica { Emisor = emisor, Receptor = new FacturaElectronicaReceptor { Nombre = "Receptor Dos" } }
            };

            string sheet = printout(() => new XlsReportHistorial().create(facturas, logo));

            Assert.Contains("Hoja1: picture ", sheet);
            Assert.Contains("Hoja1!A2: value \"Emisor Prueba\"", sheet);
            Assert.Contains("Hoja1!A4: value \"Historial de facturas\"", sheet);
            Assert.Contains("Hoja1!A8:H8: bold True", sheet);
            Assert.Contains("Hoja1!A8:F8: fill #F0F8FF", sheet);
            Assert.Contains("Hoja1!H8: border xlEdgeBottom #000000 xlContinuous xlMedium", sheet);
            Assert.Contains("Hoja1!F8: value \"Status\"", sheet);
            Assert.Contains("Hoja1!D9: value \"Receptor Uno\"", sheet);
            Assert.Contains("Hoja1!D10: value \"Receptor Dos\"", sheet);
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
            Assert.Equal("", writer.getError());
        }
    }
}
