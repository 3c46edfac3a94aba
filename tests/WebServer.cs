using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace InfoScan.Tests
{
    /// <summary>
    /// A small HTTP server on 127.0.0.1 for the tests: each request is answered by the handler.
    /// </summary>
    public sealed class WebServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Func<HttpListenerRequest, HttpListenerResponse, string> handler;

        public WebServer(Func<HttpListenerRequest, HttpListenerResponse, string> handler)
        {
            this.handler = handler;
            int port = FreePort();
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public string Url { get; private set; }

        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch { return; }
                string body = handler(context.Request, context.Response) ?? "";
                if (context.Response.ContentLength64 > 0)
                {
                    context.Response.Close();
                    continue;
                }
                byte[] data = Encoding.UTF8.GetBytes(body);
                if (context.Response.ContentType == null)
                    context.Response.ContentType = "text/html; charset=utf-8";
                context.Response.ContentLength64 = data.Length;
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
