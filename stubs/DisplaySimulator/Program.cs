// Stand-in for a display device (signage projector, flat panel, telop controller): serves the
// device's web interfaces on 127.0.0.1 (or the address given) so that the communicators can be run
// without the device.
using System;
using System.Net;
using System.Text;

namespace DisplaySimulator
{
    internal static class Program
    {
        /// <summary>
        /// DisplaySimulator.exe port [user] [password] [address] [model]: listens on http://address:port/
        /// (address 127.0.0.1 when not given) until Enter is pressed (or forever when there is no
        /// console input); with a model, it also serves that flat panel's profile (/PJMI).
        /// </summary>
        private static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: DisplaySimulator.exe port [user] [password] [address] [model]");
                return 1;
            }
            Display display = new Display(args.Length > 1 ? args[1] : "admin", args.Length > 2 ? args[2] : "admin");
            display.Model = args.Length > 4 ? args[4] : null;

            string address = args.Length > 3 ? args[3] : "127.0.0.1";

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://{0}:{1}/", address, port));
            listener.Start();
            Console.WriteLine("display stand-in listening on http://{0}:{1}/", address, port);
            listener.BeginGetContext(onContext, Tuple.Create(listener, display));

            if (Console.In.ReadLine() == null)
            {
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            listener.Stop();
            return 0;
        }

        private static void onContext(IAsyncResult ar)
        {
            var state = (Tuple<HttpListener, Display>)ar.AsyncState;
            HttpListenerContext context;
            try
            {
                context = state.Item1.EndGetContext(ar);
            }
            catch (Exception)
            {
                return;
            }
            state.Item1.BeginGetContext(onContext, state);
            serve(context, state.Item2);
        }

        private static void serve(HttpListenerContext context, Display display)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                if (!display.IsAuthorized(context.Request.Headers["Authorization"]))
                {
                    response.StatusCode = 401;
                    response.AddHeader("WWW-Authenticate", "Basic realm=\"display\"");
                    return;
                }
                Display.Reply reply = display.Handle(context.Request);
                if (reply == null)
                {
                    response.StatusCode = 404;
                    return;
                }
                if (reply.Cookie != null)
                {
                    response.AddHeader("Set-Cookie", reply.Cookie);
                }
                byte[] body = reply.Bytes ?? Encoding.UTF8.GetBytes(reply.Xml);
                response.ContentType = reply.Bytes != null ? "application/octet-stream" : "text/xml; charset=utf-8";
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                response.StatusCode = 500;
            }
            finally
            {
                response.Close();
            }
        }
    }
}
