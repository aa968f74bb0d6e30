// Stand-in for the remote-maintenance server (RMWebService): command line start. Keeps running;
// each console line sends a command to the connected gateway, e.g. "PWR1 {device-guid}", "RDAT",
// "close" (disconnection request), "uploads" (list what was kept), "quit".
using System;
using System.Linq;
using System.Threading;

namespace RmWebService
{
    public static class Program
    {
        private const string USAGE =
            "RmWebService [--address 127.0.0.1] [--port 18443] [--data RmWebServiceData] [--user NAME] [--password PW]\n" +
            "             [--location {GUID}] [--refuse] [--cert RmWebService.pfx] [--cert-password RmWebService]";

        public static int Main(string[] args)
        {
            string address = "127.0.0.1", data = "RmWebServiceData", user = string.Empty, password = string.Empty, location = string.Empty;
            string cert = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RmWebService.pfx"), certPassword = "RmWebService";
            int port = 18443;
            bool refuse = false;
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    string value = i + 1 < args.Length ? args[i + 1] : null;
                    switch (args[i])
                    {
                        case "--address": address = value; i++; break;
                        case "--port": port = int.Parse(value); i++; break;
                        case "--data": data = value; i++; break;
                        case "--user": user = value; i++; break;
                        case "--password": password = value; i++; break;
                        case "--location": location = value; i++; break;
                        case "--cert": cert = value; i++; break;
                        case "--cert-password": certPassword = value; i++; break;
                        case "--refuse": refuse = true; break;
                        default: throw new ArgumentException(args[i]);
                    }
                }
            }
            catch (Exception)
            {
                Console.Error.WriteLine(USAGE);
                return 1;
            }

            using (var server = new RmWebServer(port, data, cert, certPassword)
            {
                Address = System.Net.IPAddress.Parse(address),
                UserName = user,
                Password = password,
                LocationId = location,
                Refuse = refuse,
            })
            {
                server.Start();
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length == 0)
                    {
                        continue;
                    }
                    try
                    {
                        switch (words[0].ToLowerInvariant())
                        {
                            case "quit":
                                return 0;
                            case "uploads":
                                foreach (var upload in server.Uploads)
                                {
                                    Console.WriteLine($"{upload.ReceivedAt:HH:mm:ss} {upload.Command} {upload.Body.Length} bytes {upload.FilePath}");
                                }
                                break;
                            case "close":
                                server.CloseGatewayAsync().Wait();
                                break;
                            default:
                                byte[] reply = server.SendCommandAsync(words[0].ToUpperInvariant(), words.Skip(1).ToList(), TimeSpan.FromSeconds(60)).Result;
                                Console.WriteLine(reply == null ? "no reply" : GatewayFrames.Describe(reply));
                                break;
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.GetBaseException().Message);
                    }
                }

                // No console: serve until the process is stopped.
                Thread.Sleep(Timeout.Infinite);
                return 0;
            }
        }
    }
}
