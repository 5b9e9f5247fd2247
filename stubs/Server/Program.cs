// Stand-in for the app's backend server (see README): the command line that starts it.
// Usage: FENVALIX.Server <port> [dataFolder]   (binds http://127.0.0.1:<port>/, stops on Enter or Ctrl+C)
using System;
using System.Globalization;
using System.Threading;

namespace FENVALIX.Server
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out int port))
            {
                Console.Error.WriteLine("usage: FENVALIX.Server <port> [dataFolder]");
                return 2;
            }
            using (BackendServer server = BackendServer.Start(port, args.Length > 1 ? args[1] : null))
            {
                Console.WriteLine("backend stand-in listening on " + server.BaseUrl + " (codes: " + server.BaseUrl + "/_outbox)");
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                new Thread(() => { if (Console.In.ReadLine() != null) stop.Set(); }) { IsBackground = true }.Start();
                stop.WaitOne();
            }
            return 0;
        }
    }
}
