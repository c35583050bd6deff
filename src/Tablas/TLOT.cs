/*
 * Keeps batch records for each article code. TLOT holds one batch as strings. TBLote maps each
 * article code to an ArrayList of TLOT in which each batch code appears at most once. Batches come
 * in either as '#'-separated text through Add(string) or as separate fields through Insertar.
 * Leer, Articulo and Listado look them up.
 */
using System;
using System.Data.SqlTypes;
using Microsoft.Win32;
using System.Collections;

namespace Stockman.Tablas
{
    /// <summary>
    /// Definicion de la tabla LOTES 
    /// </summary>
    public class TLOT
    {
        public string sARTCOD = "";
        public string sLOTCOD = "";
        public string sLOTMAX = "";
        public string sLOTCAD = "";
        public string sLOTFAB = "";

        public TLOT()
        {
        }
    }

    public class TBLote
    {
        /// <summary>
        /// Maps an article code to its ArrayList of TLOT.
        /// </summary>
        System.Collections.Generic.Dictionary<string, ArrayList> DcART = null;
        public TBLote() 
        {
            DcART = new System.Collections.Generic.Dictionary<string, ArrayList>();
        }
        public void ClearAll()
        {
            DcART.Clear();
        }
        public void Clear(string sART)
        {
            if (DcART.ContainsKey(sART))
            {
                DcART.Remove(sART);
            }
        }
        /// <summary>
        /// Splits on '#' and reads fields 0, 1, 3 and 4, skipping field 2 and leaving sLOTFAB as
        /// "". For example, "A1 # L7 # x # 10 # C" gives "A1", "L7", "10" and "C". Input with fewer
        /// than five fields, or null input, is caught and returns null.
        /// </summary>
        private TLOT Asignar(string sLOT)
        {
            
            TLOT tLOT = new TLOT();
            try
            {
                string[] vLOT = sLOT.Split('#');
                tLOT.sARTCOD = vLOT[0].Trim();
                tLOT.sLOTCOD = vLOT[1].Trim();
                tLOT.sLOTMAX = vLOT[3].Trim();
                tLOT.sLOTCAD = vLOT[4].Trim();
            }
            catch
            {
                tLOT = null;
            }
            return tLOT;
        }
        /// <summary>
        /// When Asignar returns null, Add(TLOT) ignores it.
        /// </summary>
        public void Add(string sLOT)
        {
            Add(Asignar(sLOT));
        }
        /// <summary>
        /// A batch whose code already exists under the same article is dropped, and the stored one
        /// is not updated. The first article batch creates the list.
        /// </summary>
        public void Add(TLOT tADD)
        {
            if (tADD != null)
            {
                ArrayList LstLOT = null;
                if (DcART.ContainsKey(tADD.sARTCOD))
                {
                    bool bNuevo = true;
                    LstLOT = DcART[tADD.sARTCOD];
                    foreach (TLOT tLOT in LstLOT)
                    {
                        if (tLOT.sLOTCOD == tADD.sLOTCOD)
                        {
                            bNuevo = false;
                            break;
                        }
                    }

                    if (bNuevo) 
                    {
                        LstLOT.Add(tADD);
                    }
                }
                else
                {
                    LstLOT = new ArrayList();
                    LstLOT.Add(tADD);
                    DcART.Add(tADD.sARTCOD, LstLOT);
                }
            }
        }
        public void Insertar(string sART, string sLOT, string sMAX, string sCAD, string sFAB)
        {
            TLOT tADD = new TLOT();
            tADD.sARTCOD = sART;
            tADD.sLOTCOD = sLOT;
            tADD.sLOTMAX = sMAX;
            tADD.sLOTCAD = sCAD;
            tADD.sLOTFAB = sFAB;
            Add(tADD);
        }
        /// <summary>
        /// Returns the first batch with a matching code, or null when the article or the batch is
        /// absent.
        /// </summary>
        public TLOT Leer(string sART, string sLOT)
        {
            TLOT tLOT = null;
            if (DcART.ContainsKey(sART))
            {
                ArrayList LstLOT = DcART[sART];
                foreach (TLOT tTMP in LstLOT)
                {
                    if (tTMP.sLOTCOD == sLOT)
                    {
                        return tTMP;
                    }
                }
            }
            return tLOT;
        }
        /// <summary>
        /// Returns the stored list itself, so changes made by the caller change the store. An
        /// unknown article gets a new empty list.
        /// </summary>
        public ArrayList Listado(string sART)
        {
            if (DcART.ContainsKey(sART))
            {
                return DcART[sART];
            }
            return new ArrayList();
        }
        public bool Articulo(string sART, string sLOT)
        {
            if (DcART.ContainsKey(sART))
            {
                ArrayList LstLOT = DcART[sART];
                foreach (TLOT tTMP in LstLOT)
                {
                    if (tTMP.sLOTCOD == sLOT)
                    {
                        return true;
                    }
                }
                return false;
            }
            return false;
        }
    }
    
}
