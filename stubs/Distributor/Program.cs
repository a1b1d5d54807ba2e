// Stand-in for the licence distributor (a real one is not available).
// A small SOAP 1.1 server over the plug-in's own WCF contracts: it answers the distributor's questions
// from a settings file, opens signed sessions, and refuses every licence grant.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text.Json;
using System.Threading;

namespace Jalvavel.Agent.Distributor.Server
{
    /// <summary>
    /// Command line: &lt;port&gt; [settings-file]. Listens on http://127.0.0.1:&lt;port&gt;/ only and
    /// serves until the process is killed.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || args.Length > 2
                || !int.TryParse(args[0], NumberStyles.None, CultureInfo.InvariantCulture, out port)
                || port < 1 || port > 65535)
            {
                Console.Error.WriteLine("usage: Jalvavel.Agent.Distributor.Server <port> [settings-file]");
                return 2;
            }

            string settingsFile = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "distributor.json");
            DistributorSettings settings;
            try
            {
                settings = DistributorSettings.Load(settingsFile);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is JsonException)
            {
                Console.Error.WriteLine("cannot read settings " + settingsFile + ": " + e.Message);
                return 1;
            }

            SoapDispatcher dispatcher = new SoapDispatcher(new DistributorServices(settings));
            string prefix = "http://127.0.0.1:" + port.ToString(CultureInfo.InvariantCulture) + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("listening on " + prefix);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => dispatcher.Serve(context));
            }
        }
    }
}
