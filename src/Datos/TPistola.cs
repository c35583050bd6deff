namespace Stockman.Datos
{
    /// <summary>
    /// Definición resumida de pistola
    /// </summary>
    public class TPistola
    {
        // CAMPOS DEL CÓDIGO DE BARRAS

        public string sEANCOD = string.Empty; // Código EAN128
        public string sEANEMP = string.Empty; // Código empresa EAN

        /// <summary>
        /// Counts, weights and prices are numeric here, while the lot and dates stay as the text
        /// read from the barcode.
        /// </summary>
        public int iEANUCJ = 0; // Unidades por caja
        public int iEANBUL = 0; // Unidades en Bulto
        public int iEANUNI = 0; // Unudades sueltas
        public float fEANKIL = 0;    // Kilos
        public float fEANPVP = 0;    // Precio importe

        public string sEANLOT = string.Empty; // Lote
        public string sEANFAB = string.Empty; // Fecha Fabricación
        public string sEANMAX = string.Empty; // Fecha Máxima venta
        public string sEANCAD = string.Empty; // Fecha Caducidad

        public bool bLOTOBL = false; // Lote obligatorio sí/no
        public bool bBULOBL = false; // Bulto obligatorio sí/no
        public bool bUNIOBL = false; // Unidades obligatorio sí/no
        public bool bKILOBL = false; // Kilos obligatorio sí/no

        public string sARTCOD = string.Empty; // Código artículo
        public string sARTDES = string.Empty; // Descripción artículo

        /// <summary>
        /// Holds two entries, and both start null until assigned.
        /// </summary>
        public string[] vARTUBI = new string[2]; // Situados FIJO-INI
        /// <summary>
        /// Only "U" or "K" are described; any other value has no stated meaning here.
        /// </summary>
        public string sARTUK = "U";              // U -> Venta por unidad; K-> Venta por Kilo
        public int iARTUCJ = 0;   // Unidades por caja
        public float fARTPESO = 0; // Peso
        public float fARTDESV = 0; // Desviación
        public float fARTMINP = 0; // Mínimo pedido articulo
        public float fARTMAXP = 0; // Máximo pedido artículo
        public string sARTREF = string.Empty; // Referencia artículo
        public string sARTLOTU = string.Empty; // Código barras de la propia unidad

        public string sPRODES = string.Empty; // Proveedor

        public int iDIAMAXC = 0; // Días máximo compra
        public int iDIAMAXV = 0; // Días máximo venta
        public bool bPESUNI = false; // Artículo Pesa Unidad

        /// <summary>
        /// Defaults to "S" until a lot type is assigned.
        /// </summary>
        public string sLOTTIP = "S"; // Caracter,Numerico,xxx...
        /// <summary>
        /// Tipo de fecha que se recibe B/C/V, H/C/F/G
        /// </summary>
        public string sFEC = "C"; // Tipo de fecha que se recibe B/C/V, H/C/F/G

        // CAMPOS OBLIGATORIOS O NO

        public bool bOBL = false; // Servicio código barra sí o no
        /// <summary>
        /// Lot, unit, expiry and units-per-box default to required, while kilos and the remaining
        /// flags default to off.
        /// </summary>
        public bool bLOT = true; // Lote
        public bool bUNI = true; // Unidad
        public bool bCAD = true; // Caducidad
        public bool bUCJ = true; // Unidad Caja
        public bool bKIL = false; // Kilo
        public bool b128 = false; // Código 128 pasillo
        public bool bAUM = false; // Aumento
        public bool bOKI = false; // Ok -> 62

        public bool bEXI = false; // Informar existencias
        public bool bENC = false; // Recepción pedido Ok
        public bool bREP = false; // Reposición Ok
        public bool bCPL = false; // Compleción Ok
        public bool bMAN = false; // Manipulación Ok
        public bool bMSG = false; // Mensaje Ok
        public bool bPAL = false; // Buscar pallet Ok
        public bool bGRA = false; // Gramos

        /// <summary>
        /// Pending units and kilos start at zero for each new reading.
        /// </summary>
        public int iUniPEN = 0; // Unidades pendientes
        public float fKilPEN = 0; // KIlos pendientes

        /// <summary>
        /// Pistola
        /// </summary>
        public TPistola()
        {
        }
    }
}
