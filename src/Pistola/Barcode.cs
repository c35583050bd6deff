using System;
using Stockman.Util;
using Stockman.Control;

namespace Stockman.Pistola
{
	public class Barcode
	{
        public const string BAR_EAN5    = "EAN 5";          // EAN 5 : 99999
        public const string BAR_EAN8    = "EAN 8";          // EAN 8 : 99999999
        public const string BAR_EAN12   = "EAN 12";         // EAN 12: 999999999999
        public const string BAR_EAN13   = "EAN 13";         // EAN 13: 9999999999999
        public const string BAR_EAN14   = "EAN 14";         // EAN 14: 99999999999999
        public const string BAR_EAN39   = "EAN 39";         // EAN 39: A9R123456789
        public const string BAR_EAN128  = "EAN 128";        // EAN 128: CDCVA9R123456789

		/// <summary>
		/// Devuelve el tipo de código de barras.
		/// </summary>
		/// <param name="sCOD">Código de barras a analizar.</param>
		/// <returns></returns>
		public static string GetBarType(string sCOD) 
		{
			string sRES="";
			// Classified by length. A failed check digit or an unlisted length yields EAN 128.
			// Lengths 12 and 14 use the EAN 8 weighting, which puts 3 on the rightmost data digit.
			switch (sCOD.Length) 
			{
            case 2:
            case 3:                        
            case 4:                        
            case 5:                        
                { if (CFormat.IsNumeric(sCOD)) sRES = BAR_EAN5; } break;     

			case 8: 
            { if (sCOD[7].ToString() == DigitoEan8(sCOD.Substring(0,7))) sRES = BAR_EAN8;} break;

			case 12: 
            { if (sCOD[11].ToString() == DigitoEan8(sCOD.Substring(0,11))) sRES = BAR_EAN12;} break;

			case 13:                        
            { if (sCOD[12].ToString() == DigitoEan13(sCOD.Substring(0,12))) sRES = BAR_EAN13;} break;
                        
			case 14:                        
            { if (sCOD[13].ToString() == DigitoEan8(sCOD.Substring(0,13))) sRES = BAR_EAN14;} break;
            }
            if ( sRES == "") sRES = BAR_EAN128;

			return sRES;
		}

		/// <summary>
		/// Convierte la cadena en un código EAN13 de 13 dígitos.
		/// </summary>
		/// <param name="sCOD">Código de barras a Convertir.</param>
		/// <returns></returns>
		public static string DigitoEan(string sCOD) 
		{
			// Lengths 0–11 are zero-padded to 12 and get a check digit, giving 13 chars: "123"
			// becomes "0000000001236". Lengths 12 and 13 are prefixed to 14 chars with no check
			// digit, and longer input returns "0".
			string sRES="0";
			switch (sCOD.Length) 
			{
				case 0:                         
				case 1:                         
				case 2:                         
				case 3:                         
				case 4:                         
				case 5:                         
				case 6:                         
				case 7:                         
				case 8:                         
				case 9:                         
				case 10:                         
				case 11: 
					for (int x=sCOD.Length;x<12;x++) 
					{
						sCOD = "0"+sCOD;
					}
					sRES = sCOD + DigitoEan13(sCOD);
					break;
			
				case 12: sRES="00" + sCOD; break;
                        
				case 13: sRES="0"+sCOD; break;
			}
			return sRES;
		}
		/// <summary>
		/// Calcula el dígito de control de 12 caracteres EAN 13
		/// </summary>
		/// <param name="sCOD">Token de entrada de 12 caracteres</param>
		/// <returns>String con el dígito de control</returns>
		public static string DigitoEan13(string sCOD) 
		{
			// Weights run 1, 3, 1, … from the first char: "123456789012" sums to 92, giving 8. Any
			// non-digit returns "-1", and an empty string returns "0".
			int iRES=-1;
			int iSUM=0;
			bool bFLG=true;
			try 
			{
				for (int x = 0;x <sCOD.Length;x++) 
				{			
					if(bFLG) 
						iSUM += Convert.ToInt32(sCOD[x].ToString());
					else
						iSUM += Convert.ToInt32(sCOD[x].ToString())*3;
					bFLG = !bFLG;
				}
			} 
			catch 
			{
				return iRES.ToString() ;			
			}
			iRES = 10-(iSUM%10);
			if (iRES == 10) iRES=0;
			return iRES.ToString();
		}
		/// <summary>
		/// Calcula el dígito de control de 7 caracteres EAN 8
		/// </summary>
		/// <param name="sCOD">Token de entrada de 7 caracteres</param>
		/// <returns>String con el dígito de control</returns>
		public static string DigitoEan8(string sCOD) 
		{
			// Weights run 3, 1, 3, … from the first char: "1234567" sums to 60, giving 0.
			int iRES=-1;
			int iSUM=0;
			bool bFLG=true;
			try 
			{
				for (int x = 0;x <sCOD.Length;x++) 
				{			
					if(bFLG) 
						iSUM += Convert.ToInt32(sCOD[x].ToString())*3;
					else
						iSUM += Convert.ToInt32(sCOD[x].ToString());
					bFLG = !bFLG;
				}
			} 
			catch 
			{
				return iRES.ToString() ;			
			}
			iRES = 10-(iSUM%10);
			if (iRES == 10) iRES=0;
			return iRES.ToString();
		}
		/// <summary>
		/// A char's index is its Code 39 value, 0–42. The inner loop bound leaves out the trailing
		/// '*'.
		/// </summary>
		static string sCHR39="0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%*";
		/// <summary>
		/// Calcula el dígito de control de cualquier código CODE39
		/// </summary>
		/// <param name="sCOD">Token de entrada</param>
		/// <returns>String con el dígito de control</returns>
		public static string DigitoEan39(string sCOD) 
		{
			int iRES=-1;
			int iSUM=0;
			try 
			{
				for (int x = 0;x <sCOD.Length;x++) 
				{
					if (sCOD[x]=='*') 
					{
					} 
					else 
					{
						for (int y = 0;y <sCHR39.Length-1;y++)
						{
							if (sCOD[x]==sCHR39[y]) 
							{
								iSUM+=y;
							}
						}
					}
				}
			} 
			catch 
			{
				return iRES.ToString() ;			
			}
			// Returns the sum mod 43 as a number, not as the matching char: "A1" gives "11". Chars
			// not in the table add nothing.
			iRES = iSUM%43;
			return iRES.ToString();
		}
	}
}
