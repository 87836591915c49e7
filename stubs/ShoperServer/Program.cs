// Stand-in for the shop's REST server, started from the command line:
//   dotnet run --project stubs/ShoperServer -- [--url URL] [--client-id ID] [--client-secret SECRET] [--limit N]
using System;
using System.Threading;

namespace ShoperServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string url = "http://127.0.0.1:5080/", clientId = "example", clientSecret = "secret";
            int limit = 10;

            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--url": url = args[i + 1]; break;
                    case "--client-id": clientId = args[i + 1]; break;
                    case "--client-secret": clientSecret = args[i + 1]; break;
                    case "--limit": limit = int.Parse(args[i + 1]); break;
                    default: throw new ArgumentException("Unknown option " + args[i]);
                }
            }

            using (var server = new ShopServer(url, clientId, clientSecret, limit))
            {
                var stop = new ManualResetEventSlim();
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                server.Start();
                Console.WriteLine($"Stand-in shop listening on {url} (Ctrl+C stops it)");
                stop.Wait();
            }
        }
    }
}
