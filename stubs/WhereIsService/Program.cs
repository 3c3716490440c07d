// Stand-in for the WhereIs web service, a server that can't be had here.
// Start: mono WhereIsService.exe FOLDER PORT
// It listens on 127.0.0.1 at PORT, answers the SOAP call GetAllRecords with the address of the
// newest file in FOLDER and serves that file's bytes at that address. Other calls get a SOAP fault.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;

namespace WhereIsService
{
    internal static class Program
    {
        private const string Namespace = "http://tometasoftware.com/webservices/WhereIs/1.0";

        private static void Main(string[] args)
        {
            string folder = args[0];
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[1] + "/");
            listener.Start();
            Console.WriteLine("WhereIs stand-in: serving the newest file of " + folder + " on 127.0.0.1:" + args[1]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context.Request, context.Response, folder);
                }
                catch (Exception e)
                {
                    context.Response.StatusCode = 500;
                    WriteEnvelope(context.Response, "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>"
                        + SecurityElement.Escape(e.Message) + "</faultstring></soap:Fault>");
                }
                context.Response.Close();
            }
        }

        private static void Answer(HttpListenerRequest request, HttpListenerResponse response, string folder)
        {
            if (request.HttpMethod == "GET" && request.Url.AbsolutePath.StartsWith("/files/"))
            {
                string file = Path.Combine(folder, Path.GetFileName(Uri.UnescapeDataString(request.Url.AbsolutePath)));
                if (!File.Exists(file))
                {
                    response.StatusCode = 404;
                    return;
                }
                byte[] bytes = File.ReadAllBytes(file);
                response.ContentType = "application/octet-stream";
                response.OutputStream.Write(bytes, 0, bytes.Length);
                return;
            }
            string action = (request.Headers["SOAPAction"] ?? "").Trim('"');
            if (action != Namespace + "/GetAllRecords")
                throw new InvalidOperationException("Unknown call " + action);
            FileInfo newest = new DirectoryInfo(folder).GetFiles().OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault();
            if (newest == null)
                throw new FileNotFoundException("No database in " + folder);
            string url = "http://" + request.Url.Authority + "/files/" + Uri.EscapeDataString(newest.Name);
            WriteEnvelope(response, "<GetAllRecordsResult xmlns=\"" + Namespace + "\">" + SecurityElement.Escape(url) + "</GetAllRecordsResult>");
        }

        private static void WriteEnvelope(HttpListenerResponse response, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + body + "</soap:Body></soap:Envelope>");
            response.ContentType = "text/xml; charset=utf-8";
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
