// Part of the server replacement (stubs/StockmanServer): one connected PDA, its messages and commands.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Stockman.ZSocket;

namespace StockmanServer
{
    /// <summary>
    /// One PDA connection: the client's framing class receives, a queue hands each message to
    /// this connection's own thread, which answers it.
    /// </summary>
    internal class Sesion
    {
        public const string VERSION = "330";

        private readonly Servidor srv;
        private readonly Datos dat;
        private readonly Socket sck;
        private readonly int iSES;
        private readonly Cliente cli;
        private readonly BlockingCollection<Mensaje> cola = new BlockingCollection<Mensaje>();
        private readonly List<string> lREC = new List<string>();   // srecibe records not yet applied
        private bool bDEN = false;                                   // logged in
        private string sUSU = "";

        public Sesion(Servidor srv, Socket sck, int iSES)
        {
            this.srv = srv;
            this.sck = sck;
            this.iSES = iSES;
            dat = new Datos(srv.DataDir, srv.OutDir);
            cli = new Cliente(sck);
            cli.OnCliMensaje += delegate (Cliente c, Mensaje m)
            {
                try { cola.Add(m); } catch (InvalidOperationException) { }
            };
            cli.OnCliConectado += delegate (Cliente c, bool bOK)
            {
                if (!bOK) cola.CompleteAdding();
            };
        }

        public void Iniciar()
        {
            Thread h = new Thread(Bucle);
            h.IsBackground = true;
            h.Name = "pda-" + iSES;
            h.Start();
            cli.Conectar(sck, iSES.ToString());
        }

        public void Cerrar()
        {
            cli.Desconectar();
        }

        private void Bucle()
        {
            foreach (Mensaje m in cola.GetConsumingEnumerable())
            {
                try
                {
                    Tratar(m);
                }
                catch (Exception e)
                {
                    Log("error: " + e.Message);
                }
            }
            Log("disconnected");
            srv.Quitar(this);
        }

        private void Log(string s) { srv.Log(iSES, s); }

        private void Enviar(string s) { cli.Enviar(s); }

        private void Unx(string s) { cli.Enviar("@UNX>©TXT÷" + s); }

        private void Tratar(Mensaje m)
        {
            string sTXT = m.Texto;
            string[] v = sTXT.Split('©');
            Dictionary<string, string> d = new Dictionary<string, string>();
            for (int i = 1; i < v.Length; i++)
            {
                int p = v[i].IndexOf('÷');
                if (p > 0) d[v[i].Substring(0, p)] = v[i].Substring(p + 1);
            }
            string sTAG = v[0];
            string s;

            if (sTAG == "@CON>")
            {
                Entrar(d.TryGetValue("USU", out s) ? s : "", d.TryGetValue("ORD", out s) ? s : "");
                return;
            }
            if (!bDEN)
            {
                Log("ignored before login: " + sTAG);
                return;
            }
            switch (sTAG)
            {
                case "@CNX>":
                    sUSU = d.TryGetValue("USU", out s) ? s : "";
                    Log("user is now '" + sUSU + "'");
                    break;
                case "@ETI>":
                    foreach (string f in dat.Etiquetas())
                        cli.Enviar("@ETI>©NOM÷" + Path.GetFileName(f), File.ReadAllBytes(f));
                    Log("sent " + dat.Etiquetas().Length + " label templates");
                    break;
                case "@EMP>":
                    {
                        List<string> l;
                        lock (srv.Bloqueo) l = dat.Lineas("empresas.txt");
                        foreach (string e in l) Unx("slista_empre@" + e);
                        Unx("slista_empre@>");
                        Log("sent " + l.Count + " companies");
                    }
                    break;
                case "@APA>":
                    // An update waiting in data/act/ for the program named is sent to it.
                    foreach (string f in dat.Ficheros("act"))
                        if ((d.TryGetValue("APP", out s) ? s : "").StartsWith(Path.GetFileName(f) + "#"))
                        {
                            cli.Enviar("@ACT>©NOM÷" + Path.GetFileName(f), File.ReadAllBytes(f));
                            Log("sent update " + Path.GetFileName(f));
                        }
                    break;
                case "@ENV<":
                case "@ACT<":
                    break;
                case "@DOC>":
                    {
                        int iCTD;
                        if (!int.TryParse(d.TryGetValue("CTD", out s) ? s : "1", out iCTD) || iCTD < 1) iCTD = 1;
                        string sIMP = d.TryGetValue("USU", out s) ? s : "";
                        string sNOM = d.TryGetValue("NOM", out s) ? s : "";
                        string sFIC = null;
                        if (m.Fichero != null)
                            lock (srv.Bloqueo) sFIC = dat.Imprimir(sIMP, sNOM, iCTD, m.Fichero);
                        Log(sFIC == null ? "document refused: '" + sIMP + "' '" + sNOM + "'" : "printed " + sFIC + " x" + iCTD);
                    }
                    break;
                case "@LOG>":
                    lock (srv.Bloqueo) dat.Anotar("LOG " + (d.TryGetValue("TXT", out s) ? s : ""));
                    Log("line left out logged");
                    break;
                case "@UNX>":
                    Comando(d.TryGetValue("TXT", out s) ? s : "");
                    break;
                default:
                    Log("unknown message: " + sTAG);
                    break;
            }
        }

        private void Entrar(string sUSU, string sORD)
        {
            List<string> lUSU, lIMP;
            lock (srv.Bloqueo)
            {
                lUSU = dat.Lineas("usuarios.txt");
                lIMP = dat.Lineas("impresoras.txt");
            }
            if (sUSU != "" && !lUSU.Contains(sUSU))
            {
                bDEN = false;
                Enviar("@CON<©CNX÷KAO©TXT÷Usuario " + sUSU + " desconocido");
                Log("login refused for '" + sUSU + "' (" + sORD + ")");
                return;
            }
            bDEN = true;
            this.sUSU = sUSU;
            Enviar("@CON<©CNX÷OKI©SES÷" + iSES + "©VER÷" + VERSION + "©TLN÷NO");
            Enviar("@LIS>©IMP÷" + string.Join("~", lIMP) + "©USU÷" + string.Join("~", lUSU));
            // Files waiting in data/env/ go to the device, numbered.
            int iNUM = 0;
            foreach (string f in dat.Ficheros("env"))
                cli.Enviar("@ENV>©NOM÷" + Path.GetFileName(f) + "©NUM÷" + (++iNUM), File.ReadAllBytes(f));
            Log("login '" + sUSU + "' (" + sORD + ")");
        }

        private void Comando(string sTXT)
        {
            string[] v = sTXT.Split(' ');
            if (v.Length < 2)
            {
                Unx("KO@Comando incompleto: " + sTXT);
                return;
            }
            string sEMP = v[0], sCMD = v[1];
            string[] vARG = new string[v.Length - 2];
            Array.Copy(v, 2, vARG, 0, vARG.Length);

            if (sCMD == "srecibe")
            {
                lREC.Add(vARG.Length > 0 ? vARG[0] : "");
                return;
            }
            List<string> r;
            lock (srv.Bloqueo) r = dat.Ejecutar(sEMP, sCMD, vARG, lREC, sUSU);
            foreach (string s in r) Unx(s);
            int n = r.Count;
            string sULT = n > 0 ? r[n - 1] : "no answer";
            Log(sEMP + " " + sCMD + " " + string.Join(" ", vARG) + " -> " + (sULT.EndsWith("@>") ? (n - 1) + " answer texts + end" : sULT));
        }
    }
}
