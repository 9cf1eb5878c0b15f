/*
 * Runs three report paths over sample data and prints their results to the console. It reads
 * logo.png from the program's base folder and builds one sample invoice, which PdfReport writes to
 * factura.pdf. XlsReportHistorial then gets that same invoice object plus a second one for another
 * receiver. Last, every .xml file under the cfdi folder is read as a ComprobanteXml, and the list
 * goes with a fixed EmpresaRepository to ReportHistorialFromXml.
 */
using Model.Abstract;
using Model.Entities;
using Reports;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Example
{
    class Program
    {
        static void Main()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // File.ReadAllBytes throws if logo.png is not beside the executable, so the run stops
            // before any report is made; the same bytes go to all three reports.
            var logo = new Imagen { Source = File.ReadAllBytes(Path.Combine(folder, "logo.png")) };

            string pdfFile = Path.Combine(folder, "factura.pdf");
            var pdf = new PdfReport(pdfFile) { Factura = factura("Cliente Uno S.A.", "3101000001") };
            Console.WriteLine(pdfFile + ": " + pdf.create(logo, logo));

            Console.WriteLine();
            // Both invoices come from factura, so they share the same Clave and NumeroConsecutivo
            // and differ only in receiver name and identification number.
            new XlsReportHistorial().create(new List<FacturaElectronica> { pdf.Factura, factura("Cliente Dos S.A.", "3101000002") }, logo);

            Console.WriteLine();
            var serializer = new XmlSerializer(typeof(ComprobanteXml));
            var comprobantes = new List<ComprobanteXml>();
            // Directory.GetFiles throws if the cfdi folder is missing, and a file whose root is
            // not a matching Comprobante makes Deserialize throw InvalidOperationException; an
            // empty folder gives an empty list.
            foreach (string file in Directory.GetFiles(Path.Combine(folder, "cfdi"), "*.xml"))
                using (var stream = File.OpenRead(file))
                    comprobantes.Add((ComprobanteXml)serializer.Deserialize(stream));
            new ReportHistorialFromXml().create(comprobantes, new EmpresaRepository(), logo);
        }

        static FacturaElectronica factura(string receptor, string cedula)
        {
            return new FacturaElectronica
            {
                Clave = "50611122600310100000000100001010000000001100000001",
                NumeroConsecutivo = "00100001010000000001",
                FechaEmision = new DateTime(2026, 12, 11),
                Emisor = new FacturaElectronicaEmisor
                {
                    Nombre = "Comercial Ejemplo S.A.",
                    Identificacion = new Identificacion { Numero = "3101000000" },
                    Ubicacion = new Ubicacion { Provincia = "1", Canton = "01", OtrasSenas = "Avenida Central" },
                    Telefono = new Telefono { CodigoPais = "506", NumTelefono = "22220000" },
                    CorreoElectronico = "ventas@ejemplo.example"
                },
                Receptor = new FacturaElectronicaReceptor
                {
                    Nombre = receptor,
                    Identificacion = new Identificacion { Numero = cedula },
                    CorreoElectronico = "compras@cliente.example"
                },
                DetalleServicio = new[]
                {
                    new FacturaElectronicaLineaDetalle { NumeroLinea = "1", Cantidad = 2, UnidadMedida = "Unid", Detalle = "Teclado", PrecioUnitario = 15000m, MontoTotalLinea = 30000m },
                    new FacturaElectronicaLineaDetalle { NumeroLinea = "2", Cantidad = 1, UnidadMedida = "Sp", Detalle = "Instalación", PrecioUnitario = 20000m, MontoTotalLinea = 20000m }
                },
                ResumenFactura = new FacturaElectronicaResumenFactura
                {
                    CodigoMoneda = "CRC", TipoCambio = 1m, TotalServGravados = 20000m, TotalMercanciasGravadas = 30000m,
                    TotalGravado = 50000m, TotalVenta = 50000m, TotalVentaNeta = 50000m, TotalImpuesto = 6500m, TotalComprobante = 56500m
                },
                Normativa = new FacturaElectronicaNormativa { NumeroResolucion = "DGT-R-48-2016", FechaResolucion = "07-10-2016 08:00:00" },
                Memo = "Gracias por su compra"
            };
        }
    }

    /// The caller's companies; the program's own repository reads them from its database.
    class EmpresaRepository : IEmpresaCRRepository
    {
        /// <summary>
        /// The initializer runs once, so every read of Empresas returns the same one-element array.
        /// </summary>
        public IEnumerable<Empresa> Empresas { get; } = new[] { new Empresa { Nombre = "Comercial Ejemplo S.A. de C.V." } };
    }
}
