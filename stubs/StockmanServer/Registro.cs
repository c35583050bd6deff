// Part of the server replacement (stubs/StockmanServer): the fixed-width records the client sends back.
using System;

namespace StockmanServer
{
    /// <summary>
    /// The fixed-width "srecibe" records the client writes in src/Global.cs (csFOR helpers of
    /// src/Util/CFormat.cs: StrToStr n, IntToStr n, DblToStr ent+dec, FecToStr n). Spaces travel
    /// as '_' and the record ends in '#'.
    /// </summary>
    internal static class Registro
    {
        // OUT_SalART and OUT_CarART (same layout; the sheet number sits in the order slot).
        public static readonly int[] SAL = {
            6, 3, 5, 12, 1,        // 0 PEDNUM, 1 PEDLIN, 2 ARTCOD, 3 LOTE, 4 CLASE
            8, 8, 5, 30,           // 5 FECPED, 6 FECSER, 7 PROMO, 8 ARTNOM
            5, 5, 9, 9, 10, 10,    // 9 BULPED, 10 BULSER, 11 UNIPED x100, 12 UNISER x100, 13 KILPED x1000, 14 KILSER x1000
            9, 8, 4, 4,            // 15 PEDPRE x1000, 16 PEDBON x1000, 17 DTO1 x100, 18 DTO2 x100
            1, 1, 3, 3, 5, 5,      // 19 DEPOSN, 20 PEDCOMP, 21 SECCION, 22 REPCOD, 23 PEDORD, 24 PEDBUL
            6, 6, 6,               // 25 LOTFAB, 26 LOTMAX, 27 LOTCAD
            5, 1, 1, 7, 6,         // 28 RUTRES, 29 BOROBS, 30 PROTIP, 31 PROCTD x100, 32 CLASIF
            5, 5, 5, 3,            // 33 ARTUCJ, 34 REFCOD, 35 REFUCJ, 36 REFLIN
            1, 1, 5, 12, 1 };      // 37 PEDCER/CARCER, 38 AUTOSN, 39 PEDPROM, 40 LOTPUN, 41 LOTOBL

        // OUT_EntART.
        public static readonly int[] ENT = {
            6, 3, 5, 12, 1,        // 0 PEDNUM, 1 PEDLIN, 2 ARTCOD, 3 LOTE, 4 RESSN
            8, 8, 5, 30,           // 5 FECPED, 6 FECSER, 7 PROMO, 8 ARTNOM
            5, 5, 9, 9, 10, 10,    // 9 BULPED, 10 BULSER, 11 UNIPED x100, 12 UNISER x100, 13 KILPED x1000, 14 KILSER x1000
            9, 8, 4, 4,            // 15 PEDPRE, 16 PEDBON, 17 DTO1, 18 DTO2
            1, 1, 3, 3, 5, 5,      // 19 DEPOSN, 20 PEDCOMP, 21 SECCION, 22 REPCOD, 23 PEDORD, 24 PEDBUL
            6, 6, 6,               // 25 LOTFAB, 26 LOTMAX, 27 LOTCAD
            5, 9 };                // 28 ALBNUM, 29 PORIMP x100

        // OUT_AlmSTK; the first field (location) is 15 wide.
        public static readonly int[] STK = {
            15, 1, 1, 5, 20, 12, 3, // 0 UBICACION, 1 TIPO, 2 -, 3 ARTCOD, 4 EANCOD, 5 LOTE, 6 -
            6, 6, 6,               // 7 LOTCAD, 8 LOTFAB, 9 LOTMAX
            5, 6, 11, 15 };        // 10 BULSER, 11 UNISER (units), 12 KILSER x1000, 13 USUCOD

        /// <summary>
        /// Cuts a record into trimmed fields ('_' back to ' ') by position, as the host reads it;
        /// null when it is too short.
        /// </summary>
        public static string[] Cortar(string sREG, int[] vLON)
        {
            if (sREG.EndsWith("#")) sREG = sREG.Substring(0, sREG.Length - 1);
            int[] v = vLON;
            int iTOT = 0;
            foreach (int x in v) iTOT += x;
            if (sREG.Length < iTOT) return null;
            string[] vCAM = new string[v.Length];
            int iPOS = 0;
            for (int i = 0; i < v.Length; i++)
            {
                vCAM[i] = sREG.Substring(iPOS, v[i]).Replace('_', ' ').Trim();
                iPOS += v[i];
            }
            return vCAM;
        }

        /// <summary>A signed, zero-padded number ("+00001200") as plain text ("1200").</summary>
        public static string Num(string s)
        {
            long l;
            return long.TryParse(s, out l) ? l.ToString() : "0";
        }

        /// <summary>Thousandths as hundredths, as the data files keep kilos.</summary>
        public static string Mil_a_Cien(string s)
        {
            long l;
            if (!long.TryParse(s, out l)) return "0";
            return ((long)Math.Round(l / 10.0, MidpointRounding.AwayFromZero)).ToString();
        }
    }
}
