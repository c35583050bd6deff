// Part of the server replacement (stubs/StockmanServer): the loopback listener and its sessions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace StockmanServer
{
    /// <summary>
    /// The server: listens on 127.0.0.1, one Sesion (and one thread) per PDA connection.
    /// </summary>
    public class Servidor
    {
        private readonly int iPortIni;
        private TcpListener lsn;
        private Thread hAcc;
        private readonly List<Sesion> lSES = new List<Sesion>();
        private readonly ManualResetEvent evFIN = new ManualResetEvent(false);
        private int iSES = 0;
        private volatile bool bRUN = false;

        /// <summary>Guards every read and write of the data and print folders.</summary>
        internal readonly object Bloqueo = new object();

        public string DataDir { get; private set; }
        public string OutDir { get; private set; }
        /// <summary>The port actually bound (known after Start, also when 0 was asked).</summary>
        public int Port { get; private set; }

        public Servidor(int port, string dataDir, string outDir)
        {
            iPortIni = port;
            DataDir = Path.GetFullPath(dataDir);
            OutDir = Path.GetFullPath(outDir);
            Port = port;
        }

        public void Start()
        {
            Directory.CreateDirectory(OutDir);
            lsn = new TcpListener(IPAddress.Loopback, iPortIni);
            lsn.Start();
            Port = ((IPEndPoint)lsn.LocalEndpoint).Port;
            bRUN = true;
            evFIN.Reset();
            hAcc = new Thread(Aceptar);
            hAcc.IsBackground = true;
            hAcc.Name = "accept";
            hAcc.Start();
        }

        public void Stop()
        {
            if (!bRUN) return;
            bRUN = false;
            try { lsn.Stop(); } catch { }
            Sesion[] vSES;
            lock (lSES) vSES = lSES.ToArray();
            foreach (Sesion s in vSES) s.Cerrar();
            evFIN.Set();
        }

        public void WaitStopped()
        {
            evFIN.WaitOne();
        }

        private void Aceptar()
        {
            while (bRUN)
            {
                Socket sck;
                try
                {
                    sck = lsn.AcceptSocket();
                }
                catch
                {
                    break;
                }
                int n = Interlocked.Increment(ref iSES);
                Sesion s = new Sesion(this, sck, n);
                lock (lSES) lSES.Add(s);
                Log(n, "connected from " + sck.RemoteEndPoint);
                s.Iniciar();
            }
        }

        internal void Quitar(Sesion s)
        {
            lock (lSES) lSES.Remove(s);
        }

        internal void Log(int iSES, string sTXT)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " [" + iSES + "] " + sTXT);
        }
    }
}
