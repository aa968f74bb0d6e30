// Stand-in for lib\sndimg.exe (outside tool that sends a still image to a projector over the
// projector's own image protocol, or clears it). That protocol is not rebuilt: the stand-in checks
// its arguments and image files, and that the projector answers on its PJLink port, then reports the
// image as displayed (or cleared).
//   sndimg <ip> "<normal image>" "<wide image>"   -> 0 done (XGA), 5 file not found, 6 unicast error
//   sndimg <ip> DELETE                            -> 0 cleared, 6 unicast error
// 4 is returned for bad arguments. SNDIMG_PJLINK_PORT overrides the PJLink port (4352).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace SndImg
{
    public static class Program
    {
        private const int DONE_XGA = 0;
        private const int ERROR = 4;
        private const int FILE_NOT_FOUND = 5;
        private const int UNICAST_ERROR = 6;
        private const int CONNECT_TIMEOUT = 5000;

        public static int Main(string[] args)
        {
            IPAddress address;
            if (args.Length < 2 || !IPAddress.TryParse(args[0], out address))
            {
                Console.Error.WriteLine("usage: sndimg <ip> <normal image> <wide image> | sndimg <ip> DELETE");
                return ERROR;
            }

            bool delete = args.Length == 2 && args[1] == "DELETE";
            if (!delete)
            {
                if (args.Length != 3)
                {
                    return ERROR;
                }
                for (int i = 1; i < 3; i++)
                {
                    if (!File.Exists(args[i].Replace('\\', Path.DirectorySeparatorChar)))
                    {
                        return FILE_NOT_FOUND;
                    }
                }
            }

            return projectorAnswers(address) ? DONE_XGA : UNICAST_ERROR;
        }

        private static bool projectorAnswers(IPAddress address)
        {
            int port;
            if (!int.TryParse(Environment.GetEnvironmentVariable("SNDIMG_PJLINK_PORT"), out port))
            {
                port = 4352;
            }
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    IAsyncResult connect = client.BeginConnect(address, port, null, null);
                    if (!connect.AsyncWaitHandle.WaitOne(CONNECT_TIMEOUT))
                    {
                        return false;
                    }
                    client.EndConnect(connect);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
