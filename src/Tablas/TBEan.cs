/*
 * Keeps an in-memory table of barcode entries keyed by barcode, each pointing to an article code.
 * Add loads entries from '#'-separated lines through Asignar, while Insertar builds one from a
 * barcode and a type name. Leer looks an entry up by barcode, and Listado goes the other way, from
 * an article to its barcodes.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Stockman.Tablas
{
    public class TBEan
    {
        Dictionary<string, TEAN> DcEAN = null;

        public TBEan()
        {
            DcEAN = new Dictionary<string, TEAN>();
        }

        public void Clear()
        {
            DcEAN.Clear();
        }

        /// <summary>
        /// Parses one '#'-separated record, or returns null when a field is missing or not numeric.
        /// The four flags past the eighth field are read only when all are present, so shorter
        /// lines still load.
        /// </summary>
        TEAN Asignar(string sASI)
        {
            TEAN cEAN = new TEAN();
            try
            {
                string[] vEAN = sASI.Split('#');
                cEAN.sARTCOD = vEAN[0].Trim();
                cEAN.sEANCOD = vEAN[1].Trim();
                cEAN.iEANBUL = int.Parse(vEAN[2]);
                // Integer division truncates: "250" gives 2, not 2.5.
                cEAN.iEANUNI = int.Parse(vEAN[3]) / 100;
                // Kilos arrive as thousandths: "1250" becomes 1.25.
                cEAN.fEANKIL = float.Parse(vEAN[4]) / 1000;
                cEAN.iEANGS1 = int.Parse(vEAN[5]);
                cEAN.iEANGS2 = int.Parse(vEAN[6]);
                cEAN.iEANGS3 = int.Parse(vEAN[7]);
                if (vEAN.Length > 11)
                {
                    // Only "S" sets a flag; anything else, including an empty value, leaves it
                    // false.
                    cEAN.bLOTOBL = (vEAN[8].Trim() == "S" ? true : false);
                    cEAN.bBULOBL = (vEAN[9].Trim() == "S" ? true : false);
                    cEAN.bUNIOBL = (vEAN[10].Trim() == "S" ? true : false);
                    cEAN.bKILOBL = (vEAN[11].Trim() == "S" ? true : false);
                }
            }
            catch
            {
                cEAN = null;
            }
            return cEAN;
        }

        public void Add(string sADD)
        {
            TEAN cEAN = Asignar(sADD);
            // The first record for each barcode wins, and later duplicates are dropped.
            if (cEAN != null && !DcEAN.ContainsKey(cEAN.sEANCOD)) DcEAN.Add(cEAN.sEANCOD, cEAN);
        }

        /// <summary>
        /// Any failure is swallowed and nothing is added: a non-numeric sFOR, a barcode shorter
        /// than the prefix it is cut to, or a barcode already in the table.
        /// </summary>
        public void Insertar(string sART, string sEAN, string sTIP, string sFOR)
        {
            try
            {
                TEAN cEAN = new TEAN();
                cEAN.sARTCOD = sART;
                switch (sTIP)
                {
                    case "CAJA":
                        cEAN.sEANCOD = sEAN;
                        cEAN.iEANBUL = 1;
                        if (sFOR != "") cEAN.iEANUNI = int.Parse(sFOR);
                        break;
                    case "PIEZA":
                        cEAN.sEANCOD = sEAN;
                        break;
                    case "PESO 732":
                        // Weight types are keyed on a barcode prefix only: "PESO 732" stores the
                        // first 7 characters with the counts 7, 2 and 0.
                        cEAN.sEANCOD = sEAN.Substring(0, 7);
                        cEAN.iEANGS1 = 7;
                        cEAN.iEANGS2 = 2;
                        cEAN.iEANGS3 = 0;
                        break;
                    case "PESO 723":
                        cEAN.sEANCOD = sEAN.Substring(0, 7);
                        cEAN.iEANGS1 = 7;
                        cEAN.iEANGS2 = 3;
                        cEAN.iEANGS3 = 0;
                        break;
                    case "PESO 822":
                        cEAN.sEANCOD = sEAN.Substring(0, 8);
                        cEAN.iEANGS1 = 8;
                        cEAN.iEANGS2 = 2;
                        cEAN.iEANGS3 = 0;
                        break;
                }
                DcEAN.Add(cEAN.sEANCOD, cEAN);
            }
            catch { }
        }

        public TEAN Leer(string sEAN)
        {
            TEAN cEAN = null;
            if (DcEAN.ContainsKey(sEAN)) cEAN = DcEAN[sEAN];
            return cEAN;
        }

        /// <summary>
        /// Returns the barcode strings rather than TEAN objects, found by scanning every entry.
        /// </summary>
        public ArrayList Listado(string sART)
        {
            ArrayList arEAN = new ArrayList();
            foreach (TEAN cEAN in DcEAN.Values)
            {
                if (cEAN.sARTCOD == sART) arEAN.Add(cEAN.sEANCOD);
            }
            return arEAN;
        }
    }
}
