/*
 * Builds the query text that identifies a CFDI and asks a SOAP service for a state.
 * getCompleteUUID only formats strings; getSatus posts whatever expression it is given and reads
 * back the Estado element.
 */
using System.Configuration;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Model.Concrete
{
    /// Client of the SAT's ConsultaCFDIService; its address is the appSettings key ConsultaCFDIService.
    public class CFDISat
    {
        private static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace tempuri = "http://tempuri.org/";

        /// <summary>
        /// The order differs from the parameters: with E, R, U, T as rfcEmisor, rfcReceptor, uuid,
        /// total the result is ?re=E&amp;rr=R&amp;tt=T&amp;id=U, with no URL escaping.
        /// </summary>
        public string getCompleteUUID(string rfcEmisor, string rfcReceptor, string uuid, string total)
        {
            return string.Format("?re={0}&rr={1}&tt={2}&id={3}", rfcEmisor, rfcReceptor, total, uuid);
        }

        public StatusAcuse getSatus(string expression)
        {
            var request = new XElement(soap + "Envelope",
                new XElement(soap + "Body",
                    new XElement(tempuri + "Consulta",
                        new XElement(tempuri + "expresionImpresa", expression))));
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                client.Headers["SOAPAction"] = "\"http://tempuri.org/IConsultaCFDIService/Consulta\"";
                client.Encoding = System.Text.Encoding.UTF8;
                // If the appSettings key is missing the address is null and UploadString throws;
                // network and HTTP errors surface as WebException.
                var answer = XDocument.Parse(client.UploadString(ConfigurationManager.AppSettings["ConsultaCFDIService"], request.ToString()));
                // First throws InvalidOperationException when the answer has no element named
                // Estado in any namespace.
                return new StatusAcuse { Estado = answer.Descendants().First(e => e.Name.LocalName == "Estado").Value };
            }
        }
    }
}
