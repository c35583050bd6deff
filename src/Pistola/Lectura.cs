using System;

using Stockman.Datos;
using Stockman.Tablas;

namespace Stockman.Pistola
{
	/// <summary>
	/// Turns a scanned code, or an article code tapped in a list, into a reading (TPistola), merges
	/// it into csGLO.csPIS and shows it through csGLO.EntPIS. A code the tables cannot resolve is
	/// asked of the server (HLPEAN2), whose answer FMain loads.
	/// </summary>
	public class Lectura
	{
		private const char GS = (char)0x1D;	// Separador de campos variables EAN128

		private Global csGLO;
		private Infor csINF;

		public Lectura(Global csGLO, Infor csINF)
		{
			this.csGLO = csGLO;
			this.csINF = csINF;
		}

		#region * Public Funciones *
		/// <summary>
		/// sCOD is an article code (a list row, with its boxes, units and pack size) or a scanned
		/// barcode (iBUL, iUNI and iFOR at 0). Returns false, with the reason in csINF, only when
		/// the code could not be resolved nor sent to the server.
		/// </summary>
		public bool Codigo(string sCOD, int iBUL, int iUNI, int iFOR)
		{
			sCOD = sCOD.Trim();
			TPistola tADD = null;

			TART tART = csGLO.tbART.Leer(sCOD);
			if (tART != null)
			{
				// Articulo de la lista
				tADD = new TPistola();
				Articulo(tADD, tART);
				tADD.iEANBUL = iBUL;
				tADD.iEANUNI = iUNI;
				tADD.iEANUCJ = iFOR;
			}
			else
			{
				switch (Barcode.GetBarType(sCOD))
				{
					case Barcode.BAR_EAN8:
					case Barcode.BAR_EAN12:
					case Barcode.BAR_EAN13:
					case Barcode.BAR_EAN14:
						tADD = Ean(sCOD);
						break;
					case Barcode.BAR_EAN128:
						tADD = Ean128(sCOD);
						break;
				}
			}

			if (tADD == null)
			{
				// Sin alta en tablas: lo resuelve el servidor (HLPEAN2). Fuera de complemento la
				// lectura anterior se descarta, para que un código desconocido no la repita; el código
				// queda en la lectura (FEanADD lo recoge para darlo de alta).
				if (csGLO.csPIS.tPIS.bCPL == false) csGLO.csPIS.Clear();
				csGLO.csPIS.tPIS.sEANCOD = sCOD;
				if (csGLO.IN_PIS(sCOD)) return true;
				csINF.Informacion = "Articulo SIN Alta";
				return false;
			}

			csGLO.csPIS.Load(tADD);
			// El lote leído en un EAN128 pasa a ser el lote automático del artículo.
			if (tADD.b128 && tADD.sEANLOT != "" && csGLO.csPIS.tPIS.sARTCOD != "")
				csGLO.tbART.SetLote(csGLO.csPIS.tPIS.sARTCOD, tADD.sEANLOT);
			csGLO.EntPIS.Pistola_Load(csGLO.csPIS.tPIS);
			return true;
		}
		#endregion

		#region # Private Funciones #
		/// <summary>
		/// Copies the article's fields onto the reading.
		/// </summary>
		private void Articulo(TPistola tPIS, TART tART)
		{
			tPIS.sARTCOD = tART.sARTCOD;
			tPIS.sARTDES = tART.sARTDES;
			tPIS.sARTUK = tART.sARTUK;
			tPIS.iARTUCJ = tART.iARTUCJ;
			tPIS.fARTPESO = tART.fARTPESO;
			tPIS.fARTDESV = tART.fARTDESV;
			tPIS.fARTMINP = tART.fARTMINP;
			tPIS.fARTMAXP = tART.fARTMAXP;
			tPIS.sARTREF = tART.sARTREF;
			tPIS.sARTLOTU = tART.sARTLOTU;
			tPIS.sPRODES = tART.sPRODES;
			tPIS.sLOTTIP = tART.sLOTTIP;
			tPIS.bUNI = tART.bUNI;
			tPIS.iDIAMAXC = tART.iDIAMAXC;
			tPIS.iDIAMAXV = tART.iDIAMAXV;
			tPIS.sFEC = tART.sOBLFEC;
			tPIS.bPESUNI = tART.bPESUNI;
			tPIS.vARTUBI[0] = tART.vARTUBI[0];
			tPIS.vARTUBI[1] = tART.vARTUBI[1];
		}

		/// <summary>
		/// Copies the barcode's quantities and required-field flags, and its article when the
		/// article table has it.
		/// </summary>
		private TPistola Barra(TEAN tEAN, string sCOD)
		{
			TPistola tPIS = new TPistola();
			tPIS.sEANCOD = sCOD;
			tPIS.iEANBUL = tEAN.iEANBUL;
			tPIS.iEANUNI = tEAN.iEANUNI;
			tPIS.fEANKIL = tEAN.fEANKIL;
			tPIS.bLOTOBL = tEAN.bLOTOBL;
			tPIS.bBULOBL = tEAN.bBULOBL;
			tPIS.bUNIOBL = tEAN.bUNIOBL;
			tPIS.bKILOBL = tEAN.bKILOBL;
			tPIS.sARTCOD = tEAN.sARTCOD;
			TART tART = csGLO.tbART.Leer(tEAN.sARTCOD);
			if (tART != null) Articulo(tPIS, tART);
			return tPIS;
		}

