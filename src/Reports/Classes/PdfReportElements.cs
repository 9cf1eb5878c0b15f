/*
 * Builds the body of the invoice from Factura as four full-width tables, returned in display
 * order. The first is a receiver block. The second is a six-column line-item table with one row
 * per DetalleServicio entry. The third is a two-column totals table from ResumenFactura. The last
 * holds observations, resolution text and two fixed bank-detail blocks. Factura must be set and
 * non-null before createElements is called: the receiver email and Memo are read from it without a
 * null check. Deeper values use null-conditional access and show as empty text when missing.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Model.Entities;
using System.Collections.Generic;
using System;


namespace Reports
{
    public class PdfReportElements
    {
        #region Fields

        /// <summary>
        /// The fonts are supplied by the caller and shared by every cell built here, except in
        /// CrearTablaSellos, which makes its own.
        /// </summary>
        private Font standarFont;
        private Font standarBoldFont;
        private Font standarWhiteBoldFont;

        public FacturaElectronica Factura { get; set; }
        #endregion Fields

        #region Constructors

        public PdfReportElements(Font standarFont, Font standarBoldFont, Font standarWhiteBoldFont)
        {
            this.standarFont = standarFont;
            this.standarBoldFont = standarBoldFont;
            this.standarWhiteBoldFont = standarWhiteBoldFont;
        }

        /// <summary>
        /// Builds the tables in order and adds them to the list only at the end. A failure in any
        /// section, such as a null Factura, throws before anything is returned.
        /// </summary>
        public List<PdfPTable> createElements()
        {
            List<PdfPTable> lstTables = new List<PdfPTable>();

            #region Seccion Receptor
            // The table has two columns, but both of its cells span two columns, so each one fills
            // a whole row: a gray title row over a single text row.
            PdfPTable tableReceptor = new PdfPTable(2);
            tableReceptor.WidthPercentage = 100f;
            tableReceptor.SpacingAfter = 10f;
            PdfPCell cellReceptor = new PdfPCell(new Phrase("Receptor", standarWhiteBoldFont));
            cellReceptor.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cellReceptor.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cellReceptor.Colspan = 2;
            cellReceptor.Border = PdfPCell.BOX;
            cellReceptor.PaddingBottom = 3f;
            cellReceptor.BackgroundColor = BaseColor.LightGray;
            // A missing receiver, name or number becomes an empty string through the ?? fallbacks.
            // The email has no fallback, but string.Format renders a null argument as empty text.
            // So if only the number is null, the second line reads "Numero de cedula juridica: "
            // with nothing after it.
            var cliente = string.Format("Nombre: {0}\nNumero de cedula juridica: {1}\nCorreo Electrónico: {2}", Factura?.Receptor?.Nombre??"",  Factura?.Receptor?.Identificacion?.Numero ?? "", Factura.Receptor?.CorreoElectronico);
            PdfPCell cellReceptor2 = new PdfPCell(new Phrase(cliente, standarFont));
            cellReceptor2.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cellReceptor2.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cellReceptor2.Colspan = 2;
            cellReceptor2.PaddingBottom = 3f;
            tableReceptor.AddCell(cellReceptor);
            tableReceptor.AddCell(cellReceptor2);
            #endregion Seccion Receptor

            #region Detalle del producto o servicio
            // Six columns: line number, quantity, unit, description, unit price and amount. Every
            // row must supply exactly six cells to stay aligned.
            PdfPTable tableDetail = new PdfPTable(6);
            tableDetail.WidthPercentage = 100f;
            tableDetail.HorizontalAlignment = Element.ALIGN_CENTER;
            // The relative widths sum to 19, so on the 532-point body width the description gets
            // 6/19, about 168 points, and each 2-unit column about 56 points.
            Single[] largeTableSizes = new Single[] { 2f, 2f, 3f, 6f, 3f, 3f };
            tableDetail.SetWidths(largeTableSizes);
            tableDetail.WidthPercentage = 100f;
            tableDetail.SpacingAfter = 5f;
            // The header row has exactly six cells to fill the first row. Later rows are matched
            // to these headings only by position.
            tableDetail.AddCell(new PdfPCell(new Phrase("No. Linea", standarWhiteBoldFont)) { BackgroundColor = BaseColor.LightGray, HorizontalAlignment = PdfPCell.ALIGN_CENTER, VerticalAlignment = PdfPCell.ALIGN_CENTER });
            tableDetail.AddCell(new PdfPCell(new Phrase("Cantidad", standarWhiteBoldFont)) { BackgroundColor = BaseColor.LightGray, HorizontalAlignment = PdfPCell.ALIGN_CENTER, VerticalAlignment = PdfPCell.ALIGN_CENTER });
            tableDetail.AddCell(new PdfPCell(new Phrase("UM", standarWhiteBoldFont)) { BackgroundColor = BaseColor.LightGray, HorizontalAlignment = PdfPCell.ALIGN_CENTER, VerticalAlignment = PdfPCell.ALIGN_CENTER });
            tableDetail.AddCell(new PdfPCell(new Phrase("Descripción", standarWhiteBoldFont)) { BackgroundColor = BaseColor.LightGray, HorizontalAlignment = PdfPCell.ALIGN_CENTER, VerticalAlignment = PdfPCell.ALIGN_CENTER });
            tableDetail.AddCell(new PdfPCell(new Phrase("Precio Unitario", standarWhiteBoldFont)) { BackgroundColor = BaseColor.LightGray, HorizontalAlignment = PdfPCell.ALIGN_CENTER, VerticalAlignment = PdfPCell.ALIGN_CENTER });
            tableDetail.AddCell(new PdfPCell(new Phrase("Importe", standarWhiteBoldFont)) { BackgroundColor = BaseColor.LightGray, HorizontalAlignment = PdfPCell.ALIGN_CENTER, VerticalAlignment = PdfPCell.ALIGN_CENTER });
            



            // Item rows are added only when DetalleServicio is a non-empty array. If it is null or
            // empty, the table holds just the heading row.
            if (Factura?.DetalleServicio != null && Factura?.DetalleServicio.Length != 0)
            {
                // Each item adds six cells, one full row, so the row count equals the number of
                // items plus the heading row.
                foreach (var item in Factura.DetalleServicio)
                {
                    tableDetail.AddCell(new PdfPCell(new Phrase(item.NumeroLinea.ToString(), standarFont)) { HorizontalAlignment = PdfPCell.ALIGN_CENTER });
                    tableDetail.AddCell(new PdfPCell(new Phrase(item.Cantidad.ToString(), standarFont)) { HorizontalAlignment = PdfPCell.ALIGN_CENTER });
                    tableDetail.AddCell(new PdfPCell(new Phrase(item.UnidadMedida, standarFont)) { HorizontalAlignment = PdfPCell.ALIGN_CENTER });
                    tableDetail.AddCell(new PdfPCell(new Phrase(item.Detalle, standarFont)));
                    // "N2" gives two decimals with group separators in the current culture; 1234.5
                    // becomes "1,234.50" under en-US.
                    tableDetail.AddCell(new PdfPCell(new Phrase(item.PrecioUnitario.ToString("N2"), standarFont)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT });
                    tableDetail.AddCell(new PdfPCell(new Phrase(item.MontoTotalLinea.ToString("N2"), standarFont)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT });

                }
            }

            // Two equal columns place the tax-breakdown lines on the left and the sale totals on
            // the right.
            PdfPTable tableTotales = new PdfPTable(2);
            tableTotales.SetWidths(new Single[] { 1f, 1f });

            tableTotales.WidthPercentage = 100f;
            tableTotales.SpacingAfter = 10f;


            var cellTotales = "";
            // CodigoMoneda and TipoCambio use their default text form, while the amounts below use
            // "N2". When ResumenFactura is null, each ?. chain yields null and the value after the
            // label is left empty.
            cellTotales += string.Format("Codigo Moneda: {0}", Factura?.ResumenFactura?.CodigoMoneda);
            cellTotales += string.Format("\nTipo Cambio:{0}", Factura?.ResumenFactura?.TipoCambio);
            cellTotales += string.Format("\nTotal Serv. Gravados: {0}", Factura?.ResumenFactura?.TotalServGravados.ToString("N2"));
            cellTotales += string.Format("\nTotal Serv. Exentos: {0}", Factura?.ResumenFactura?.TotalServExentos.ToString("N2"));
            cellTotales += string.Format("\nTotal Mercancias Gravadas: {0}", Factura?.ResumenFactura?.TotalMercanciasGravadas.ToString("N2"));
            cellTotales += string.Format("\nTotal Mercancias Exentas: {0}", Factura?.ResumenFactura?.TotalMercanciasExentas.ToString("N2"));
            cellTotales += string.Format("\nTotal Gravado: {0}", Factura?.ResumenFactura?.TotalGravado.ToString("N2"));
            cellTotales += string.Format("\nTotal Exento:{0}", Factura?.ResumenFactura?.TotalExento.ToString("N2"));


            // The second block is built the same way and is joined with newlines, so each total is
            // on its own line inside a single cell.
            var cellTotales2 = "";
            cellTotales2 += string.Format("Total Venta: {0}", Factura?.ResumenFactura?.TotalVenta.ToString("N2"));
            cellTotales2 += string.Format("\nTotal Descuentos:{0}", Factura?.ResumenFactura?.TotalDescuentos.ToString("N2"));
            cellTotales2 += string.Format("\nTotal Venta Neta: {0}", Factura?.ResumenFactura?.TotalVentaNeta.ToString("N2"));
            cellTotales2 += string.Format("\nTotal Impuesto: {0}", Factura?.ResumenFactura?.TotalImpuesto.ToString("N2"));
            cellTotales2 += string.Format("\nTotal Comprobante: {0}", Factura?.ResumenFactura?.TotalComprobante.ToString("N2"));


            // Each string becomes one boxed cell spanning one column, so the two cells fill
            // exactly one row.
            PdfPCell cellTotales3 = new PdfPCell(new Phrase(cellTotales, standarFont));
            cellTotales3.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cellTotales3.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cellTotales3.Colspan = 1;
            cellTotales3.Border = PdfPCell.BOX;
            cellTotales3.PaddingBottom = 3f;

            PdfPCell cellTotales4 = new PdfPCell(new Phrase(cellTotales2, standarFont));
            cellTotales4.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cellTotales4.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cellTotales4.Colspan = 1;
            cellTotales4.Border = PdfPCell.BOX;
            cellTotales4.PaddingBottom = 3f;

            tableTotales.AddCell(cellTotales3);
            tableTotales.AddCell(cellTotales4);

            #endregion Detalle del producto o servicio

           
            // The list order is the order the caller adds the tables to the document.
            lstTables.Add(tableReceptor);
            lstTables.Add(tableDetail);
            lstTables.Add(tableTotales);
            lstTables.Add(CrearTablaSellos());
            return lstTables;
        }

        /// <summary>
        /// Builds the closing table. It has six columns with the same relative widths as the
        /// line-item table, but every cell spans six or three columns. Each section is a gray title
        /// row followed by a content row. The bank row is split into two halves of three columns
        /// each.
        /// </summary>
        private PdfPTable CrearTablaSellos()
        {
            //Crear la tabla que contiene la seccion de observaciones, resolucion e informacion bancaria
            Font standarFont = new Font(Font.HELVETICA, 8, Font.NORMAL, BaseColor.Black);
            PdfPTable tableTotals = new PdfPTable(6);
            Single[] largeTableSizes = new Single[] { 2f, 2f, 3f, 6f, 3f, 3f };
            tableTotals.SetWidths(largeTableSizes);
            tableTotals.WidthPercentage = 100f;
            tableTotals.SpacingAfter = 5f;
            PdfPCell cellObs = new PdfPCell(new Phrase("Observaciones", new Font(Font.HELVETICA, 8, Font.BOLD, BaseColor.Black)));
            cellObs.BackgroundColor =BaseColor.LightGray;
                cellObs.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cellObs.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            cellObs.Colspan = 6;
            cellObs.PaddingBottom = 3f;
            cellObs.Border = PdfPCell.BOX;

            // Memo is read from Factura directly, so Factura must not be null here even though
            // other reads in this method use ?..
            PdfPCell cellObs2 = new PdfPCell(new Phrase(Factura.Memo, standarFont));
            cellObs2.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cellObs2.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            cellObs2.Colspan = 6;
            cellObs2.PaddingBottom = 3f;
            cellObs2.Border = PdfPCell.BOX;


            PdfPCell cellResolucion = new PdfPCell(new Phrase("Resolucion", new Font(Font.HELVETICA, 8, Font.BOLD, BaseColor.Black)));
            cellResolucion.BackgroundColor = BaseColor.LightGray;
            cellResolucion.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cellResolucion.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            cellResolucion.Colspan = 6;
            cellResolucion.PaddingBottom = 3f;
            cellResolucion.Border = PdfPCell.BOX;


            // A missing Normativa or value is interpolated as empty text. FechaResolucion is
            // inserted in its default text form, with no explicit format.
            string resolucion = $"AUTORIZADA MEDIANTE RESOLUCION {Factura?.Normativa?.NumeroResolucion} DE FECHA {Factura?.Normativa?.FechaResolucion} DE LA DIRECCION GENERAL DE TRIBUTACION.\n0000 LITO. IMP. EJEMPLO TEL.: 0000-0000";
            PdfPCell cellResolucion2 = new PdfPCell(new Phrase(resolucion, standarFont));
            cellResolucion2.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cellResolucion2.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            cellResolucion2.Colspan = 6;
            cellResolucion2.PaddingBottom = 3f;
            cellResolucion2.Border = PdfPCell.BOX;


            PdfPCell cellInfBancaria = new PdfPCell(new Phrase("Informacion Bancaria", new Font(Font.HELVETICA, 8, Font.BOLD, BaseColor.Black)));
            cellInfBancaria.BackgroundColor = BaseColor.LightGray;
            cellInfBancaria.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cellInfBancaria.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            cellInfBancaria.Colspan = 6;
            cellInfBancaria.PaddingBottom = 3f;
            cellInfBancaria.Border = PdfPCell.BOX;


            // Both bank blocks are fixed text and are not read from Factura.
            string contentTable1 = "CTA 000000001\nCC 00000000000000001\nIBAN CR00000000000000000001";
            string contentTable2 = "CTA 000000002\nCC 00000000000000002\nIBAN CR00000000000000000002";
            PdfPCell cellInfBancaria2 = new PdfPCell(new Phrase(contentTable1, standarFont));
            cellInfBancaria2.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cellInfBancaria2.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            cellInfBancaria2.Colspan = 3;
            cellInfBancaria2.PaddingBottom = 3f;
            cellInfBancaria2.Border = PdfPCell.BOX;


            // With a colspan of 3 each, the two bank cells together fill the six-column row side
            // by side.
            PdfPCell cellInfBancaria3 = new PdfPCell(new Phrase(contentTable2, standarFont));
            cellInfBancaria3.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            cellInfBancaria3.VerticalAlignment = PdfPCell.ALIGN_CENTER;
            cellInfBancaria3.Colspan = 3;
            cellInfBancaria3.PaddingBottom = 3f;
            cellInfBancaria3.Border = PdfPCell.BOX;





            //Se añaden las celdas a la tabla
            tableTotals.AddCell(cellObs);

            tableTotals.AddCell(cellObs2);

            tableTotals.AddCell(cellResolucion);

            tableTotals.AddCell(cellResolucion2);
            tableTotals.AddCell(cellInfBancaria);
            tableTotals.AddCell(cellInfBancaria2);
            tableTotals.AddCell(cellInfBancaria3);

            return tableTotals;
        }
        #endregion Constructors
    }
}
