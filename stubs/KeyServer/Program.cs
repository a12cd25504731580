// Stand-in for the licence key server that 006's key window (UranKeyForm) asks for the protect key
// of a licence key. A licence server can't be had, so this one always refuses: every request to
// http://127.0.0.1:<port>/ is answered with HTTP 403, a code ProtectKeyException knows, and no key.
using System;
using System.Net;
using System.Threading;

namespace KeyServer
{
    public static class Program
    {
        static void Main(string[] args)
        {
            Start(int.Parse(args[0]));
            Console.WriteLine("Key server stand-in listening on http://127.0.0.1:{0}/ (refuses every request)", args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(int port)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch (Exception) { return; }
                    ctx.Response.StatusCode = 403;
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }
    }
}
