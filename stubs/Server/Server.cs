/*
 * Stand-in for the game's server: the game's own server can't be had, so this small HTTP server
 * answers the requests the scripts make. The game reaches it as an HTTP proxy, so requests carry
 * absolute URLs and are answered by path whatever the host. It serves the settings XML, records
 * clear and hint updates, and makes tweet texts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Server
{
    public sealed class GameServer : IDisposable
    {
        public readonly List<Dictionary<string, string>> Clears = new List<Dictionary<string, string>>();
        public readonly List<Dictionary<string, string>> Hints = new List<Dictionary<string, string>>();
        public string SettingsXml;
        public int Port { get; private set; }

        private HttpListener listener = new HttpListener();

        public GameServer(int port)
        {
            Port = port;
            string dir = Path.GetDirectoryName(new Uri(typeof(GameServer).Assembly.CodeBase).LocalPath);
            SettingsXml = File.ReadAllText(Path.Combine(dir, "init_and.xml"), Encoding.UTF8);
            listener.Prefixes.Add("http://*:" + port + "/");
            try { listener.Start(); }
            catch (Exception)
            {
                listener = new HttpListener();
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
            }
            Thread thread = new Thread(Loop);
            thread.IsBackground = true;
            thread.Start();
        }

        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            try { listener.Close(); } catch (Exception) { }
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                try { Handle(context); }
                catch (Exception e) { Console.WriteLine("error: " + e.Message); }
                finally { try { context.Response.Close(); } catch (Exception) { } }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            Console.WriteLine(request.HttpMethod + " " + request.RawUrl);
            bool post = request.HttpMethod == "POST";
            if (request.HttpMethod == "GET" && path == "/kyari/init_and.php")
            {
                Reply(context, 200, "text/xml", SettingsXml);
            }
            else if (post && path == "/kyari/clear_update.php")
            {
                Record(Clears, ReadForm(request), "clear_update", "myHash", "MyScore", "os", "clearstage");
                Reply(context, 200, "text/plain", "OK");
            }
            else if (post && path == "/kyari/hint_update.php")
            {
                Record(Hints, ReadForm(request), "hint_update", "myHash", "os");
                Reply(context, 200, "text/plain", "OK");
            }
            else if (post && path.EndsWith("/twitter/str_a.php"))
            {
                Reply(context, 200, "text/plain", Tweet(ReadForm(request)));
            }
            else
            {
                Reply(context, 404, "text/plain", "Not Found");
            }
        }

        public static string Tweet(Dictionary<string, string> form)
        {
            string com, point;
            form.TryGetValue("com", out com);
            form.TryGetValue("point", out point);
            if (com == "1") return "Escaped from room " + point + "! #escape_game";
            return "Playing the escape game, stage " + point + " cleared! #escape_game";
        }

        private static void Record(List<Dictionary<string, string>> list, Dictionary<string, string> form, string name, params string[] keys)
        {
            Dictionary<string, string> entry = new Dictionary<string, string>();
            StringBuilder line = new StringBuilder(name);
            foreach (string key in keys)
            {
                string value;
                form.TryGetValue(key, out value);
                entry[key] = value;
                line.Append(" " + key + "=" + value);
            }
            lock (list) list.Add(entry);
            Console.WriteLine(line);
        }

        private static Dictionary<string, string> ReadForm(HttpListenerRequest request)
        {
            string body;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (string pair in body.Split('&'))
            {
                if (pair.Length == 0) continue;
                int eq = pair.IndexOf('=');
                string key = eq < 0 ? pair : pair.Substring(0, eq);
                string value = eq < 0 ? "" : pair.Substring(eq + 1);
                form[Unescape(key)] = Unescape(value);
            }
            return form;
        }

        private static string Unescape(string s)
        {
            return Uri.UnescapeDataString(s.Replace('+', ' '));
        }

        private static void Reply(HttpListenerContext context, int status, string type, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = type + "; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            using (GameServer server = new GameServer(port))
            {
                Console.WriteLine("server listening on 127.0.0.1:" + port);
                if (Console.In.ReadLine() == null) Thread.Sleep(Timeout.Infinite);
                while (Console.In.ReadLine() != null) { }
            }
        }
    }
}
