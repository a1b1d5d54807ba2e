// Stand-in for the licence distributor (a real one is not available): SOAP 1.1 over HTTP, generic over
// the plug-in's WCF service contracts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Jalvavel.Agent.Distributor.Server
{
    /// <summary>
    /// Routes a POST by its path (/Norrovo.Distributor.Services/Foo for contract IFoo) and SOAPAction
    /// header ("ns/IFoo/Operation"), reads the parameters with DataContractSerializer in the method's
    /// order and writes the result as WCF's BasicHttpBinding expects it.
    /// </summary>
    public sealed class SoapDispatcher
    {
        public const string ContractNamespace = "http://srv.example/Norrovo.Distributor";

        private const string EnvelopeNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string InstanceNamespace = "http://www.w3.org/2001/XMLSchema-instance";

        private readonly DistributorServices services;
        private readonly Dictionary<string, Type> contractsByPath;

        public SoapDispatcher(DistributorServices services)
        {
            this.services = services;
            Assembly plugin = Assembly.Load(new AssemblyName("Jalvavel.Agent.Distributor"));
            contractsByPath = plugin.GetExportedTypes()
                .Where(type => type.IsInterface && type.Namespace != null && type.Namespace.StartsWith("Norrovo.Distributor.Contracts", StringComparison.Ordinal))
                .Where(type => type.GetCustomAttribute<ServiceContractAttribute>() != null)
                .ToDictionary(type => "/Norrovo.Distributor.Services/" + type.Name.Substring(1), StringComparer.Ordinal);
        }

        public void Serve(HttpListenerContext context)
        {
            try
            {
                Type contract;
                if (!contractsByPath.TryGetValue(context.Request.Url.AbsolutePath, out contract) || !services.Offers(ContractName(contract)))
                {
                    context.Response.StatusCode = (int)HttpStatusCode.NotFound;
                    return;
                }
                if (context.Request.HttpMethod != "POST")
                {
                    context.Response.StatusCode = (int)HttpStatusCode.MethodNotAllowed;
                    return;
                }

                byte[] reply;
                try
                {
                    reply = Dispatch(contract, (context.Request.Headers["SOAPAction"] ?? "").Trim('"'), XDocument.Load(context.Request.InputStream));
                    context.Response.StatusCode = (int)HttpStatusCode.OK;
                }
                catch (Exception e)
                {
                    reply = Fault(e as DistributorFault ?? new DistributorFault(e.Message));
                    context.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
                }
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = reply.Length;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("cannot serve " + context.Request.Url + ": " + e.Message);
            }
            finally
            {
                context.Response.Close();
            }
        }

        private byte[] Dispatch(Type contract, string action, XDocument request)
        {
            XNamespace s = EnvelopeNamespace;
            XNamespace ns = ContractNamespace;
            string contractName = ContractName(contract);
            MethodInfo method = contract.GetMethods().FirstOrDefault(candidate => Action(contractName, candidate) == action);
            if (method == null)
            {
                throw new DistributorFault("The distributor has no operation with the action '" + action + "'.");
            }

            XElement envelope = request.Root;
            if (services.NeedsSession(contractName))
            {
                XElement header = envelope.Element(s + "Header");
                XElement token = header == null ? null : header.Element(ns + "SessionToken");
                services.CheckSession(token == null ? null : ReadToken(token));
            }

            string operationName = OperationName(method);
            XElement body = envelope.Element(s + "Body");
            XElement wrapper = body == null ? null : body.Elements().FirstOrDefault();
            object[] args = method.GetParameters()
                .Select(parameter => ReadParameter(wrapper == null ? null : wrapper.Element(ns + parameter.Name), parameter))
                .ToArray();
            object result = services.Invoke(contractName, operationName, args);
            return Envelope(writer =>
            {
                writer.WriteStartElement(operationName + "Response", ContractNamespace);
                if (method.ReturnType != typeof(void))
                {
                    new DataContractSerializer(method.ReturnType, operationName + "Result", ContractNamespace).WriteObject(writer, result);
                }
                writer.WriteEndElement();
            });
        }

        private static object ReadParameter(XElement element, ParameterInfo parameter)
        {
            if (element == null)
            {
                return parameter.ParameterType.IsValueType ? Activator.CreateInstance(parameter.ParameterType) : null;
            }
            return Read(parameter.ParameterType, element);
        }

        /// <summary>
        /// A token that does not read as one is no session either: null.
        /// </summary>
        private static SessionTokenShape ReadToken(XElement element)
        {
            try
            {
                return (SessionTokenShape)Read(typeof(SessionTokenShape), element);
            }
            catch (SerializationException)
            {
                return null;
            }
        }

        private static object Read(Type type, XElement element)
        {
            using (XmlReader reader = element.CreateReader())
            {
                return new DataContractSerializer(type, element.Name.LocalName, element.Name.NamespaceName).ReadObject(reader);
            }
        }

        private static byte[] Fault(DistributorFault fault)
        {
            return Envelope(writer =>
            {
                writer.WriteStartElement("s", "Fault", EnvelopeNamespace);
                writer.WriteElementString("faultcode", "s:Client");
                writer.WriteStartElement("faultstring");
                writer.WriteAttributeString("xml", "lang", null, "en-US");
                writer.WriteString(fault.Message);
                writer.WriteEndElement();
                if (fault.IsSessionRejected)
                {
                    writer.WriteStartElement("detail");
                    writer.WriteStartElement("MessageSignatureRejectedFault", ContractNamespace);
                    writer.WriteAttributeString("xmlns", "i", null, InstanceNamespace);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            });
        }

        private static byte[] Envelope(Action<XmlDictionaryWriter> writeBody)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (XmlDictionaryWriter writer = XmlDictionaryWriter.CreateTextWriter(stream, new UTF8Encoding(false), false))
                {
                    writer.WriteStartElement("s", "Envelope", EnvelopeNamespace);
                    writer.WriteStartElement("s", "Body", EnvelopeNamespace);
                    writeBody(writer);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                return stream.ToArray();
            }
        }

        private static string ContractName(Type contract)
        {
            return contract.GetCustomAttribute<ServiceContractAttribute>().Name ?? contract.Name;
        }

        private static string OperationName(MethodInfo method)
        {
            OperationContractAttribute operation = method.GetCustomAttribute<OperationContractAttribute>();
            return operation == null ? null : operation.Name ?? method.Name;
        }

        private static string Action(string contractName, MethodInfo method)
        {
            OperationContractAttribute operation = method.GetCustomAttribute<OperationContractAttribute>();
            if (operation == null)
            {
                return null;
            }
            return operation.Action ?? ContractNamespace + "/" + contractName + "/" + OperationName(method);
        }
    }
}
