using System;
using System.Windows.Forms;

namespace Stockman.Util
{
	public class CFormat
	{

		/// <summary>
		/// Working date, fixed at construction. Fecha and FechaDtAMD return it when input is empty
		/// or invalid.
		/// </summary>
		public DateTime dtTRA;
		public CFormat()
		{
            dtTRA = DateTime.Now;
		}
		public string Codigo() 
		{
			return System.DateTime.Now.ToString("ddHHmmss");
		}
		public string FechaOkDMA(string sDMA)
		{
			return(FechaOkAMD(FechaAMD(sDMA)));
		}
		public string FechaOkAMD(string sAMD)
		{
			// Takes "." or "/" separated parts, or 6 or 8 compact digits, and returns them joined
			// unpadded, or "" if invalid. "2024/02" gives "20240228", because a day of "00"
			// becomes the month's last day, with February always 28.
			string sREA = "";
			if (sAMD.Length > 0) 
			{
				try 
				{
					string sANO = "00";
					string sMES = "00";
					string sDIA = "00";
					string[] sPAR = sAMD.Split(new Char[] {'.'});
					if (sPAR.Length == 1) 
					{
						sPAR = sAMD.Split(new Char[] {'/'});
					}
					if (sPAR.Length == 3) 
					{
						sANO = sPAR[0];
						sMES = sPAR[1];
						sDIA = sPAR[2];
					}
					else if (sPAR.Length == 2) 
					{
						sANO = sPAR[0];
						sMES = sPAR[1];
					}
					else if (sAMD.Length == 6) 
					{
						sANO = sAMD.Substring(0,2);
						sMES = sAMD.Substring(2,2);
						sDIA = sAMD.Substring(4,2);
					}
					else if (sAMD.Length == 8) 
					{
						sANO = sAMD.Substring(0,4);
						sMES = sAMD.Substring(4,2);
						sDIA = sAMD.Substring(6,2);
					}
	
					if (sMES != "00" && sDIA == "00") 
					{
						switch (sMES) 
						{
							case "01":sDIA="31";break;
							case "02":sDIA="28";break;
							case "03":sDIA="31";break;
							case "04":sDIA="30";break;
							case "05":sDIA="31";break;
							case "06":sDIA="30";break;
							case "07":sDIA="31";break;
							case "08":sDIA="31";break;
							case "09":sDIA="30";break;
							case "10":sDIA="31";break;
							case "11":sDIA="30";break;
							case "12":sDIA="31";break;
						}
					}
					// Built only so that an invalid date throws; the value is discarded.
					DateTime dtINT = new DateTime(Int32.Parse(sANO),Int32.Parse(sMES),Int32.Parse(sDIA));
					sREA = sANO+sMES+sDIA;
				} 
				catch 
				{
					sREA="";
				}
			}
			return sREA;
		}
		public DateTime FechaDtAMD(string sFEC) 
		{
			DateTime dtRES=dtTRA;
			if (sFEC.Length>0) 
			{
				try 
				{
					// Eight chars are read as yyyymmdd, and anything else as yymmdd in the 2000s.
					if(sFEC.Length==8) 
					{
						dtRES = new DateTime(System.Convert.ToInt32(sFEC.Substring(0,4)),System.Convert.ToInt32(sFEC.Substring(4,2)),System.Convert.ToInt32(sFEC.Substring(6,2)));			
					}
					else 
					{
						dtRES = new DateTime(System.Convert.ToInt32("20"+sFEC.Substring(0,2)),System.Convert.ToInt32(sFEC.Substring(2,2)),System.Convert.ToInt32(sFEC.Substring(4,2)));			
					}
				} 
				catch { }
			}
			return dtRES;
		}
		public DateTime Fecha(string sFEC) 
		{
			DateTime dtRES=dtTRA;
			if (sFEC.Length>0) 
			{
				try 
				{
					string sDIA="00";
					string sMES="00";
					string sANO="0000";
					// Month "00" leaves the working date unchanged. Day "00" becomes the month's
					// last day, as in FechaOkAMD.
					if (sFEC.Length==6) 
					{
						sDIA = sFEC.Substring(4,2);
						sMES = sFEC.Substring(2,2);
						sANO = "20"+sFEC.Substring(0,2);
					} 
					else 
					{
						sDIA = sFEC.Substring(6,2);
						sMES = sFEC.Substring(4,2);
						sANO = sFEC.Substring(0,4);
					}
					if (sMES != "00") 
					{
						if (sDIA == "00") 
						{
							switch (sMES) 
							{
								case "01":
								case "03":
								case "05":
								case "07":
								case "08":
								case "10":
								case "12":
									sDIA = "31"; break;
								case "02":
									sDIA = "28"; break;
								case "04":
								case "06":
								case "09":
								case "11":
									sDIA = "30"; break;
							}					
						}
						dtRES = new DateTime(Int32.Parse(sANO),Int32.Parse(sMES),Int32.Parse(sDIA));		
					}
				} 
				catch { }
			}
			return dtRES;
		}
		public string FechaAMD(string sFEC) 
		{
			string sRES="";
			if(sFEC.Length>0) 
			{
				// "05/03/24" gives "20240305". Any other length is read as dd/mm/yyyy, and fewer
				// than 10 chars throw.
				if(sFEC.Length==8) 
				{
					sRES="20"+sFEC.Substring(6,2)+sFEC.Substring(3,2)+sFEC.Substring(0,2);
				} 
				else 
				{
					sRES=sFEC.Substring(6,4)+sFEC.Substring(3,2)+sFEC.Substring(0,2);
				}
			}
			return sRES;
		}
		public string FechaDMA(string sFEC) 
		{
			string sRES="";
			if (sFEC!="") 
			{
				// "20240305" gives "05/03/2024". Other lengths are read as yymmdd.
				if (sFEC.Length==8) 
				{
					sRES=sFEC.Substring(6,2)+"/"+sFEC.Substring(4,2)+"/"+sFEC.Substring(0,4);
				} 
				else 
				{
					sRES=sFEC.Substring(4,2)+"/"+sFEC.Substring(2,2)+"/20"+sFEC.Substring(0,2);
				}
			}
			return sRES;
		}
        public string FechaTrabajoShort()  
        {
            // Drops the century: "20240305" gives "240305".
            return FechaTrabajo().Substring(2);
        }
        public string FechaTrabajo()  
		{
			string sREA = "0000";
			int iANO = dtTRA.Year;
			int iMES = dtTRA.Month;
			int iDIA = dtTRA.Day;
			string sRES = "";
			// Left-pads from "0000", so year 987 gives "0987".
			sRES += sREA.Substring(0, 4 - iANO.ToString().Length) + iANO.ToString();
			sRES += sREA.Substring(0, 2 - iMES.ToString().Length) + iMES.ToString();
			sRES += sREA.Substring(0, 2 - iDIA.ToString().Length) + iDIA.ToString();
			return sRES;
		}
		public string HoraSYS() 
		{
			string sREA = "0000";
			string sRES = "";
			sRES += sREA.Substring(0,2-System.DateTime.Now.Hour.ToString().Length) + System.DateTime.Now.Hour.ToString();
			sRES += sREA.Substring(0,2-System.DateTime.Now.Minute.ToString().Length) + System.DateTime.Now.Minute.ToString();
			return sRES;
		}
		public string FecToStr(string sFEC, int iDIG) 
		{
			string sRES = "00000000";
			// Non-empty input is returned unchanged. Empty input gives iDIG zeros, at most 8.
			if(sFEC!="") 
			{
				return sFEC;
			}
			return sRES.Substring(0,iDIG);
		}
		public string StrToStr(string sSTR, int iDIG) 
		{
			string sRES = sSTR;
			for (int x=sSTR.Length;x<iDIG;x++) 
			{
				sRES+=" ";
			}
			return sRES;
		}
		public string StrToCeros(string sSTR, int iDIG) 
		{
			string sRES = sSTR;
			for (int x=sSTR.Length;x<iDIG;x++) 
			{
				sRES = "0"+sRES;
			}
			return sRES;
		}
		public string IntToStr(long iNUM, int iDIG) 
		{
			return IntToStr(iNUM,iDIG,false);
		}
		public string IntToStr(long iNUM, int iDIG, bool bSIG) 
		{
			string sSIG = "";
			string sRES = "000000000000000";
			string str = iNUM.ToString();
			if (str.Substring(0,1) == "-") 
			{
				sSIG="-";
				str = str.Substring(1);
			} 
			else if (bSIG) 
			{
				sSIG="+";
			}
			// Width iDIG includes the sign, and zeros go between sign and digits: -42 at width 5
			// gives "-0042". A number too long for the width yields the sign plus zeros only:
			// 123456 at width 4 gives "0000".
			if (iDIG == (sSIG.Length + str.Length)) 
			{
				sRES = sSIG + str;
			} 
			else if(!((iDIG-(sSIG.Length + str.Length))<1)) 
			{
				sRES = sSIG + sRES.Substring(0, iDIG - (sSIG.Length + str.Length)) + str;
			} 
			else 
			{
				sRES = sSIG + sRES.Substring(0, iDIG - sSIG.Length);
			}
			return sRES;
		}
		public string DblToStr(double dNUM, int iENT, int iDEC) 
		{
			return DblToStr(dNUM, iENT, iDEC, false);
		}
		public string DblToStr(double dNUM, int iENT, int iDEC, bool bSIG) 
		{
			string sRES = "00000000000000000000";
			string sSIG = "";
			// Produces fixed-point digits with iDEC implied decimals, and halves round to even.
			// For example, 0.125 with 3,2 becomes 12.5, then 12, giving "00012".
			dNUM = System.Math.Round(dNUM*System.Math.Pow(10, iDEC),0);
			long lNUM = (long)dNUM;
			string str = lNUM.ToString();
			if (str.Substring(0,1) == "-") 
			{
				sSIG="-";
				str = str.Substring(1);
			} 
			else if (bSIG) 
			{
				sSIG="+";
			}
			if ((iENT + iDEC) == (sSIG.Length + str.Length)) 
			{
				sRES = sSIG + str;
			} 
			else if (!((iENT+iDEC-(sSIG.Length + str.Length))<1)) 
			{
				sRES = sSIG + sRES.Substring(0, (iENT + iDEC - (sSIG.Length + str.Length))) + str;
			} 
			else 
			{
				sRES = sSIG + sRES.Substring(0, iENT + iDEC - sSIG.Length);
			}
			return sRES;
		}

		public static bool IsNumeric(string sNUM)
		{
			bool bRES = false;
			try 
			{
				// Parses with the current culture, so signs, separators and surrounding spaces
				// pass. Null gives false.
				decimal dNUM = decimal.Parse(sNUM);
				bRES = true;
			}
			catch {}
			return bRES;
		}
	}
}
