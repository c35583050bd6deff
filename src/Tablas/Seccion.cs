/*
 * Keeps an ordered list of sections loaded from '#'-separated code and description lines, always
 * headed by two fixed entries. It also tracks one selected section, which Selected sets by looking
 * up a code.
 */
namespace Stockman.Tablas
{
    using System;
    using System.Collections;

    /// <summary>
    /// Definición del registro de sección
    /// </summary>
    public class TSECCION
    {
        public string sSECCOD = string.Empty; // Código de Sección
        public string sSECDES = string.Empty; // Descripción de Sección

        /// <summary>
        /// Tabla Sección
        /// </summary>
        public TSECCION()
        {
        }
    }

    /// <summary>
    ///  Tabla de Sección
    /// </summary>
    public class TBSeccion
    {
        public TSECCION tSEC; // Sección

        public ArrayList LstSEC = null;	// Lista de Secciónes

        public TBSeccion()
        {
            this.tSEC = new TSECCION();
            this.LstSEC = new ArrayList();
            // Calling Clear here seeds the list with the fixed entries, so a new table never
            // starts empty.
            this.Clear();
        }

        public void Clear()
        {
            this.tSEC = new TSECCION();

            this.LstSEC.Clear();
            
            // After every Clear the two seeded entries sit at positions 0 and 1: "all" standing
            // for every section, and an empty code for unassigned ones.
            TSECCION T = new TSECCION();

            T.sSECCOD = "all";
            T.sSECDES = "Todas";
            this.LstSEC.Add(T);

            T = new TSECCION();

            T.sSECCOD = "";
            T.sSECDES = "Sin Asignar";

            this.LstSEC.Add(T);
        }

        public void ClearSel()
        {
            this.tSEC = new TSECCION();
        }

        /// <summary>
        /// A line with fewer than two fields throws on indexing and yields null, which Add then
        /// discards; extra fields are ignored.
        /// </summary>
        private TSECCION Asignar(string sASI)
        {
            TSECCION tSEC = null;
            try
            {
                tSEC = new TSECCION();
                string[] vTSL = sASI.Split('#');

                tSEC.sSECCOD = vTSL[0].Trim();
                tSEC.sSECDES = vTSL[1].Trim();
            }
            catch
            {
                tSEC = null;
            }
            return tSEC;
        }

        public void Add(string sADD)
        {
            TSECCION tSEC = this.Asignar(sADD);
            if (tSEC != null)
            {
                LstSEC.Add(tSEC);
            }
        }

        /// <summary>
        /// The first match in list order wins, so a loaded section that reuses "all" or an empty
        /// code is never selected. With no match the selection is reset to a blank record and false
        /// is returned.
        /// </summary>
        public bool Selected(string sSEC)
        {
            bool bSel = false;
            foreach (TSECCION tSEC in LstSEC)
            {
                if (sSEC == tSEC.sSECCOD)
                {
                    this.tSEC = tSEC;
                    bSel = true;
                    break;
                }
            }
            if (!bSel)
            {
                this.tSEC = new TSECCION();
            }
            return bSel;
        }
    }
}
