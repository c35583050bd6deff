/*
 * Keeps an in-memory table of articles keyed by article code, filled from '#'-separated text
 * lines. Add parses a full record through Asignar and stores it. AddStock only overwrites the
 * stock quantities of an article already stored, so stock lines must be loaded after the article
 * lines. Leer and Buscar hand out the stored TART objects themselves, so changes made through
 * them, or through Ubicacion and SetLote, show in the table.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Stockman.Tablas
{
    /// <summary>
    /// One article record; sPROCOD, sOBLFEC and sLOTTIP start with non-empty defaults that Asignar
    /// overwrites, and vARTUBI always has exactly two location slots.
    /// </summary>
    public class TART
    {
        public string sARTCOD = "";
        public string sARTDES = "";
        public string sARTUK = "";
        public int iARTUCJ = 0;
        /// <summary>
        /// Unit and kilo quantities stay zero until AddStock fills them for this code.
        /// </summary>
        public int iUNICOM = 0;
        public int iUNIDEP = 0;
        public decimal dKILCOM = 0;
        public decimal dKILDEP = 0;
        public float fARTPESO = 0;
        public float fARTDESV = 0;
        public float fARTMINP = 0;
        public float fARTMAXP = 0;
        public string sARTREF = "";
        public string sARTLOTU = "";
        public string sPROCOD = "00000";
        public string sPRODES = "";
        public string sOBLFEC = "C";
        public int iDIAMAXC = 0;
        public int iDIAMAXV = 0;
        public string[] vARTUBI = new string[2];
        public bool bPESUNI = false;
        public string sLOTTIP = "S";
        public bool bUNI = true;
    }

    public class TBArticulo
    {
        /// <summary>
        /// Set to false by the constructor and by Clear; nothing in this class sets it true.
        /// </summary>
        public bool bSTK;
        public const string COD = "Artic.";
        public const string REF = "Refer.";
        public const string PRO = "Prove.";

        Dictionary<string, TART> DcART = null;

        public TBArticulo()
        {
            bSTK = false;
            DcART = new Dictionary<string, TART>();
        }

        public int Count { get { return DcART.Count; } }

        public void Clear()
        {
            this.bSTK = false;
            DcART.Clear();
        }

        /// <summary>
        /// A live view of the stored articles, not a copy, so calling Add while enumerating it
        /// throws.
        /// </summary>
        public Dictionary<string, TART>.ValueCollection Articulos { get { return DcART.Values; } }

        TART Asignar(string sASI)
        {
            TART cART = new TART();
            // A missing field or an unparsable number lands in the catch, so a bad line gives null
            // rather than a half-filled article.
            try
            {
                string[] vART = sASI.Split('#');
                cART.sARTCOD = vART[0].Trim();
                cART.sARTDES = vART[1].Trim();
                cART.sARTUK = vART[2].Trim();
                cART.iARTUCJ = int.Parse(vART[3]);
                // Weights arrive as hundredths and are parsed with the current culture: "250"
                // becomes 2.5.
                cART.fARTPESO = float.Parse(vART[4]) / 100;
                cART.fARTDESV = float.Parse(vART[5]) / 100;
                cART.fARTMINP = float.Parse(vART[6]) / 100;
                cART.fARTMAXP = float.Parse(vART[7]) / 100;
                cART.sPROCOD = vART[8].Trim();
                cART.sARTREF = vART[9].Trim();
                cART.sPRODES = vART[10].Trim();
                cART.sLOTTIP = vART[11].Trim();
                // Only "N" clears the flag; an empty value or any other value leaves it true, and
                // bPESUNI below follows the same rule.
                cART.bUNI = (vART[12].Trim() == "N" ? false : true);
                cART.iDIAMAXC = int.Parse(vART[13]);
                cART.iDIAMAXV = int.Parse(vART[14]);
                cART.sARTLOTU = vART[15].Trim();
                cART.sOBLFEC = vART[16].Trim();
                cART.vARTUBI[0] = vART[17].Trim();
                cART.vARTUBI[1] = vART[18].Trim();
                cART.bPESUNI = (vART[19].Trim() == "N" ? false : true);
            }
            catch
            {
                cART = null;
            }
            return cART;
        }

        public void Add(string sADD)
        {
            TART cART = Asignar(sADD);
            // A repeated article code is ignored, so the first record for each code wins.
            if (cART != null && !DcART.ContainsKey(cART.sARTCOD)) DcART.Add(cART.sARTCOD, cART);
        }

        /// <summary>
        /// There is no try here: a missing field or a bad number throws to the caller, while an
        /// unknown code is skipped without error.
        /// </summary>
        public void AddStock(string sADD)
        {
            string[] vART = sADD.Split('#');
            string sCOD = vART[0].Trim();
            if (DcART.ContainsKey(sCOD))
            {
                DcART[sCOD].iUNICOM = int.Parse(vART[1]);
                DcART[sCOD].dKILCOM = decimal.Parse(vART[2]) / 100;
                DcART[sCOD].iUNIDEP = int.Parse(vART[3]);
                DcART[sCOD].dKILDEP = decimal.Parse(vART[4]) / 100;
            }
        }

        public bool Ubicacion(string sCOD, string sUBI, int iIDX)
        {
            if (DcART.ContainsKey(sCOD))
            {
                // iIDX must be 0 or 1, the two slots of vARTUBI; any other index throws.
                DcART[sCOD].vARTUBI[iIDX] = sUBI;
                return true;
            }
            else return false;
        }

        public TART Leer(string sCOD)
        {
            TART cART = null;
            if (DcART.ContainsKey(sCOD)) cART = DcART[sCOD];
            return cART;
        }

        /// <summary>
        /// A non-empty sCOD takes precedence and sDES is then ignored, with sCMP choosing the field
        /// to match. An sCMP that matches none of the three constants returns an empty list, and so
        /// do two empty search strings.
        /// </summary>
        public ArrayList Buscar(string sCOD, string sDES, string sCMP)
        {
            ArrayList arART = new ArrayList();
            if (sCOD != "")
            {
                switch (sCMP)
                {
                    case TBArticulo.COD:
                        if (DcART.ContainsKey(sCOD)) arART.Add(DcART[sCOD]);
                        break;
                    case TBArticulo.PRO:
                        foreach (TART cART in DcART.Values)
                        {
                            if (cART.sPROCOD == sCOD) arART.Add(cART);
                        }
                        break;
                    case TBArticulo.REF:
                        foreach (TART cART in DcART.Values)
                        {
                            // Reference matching finds the text anywhere in the field and ignores
                            // case, unlike the exact matches on code and supplier.
                            if (cART.sARTREF.IndexOf(sCOD, StringComparison.CurrentCultureIgnoreCase) >= 0) arART.Add(cART);
                        }
                        break;
                }
            }
            else if (sDES != "")
            {
                foreach (TART cART in DcART.Values)
                {
                    if (cART.sARTDES.IndexOf(sDES, StringComparison.CurrentCultureIgnoreCase) >= 0) arART.Add(cART);
                }
            }
            return arART;
        }

        public void SetLote(string sCOD, string sLOT)
        {
            if (DcART.ContainsKey(sCOD)) DcART[sCOD].sARTLOTU = sLOT;
        }

        /// <summary>
        /// Returns an empty string both for an unknown code and for an article without a lot.
        /// </summary>
        public string GetLote(string sCOD)
        {
            string sLOT = "";
            if (DcART.ContainsKey(sCOD)) sLOT = DcART[sCOD].sARTLOTU;
            return sLOT;
        }
    }
}
