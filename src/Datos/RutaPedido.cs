namespace Stockman.Datos
{
    using System;
    using System.Collections;

    /// <summary>
    /// Definición de la tabla de pedidos por ruta
    /// </summary>
    public class TRutaPedido
    {
        /// <summary>
        /// Every field starts as an empty string, so a record missing trailing fields keeps empty
        /// values rather than null.
        /// </summary>
        public string sRUTCOD = string.Empty; // Código ruta
        public string sRUTNOM = string.Empty; // Nombre ruta
        public string sPEDTOT = string.Empty; // Total pedidos ruta
        public string sPEDPEN = string.Empty; // Pedidos pendientes

        public TRutaPedido()
        {
        }
    }

    /// <summary>
    /// Clase para gestionar los pedidos por ruta
    /// </summary>
    public class CRutaPedido
    {
        /// <summary>
        /// Ruta seleccionada
        /// </summary>
        public TRutaPedido tRPD;

        /// <summary>
        /// Lista de rutas
        /// </summary>
        public ArrayList LstRPD;

        /// <summary>
        /// "_" is the initial value of each range bound, distinct from an empty string.
        /// </summary>
        public string sRUTINI = "_"; // Desde ruta
        public string sRUTFIN = "_"; // Hasta ruta

        public string sFECINI = "_"; // Desde Fecha
        public string sFECFIN = "_"; // Hasta Fecha

        /// <summary>
        /// Constructor para gestión de pedidos por ruta
        /// </summary>
        public CRutaPedido()
        {
            this.tRPD = new TRutaPedido();
            this.LstRPD = new ArrayList();
        }

        public void ClearSel()
        {
            this.tRPD = new TRutaPedido();
        }

        public void Clear()
        {
            this.LstRPD.Clear();
        }

        /// <summary>
        /// Parses "code#name#total#pending"; a short record stops at the first missing field and
        /// keeps what was filled before it, because the exception is swallowed.
        /// </summary>
        private TRutaPedido Asignar(string sRPD)
        {
            TRutaPedido tRPD = new TRutaPedido();
            try
            {
                string[] vRPD = sRPD.Split('#');

                tRPD.sRUTCOD = vRPD[0].Trim();
                tRPD.sRUTNOM = vRPD[1].Trim();
                tRPD.sPEDTOT = vRPD[2].Trim();
                tRPD.sPEDPEN = vRPD[3].Trim();
            }
            catch
            {
            }
            return tRPD;
        }

        public void Add(string sRPD)
        {
            // Duplicate codes are all stored; Selected only ever finds the first one.
            LstRPD.Add(this.Asignar(sRPD));
        }

        /// <summary>
        /// On no match the selection is reset to an empty record, so tRPD is never left pointing at
        /// a previous route.
        /// </summary>
        public bool Selected(string sCOD)
        {
            bool bSel = false;
            foreach (TRutaPedido RPD in LstRPD)
            {
                if (sCOD == RPD.sRUTCOD)
                {
                    this.tRPD = RPD;
                    bSel = true;
                    break;
                }
            }
            if (!bSel)
            {
                this.tRPD = new TRutaPedido();
            }
            return bSel;
        }
    }
}
