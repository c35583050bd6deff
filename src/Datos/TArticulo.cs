namespace Stockman.Datos
{
	/// <summary>
	/// One order line (goods in, goods out or stock count), as CArticulo parses it from the server.
	/// Quantities are what was ordered (PED) and what was served or received (SER).
	/// </summary>
	public class TArticulo
	{
		public string sPEDNUM = "";
		public string sPEDLIN = "";
		public string sARTCOD = "";
		public string sARTDES = "";
		public string sARTUK = "";
		public string sEANCOD = "";
		public int    iARTUCJ = 0;
		public int    iBULPED = 0;
		public int    iBULSER = 0;
		public int    iUNIPED = 0;
		public int    iUNISER = 0;
		public float  fKILPED = 0;
		public float  fKILSER = 0;
		public string sDEPOSN = "";
		public string sARTLOT = "";
		public string sLOTFAB = "";
		public string sLOTMAX = "";
		public string sLOTCAD = "";
		public string sLOTOBL = "";
		public string sLOTPUN = "";
		public string sPEDCLAS = "";
		public string sPEDFEC = "";
		public string sFECSER = "";
		public string sPEDPLAN = "";
		public float  fPEDPRE = 0;
		public float  fPEDBON = 0;
		public float  fPEDDTO1 = 0;
		public float  fPEDDTO2 = 0;
		public string sPEDCOMP = "";
		public string sPEDLSEC = "";
		public string sPROTIP = "";
		public float  fPROCTD = 0;
		public string sCLASIF = "";
		public string sREFCOD = "";
		public int    iREFUCJ = 0;
		public int    iREFLIN = 0;
		public string sAUTOSN = "";
		public string sPEDPROM = "";
		public string[] vARTUBI = new string[2] { "", "" }; // Ubicaciones FIJA-INI
		// A line with bARTOKI false is shown as excluded and is not sent.
		public bool   bARTOKI = true;
	}
}
