namespace Stockman.Datos
{
    using System;
    using System.Collections;

    /// <summary>
    /// Definición de la relación artículo-proveedor
    /// </summary>
    public class TArticuloProveedor
    {
        public string sARTCOD = string.Empty; // Código del artículo
        /// <summary>
        /// "00000" also serves as the not-found result of GetCodigo, so a real supplier with this
        /// code cannot be told apart from a miss.
        /// </summary>
        public string sPROCOD = "00000"; // Código proveedor del artículo
        public string sPRODES = string.Empty; // Descripción del proveedor

        public TArticuloProveedor()
        {
        }
    }

    /// <summary>
    /// Clase para gestionar los proveedores de un artículo
    /// </summary>
    public class CArticuloProveedor
    {
        /// <summary>
        /// Proveedor seleccionado
        /// </summary>
        public TArticuloProveedor tAPR;

        /// <summary>
        /// Lista de proveedores
        /// </summary>
        public ArrayList LstAPR;

        /// <summary>
        /// Constructor para gestión de proveedores de artículo
        /// </summary>
        public CArticuloProveedor()
        {
            this.tAPR = new TArticuloProveedor();
            this.LstAPR = new ArrayList();
        }

        public void ClearSel()
        {
            this.tAPR = new TArticuloProveedor();
        }

        public void Clear()
        {
            this.LstAPR.Clear();
        }

        /// <summary>
        /// Parses "article#supplier#description"; a short record keeps the defaults for the missing
        /// fields because the exception is swallowed.
        /// </summary>
        private TArticuloProveedor Asignar(string sASI)
        {
            TArticuloProveedor tAPR = new TArticuloProveedor();
            try
            {
                string[] vAPR = sASI.Split('#');

                tAPR.sARTCOD = vAPR[0].Trim();
                tAPR.sPROCOD = vAPR[1].Trim();
                tAPR.sPRODES = vAPR[2].Trim();
            }
            catch
            {
            }
            return tAPR;
        }

        public void Add(string sADD)
        {
            LstAPR.Add(this.Asignar(sADD));
        }

        /// <summary>
        /// Looks up by supplier description, not by code, and takes the first match only.
        /// </summary>
        public string GetCodigo(string sDES)
        {
            string sCOD = "00000";
            foreach (TArticuloProveedor APR in LstAPR)
            {
                if (sDES == APR.sPRODES)
                {
                    this.tAPR = APR;
                    sCOD = APR.sPROCOD;
                    break;
                }
            }
            // Resets the selection both on no match and on a match whose code is "00000".
            if (sCOD == "00000")
            {
                this.tAPR = new TArticuloProveedor();
            }
            return sCOD;
        }
    }
}
