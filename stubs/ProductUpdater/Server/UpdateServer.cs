// Stand-in for the update service that UpdateManager (007) asks for driver and firmware releases:
// an HTTP server bound to 127.0.0.1 serving the releases kept in a folder.
//   <folder>/<product id>/product              name=<name>, type=Driver or Firmware
//   <folder>/<product id>/<version>/<file>     the release file of each version
// GET <base>/CheckForUpdatesAvailable?productIds=a,b answers a line per product that has a
// release: id, type, latest version, name, download address (tab-separated); GET
// <base>/files/<id>/<version>/<file> sends the file. <base> is any path (the service's address).
// Start: UpdateServer.exe <folder> [port]; port 0 or none takes a free one; the address is printed.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UpdateServer
{
    public class UpdateServer
    {
        private HttpListener _listener = new HttpListener();
        private string _folder;

        /// <summary>The service address to give the client, e.g. http://127.0.0.1:8123/ProductService.asmx.</summary>
        public string ServiceUri { get; private set; }

        public static int Main(string[] args)
        {
            if (args.Length < 1 || !Directory.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: UpdateServer.exe <releases folder> [port]");
                return 2;
            }
            UpdateServer server = new UpdateServer(args[0], args.Length > 1 ? int.Parse(args[1]) : 0);
            Console.WriteLine(server.ServiceUri);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        public UpdateServer(string strFolder, int nPort)
        {
            _folder = strFolder;
            if (nPort == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                nPort = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            _listener.Prefixes.Add("http://127.0.0.1:" + nPort + "/");
            _listener.Start();
            ServiceUri = "http://127.0.0.1:" + nPort + "/ProductService.asmx";
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
            HttpListenerResponse response = context.Response;
            try
            {
                int nFiles = path.IndexOf("/files/");
                if (path.EndsWith("/CheckForUpdatesAvailable"))
                {
                    string strBase = "http://" + context.Request.Url.Authority + path.Substring(0, path.LastIndexOf('/'));
                    StringBuilder reply = new StringBuilder();
                    foreach (string strId in (context.Request.QueryString["productIds"] ?? "").Split(','))
                        reply.Append(Latest(strId.Trim(), strBase));
                    Send(response, "text/plain", Encoding.UTF8.GetBytes(reply.ToString()));
                }
                else if (nFiles >= 0 && !path.Contains(".."))
                {
                    string strFile = Path.Combine(_folder, path.Substring(nFiles + 7));
                    if (File.Exists(strFile))
                        Send(response, "application/octet-stream", File.ReadAllBytes(strFile));
                    else
                        response.StatusCode = 404;
                }
                else
                {
                    response.StatusCode = 404;
                }
            }
            catch (Exception ex)
            {
                response.StatusCode = 500;
                Console.Error.WriteLine(ex.Message);
            }
            response.Close();
        }

        /// <summary>The line of a product's latest release, or nothing if it has none.</summary>
        private string Latest(string strId, string strBase)
        {
            string strProduct = Path.Combine(_folder, strId);
            int id;
            if (!int.TryParse(strId, out id) || !File.Exists(Path.Combine(strProduct, "product")))
                return "";
            string strName = "", strType = "";
            foreach (string line in File.ReadAllLines(Path.Combine(strProduct, "product")))
            {
                if (line.StartsWith("name="))
                    strName = line.Substring(5);
                else if (line.StartsWith("type="))
                    strType = line.Substring(5);
            }
            Version latest = null;
            foreach (string strDir in Directory.GetDirectories(strProduct))
            {
                Version version;
                if (Version.TryParse(Path.GetFileName(strDir), out version) && Directory.GetFiles(strDir).Length > 0 &&
                    (latest == null || version > latest))
                    latest = version;
            }
            if (latest == null)
                return "";
            string strFile = Path.GetFileName(Directory.GetFiles(Path.Combine(strProduct, latest.ToString())).OrderBy(f => f).First());
            return string.Join("\t", id, strType, latest, strName,
                               strBase + "/files/" + id + "/" + latest + "/" + Uri.EscapeDataString(strFile)) + "\n";
        }

        private static void Send(HttpListenerResponse response, string strType, byte[] data)
        {
            response.ContentType = strType;
            response.ContentLength64 = data.Length;
            response.OutputStream.Write(data, 0, data.Length);
        }
    }
}
