extern alias server;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using Stockman.Util;
using Stockman.ZSocket;
using Xunit;
using Servidor = server::StockmanServer.Servidor;

namespace StockmanMobile.Tests
{
    /// <summary>
    /// One PDA session through the client's own ZSocket.Cliente against the server replacement
    /// (stubs/StockmanServer), hosted in-process on a free loopback port over a copy of its data.
    /// </summary>
    public class ServerTests : IDisposable
    {
        private readonly string sTMP;
        private readonly Servidor srv;

        public ServerTests()
        {
            sTMP = Path.Combine(Path.GetTempPath(), "stockman-server-" + Guid.NewGuid().ToString("N"));
            Copiar(BuscarDatos(), Path.Combine(sTMP, "data"));
            srv = new Servidor(0, Path.Combine(sTMP, "data"), Path.Combine(sTMP, "out"));
            srv.Start();
        }

        public void Dispose()
        {
            srv.Stop();
            try { Directory.Delete(sTMP, true); } catch { }
        }

        [Fact]
        public void Session_LoginListsAndSendBack()
        {
            Pda bad = new Pda(srv.Port, "NOBODY");
            Assert.StartsWith("@CON<©CNX÷KAO©TXT÷", bad.Siguiente());
            bad.cli.Desconectar();

            Pda pda = new Pda(srv.Port, "");
            Assert.StartsWith("@CON<©CNX÷OKI©SES÷", pda.Siguiente());
            string sLIS = pda.Siguiente();
            Assert.StartsWith("@LIS>©IMP÷", sLIS);
            Assert.Contains("&ETIQUETAS1", sLIS);
            Assert.Contains("©USU÷ANA~", sLIS);

            Assert.Equal(new List<string> { "STM040@R01#Ruta Centro", "STM040@R02#Ruta Costa", "STM040@>" },
                         pda.Pedir("01 STM040", "STM040"));

            List<string> lLIN = pda.Pedir("01 STM300 500001", "STM300");
            Assert.Equal(5, lLIN.Count);
            Assert.Equal("STM300@<3", lLIN[3]);
            Assert.Equal("0", lLIN[0].Split('#')[8]);

            // Line 001 served in full (12 units, 2 boxes, lot L26345), the order closed.
            CFormat f = new CFormat();
            string sREG = f.StrToStr("500001", 6) + f.StrToStr("001", 3) + f.StrToStr("10001", 5) + f.StrToStr("L26345", 12) + f.StrToStr("N", 1)
                + f.FecToStr("20261212", 8) + f.FecToStr("20261213", 8) + f.StrToStr("", 5) + f.StrToStr("Leche entera 1L", 30)
                + f.IntToStr(2, 5, true) + f.IntToStr(2, 5, true) + f.DblToStr(12, 7, 2, true) + f.DblToStr(12, 7, 2, true)
                + f.DblToStr(0, 7, 3, true) + f.DblToStr(0, 7, 3, true)
                + f.DblToStr(0.85, 6, 3) + f.DblToStr(0, 5, 3) + f.DblToStr(0, 2, 2) + f.DblToStr(0, 2, 2)
                + f.StrToStr("N", 1) + f.StrToStr("N", 1) + f.StrToStr("FR", 3) + f.StrToStr("01", 3) + f.IntToStr(1, 5) + f.IntToStr(2, 5)
                + f.FecToStr("", 6) + f.FecToStr("261220", 6) + f.FecToStr("261225", 6)
                + f.StrToStr("", 5) + f.StrToStr("N", 1) + f.StrToStr("1", 1) + f.DblToStr(0, 5, 2, true) + f.StrToStr("", 6)
                + f.IntToStr(6, 5) + f.StrToStr("", 5) + f.IntToStr(0, 5) + f.IntToStr(0, 3)
                + f.StrToStr("V", 1) + f.StrToStr("N", 1) + f.StrToStr("", 5) + f.StrToStr("", 12) + f.StrToStr("N", 1) + "#";
            pda.cli.Enviar("@UNX>©TXT÷01 srecibe " + sREG.Replace(' ', '_'));
            Assert.Equal(new List<string> { "STM5002@>" }, pda.Pedir("01 STM5002 500001 1", "STM5002"));

            string[] v = pda.Pedir("01 STM300 500001", "STM300")[0].Split('#');
            Assert.Equal("STM300@500001", v[0]);
            Assert.Equal("001", v[1]);
            Assert.Equal("2", v[6]);
            Assert.Equal("1200", v[8]);
            Assert.Equal("L26345", v[12]);
            string[] p = pda.Pedir("01 STM081 500001", "STM081")[0].Split('#');
            Assert.Equal("R", p[11]);
            Assert.Equal("1", p[14]);
            pda.cli.Desconectar();
        }

        /// <summary>A PDA: the client's socket class and the texts it receives.</summary>
        private class Pda
        {
            public readonly Cliente cli = new Cliente(SCK_TIP.TCP);
            private readonly BlockingCollection<string> cola = new BlockingCollection<string>();

            public Pda(int iPort, string sUSU)
            {
                cli.OnCliMensaje += (c, m) => cola.Add(m.Texto);
                cli.OnCliConectado += (c, bOK) =>
                {
                    if (bOK) c.Enviar("@CON>©USU÷" + sUSU + "©CLA÷©ORD÷TEST©CNX÷ORDENADOR©PRG÷StockmanMobile©VER÷388");
                };
                cli.Conectar("127.0.0.1", iPort);
            }

            public string Siguiente()
            {
                string s;
                Assert.True(cola.TryTake(out s, 10000), "no answer from the server");
                return s;
            }

            /// <summary>Sends a command; the answer texts up to its end marker or a KO/OK.</summary>
            public List<string> Pedir(string sCMD, string sTAG)
            {
                cli.Enviar("@UNX>©TXT÷" + sCMD);
                List<string> l = new List<string>();
                while (true)
                {
                    string s = Siguiente();
                    Assert.StartsWith("@UNX>©TXT÷", s);
                    s = s.Substring("@UNX>©TXT÷".Length);
                    l.Add(s);
                    if (s == sTAG + "@>" || s.StartsWith("KO@") || s.StartsWith("OK@")) return l;
                }
            }
        }

        private static string BuscarDatos()
        {
            DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            for (; d != null; d = d.Parent)
            {
                string s = Path.Combine(d.FullName, "stubs", "StockmanServer", "data");
                if (Directory.Exists(s)) return s;
            }
            throw new DirectoryNotFoundException("stubs/StockmanServer/data");
        }

        private static void Copiar(string sORG, string sDES)
        {
            Directory.CreateDirectory(sDES);
            foreach (string f in Directory.GetFiles(sORG)) File.Copy(f, Path.Combine(sDES, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(sORG)) Copiar(d, Path.Combine(sDES, Path.GetFileName(d)));
        }
    }
}
