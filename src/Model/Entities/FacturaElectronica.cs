/*
 * Plain data classes for an electronic invoice: a header, issuer and receiver, an array of detail
 * lines, a summary of totals, the regulation it cites and a free memo. Nothing here computes or
 * checks a value, so totals and line amounts hold only what the caller sets, and any decimal left
 * unset reads 0.
 */
using System;

namespace Model.Entities
{
    public class FacturaElectronica
    {
        public string Clave { get; set; }
        public string NumeroConsecutivo { get; set; }
        public DateTime FechaEmision { get; set; }
        public FacturaElectronicaEmisor Emisor { get; set; }
        public FacturaElectronicaReceptor Receptor { get; set; }
        /// <summary>
        /// May be null or empty; nothing requires a line, and NumeroLinea is a string the caller
        /// numbers.
        /// </summary>
        public FacturaElectronicaLineaDetalle[] DetalleServicio { get; set; }
        public FacturaElectronicaResumenFactura ResumenFactura { get; set; }
        public FacturaElectronicaNormativa Normativa { get; set; }
        public string Memo { get; set; }
    }

    public class FacturaElectronicaEmisor
    {
        public string Nombre { get; set; }
        public Identificacion Identificacion { get; set; }
        public Ubicacion Ubicacion { get; set; }
        public Telefono Telefono { get; set; }
        public string CorreoElectronico { get; set; }
    }

    public class FacturaElectronicaReceptor
    {
        public string Nombre { get; set; }
        public Identificacion Identificacion { get; set; }
        public string CorreoElectronico { get; set; }
    }

    public class Identificacion
    {
        public string Numero { get; set; }
    }

    public class Ubicacion
    {
        public string Provincia { get; set; }
        public string Canton { get; set; }
        public string OtrasSenas { get; set; }
    }

    public class Telefono
    {
        public string CodigoPais { get; set; }
        public string NumTelefono { get; set; }
    }

    public class FacturaElectronicaLineaDetalle
    {
        public string NumeroLinea { get; set; }
        public decimal Cantidad { get; set; }
        public string UnidadMedida { get; set; }
        public string Detalle { get; set; }
        public decimal PrecioUnitario { get; set; }
        /// <summary>
        /// Not derived from Cantidad and PrecioUnitario; the sample in Program sets 2 × 15000 =
        /// 30000 itself.
        /// </summary>
        public decimal MontoTotalLinea { get; set; }
    }

    /// <summary>
    /// In Program's sample TotalGravado = TotalServGravados + TotalMercanciasGravadas (20000 +
    /// 30000 = 50000) and TotalComprobante = TotalVentaNeta + TotalImpuesto (50000 + 6500 = 56500);
    /// these sums are set by hand, not kept by this class.
    /// </summary>
    public class FacturaElectronicaResumenFactura
    {
        public string CodigoMoneda { get; set; }
        public decimal TipoCambio { get; set; }
        public decimal TotalServGravados { get; set; }
        public decimal TotalServExentos { get; set; }
        public decimal TotalMercanciasGravadas { get; set; }
        public decimal TotalMercanciasExentas { get; set; }
        public decimal TotalGravado { get; set; }
        public decimal TotalExento { get; set; }
        public decimal TotalVenta { get; set; }
        public decimal TotalDescuentos { get; set; }
        public decimal TotalVentaNeta { get; set; }
        public decimal TotalImpuesto { get; set; }
        public decimal TotalComprobante { get; set; }
    }

    public class FacturaElectronicaNormativa
    {
        public string NumeroResolucion { get; set; }
        /// <summary>
        /// Kept as a string, so its day-month-year text is stored as given and never parsed.
        /// </summary>
        public string FechaResolucion { get; set; }
    }
}
