// Stand-in for the PDA's real server (the host program the scanner talks to over TCP, which
// is not available here). It answers what the client's own code asks and reads (src/Global.cs
// writes the requests and records, src/FMain.cs reads the answers) through the client's framing
// (src/ZSocket), from plain text files in its data folder, and writes what is printed to its
// print folder. Not for production: loopback only, no security.
//
// Usage: mono StockmanServer.exe [port] [datadir] [outdir]
//   port     7600 by default (0 picks a free one)
//   datadir  the "data" folder beside the exe by default
//   outdir   the "out" folder beside the exe by default
using System;
using System.IO;
using System.Threading;

namespace StockmanServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string sBase = AppDomain.CurrentDomain.BaseDirectory;
            int iPort = args.Length > 0 ? int.Parse(args[0]) : 7600;
            string sData = args.Length > 1 ? args[1] : Path.Combine(sBase, "data");
            string sOut = args.Length > 2 ? args[2] : Path.Combine(sBase, "out");

            Servidor srv = new Servidor(iPort, sData, sOut);
            srv.Start();
            Console.WriteLine("Listening on 127.0.0.1:" + srv.Port + "  data=" + srv.DataDir + "  out=" + srv.OutDir);
            Console.WriteLine("Ctrl+C stops.");
            Console.CancelKeyPress += delegate (object s, ConsoleCancelEventArgs e)
            {
                e.Cancel = true;
                srv.Stop();
            };
            srv.WaitStopped();
            Console.WriteLine("Stopped.");
            return 0;
        }
    }
}
