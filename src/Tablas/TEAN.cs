namespace Stockman.Tablas
{
    /// <summary>
    /// One barcode record of TBEan: the article it belongs to, what one reading of it holds, and
    /// for weight codes the digit groups (GS1 prefix length, GS2 decimals of the weight).
    /// </summary>
    public class TEAN
    {
        public string sARTCOD = "";
        public string sEANCOD = "";
        public int iEANBUL = 0;
        public int iEANUNI = 0;
        public float fEANKIL = 0;
        public int iEANGS1 = 0;
        public int iEANGS2 = 0;
        public int iEANGS3 = 0;
        public bool bLOTOBL = false;
        public bool bBULOBL = false;
        public bool bUNIOBL = false;
        public bool bKILOBL = false;
    }
}
