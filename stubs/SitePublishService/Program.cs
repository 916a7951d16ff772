// Stand-in for the site-publish web service that ClientFm calls: an HttpListener on 127.0.0.1
// that answers site/GetPublicInfoList and site/GetPublicFileDir from sites.json beside it,
// read again for every request.
using Newtonsoft.Json.Linq;
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace SitePublishService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"]);
            Start(port);
            Console.WriteLine("Listening on http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts answering on 127.0.0.1:port in the background; Stop() on the result ends it.
        /// </summary>
        public static HttpListener Start(int port)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    byte[] body = Encoding.UTF8.GetBytes(Answer(context.Request));
                    context.Response.ContentType = "application/json; charset=utf-8";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static string Answer(HttpListenerRequest request)
        {
            JArray sites = JArray.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sites.json")));
            string path = request.Url.AbsolutePath.Trim('/');
            if (path == "site/GetPublicInfoList")
            {
                return new JObject(new JProperty("data", new JArray(sites.Select(s => new JObject(
                    new JProperty("id", s["id"]),
                    new JProperty("siteName", s["siteName"]),
                    new JProperty("path", s["path"]),
                    new JProperty("compressName", s["compressName"])))))).ToString();
            }
            if (path == "site/GetPublicFileDir")
            {
                JToken site = sites.FirstOrDefault(s => (string)s["siteName"] == request.QueryString["sitename"]);
                if (site == null)
                    return "";
                return new JObject(
                    new JProperty("CompressName", site["compressName"]),
                    new JProperty("Path", site["path"]),
                    new JProperty("LstSitePublicExcludeDir", new JArray(site["excludeDirs"].Select(d => new JObject(new JProperty("Dir", d))))),
                    new JProperty("LstSiteInfo", new JArray(site["servers"].Select(s => new JObject(
                        new JProperty("ServerIP", s["serverIP"]),
                        new JProperty("No", s["no"])))))).ToString();
            }
            return "";
        }
    }
}
