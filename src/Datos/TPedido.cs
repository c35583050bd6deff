using System.Windows.Forms;

namespace Stockman.Datos
{
	/// <summary>
	/// Order record. Strings start as "" and numbers as 0, so no field is null unless null is
	/// assigned.
	/// </summary>
	public class TPedido
	{
		public string sRUTCOD="";
		public string sRUTORD="";
		public string sCLICOD="";
		public string sCLINOM="";
		public string sCLICOM="";
		public string sCLIDOM="";
		public string sCLIPOB="";
		public string sCLIPRO="";
		public string sPEDNUM="";
		public string sPEDFEC="";
		public string sFECSER="";
		public string sPEDEST="";
		public string sREPCOD="";
		public string sREPNOM="";
		public int    iPEDORD=0;
		public int    iPEDBUL=0;
		public string sPEDOBS="";
		public string sDISNOM="";
		public int    iALBNUM=0;
		public float  fPORIMP=0;
		/// <summary>
		/// S/N flag that defaults to "S", unlike the other S/N fields here, which start as "N".
		/// </summary>
		public string sRESSN ="S";
		public string sRECOSN="N";
		public string sFECREC="";
		public string sRUTRES="";
		public string sEMPASO="N";
		public string sPEDSEC="";
		public string sPEDCER="R"; // VENTA ALBARAN (R) VENTA FACTURA (F)
		public string sPEDTIP="V"; 
		public string sCLIGR1="";
		public string sCLIGR2="";
		public string sBOROBS="N";
		public bool   bAdd = false;
	}

}
