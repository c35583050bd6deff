// Part of the server replacement (stubs/StockmanServer): its data folder and the answers to commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Text;

namespace StockmanServer
{
    /// <summary>
    /// The data folder: plain text files, one '#'-separated record a line, as the client parses
    /// each answer (src/FMain.cs hands them on; entradas.txt carries the supplier code in front). Global files at the top,
    /// one folder per company. Every command is answered by filtering these files; the closing
    /// commands write them back.
    /// </summary>
    internal class Datos
    {
        public const string ARTICULOS = "articulos.txt";    // STM9002
        public const string EANS = "eans.txt";              // STM910
        public const string FORMATOS = "formatos.txt";      // STM930
        public const string STOCK = "stock.txt";            // STM920
        public const string LOTES = "lotes.txt";            // STM100
        public const string ARTPRO = "artprov.txt";         // STM120
        public const string PROVEEDORES = "proveedores.txt"; // STM200
        public const string SECCIONES = "secciones.txt";    // STM030
        public const string REPARTIDORES = "repartidores.txt"; // STM020
        public const string RUTAS = "rutas.txt";            // STM040
        public const string PEDIDOS = "pedidos.txt";        // STM080/081
        public const string LINEAS = "lineas.txt";          // STM300
        public const string CARGAS = "cargas.txt";          // STM050
        public const string CARLIN = "cargalineas.txt";     // STM310
        public const string ENTRADAS = "entradas.txt";      // PROCOD + STM210
        public const string ENTLIN = "entradalineas.txt";   // STM220

        private readonly string sDAT;
        private readonly string sOUT;

        public Datos(string sDAT, string sOUT)
        {
            this.sDAT = sDAT;
            this.sOUT = sOUT;
        }

        // ------------------------------------------------------------------ files

        public static List<string[]> Leer(string sFIC)
        {
            List<string[]> l = new List<string[]>();
            if (!File.Exists(sFIC)) return l;
            foreach (string s in File.ReadAllLines(sFIC, Encoding.UTF8))
            {
                if (s.Trim() != "") l.Add(s.Split('#'));
            }
            return l;
        }

