// Stand-in for the PLM Services 2.0 server that PlmServices2Lib talks to (the real server
// can't be had). It answers, as SOAP 1.1 over HTTP on 127.0.0.1, the calls the library makes:
//   .../axis2/services/PLM_connection_factory: get_general_connection_properties_descriptors,
//       get_general_connection (properties "user" and "password", checked against the command line)
//   .../axis2/services/PLM_general_connection: query (Item_selection_query: the items of the data
//       file), close (ends the session)
// Other operations and queries, a wrong password or an unknown session get a SOAP fault.
// Start:  mono PlmServer.exe <Datendatei> <Benutzer> <Passwort> [Port]   (port 8080 if not given)
// Data file: one item name per line (UTF-8); empty lines and lines starting with # are skipped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace PlmServer
{
    public class PlmServer
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Parameter = "urn:omg.org/plm20/services/parameter";
        private static readonly XNamespace Core = "urn:omg.org/plm20/computational/core";
        private static readonly XNamespace Model = "urn:omg.org/plm20/informational/model";
        private static readonly XNamespace Exceptions = "urn:omg.org/plm20/computational/exception";
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        private readonly HttpListener _Listener = new HttpListener();
        private readonly HashSet<string> _Sessions = new HashSet<string>();
        private readonly List<string> _Items;
        private readonly string _User;
        private readonly string _Password;
        private readonly int _Port;

        public PlmServer(string dataFile, string user, string password, int port)
        {
            _Items = File.ReadAllLines(dataFile, Encoding.UTF8).Select(l => l.Trim())
                .Where(l => l.Length > 0 && !l.StartsWith("#")).ToList();
            _User = user;
            _Password = password;
            _Port = port;
        }

        public int ItemCount
        {
            get { return _Items.Count; }
        }

        /// <summary>URL of the connection factory, the one the connector settings name.</summary>
        public string FactoryUrl
        {
            get { return ServiceUrl("PLM_connection_factory"); }
        }

        private string ServiceUrl(string service)
        {
            return "http://127.0.0.1:" + _Port + "/axis2/services/" + service;
        }

        public void Start()
        {
            _Listener.Prefixes.Add("http://127.0.0.1:" + _Port + "/axis2/services/");
            _Listener.Start();
            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            _Listener.Close();
        }

        private void Run()
        {
            while (_Listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _Listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Handle(context);
            }
        }

        private void Handle(HttpListenerContext context)
        {
            XElement answer;
            int status = 200;
            try
            {
                XDocument request = XDocument.Load(context.Request.InputStream);
                XElement operation = request.Root.Element(Soap + "Body").Elements().First();
                string service = context.Request.Url.AbsolutePath.TrimEnd('/');
                service = service.Substring(service.LastIndexOf('/') + 1);
                Console.WriteLine(service + ": " + operation.Name.LocalName);
                if (service == "PLM_connection_factory")
                {
                    answer = Factory(operation);
                }
                else if (service == "PLM_general_connection")
                {
                    answer = GeneralConnection(request.Root.Element(Soap + "Header"), operation);
                }
                else
                {
                    throw new PlmFault("Unsupported_operation_exception", "Unbekannter Dienst " + service);
                }
            }
            catch (PlmFault fault)
            {
                Console.WriteLine("  Fehler: " + fault.Message);
                answer = new XElement(Soap + "Fault",
                    new XElement("faultcode", "s:Client"),
                    new XElement("faultstring", fault.Message),
                    new XElement("detail",
                        new XElement(Core + "PLM_exception",
                            new XAttribute(XNamespace.Xmlns + "e", Exceptions),
                            new XAttribute(Xsi + "type", "e:" + fault.Kind),
                            new XElement(Core + "Message", fault.Message))));
                status = 500;
            }
            XDocument envelope = new XDocument(new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "s", Soap), new XAttribute(XNamespace.Xmlns + "xsi", Xsi),
                new XElement(Soap + "Body", answer)));
            byte[] bytes = new UTF8Encoding(false).GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private XElement Factory(XElement operation)
        {
            switch (operation.Name.LocalName)
            {
                case "get_general_connection_properties_descriptors":
                    return Answer(operation, new XElement(Parameter + "return",
                        new XElement(Core + "Name", "PLM_general_connection"),
                        new XElement(Core + "Description", "Allgemeine Verbindung"),
                        Descriptor("user", true), Descriptor("password", true), Descriptor("PLM_services_version_id", false)));
                case "get_general_connection":
                    Dictionary<string, string> properties = new Dictionary<string, string>();
                    foreach (XElement property in operation.Elements(Parameter + "properties"))
                    {
                        properties[(string)property.Element(Core + "Name")] = (string)property.Element(Core + "Value");
                    }
                    string user, password;
                    properties.TryGetValue("user", out user);
                    properties.TryGetValue("password", out password);
                    if (user != _User || password != _Password)
                    {
                        throw new PlmFault("Authentication_exception", "Benutzer oder Passwort falsch");
                    }
                    string id = Guid.NewGuid().ToString("N");
                    lock (_Sessions)
                    {
                        _Sessions.Add(id);
                    }
                    return Answer(operation, new XElement(Parameter + "return",
                        new XElement(Core + "Id", id), new XElement(Core + "Location", ServiceUrl("PLM_general_connection"))));
                default:
                    throw new PlmFault("Unsupported_operation_exception", "Nicht unterstützt: " + operation.Name.LocalName);
            }
        }

        private XElement GeneralConnection(XElement header, XElement operation)
        {
            string id = header == null ? null : (string)header.Element(Parameter + "session_id");
            lock (_Sessions)
            {
                if (id == null || !_Sessions.Contains(id))
                {
                    throw new PlmFault("Invalid_session_id_exception", "Unbekannte Sitzung");
                }
            }
            switch (operation.Name.LocalName)
            {
                case "query":
                    XElement query = operation.Element(Parameter + "query");
                    string type = query == null ? null : (string)query.Attribute(Xsi + "type");
                    if (type == null || type.Substring(type.IndexOf(':') + 1) != "Item_selection_query")
                    {
                        throw new PlmFault("Unsupported_query_exception", "Nicht unterstützte Abfrage: " + type);
                    }
                    return Answer(operation, new XElement(Parameter + "return",
                        new XAttribute(XNamespace.Xmlns + "m", Model), new XAttribute(Xsi + "type", "m:PLM_container"),
                        _Items.Select(item => new XElement(Model + "Item", new XElement(Model + "Name", item)))));
                case "close":
                    lock (_Sessions)
                    {
                        _Sessions.Remove(id);
                    }
                    return Answer(operation);
                default:
                    throw new PlmFault("Unsupported_operation_exception", "Nicht unterstützt: " + operation.Name.LocalName);
            }
        }

        private static XElement Answer(XElement operation, params object[] content)
        {
            return new XElement(Parameter + (operation.Name.LocalName + "Response"), content);
        }

        private static XElement Descriptor(string name, bool required)
        {
            return new XElement(Core + "Descriptor",
                new XElement(Core + "Name", name),
                new XElement(Core + "Type", "string"),
                new XElement(Core + "Required", required ? "true" : "false"));
        }

        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("Aufruf: PlmServer.exe <Datendatei> <Benutzer> <Passwort> [Port]");
                return 1;
            }
            PlmServer server = new PlmServer(args[0], args[1], args[2], args.Length > 3 ? int.Parse(args[3]) : 8080);
            server.Start();
            Console.WriteLine("PLM-Server (Stand-in) mit " + server.ItemCount + " Items: " + server.FactoryUrl);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }

    internal class PlmFault : Exception
    {
        internal PlmFault(string kind, string message)
            : base(message)
        {
            Kind = kind;
        }

        internal string Kind { get; private set; }
    }
}
