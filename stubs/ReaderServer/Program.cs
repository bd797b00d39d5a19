// Stand-in for the UHF RFID reader's HTTP server (a device, not rebuilt): serves the reader's
// HTTP API (ReaderStandIn.Reader.Process) on port 8888 with Basic authentication; only user
// "User" with password "Pass" is answered, any other request gets 401.
// Usage: mono ReaderServer.exe [tagfile] [prefix]   (prefix default http://127.0.0.1:8888/)
using System;
using System.Net;
using System.Text;
using System.Threading;

namespace ReaderStandIn
{
    public static class ReaderHttpServer
    {
        public const string DefaultPrefix = "http://127.0.0.1:8888/";
        public const string User = "User", Password = "Pass";

        /// <summary>Starts serving the reader on the prefix (e.g. http://127.0.0.1:8888/) on a
        /// background thread; stop it with the returned listener's Close().</summary>
        public static HttpListener Start(Reader reader, string prefix)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.AuthenticationSchemes = AuthenticationSchemes.Basic;
            listener.Realm = "reader";
            listener.Start();
            var thread = new Thread(() => Serve(listener, reader));
            thread.IsBackground = true;
            thread.Name = "ReaderHttpServer";
            thread.Start();
            return listener;
        }

        static void Serve(HttpListener listener, Reader reader)
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }   // listener closed
                Answer(ctx, reader);
            }
        }

        static void Answer(HttpListenerContext ctx, Reader reader)
        {
            try
            {
                ctx.Response.KeepAlive = false; // one request a connection: a stuck connection is never reused
                var id = ctx.User == null ? null : ctx.User.Identity as HttpListenerBasicIdentity;
                if (id == null || id.Name != User || id.Password != Password)
                {
                    ctx.Response.StatusCode = 401;
                    ctx.Response.AddHeader("WWW-Authenticate", "Basic realm=\"reader\"");
                    ctx.Response.Close();
                    return;
                }
                byte[] body = Encoding.ASCII.GetBytes(reader.Process(ctx.Request.RawUrl));
                ctx.Response.StatusCode = 200;
                ctx.Response.ContentType = "application/json";
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("ReaderServer: " + e.Message);
                try { ctx.Response.Abort(); } catch (Exception) { }
            }
        }
    }

    static class Program
    {
        static int Main(string[] args)
        {
            string file = args.Length > 0 ? args[0] : Reader.DefaultTagFile();
            string prefix = args.Length > 1 ? args[1] : ReaderHttpServer.DefaultPrefix;
            Reader reader = Reader.Load(file);
            HttpListener listener = ReaderHttpServer.Start(reader, prefix);
            Console.WriteLine("ReaderServer listening on " + prefix + " (" + reader.Tags.Count + " tags from " + file + ")");
            Thread.Sleep(Timeout.Infinite);
            GC.KeepAlive(listener);
            return 0;
        }
    }
}
