/*
 * Parses '#'-separated scanner readings into TPistola records and merges each reading into the one
 * current record held in tPIS. Add turns the raw string into a record through Asignar, then Load
 * decides how it joins the current state. Load replaces the whole record when the reading names a
 * different article code, a different EAN code or a different pallet flag. Otherwise it merges
 * field by field, and bCPL decides whether old or new values win. Clear resets the state.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Stockman.Datos
{
	public class CPistola
	{
		public TPistola tPIS;

		// F U N C I O N E S   P R I V A D A S ==================================================================
		private TPistola Asignar(string sPIS)
		{
			TPistola tPIS = new TPistola();
			
			// If a number fails to parse or the string has too few fields, assignment stops at
			// that field. The partly filled record is still returned, and no exception reaches the
			// caller.
			try 
			{
				string[] sPistola = sPIS.Split('#');

				tPIS.sEANCOD = sPistola[0].Trim();
				// Field 3 holds thousandths, so "2500" becomes 2.5.
				tPIS.fEANKIL = float.Parse(sPistola[3])/1000;
				tPIS.sEANLOT = sPistola[4].Trim();
				tPIS.sEANFAB = sPistola[5].Trim();
				tPIS.sEANMAX = sPistola[6].Trim();
				tPIS.sEANCAD = sPistola[7].Trim();
				// A value of "000000" is stored as empty, so Load treats it as absent and never
				// copies it over a real value.
				if (tPIS.sEANFAB == "000000") tPIS.sEANFAB = "";
				if (tPIS.sEANMAX == "000000") tPIS.sEANMAX = "";
				if (tPIS.sEANCAD == "000000") tPIS.sEANCAD = "";

				tPIS.bLOTOBL = (sPistola[8].Trim() == "S" ? true : false);
				tPIS.bBULOBL = (sPistola[9].Trim() == "S" ? true : false);
				tPIS.bUNIOBL = (sPistola[10].Trim() == "S" ? true : false);
				tPIS.bKILOBL = (sPistola[11].Trim() == "S" ? true : false);
				
				tPIS.sARTCOD = sPistola[12].Trim();
				tPIS.sARTDES = sPistola[13].Trim();
				tPIS.sARTUK = sPistola[14].Trim();
				tPIS.iARTUCJ = Convert.ToInt32(sPistola[15]);
				// These four fields hold hundredths, so "1250" becomes 12.5.
				tPIS.fARTPESO = float.Parse(sPistola[16])/100;
				tPIS.fARTDESV = float.Parse(sPistola[17])/100;
				tPIS.fARTMINP = float.Parse(sPistola[18])/100;
				tPIS.fARTMAXP = float.Parse(sPistola[19])/100;
				tPIS.sARTREF = sPistola[20].Trim();
				tPIS.sARTLOTU = sPistola[21].Trim();
				tPIS.sPRODES = sPistola[22].Trim();
				tPIS.sLOTTIP = sPistola[23].Trim();
				// Unlike the other flags, which need "S", this one is true for anything except
				// "N".
				tPIS.bUNI = (sPistola[24].Trim() == "N" ? false : true);
				tPIS.iDIAMAXC = Convert.ToInt32(sPistola[25]);
				tPIS.iDIAMAXV = Convert.ToInt32(sPistola[26]);
				tPIS.sFEC = sPistola[27].Trim();
				tPIS.bPESUNI = (sPistola[28].Trim() == "S" ? true : false);
				tPIS.vARTUBI[0] = sPistola[29].Trim();
				tPIS.vARTUBI[1] = sPistola[30].Trim();

				tPIS.b128 = (sPistola[31].Trim() == "S" ? true : false);
				tPIS.bPAL = (sPistola[32].Trim() == "S" ? true : false);
				// For a pallet, field 2 divided by 100 goes into iEANBUL and the unit count is
				// zeroed. Integer division truncates, so "250" gives 2.
				if (tPIS.bPAL)
				{
					tPIS.iEANBUL = Convert.ToInt32(sPistola[2])/100;
					tPIS.iEANUNI = 0;
				} 
				else
				{
					tPIS.iEANBUL = Convert.ToInt32(sPistola[1]);
					tPIS.iEANUNI = Convert.ToInt32(sPistola[2])/100;
				}
			}
			catch
			{
			}
			
			return tPIS;
		}

		// F U N C I O N E S   P U B L I C A S ==================================================================
		public CPistola()
		{
			Clear();
		}
		public void Clear()
		{
			tPIS = new TPistola();
		}

		public void Add(string sPIS)
		{
			TPistola tADD = Asignar(sPIS);
			Load(tADD);
		}
		public void Load(
			TPistola tADD
			)
		{
			// A replacement happens only while bCPL is false. A new reading with an empty article
			// or EAN code never forces a replacement.
			if (tPIS.bCPL == false && (tADD.sARTCOD != "" && tPIS.sARTCOD != tADD.sARTCOD || //  EAN128 diferente a artículo
				tADD.sEANCOD != "" && tPIS.sEANCOD != tADD.sEANCOD || // EAN UNI-BUL diferente a anterior
						  (tADD.sEANCOD != "" && tPIS.bPAL != tADD.bPAL)))	// EAN BUL-PAL diferente
                    tPIS = tADD; // Leo todo
			else
			{
				// With bCPL set, current values win and only empty or zero fields are filled.
				// Otherwise, non-empty new values overwrite.
				if (tPIS.bCPL)
				{
					if (tPIS.sEANCOD == "") tPIS.sEANCOD = tADD.sEANCOD;
					if (tPIS.iEANUNI == 0) tPIS.iEANUNI = tADD.iEANUNI;
					if (tPIS.iEANBUL == 0) tPIS.iEANBUL = tADD.iEANBUL;
					if (tPIS.fEANKIL == 0) tPIS.fEANKIL = tADD.fEANKIL;
					if (tPIS.sEANLOT == "") tPIS.sEANLOT = tADD.sEANLOT;
					if (tPIS.sEANFAB == "") tPIS.sEANFAB = tADD.sEANFAB;
					if (tPIS.sEANMAX == "") tPIS.sEANMAX = tADD.sEANMAX;
					if (tPIS.sEANCAD == "") tPIS.sEANCAD = tADD.sEANCAD;
					if (tPIS.iEANUCJ == 0) tPIS.iEANUCJ = tADD.iEANUCJ;
				}
				else
				{
					if (tADD.sEANCOD != "") tPIS.sEANCOD = tADD.sEANCOD;
					if (tADD.iEANUNI != 0) tPIS.iEANUNI = tADD.iEANUNI;
					if (tADD.iEANBUL != 0) tPIS.iEANBUL = tADD.iEANBUL;
					if (tADD.fEANKIL != 0) tPIS.fEANKIL = tADD.fEANKIL;
					if (tADD.sEANLOT != "") tPIS.sEANLOT = tADD.sEANLOT;
					if (tADD.sEANFAB != "") tPIS.sEANFAB = tADD.sEANFAB;
					if (tADD.sEANMAX != "") tPIS.sEANMAX = tADD.sEANMAX;
					if (tADD.sEANCAD != "") tPIS.sEANCAD = tADD.sEANCAD;
					if (tADD.iEANUCJ != 0) tPIS.iEANUCJ = tADD.iEANUCJ;
				}

				// The article block moves as a unit. vARTUBI is assigned by reference, so both
				// records share one array.
				if (tPIS.bCPL == false && tADD.sARTCOD != "") // EAN128 diferente
				{
					tPIS.sARTCOD = tADD.sARTCOD;
					tPIS.sARTDES = tADD.sARTDES;
					tPIS.sARTUK = tADD.sARTUK;
					tPIS.iARTUCJ = tADD.iARTUCJ;
					tPIS.fARTPESO = tADD.fARTPESO;
					tPIS.fARTDESV = tADD.fARTDESV;
					tPIS.fARTMINP = tADD.fARTMINP;
					tPIS.fARTMAXP = tADD.fARTMAXP;
					tPIS.sARTREF = tADD.sARTREF;
					tPIS.sARTLOTU = tADD.sARTLOTU;
					tPIS.vARTUBI = tADD.vARTUBI;
					tPIS.bPESUNI = tADD.bPESUNI;
				}
			}
		}
	}
}