		/// <summary>
		/// EAN 8/12/13/14: the whole code, or a weight code keyed by its first 7 or 8 digits whose
		/// following digits, up to the check digit, are the kilos with GS2 decimals (PESO 732:
		/// 2400105012507 gives 12,50 Kg). Null when the table has neither.
		/// </summary>
		private TPistola Ean(string sCOD)
		{
			TEAN tEAN = csGLO.tbEAN.Leer(sCOD);
			if (tEAN != null) return Barra(tEAN, sCOD);

			tEAN = csGLO.tbEAN.Leer(sCOD.Substring(0, 7));
			if (tEAN == null) tEAN = csGLO.tbEAN.Leer(sCOD.Substring(0, 8));
			if (tEAN == null || tEAN.iEANGS1 <= 0 || tEAN.iEANGS1 >= sCOD.Length - 1) return null;

			TPistola tPIS = Barra(tEAN, sCOD);
			tPIS.fEANKIL = (float)(long.Parse(sCOD.Substring(tEAN.iEANGS1, sCOD.Length - tEAN.iEANGS1 - 1)) / Math.Pow(10, tEAN.iEANGS2));
			return tPIS;
		}

		/// <summary>
		/// GS1-128 by application identifiers: (00) SSCC, (01)/(02) item (02: pallet content),
		/// (10) lot, (11)/(13) production or packing date, (15) best before, (17) expiry,
		/// (30) units, (37) boxes, (310n) net kilos with n decimals. Variable fields end at GS or
		/// at the ']' that Etiqueta writes or at the '(' of the printed text. The item
		/// resolves through tbEAN (GTIN-14, then without its leading zeros) and brings the
		/// barcode's quantities where the code has none. Null when an identifier is unknown, a
		/// field is short, or the item is not in the table.
		/// </summary>
		private TPistola Ean128(string sCOD)
		{
			TPistola tPIS = new TPistola();
			string sGTIN = "";
			sCOD = sCOD.Replace('(', GS).Replace(")", "");
			int i = 0;
			try
			{
				while (i < sCOD.Length)
				{
					if (sCOD[i] == GS || sCOD[i] == ']') { i++; continue; }
					string sAI = sCOD.Substring(i, 2);
					i += 2;
					switch (sAI)
					{
						case "00": Fijo(sCOD, ref i, 18); break;
						case "01": sGTIN = Fijo(sCOD, ref i, 14); break;
						case "02": sGTIN = Fijo(sCOD, ref i, 14); tPIS.bPAL = true; break;
						case "10": tPIS.sEANLOT = Variable(sCOD, ref i); break;
						case "11":
						case "13": tPIS.sEANFAB = Fijo(sCOD, ref i, 6); break;
						case "15": tPIS.sEANMAX = Fijo(sCOD, ref i, 6); break;
						case "17": tPIS.sEANCAD = Fijo(sCOD, ref i, 6); break;
						case "30": tPIS.iEANUNI = int.Parse(Variable(sCOD, ref i)); break;
						case "37": tPIS.iEANBUL = int.Parse(Variable(sCOD, ref i)); break;
						case "31":
							// 310n: kilos netos con n decimales
							if (sCOD[i] != '0') return null;
							int iDEC = int.Parse(sCOD.Substring(i + 1, 1));
							i += 2;
							tPIS.fEANKIL = (float)(long.Parse(Fijo(sCOD, ref i, 6)) / Math.Pow(10, iDEC));
							break;
						default: return null;
					}
				}
			}
			catch
			{
				return null;
			}

			if (sGTIN != "")
			{
				string sEAN = sGTIN;
				TEAN tEAN = csGLO.tbEAN.Leer(sEAN);
				while (tEAN == null && sEAN.StartsWith("0"))
				{
					sEAN = sEAN.Substring(1);
					tEAN = csGLO.tbEAN.Leer(sEAN);
				}
				if (tEAN == null) return null;
				// The barcode's quantities, unless the code carries its own.
				TPistola tAI = tPIS;
				tPIS = Barra(tEAN, sEAN);
				tPIS.sEANLOT = tAI.sEANLOT;
				tPIS.sEANFAB = tAI.sEANFAB;
				tPIS.sEANMAX = tAI.sEANMAX;
				tPIS.sEANCAD = tAI.sEANCAD;
				if (tAI.iEANBUL != 0) tPIS.iEANBUL = tAI.iEANBUL;
				if (tAI.iEANUNI != 0) tPIS.iEANUNI = tAI.iEANUNI;
				if (tAI.fEANKIL != 0) tPIS.fEANKIL = tAI.fEANKIL;
				// Palé: cuenta cajas, las unidades salen del formato
				tPIS.bPAL = tAI.bPAL;
				if (tPIS.bPAL) tPIS.iEANUNI = 0;
			}
			tPIS.b128 = true;
			return tPIS;
		}

		private string Fijo(string sCOD, ref int i, int iLON)
		{
			string sRES = sCOD.Substring(i, iLON);
			i += iLON;
			return sRES;
		}

		private string Variable(string sCOD, ref int i)
		{
			int iFIN = sCOD.IndexOfAny(new char[] { GS, ']' }, i);
			if (iFIN < 0) iFIN = sCOD.Length;
			string sRES = sCOD.Substring(i, iFIN - i);
			i = iFIN;
			return sRES;
		}
		#endregion
	}
}
