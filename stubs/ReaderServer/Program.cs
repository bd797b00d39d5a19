// Stand-in for the UHF RFID reader's HTTP server (a device, not rebuilt): serves the reader's
// HTTP API (ReaderStandIn.Reader.Process) on port 8888 with Basic authentication; only user
// "User" with password "Pass" is answered, any other request gets 401.
// Usage: mono ReaderServer.exe [tagfile] [prefix]   (prefix default http://127.0.0.1:8888/)
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ReaderStandIn
{
    public static class ReaderHttpServer
    {
        public const string DefaultPrefix = "http://127.0.0.1:8888/";
        public const string User = "User", Password = "Pass";

        /// <summary>Starts serving the reader on the prefix (e.g. http://127.0.0.1:8888/) on a
        /// background thread; stop it with the returned listener's Stop(). Plain blocking sockets,
        /// one request a connection: Mono's HttpListener stops handing on requests under load.</summary>
        public static TcpListener Start(Reader reader, string prefix)
        {
            Uri uri = new Uri(prefix);
            var listener = new TcpListener(IPAddress.Parse(uri.Host), uri.Port);
            listener.Start();
            var thread = new Thread(() => Serve(listener, reader));
            thread.IsBackground = true;
            thread.Name = "ReaderHttpServer";
            thread.Start();
            return listener;
        }

        static void Serve(TcpListener listener, Reader reader)
        {
            while (true)
            {
                Socket client;
                try { client = listener.AcceptSocket(); }
                catch (Exception) { return; }   // listener stopped
                using (client)
                {
                    try { Answer(client, reader); }
                    catch (Exception e) { Console.Error.WriteLine("ReaderServer: " + e.Message); }
                }
            }
        }

        static void Answer(Socket client, Reader reader)
        {
            client.ReceiveTimeout = 2000;
            client.SendTimeout = 2000;
            // A GET has no body: the request ends with its blank line.
            var request = new StringBuilder();
            byte[] buffer = new byte[4096];
            while (request.ToString().IndexOf("\r\n\r\n", StringComparison.Ordinal) < 0)
            {
                int n = client.Receive(buffer);
                if (n == 0) return;
                request.Append(Encoding.ASCII.GetString(buffer, 0, n));
            }
            string[] lines = request.ToString().Split(new[] { "\r\n" }, StringSplitOptions.None);
            string[] requestLine = lines[0].Split(' ');
            string expected = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(User + ":" + Password));
            bool authorized = lines.Any(l => l.StartsWith("Authorization:", StringComparison.OrdinalIgnoreCase)
                && l.Substring("Authorization:".Length).Trim() == expected);
            string status = "200 OK", headers = "Content-Type: application/json\r\n", body = "";
            if (!authorized)
            {
                status = "401 Unauthorized";
                headers = "WWW-Authenticate: Basic realm=\"reader\"\r\n";
            }
            else body = reader.Process(requestLine.Length > 1 ? requestLine[1] : "/");
            byte[] bytes = Encoding.ASCII.GetBytes(body);
            client.Send(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\n" + headers
                + "Content-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n"));
            client.Send(bytes);
            client.Shutdown(SocketShutdown.Send);
        }
    }

    static class Program
    {
        static int Main(string[] args)
        {
            string file = args.Length > 0 ? args[0] : Reader.DefaultTagFile();
            string prefix = args.Length > 1 ? args[1] : ReaderHttpServer.DefaultPrefix;
            Reader reader = Reader.Load(file);
            TcpListener listener = ReaderHttpServer.Start(reader, prefix);
            Console.WriteLine("ReaderServer listening on " + prefix + " (" + reader.Tags.Count + " tags from " + file + ")");
            Thread.Sleep(Timeout.Infinite);
            GC.KeepAlive(listener);
            return 0;
        }
    }
}
