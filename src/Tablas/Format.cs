/*
 * Keeps, per article code, a list of positive unit counts parsed from '#'-separated lines. Add
 * parses each line through Asignar and stores it in a dictionary keyed by code, and Leer returns
 * the list stored for a code.
 */
namespace Stockman.Tablas
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Definición del registro de formatos
    /// </summary>
    public class TFOR
    {
        public string sARTCOD = string.Empty; // Código de artículo
        public List<string> hARTFOR = new List<string>();

        /// <summary>
        /// Tabla Formatos
        /// </summary>
        public TFOR()
        {
        }
    }

    /// <summary>
    ///  Tabla de Formatos
    /// </summary>
    public class TBFormat
    {
        private Dictionary<string, TFOR> DcFOR = null;	// Lista de formatos

        public TBFormat()
        {
            DcFOR = new Dictionary<string, TFOR>();
        }

        public void Clear()
        {
            DcFOR.Clear();
        }

        /// <summary>
        /// One non-blank field that int.Parse rejects (not numeric, or beyond int range) makes this
        /// return null, so the whole line is dropped; blank, zero and negative fields are skipped.
        /// Example: "A1#6# #-2#012" gives code "A1" with ["6","12"].
        /// </summary>
        private TFOR Asignar(string sASI)
        {
            TFOR tFOR = null;
            try
            {
                tFOR = new TFOR();
                string[] vTSL = sASI.Split('#');

                tFOR.sARTCOD = vTSL[0].Trim();

                for (int i = 1; i < vTSL.Length; i++)
                {
                    if (vTSL[i].Trim() != "")
                    {
                        int uni = int.Parse(vTSL[i].Trim());
                        if (uni > 0) tFOR.hARTFOR.Add(uni.ToString());
                    }
                }
            }
            catch
            {
                tFOR = null;
            }
            return tFOR;
        }

        public void Add(string sADD)
        {
            TFOR tFOR = Asignar(sADD);
            if (tFOR != null)
            {
                // The first line loaded for a code wins; later lines with the same code are
                // ignored, not merged.
                if (!DcFOR.ContainsKey(tFOR.sARTCOD))
                    DcFOR.Add(tFOR.sARTCOD, tFOR);
            }
        }

        public List<string> Leer(string sART)
        {
            // A known code returns the stored list itself, so a caller's changes alter the table;
            // an unknown code gets a new empty list.
            if (DcFOR.ContainsKey(sART)) return DcFOR[sART].hARTFOR;
            else return new List<string>();
        }
    }
}
