// Stand-in for the SAT's ConsultaCFDIService, a server that can't be had here: a small SOAP 1.1 service that
// answers Consulta from a registry file of stamped CFDIs, one a line: RFC emisor|RFC receptor|total|UUID|state.
// Usage: Sat.exe ADDRESS REGISTRY (e.g. Sat.exe http://127.0.0.1:8089/ConsultaCFDIService.svc registry.txt)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml.Linq;

namespace Sat
{
    public static class ConsultaCFDIService
    {
        private static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace tempuri = "http://tempuri.org/";
        private static readonly XNamespace acuse = "http://schemas.datacontract.org/2004/07/Sat.Cfdi.Negocio.ConsultaCfdi.Servicio";

        static void Main(string[] args)
        {
            start(args[0], args[1]);
            Console.WriteLine("ConsultaCFDIService at " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// Serves until the returned listener is stopped.
        public static HttpListener start(string address, string registryFile)
        {
            string[][] registry = File.ReadAllLines(registryFile)
                .Where(line => line.Trim() != "" && !line.StartsWith("#"))
                .Select(line => line.Split('|').Select(field => field.Trim()).ToArray()).ToArray();
            var listener = new HttpListener();
            listener.Prefixes.Add(address.TrimEnd('/') + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                        answer(listener.GetContext(), registry);
                }
                catch (Exception) when (!listener.IsListening)
                {
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static void answer(HttpListenerContext context, string[][] registry)
        {
            // Any request to the address is answered as a Consulta, whatever its SOAPAction
            // header, unlike the SAT's service, which dispatches on that action.
            string expression = XDocument.Load(context.Request.InputStream).Descendants(tempuri + "expresionImpresa").Single().Value;
            var fields = expression.TrimStart('?').Split('&').Select(pair => pair.Split(new[] { '=' }, 2))
                .ToDictionary(pair => pair[0], pair => pair.Length > 1 ? pair[1] : "");
            string[] found = registry.FirstOrDefault(cfdi => same(cfdi[0], fields, "re") && same(cfdi[1], fields, "rr")
                && sameTotal(cfdi[2], fields) && same(cfdi[3], fields, "id"));

            // The reply carries only CodigoEstatus and Estado, while the SAT's Acuse also has
            // fields such as EsCancelable and EstatusCancelacion, which are absent here.
            var response = new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", soap),
                new XElement(soap + "Body",
                    new XElement(tempuri + "ConsultaResponse",
                        new XElement(tempuri + "ConsultaResult", new XAttribute(XNamespace.Xmlns + "a", acuse),
                            new XElement(acuse + "CodigoEstatus", found != null ? "S - Comprobante obtenido satisfactoriamente." : "N - 602: Comprobante no encontrado."),
                            new XElement(acuse + "Estado", found != null ? found[4] : "No Encontrado")))));
            byte[] body = System.Text.Encoding.UTF8.GetBytes(response.ToString(SaveOptions.DisableFormatting));
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private static bool same(string registered, Dictionary<string, string> fields, string key)
        {
            return fields.TryGetValue(key, out string value) && string.Equals(registered, value, StringComparison.OrdinalIgnoreCase);
        }

        private static bool sameTotal(string registered, Dictionary<string, string> fields)
        {
            return fields.TryGetValue("tt", out string value)
                && decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal total)
                && total == decimal.Parse(registered, CultureInfo.InvariantCulture);
        }
    }
}