        public static void Escribir(string sFIC, List<string[]> l)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string[] v in l) sb.Append(string.Join("#", v)).Append('\n');
            File.WriteAllText(sFIC, sb.ToString(), new UTF8Encoding(false));
        }

        private string F(string sEMP, string sFIC) { return Path.Combine(Path.Combine(sDAT, sEMP), sFIC); }
        private List<string[]> L(string sEMP, string sFIC) { return Leer(F(sEMP, sFIC)); }

        public bool Empresa(string sEMP)
        {
            return sEMP != "" && Directory.Exists(Path.Combine(sDAT, sEMP));
        }

        public List<string> Lineas(string sFIC)
        {
            List<string> l = new List<string>();
            foreach (string[] v in Leer(Path.Combine(sDAT, sFIC))) l.Add(string.Join("#", v));
            return l;
        }

        public string[] Etiquetas()
        {
            string d = Path.Combine(sDAT, "etiquetas");
            return Directory.Exists(d) ? Directory.GetFiles(d, "*.svg") : new string[0];
        }

        /// <summary>The files put in a folder of the data (act/: program updates, env/: files for the device).</summary>
        public string[] Ficheros(string sDIR)
        {
            string d = Path.Combine(sDAT, sDIR);
            return Directory.Exists(d) ? Directory.GetFiles(d) : new string[0];
        }

        public void Anotar(string sTXT)
        {
            Directory.CreateDirectory(sOUT);
            File.AppendAllText(Path.Combine(sOUT, "log.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + sTXT + "\n", new UTF8Encoding(false));
        }

        /// <summary>Stores a printed document for a printer: one file per copy.</summary>
        public string Imprimir(string sIMP, string sNOM, int iCTD, byte[] bt)
        {
            string d = Path.Combine(sOUT, sIMP);
            Directory.CreateDirectory(d);
            string sFIC = Path.Combine(d, sNOM);
            File.WriteAllBytes(sFIC, bt);
            for (int i = 2; i <= iCTD; i++)
                File.WriteAllBytes(Path.Combine(d, Path.GetFileNameWithoutExtension(sNOM) + "-" + i + Path.GetExtension(sNOM)), bt);
            return sFIC;
        }

        // ------------------------------------------------------------------ helpers

        private static bool Libre(string s) { return s == "" || s == "_"; }

        private static bool EnRango(string s, string sDES, string sHAS)
        {
            return (Libre(sDES) || string.CompareOrdinal(s, sDES) >= 0) && (Libre(sHAS) || string.CompareOrdinal(s, sHAS) <= 0);
        }

        private static bool Seccion(string sSEC, string s) { return Libre(sSEC) || sSEC == "all" || sSEC == s; }

        private static int Int(string s) { int i; return int.TryParse(s, out i) ? i : 0; }

        private static string[] Buscar(List<string[]> l, int iCAM, string s)
        {
            foreach (string[] v in l) if (v.Length > iCAM && v[iCAM] == s) return v;
            return null;
        }

        private static List<string> Todo(List<string[]> l)
        {
            List<string> r = new List<string>();
            foreach (string[] v in l) r.Add(string.Join("#", v));
            return r;
        }

        private static List<string> Filtrar(List<string[]> l, Predicate<string[]> p)
        {
            List<string> r = new List<string>();
            foreach (string[] v in l) if (p(v)) r.Add(string.Join("#", v));
            return r;
        }

        /// <summary>Answer texts of a list: records, optional count, end marker.</summary>
        private static List<string> Lista(string sCMD, List<string> lREG, bool bCNT)
        {
            List<string> r = new List<string>();
            foreach (string s in lREG) r.Add(sCMD + "@" + s);
            if (bCNT) r.Add(sCMD + "@<" + lREG.Count);
            r.Add(sCMD + "@>");
            return r;
        }

        private static List<string> KO(string s) { return new List<string> { "KO@" + s }; }

        private static string A(string[] v, int i) { return i < v.Length ? v[i] : ""; }

        // ------------------------------------------------------------------ commands

        /// <summary>
        /// Answers one "@UNX>" command (its texts, without the "@UNX>©TXT÷" head). vARG are the
        /// arguments after the command; lREC the session's pending srecibe records.
        /// </summary>
        public List<string> Ejecutar(string sEMP, string sCMD, string[] vARG, List<string> lREC, string sUSU)
        {
            if (!Empresa(sEMP)) return KO("Empresa " + sEMP + " desconocida");
            string a0 = vARG.Length > 0 ? vARG[0] : "";
            string a1 = vARG.Length > 1 ? vARG[1] : "";
            string a2 = vARG.Length > 2 ? vARG[2] : "";
            string a3 = vARG.Length > 3 ? vARG[3] : "";
            switch (sCMD)
            {
                case "STM020": return Lista(sCMD, Todo(L(sEMP, REPARTIDORES)), false);
                case "STM0212": return UltimoOrden(sEMP, a0, a1, a2);
                case "STM030": return Lista(sCMD, Todo(L(sEMP, SECCIONES)), false);
                case "STM040": return Lista(sCMD, Todo(L(sEMP, RUTAS)), false);
                case "STM050": return Lista(sCMD, Todo(L(sEMP, CARGAS)), false);
                case "STM060": return RutasPedidos(sEMP, a0, a1, a2, a3);
                case "STM080":
                    return Lista(sCMD, Filtrar(L(sEMP, PEDIDOS), v => EnRango(A(v, 10), a0, a1) && (Libre(a2) || v[0] == a2)), false);
                case "STM081": return Lista(sCMD, Filtrar(L(sEMP, PEDIDOS), v => A(v, 8) == a0), false);
                case "STM100": return Lista(sCMD, Filtrar(L(sEMP, LOTES), v => v[0] == a0), false);
                case "STM120": return Lista(sCMD, Filtrar(L(sEMP, ARTPRO), v => v[0] == a0), false);
                case "STM200": return Proveedores(sEMP);
                case "STM210":
                    {
                        List<string> r = new List<string>();
                        foreach (string[] v in L(sEMP, ENTRADAS))
                            if (v[0] == a0 && A(v, 4) != "R") r.Add(string.Join("#", v, 1, v.Length - 1));
                        return Lista(sCMD, r, false);
                    }
                case "STM220": return Lista(sCMD, Filtrar(L(sEMP, ENTLIN), v => v[0] == a0), false);
                case "STM300": return Lista(sCMD, Filtrar(L(sEMP, LINEAS), v => v[0] == a0), true);
                case "STM310": return Lista(sCMD, Filtrar(L(sEMP, CARLIN), v => v[0] == a0), true);
                case "STM9002": return Lista(sCMD, Todo(L(sEMP, ARTICULOS)), false);
                case "STM910": return Lista(sCMD, Todo(L(sEMP, EANS)), false);
                case "STM920": return Lista(sCMD, Todo(L(sEMP, STOCK)), false);
                case "STM930": return Lista(sCMD, Todo(L(sEMP, FORMATOS)), false);
                case "HLPEAN2": return Lista(sCMD, Pistola(sEMP, a0), false);
                case "pedr630.sh": return Reparto(sEMP, vARG, sUSU);
                case "STM000":
                    Anotar("STM000 " + sEMP + " " + sUSU + " " + string.Join(" ", vARG));
                    return new List<string>();
                case "STM5002": return CerrarSalida(sEMP, sCMD, PEDIDOS, LINEAS, a0, a1, lREC);
                case "STM5102": return CerrarSalida(sEMP, sCMD, CARGAS, CARLIN, a0, a1, lREC);
                case "STM5301": return CerrarEntrada(sEMP, a0, lREC);
                case "STM610": return CerrarStock(sEMP, lREC);
                case "STM5503": return NuevoCodigo(sEMP, a0, a1, a2, a3);
                case "STM5602": return Ubicacion(sEMP, a0, a1, a2);
            }
            return KO("Comando desconocido: " + sCMD);
        }

        private List<string> UltimoOrden(string sEMP, string sFEC, string sREP, string sSEC)
        {
            int iMAX = 0;
            foreach (string[] v in L(sEMP, PEDIDOS))
                if (A(v, 12) == sREP && A(v, 10) == sFEC && Seccion(sSEC, A(v, 21))) iMAX = Math.Max(iMAX, Int(A(v, 14)));
            return Lista("STM0212", new List<string> { sREP + "#" + iMAX }, false);
        }

        private List<string> RutasPedidos(string sEMP, string sRD, string sRH, string sFD, string sFH)
        {
            List<string[]> lPED = L(sEMP, PEDIDOS);
            List<string> r = new List<string>();
            foreach (string[] rut in L(sEMP, RUTAS))
            {
                if (!EnRango(rut[0], sRD, sRH)) continue;
                int iTOT = 0, iPEN = 0;
                foreach (string[] v in lPED)
                {
                    if (v[0] != rut[0] || !EnRango(A(v, 10), sFD, sFH)) continue;
                    iTOT++;
                    if (A(v, 11) != "R") iPEN++;
                }
                if (iTOT > 0) r.Add(rut[0] + "#" + A(rut, 1) + "#" + iTOT + "#" + iPEN);
            }
            return Lista("STM060", r, false);
        }

        private List<string> Proveedores(string sEMP)
        {
            List<string[]> lENT = L(sEMP, ENTRADAS);
            return Lista("STM200", Filtrar(L(sEMP, PROVEEDORES), p =>
            {
                foreach (string[] e in lENT) if (e[0] == p[0] && A(e, 4) != "R") return true;
                return false;
            }), false);
        }

        // ------------------------------------------------------------------ HLPEAN2

        /// <summary>
        /// Resolves a scanned code: an exact barcode, a GS1-128 text (with or without brackets)
        /// through its (01)/(02) item, or a weight code by its first GS1 digits. The answer is the
        /// 33-field record CPistola.Asignar reads; nothing when the code is unknown.
        /// </summary>
        private List<string> Pistola(string sEMP, string sCOD)
        {
            List<string> r = new List<string>();
            List<string[]> lEAN = L(sEMP, EANS);
            string[] ean = Buscar(lEAN, 1, sCOD);
            string sKIL = null, sUNI = null, sLOT = "", sFAB = "000000", sMAX = "000000", sCAD = "000000";
            bool b128 = false, bPAL = false;

            if (ean == null)
            {
                Dictionary<string, string> ai = Gs1(sCOD);
                if (ai != null && (ai.ContainsKey("01") || ai.ContainsKey("02")))
                {
                    bPAL = ai.ContainsKey("02");
                    string sGTIN = (bPAL ? ai["02"] : ai["01"]).TrimStart('0');
                    foreach (string[] v in lEAN) if (v[1].TrimStart('0') == sGTIN) { ean = v; break; }
                    b128 = true;
                    string s;
                    if (ai.TryGetValue("10", out s)) sLOT = s;
                    if (ai.TryGetValue("11", out s) || ai.TryGetValue("13", out s)) sFAB = s;
                    if (ai.TryGetValue("15", out s)) sMAX = s;
                    if (ai.TryGetValue("17", out s)) sCAD = s;
                    if (ai.TryGetValue(bPAL ? "37" : "30", out s)) sUNI = (Int(s) * 100).ToString();
                    foreach (KeyValuePair<string, string> kv in ai)
                        if (kv.Key.Length == 4 && kv.Key.StartsWith("310"))
                            sKIL = ((long)Math.Round(long.Parse(kv.Value) * 1000 / Math.Pow(10, kv.Key[3] - '0'))).ToString();
                }
            }
            if (ean == null)
            {
                foreach (string[] v in lEAN)
                {
                    int iGS1 = Int(A(v, 5)), iGS2 = Int(A(v, 6));
                    if (iGS1 > 0 && v[1].Length == iGS1 && sCOD.Length > iGS1 + 1 && sCOD.StartsWith(v[1]))
                    {
                        long lPES;
                        if (!long.TryParse(sCOD.Substring(iGS1, sCOD.Length - iGS1 - 1), out lPES)) continue;
                        ean = v;
                        sKIL = ((long)Math.Round(lPES * 1000 / Math.Pow(10, iGS2))).ToString();
                        break;
                    }
                }
            }
            if (ean == null) return r;
            string[] art = Buscar(L(sEMP, ARTICULOS), 0, ean[0]);
            if (art == null) return r;
            string[] p = new string[33];
            p[0] = ean[1];
            p[1] = A(ean, 2);
            p[2] = sUNI ?? (bPAL ? "100" : A(ean, 3));
            p[3] = sKIL ?? A(ean, 4);
            p[4] = sLOT; p[5] = sFAB; p[6] = sMAX; p[7] = sCAD;
            p[8] = A(ean, 8) == "" ? "N" : A(ean, 8);
            p[9] = A(ean, 9) == "" ? "N" : A(ean, 9);
            p[10] = A(ean, 10) == "" ? "N" : A(ean, 10);
            p[11] = A(ean, 11) == "" ? "N" : A(ean, 11);
            p[12] = art[0]; p[13] = A(art, 1); p[14] = A(art, 2); p[15] = A(art, 3);
            p[16] = A(art, 4); p[17] = A(art, 5); p[18] = A(art, 6); p[19] = A(art, 7);
            p[20] = A(art, 9); p[21] = A(art, 15); p[22] = A(art, 10); p[23] = A(art, 11);
            p[24] = A(art, 12); p[25] = A(art, 13); p[26] = A(art, 14); p[27] = A(art, 16);
            p[28] = A(art, 19); p[29] = A(art, 17); p[30] = A(art, 18);
            p[31] = b128 ? "S" : "N";
            p[32] = bPAL ? "S" : "N";
            r.Add(string.Join("#", p));
            return r;
        }

        /// <summary>GS1 application identifiers of a code, or null when it is not one.</summary>
        private static Dictionary<string, string> Gs1(string s)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            if (s.StartsWith("("))
            {
                s = s.Replace("]", "");
                int i = 0;
                while (i < s.Length && s[i] == '(')
                {
                    int j = s.IndexOf(')', i);
                    if (j < 0) return null;
                    int k = s.IndexOf('(', j);
                    if (k < 0) k = s.Length;
                    d[s.Substring(i + 1, j - i - 1)] = s.Substring(j + 1, k - j - 1);
                    i = k;
                }
                return d;
            }
            if (s.Length < 16) return null;
            char[] vFIN = { '\x1D', ']' };
            int p = 0;
            while (p < s.Length)
            {
                if (s[p] == '\x1D' || s[p] == ']') { p++; continue; }
                if (p + 2 > s.Length) return null;
                string ai = s.Substring(p, 2);
                int iLON;
                switch (ai)
                {
                    case "00": iLON = 18; break;
                    case "01": case "02": iLON = 14; break;
                    case "11": case "13": case "15": case "17": iLON = 6; break;
                    case "10": case "30": case "37": iLON = 0; break;
                    case "31":
                        if (p + 4 > s.Length) return null;
                        ai = s.Substring(p, 4); iLON = 6; break;
                    default: return null;
                }
                int iINI = p + ai.Length;
                if (iLON > 0)
                {
                    if (iINI + iLON > s.Length) return null;
                    d[ai] = s.Substring(iINI, iLON);
                    p = iINI + iLON;
                }
                else
                {
                    int e = s.IndexOfAny(vFIN, iINI);
                    if (e < 0) e = s.Length;
                    d[ai] = s.Substring(iINI, e - iINI);
                    p = e;
                }
            }
            return d;
        }

        // ------------------------------------------------------------------ pedr630.sh

        /// <summary>One delivery label per order of the rep, service date and sequence range.</summary>
        private List<string> Reparto(string sEMP, string[] v, string sUSU)
        {
            if (v.Length < 6) return KO("pedr630.sh: faltan argumentos");
            string sREP = v[0], sFEC = v[1], sSEC = v[4], sBUZ = v[5];
            int iDES = Int(v[2]), iHAS = Int(v[3]);
            string sPLA = Path.Combine(Path.Combine(sDAT, "etiquetas"), "reparto.svg");
            if (!File.Exists(sPLA)) return KO("Falta la plantilla reparto.svg");
            string sETI = File.ReadAllText(sPLA, Encoding.UTF8);
            string[] emp = null;
            foreach (string[] e in Leer(Path.Combine(sDAT, "empresas.txt"))) if (e[0] == sEMP) emp = e;
            string sFECDMA = sFEC.Length == 8 ? sFEC.Substring(6, 2) + "/" + sFEC.Substring(4, 2) + "/" + sFEC.Substring(0, 4) : sFEC;

            int n = 0;
            foreach (string[] p in L(sEMP, PEDIDOS))
            {
                int iORD = Int(A(p, 14));
                if (A(p, 12) != sREP || A(p, 10) != sFEC || iORD < iDES || iORD > iHAS || !Seccion(sSEC, A(p, 21))) continue;
                string s = sETI;
                s = s.Replace("#%ENOM", X(emp == null ? sEMP : A(emp, 1)));
                s = s.Replace("#%OR", X(A(p, 14)));
                s = s.Replace("#%BT", X(A(p, 15)));
                s = s.Replace("#%CLI", X(A(p, 3)));
                s = s.Replace("#%COD", X(A(p, 2)));
                s = s.Replace("#%DIR", X(A(p, 5)));
                s = s.Replace("#%POB", X(A(p, 6)));
                s = s.Replace("#%PRO", X(A(p, 7)));
                s = s.Replace("#%USER", X(sUSU));
                s = s.Replace("#%DATE", X(sFECDMA));
                s = s.Replace("#%REP", X(A(p, 12)));
                s = s.Replace("#%NREP", X(A(p, 13)));
                s = s.Replace("#%NPED", X(A(p, 8)));
                Imprimir(sBUZ, sEMP + "-" + A(p, 8) + ".svg", 1, new UTF8Encoding(false).GetBytes(s));
                n++;
            }
            if (n == 0) return KO("No hay pedidos del repartidor " + sREP + " en " + sFEC + " del " + iDES + " al " + iHAS);
            Anotar("pedr630.sh " + sEMP + " " + string.Join(" ", v) + ": " + n + " etiquetas");
            return new List<string> { "pedr630.sh@BUZON=" + sBUZ, "pedr630.sh@>" };
        }

        private static string X(string s) { return SecurityElement.Escape(s) ?? ""; }

        // ------------------------------------------------------------------ sending back

        /// <summary>Pending records cut with a layout; null when one is malformed.</summary>
        private static List<string[]> Cortar(List<string> lREC, int[] vLON)
        {
            List<string[]> l = new List<string[]>();
            foreach (string s in lREC)
            {
                string[] v = Registro.Cortar(s, vLON);
                if (v == null) return null;
                l.Add(v);
            }
            return l;
        }

        /// <summary>
        /// Rewrites the lines of document sNUM from the records: the first line with a line
        /// number that was sent is replaced by that number's records (one line each, as the client
        /// splits lines by lot), later lines with that number are dropped, lines not sent stay,
        /// and records with an unknown line number (999) are added at the end.
        /// </summary>
        private static List<string[]> Fundir(List<string[]> lLIN, string sNUM, List<string[]> lREG, Func<string[], string[], string[]> fLIN)
        {
            List<string[]> r = new List<string[]>();
            HashSet<string> hHEC = new HashSet<string>();
            HashSet<string> hEXI = new HashSet<string>();
            foreach (string[] v in lLIN)
            {
                if (v[0] != sNUM) { r.Add(v); continue; }
                string sLIN = A(v, 1);
                hEXI.Add(sLIN);
                bool bENV = false;
                foreach (string[] g in lREG) if (g[1] == sLIN) bENV = true;
                if (!bENV) { r.Add(v); continue; }
                if (hHEC.Contains(sLIN)) continue;
                hHEC.Add(sLIN);
                foreach (string[] g in lREG) if (g[1] == sLIN) r.Add(fLIN(g, v));
            }
            foreach (string[] g in lREG) if (!hEXI.Contains(g[1])) r.Add(fLIN(g, null));
            return r;
        }

        private static string UK(List<string[]> lART, string sART)
        {
            string[] a = Buscar(lART, 0, sART);
            return a == null ? "U" : A(a, 2);
        }

        /// <summary>STM5002 (orders) and STM5102 (loading sheets): OUT_SalART/OUT_CarART records.</summary>
        private List<string> CerrarSalida(string sEMP, string sCMD, string sCAB, string sLIN, string sNUM, string sCNT, List<string> lREC)
        {
            List<string[]> lREG = Cortar(lREC, Registro.SAL);
            lREC.Clear();
            if (lREG == null) return KO(sCMD + ": registro erroneo");
            int iCNT = Int(sCNT);
            foreach (string[] g in lREG)
                if (g[0] != sNUM) return KO(sCMD + ": registro de " + g[0] + " enviado con " + sNUM);
            if (lREG.Count != iCNT) return KO(sCMD + ": lineas recibidas " + lREG.Count + ", esperadas " + iCNT);

            bool bPED = sCMD == "STM5002";
            List<string[]> lDOC = L(sEMP, sCAB);
            string[] cab = Buscar(lDOC, bPED ? 8 : 0, sNUM);
            if (cab == null) return KO((bPED ? "Pedido " : "Carga ") + sNUM + " no existe");
            if (lREG.Count == 0) return new List<string> { sCMD + "@>" };

            List<string[]> lART = L(sEMP, ARTICULOS);
            Func<string[], string[], string[]> fLIN = (g, old) =>
            {
                string[] v = new string[34];
                for (int i = 0; i < 34; i++) v[i] = old != null && i < old.Length ? old[i] : "";
                v[0] = sNUM; v[1] = g[1]; v[2] = g[2];
                if (g[8] != "" || old == null) v[3] = g[8];
                if (old == null) v[4] = UK(lART, g[2]);
                v[5] = Registro.Num(g[9]); v[6] = Registro.Num(g[10]);
                v[7] = Registro.Num(g[11]); v[8] = Registro.Num(g[12]);
                v[9] = Registro.Mil_a_Cien(g[13]); v[10] = Registro.Mil_a_Cien(g[14]);
                v[11] = g[19]; v[12] = g[3]; v[13] = g[4]; v[14] = g[5]; v[15] = g[7];
                v[16] = Registro.Num(g[15]); v[17] = Registro.Num(g[16]);
                v[18] = Registro.Num(g[17]); v[19] = Registro.Num(g[18]);
                v[20] = g[20]; v[21] = g[21]; v[22] = g[30]; v[23] = Registro.Num(g[31]);
                v[24] = g[32]; v[25] = Registro.Num(g[33]); v[26] = g[34];
                v[27] = Registro.Num(g[35]); v[28] = Registro.Num(g[36]);
                v[30] = g[38]; v[31] = g[39]; v[32] = g[40]; v[33] = g[41];
                return v;
            };
            Escribir(F(sEMP, sLIN), Fundir(L(sEMP, sLIN), sNUM, lREG, fLIN));

            string[] c = lREG[0];
            string sEST = c[37] == "V" ? "R" : "A";
            if (bPED)
            {
                string[] rep = Buscar(L(sEMP, REPARTIDORES), 0, c[22]);
                cab[10] = c[6]; cab[11] = sEST; cab[12] = c[22];
                if (rep != null) cab[13] = A(rep, 1);
                cab[14] = Registro.Num(c[23]); cab[15] = Registro.Num(c[24]);
                if (c[29] == "S") cab[16] = "";
            }
            else
            {
                cab[2] = c[6]; cab[3] = c[22]; cab[4] = sEST;
            }
            Escribir(F(sEMP, sCAB), lDOC);
            return new List<string> { sCMD + "@>" };
        }

        /// <summary>STM5301: OUT_EntART records of an incoming order.</summary>
        private List<string> CerrarEntrada(string sEMP, string sNUM, List<string> lREC)
        {
            List<string[]> lREG = Cortar(lREC, Registro.ENT);
            lREC.Clear();
            if (lREG == null) return KO("STM5301: registro erroneo");
            foreach (string[] g in lREG)
                if (g[0] != sNUM) return KO("STM5301: registro de " + g[0] + " enviado con " + sNUM);
            List<string[]> lDOC = L(sEMP, ENTRADAS);
            string[] cab = Buscar(lDOC, 1, sNUM);
            if (cab == null) return KO("Pedido de proveedor " + sNUM + " no existe");
            if (lREG.Count == 0) return new List<string> { "STM5301@>" };

            List<string[]> lART = L(sEMP, ARTICULOS);
            Func<string[], string[], string[]> fLIN = (g, old) =>
            {
                string[] v = new string[21];
                for (int i = 0; i < 21; i++) v[i] = old != null && i < old.Length ? old[i] : "";
                v[0] = sNUM; v[1] = g[1]; v[2] = g[2];
                if (g[8] != "" || old == null) v[3] = g[8];
                v[4] = Registro.Num(g[9]); v[5] = Registro.Num(g[10]);
                v[6] = Registro.Num(g[11]); v[7] = Registro.Num(g[12]);
                v[8] = Registro.Mil_a_Cien(g[13]); v[9] = Registro.Mil_a_Cien(g[14]);
                v[10] = g[3];
                v[11] = Registro.Num(g[15]); v[12] = Registro.Num(g[16]);
                v[13] = Registro.Num(g[17]); v[14] = Registro.Num(g[18]);
                if (old == null) { v[15] = UK(lART, g[2]); v[16] = "N"; }
                v[17] = g[6]; v[18] = g[7]; v[19] = g[19]; v[20] = g[21];
                return v;
            };
            Escribir(F(sEMP, ENTLIN), Fundir(L(sEMP, ENTLIN), sNUM, lREG, fLIN));

            string[] c = lREG[0];
            cab[3] = c[6];
            cab[4] = c[4] == "N" ? "R" : "A";
            cab[5] = Registro.Num(c[24]);
            cab[7] = Registro.Num(c[28]);
            cab[8] = Registro.Num(c[29]);
            cab[9] = c[4];
            Escribir(F(sEMP, ENTRADAS), lDOC);
            return new List<string> { "STM5301@>" };
        }

        /// <summary>STM610: the counted units and kilos become each counted article's stock.</summary>
        private List<string> CerrarStock(string sEMP, List<string> lREC)
        {
            List<string[]> lREG = Cortar(lREC, Registro.STK);
            lREC.Clear();
            if (lREG == null) return KO("STM610: registro erroneo");
            Dictionary<string, long[]> dCNT = new Dictionary<string, long[]>();
            List<string> lORD = new List<string>();
            foreach (string[] g in lREG)
            {
                if (!dCNT.ContainsKey(g[3])) { dCNT[g[3]] = new long[2]; lORD.Add(g[3]); }
                dCNT[g[3]][0] += long.Parse(Registro.Num(g[11]));
                dCNT[g[3]][1] += long.Parse(Registro.Num(g[12]));
            }
            List<string[]> lSTK = L(sEMP, STOCK);
            foreach (string sART in lORD)
            {
                string[] v = Buscar(lSTK, 0, sART);
                if (v == null) { v = new string[5]; v[0] = sART; lSTK.Add(v); }
                v[1] = dCNT[sART][0].ToString();
                v[2] = Registro.Mil_a_Cien(dCNT[sART][1].ToString());
                v[3] = "0";
                v[4] = "0";
            }
            Escribir(F(sEMP, STOCK), lSTK);
            return new List<string> { "STM610@>" };
        }

        /// <summary>STM5503 {type} {article} {code} {units} {supplier}: as TBEan.Insertar.</summary>
        private List<string> NuevoCodigo(string sEMP, string sTIP, string sART, string sCOD, string sUNI)
        {
            if (Buscar(L(sEMP, ARTICULOS), 0, sART) == null) return KO("Articulo " + sART + " no existe");
            string sBUL = "0", sU = "0", sG1 = "0", sG2 = "0";
            switch (sTIP)
            {
                case "C": sBUL = "1"; sU = (Int(sUNI) * 100).ToString(); break;
                case "P": break;
                case "732": sG1 = "7"; sG2 = "2"; break;
                case "723": sG1 = "7"; sG2 = "3"; break;
                case "822": sG1 = "8"; sG2 = "2"; break;
                default: return KO("Tipo de codigo desconocido: " + sTIP);
            }
            if (sG1 != "0")
            {
                if (sCOD.Length <= Int(sG1)) return KO("Codigo de peso corto: " + sCOD);
                sCOD = sCOD.Substring(0, Int(sG1));
            }
            if (sCOD == "") return KO("Falta el codigo");
            List<string[]> lEAN = L(sEMP, EANS);
            if (Buscar(lEAN, 1, sCOD) != null) return KO("El codigo " + sCOD + " ya existe");
            lEAN.Add(new string[] { sART, sCOD, sBUL, sU, "0", sG1, sG2, "0" });
            Escribir(F(sEMP, EANS), lEAN);
            return new List<string> { "STM5503@>" };
        }

        /// <summary>STM5602 {article} {location} {type}: F first slot, I second slot.</summary>
        private List<string> Ubicacion(string sEMP, string sART, string sUBI, string sTIP)
        {
            if (sTIP != "F" && sTIP != "I") return KO("Tipo de ubicacion desconocido: " + sTIP);
            List<string[]> lART = L(sEMP, ARTICULOS);
            string[] v = Buscar(lART, 0, sART);
            if (v == null || v.Length < 20) return KO("Articulo " + sART + " no existe");
            v[sTIP == "F" ? 17 : 18] = sUBI;
            Escribir(F(sEMP, ARTICULOS), lART);
            return new List<string> { "STM5602@>" };
        }
    }
}
