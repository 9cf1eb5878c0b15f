/*
 * Maps a Comprobante XML document onto classes for XmlSerializer: root attributes become
 * properties, Emisor and Receptor share one class, and the stamp is read from inside Complemento.
 * A missing attribute or element leaves its property at the default, such as null or 0.
 */
using System;
using System.Xml.Serialization;

namespace Model.Entities
{
    /// A CFDI 3.2 document (Comprobante) as XmlSerializer reads it.
    [XmlRoot("Comprobante", Namespace = "http://www.sat.gob.mx/cfd/3")]
    public class ComprobanteXml
    {
        [XmlAttribute] public string tipoDeComprobante { get; set; }
        [XmlAttribute] public string noCertificado { get; set; }
        /// <summary>
        /// XmlSerializer reads DateTime attributes in xs:dateTime form; other text makes
        /// Deserialize throw.
        /// </summary>
        [XmlAttribute] public DateTime fecha { get; set; }
        [XmlAttribute] public decimal total { get; set; }
        public ComprobanteXmlPersona Emisor { get; set; }
        public ComprobanteXmlPersona Receptor { get; set; }
        public ComprobanteXmlComplemento Complemento { get; set; }
    }

    public class ComprobanteXmlPersona
    {
        [XmlAttribute] public string rfc { get; set; }
        [XmlAttribute] public string nombre { get; set; }
    }

    public class ComprobanteXmlComplemento
    {
        /// <summary>
        /// The stamp element sits in its own namespace; without this attribute it would not match
        /// and the property would stay null.
        /// </summary>
        [XmlElement(Namespace = "http://www.sat.gob.mx/TimbreFiscalDigital")]
        public TimbreFiscalDigital TimbreFiscalDigital { get; set; }
    }

    public class TimbreFiscalDigital
    {
        [XmlAttribute] public string UUID { get; set; }
        [XmlAttribute] public DateTime FechaTimbrado { get; set; }
        [XmlAttribute] public string noCertificadoSAT { get; set; }
    }
}
