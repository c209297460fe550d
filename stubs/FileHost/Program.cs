// Stand-in for the file hosts that Setup and Patching download from (the launcher's file repository
// and the attachment host), which can't be had here: an HTTP server on 127.0.0.1 that serves the
// files under files/ by their path. ServerSoftwareHashes.json is computed: the MD5 of the game-server
// stand-in (GameServer.exe), which it serves under each ServerName of its ManifestInfoList.json.
// Anything else is a 404.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace FileHost
{
    public static class Program
    {
        public const string Address = "http://127.0.0.1:8642/";
        static readonly string Root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "files");
        static readonly string GameServer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GameServer.exe");

        static void Main()
        {
            Console.WriteLine("Serving " + Root + " at " + Address);
            Start().Join();
        }

        public static Thread Start()
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(Address);
            listener.Start();
            Thread thread = new Thread(() => { while (true) Serve(listener.GetContext()); }) { IsBackground = true };
            thread.Start();
            return thread;
        }

        static void Serve(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.TrimStart('/');
            string[] serverNames = JArray.Parse(File.ReadAllText(Path.Combine(Root, "main/Servers/ManifestInfoList.json")))
                .Select(version => (string)version["ServerName"]).Where(name => !string.IsNullOrEmpty(name)).ToArray();
            byte[] body = null;
            if (path == "main/Servers/ServerSoftwareHashes.json")
            {
                string hash;
                using (MD5 md5 = MD5.Create())
                    hash = BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(GameServer))).Replace("-", "").ToLowerInvariant();
                body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(serverNames.Select(name => new { ServerName = name, ServerHash = hash })));
            }
            else if (serverNames.Any(name => path == "raw/main/Servers/" + name + ".exe"))
                body = File.ReadAllBytes(GameServer);
            else if (File.Exists(Path.Combine(Root, path)))
                body = File.ReadAllBytes(Path.Combine(Root, path));

            context.Response.StatusCode = body == null ? 404 : 200;
            if (body != null)
                context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
