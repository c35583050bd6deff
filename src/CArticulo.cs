/*
 * Keeps a list of order lines (TArticulo) that are parsed from '#'-separated text, and books
 * scanned quantities held in a TPistola against them. iAccART picks the mode. ACC_SAL subtracts
 * from the line at iSelART only, while ACC_ENT spreads the scan over matching lines and adds a new
 * line for whatever is left. Guardar reads the flags and pending totals that VerLista leaves on
 * the scan, so VerLista is expected to run on the same scan first. Segregar splits a line when a
 * different lot arrives, and Empaquetar merges equal lines back together.
 */
using System;
using System.Collections;

namespace Stockman
{
	namespace Datos
	{
		#region Class CArticulo
		public class CArticulo
		{
			#region Constant
			/// <summary>
			/// State codes returned by VerEstado: VERDE means quantity is still pending, AMARILLO
			/// means nothing is pending, ROJO means nothing was ordered, AZUL means the line is not
			/// OK-flagged, and TEXTO means the line has no article code.
			/// </summary>
			public const int EST_VERDE	= 0;
			public const int EST_AMARILLO = 1;
			public const int EST_ROJO = 2;
			public const int EST_AZUL = 3;
			public const int EST_TEXTO = 4;
			/// <summary>
			/// Values for iAccART. In ACC_SAL, Guardar and GuardarStock subtract from the selected
			/// line. In ACC_ENT they add to lines and may append new ones.
			/// </summary>
			public const int ACC_ENT = 0;
			public const int ACC_SAL = 1;
			#endregion
			
			#region Public Variables 
			/// <summary>
			/// Set by Selected to the matching list item, not a copy, because TArticulo is a
			/// reference type. Edits through tART therefore change that entry in LstART.
			/// </summary>
			public TArticulo tART;	
			public ArrayList LstART;
			/// <summary>
			/// bERR is set together with a message in sINF by failed parses and by Lineas. Nothing
			/// in this class sets bFIN back to true.
			/// </summary>
			public bool bERR, bLIN, bFIN;
			/// <summary>
			/// Index into LstART, or -1 for no selection. Del and Clear reset it because positions
			/// shift or vanish.
			/// </summary>
			public int iSelART = -1;
			public int iAccART = ACC_ENT;
			public string sINF = "";
			/// <summary>
			/// Article code of the last scan booked by Guardar or GuardarStock.
			/// </summary>
			public string sARTCOD = "";
			public string sPRODES = "";
			#endregion

			#region Constructor
			public CArticulo()
			{						
				sINF = ""; bERR = false; bLIN = false; bFIN = false;
				tART = new TArticulo();
				LstART = new ArrayList();
			}			
			#endregion

			#region Metodos
			/// <summary>
			/// Resets all flags, the selection and the mode to ACC_ENT, but keeps the lines in
			/// LstART. Clear does the opposite.
			/// </summary>
			public void Inicio()
			{
				bERR = false; bLIN = false; bFIN = false; sINF = "";
				iSelART = -1; iAccART = ACC_ENT; sARTCOD = "";
				sPRODES = ""; ClearSel();
			}
			public void ClearSel()
			{
				tART = new TArticulo();
			}
			/// <summary>
			/// Empties the list and the flags but leaves iAccART, sARTCOD and tART as they are.
			/// </summary>
			public void Clear()
			{
				bERR = false; bLIN = false; bFIN = false;
				sINF = ""; iSelART = -1;
				LstART.Clear();
			}
			/// <summary>
			/// Removing shifts every later line down one index, so the old iSelART could point at
			/// the wrong line; that is why it becomes -1.
			/// </summary>
			public void Del(int iPos)
			{
				LstART.RemoveAt(iPos);
				iSelART = -1;
			}
			/// <summary>
			/// Compares against sPEDLIN, so only the first of several lines with the same number
			/// can be selected. With no match, tART becomes a blank line rather than keeping the
			/// previous one.
			/// </summary>
			public bool Selected(string sLIN)
			{
				bool bEXI = false;
				foreach ( TArticulo tLIN in LstART )
				{
					if ( sLIN == tLIN.sPEDLIN )
					{
						tART = tLIN;
						bEXI = true;
						break;
					}
				}
				if ( !bEXI )
				{
					tART = new TArticulo();
				}
				return bEXI;
			}
			/// <summary>
			/// iLin is the line count announced for the order. A mismatch with LstART.Count sets
			/// the error, but a match never clears an earlier one.
			/// </summary>
			public void Lineas(int iLin)
			{
				bLIN = true;
				if ( iLin != LstART.Count )
				{
					bERR = true;
					sINF = "Diferencia en Numero de Lineas";
				}
			}
			/// <summary>
			/// Fields 0 to 23 are required. Any missing field or bad number throws, the catch sets
			/// bERR, and the line is not added. Once more than 25 fields are present, fields 25 to
			/// 28 must all exist or the whole line is rejected.
			/// </summary>
			public void AddSalida(string sART)
			{
				TArticulo tLIN = new TArticulo();
				try
				{
					string[] sDatos = sART.Split('#');
					tLIN.sPEDNUM = sDatos[0].Trim();
					tLIN.sPEDLIN = sDatos[1].Trim();
					tLIN.sARTCOD = sDatos[2].Trim();
					tLIN.sARTDES = sDatos[3].Trim();
					tLIN.sARTUK = sDatos[4].Trim();
					tLIN.iBULPED = int.Parse(sDatos[5]);
					tLIN.iBULSER = int.Parse(sDatos[6]);
					// Quantities arrive scaled by 100 and integer division truncates them, so
					// "250" gives 2 units and "199" gives 1. Kilos are divided as floats, so
					// "1250" gives 12.5.
					tLIN.iUNIPED = (int.Parse(sDatos[7]) / 100);
					tLIN.iUNISER = (int.Parse(sDatos[8]) / 100);
					tLIN.fKILPED = (float.Parse(sDatos[9]) / 100);
					tLIN.fKILSER = (float.Parse(sDatos[10]) / 100);
					tLIN.sDEPOSN = sDatos[11].Trim();
					tLIN.sARTLOT = sDatos[12].Trim();
					tLIN.sPEDCLAS = sDatos[13].Trim();
					tLIN.sPEDFEC = sDatos[14].Trim();
					tLIN.sPEDPLAN = sDatos[15].Trim();
					// Price and bonus are scaled by 1000 and the discounts by 100.
					tLIN.fPEDPRE = (float.Parse(sDatos[16]) / 1000);
					tLIN.fPEDBON = (float.Parse(sDatos[17]) / 1000);
					tLIN.fPEDDTO1 = (float.Parse(sDatos[18]) / 100);
					tLIN.fPEDDTO2 = (float.Parse(sDatos[19]) / 100);
					tLIN.sPEDCOMP = sDatos[20].Trim();
					tLIN.sPEDLSEC = sDatos[21].Trim();
					tLIN.sPROTIP = sDatos[22].Trim();
					tLIN.fPROCTD = (float.Parse(sDatos[23]) / 100);
					if ( sDatos.Length > 24 ) tLIN.sCLASIF = sDatos[24].Trim();
					if ( sDatos.Length > 25 )
					{
						tLIN.iARTUCJ = int.Parse(sDatos[25]);
						tLIN.sREFCOD = sDatos[26].Trim();
						tLIN.iREFUCJ = int.Parse(sDatos[27]);
						tLIN.iREFLIN = int.Parse(sDatos[28]);
					}

					if (sDatos.Length > 30)
						tLIN.sAUTOSN = sDatos[30].Trim();

					if (sDatos.Length > 31)
						tLIN.sPEDPROM = sDatos[31].Trim();

					if ( sDatos.Length > 32 )
					{
						tLIN.sLOTPUN = sDatos[32].Trim();
						tLIN.sLOTOBL = sDatos[33].Trim();
					}
					LstART.Add(tLIN);
				}
				catch
				{
					bERR = true;
					sINF = "Linea de Articulo Erronea";
				}
			}
			/// <summary>
			/// Entry lines use a fixed 21-field layout in a different order from AddSalida: the lot
			/// is field 10, the unit kind field 15 and sFECSER field 17. Any shorter line is
			/// rejected through the catch.
			/// </summary>
			public void AddEntrada(string sART)
			{
				TArticulo tLIN = new TArticulo();
				try
				{
					string[] sDatos = sART.Split('#');
					tLIN.sPEDNUM = sDatos[0].Trim();
					tLIN.sPEDLIN = sDatos[1].Trim();
					tLIN.sARTCOD = sDatos[2].Trim();
					tLIN.sARTDES = sDatos[3].Trim();
					tLIN.iBULPED = int.Parse(sDatos[4]);
					tLIN.iBULSER = int.Parse(sDatos[5]);
					tLIN.iUNIPED = (int.Parse(sDatos[6]) / 100);
					tLIN.iUNISER = (int.Parse(sDatos[7]) / 100);
					tLIN.fKILPED = (float.Parse(sDatos[8]) / 100);
					tLIN.fKILSER = (float.Parse(sDatos[9]) / 100);
					tLIN.sARTLOT = sDatos[10].Trim();
					tLIN.fPEDPRE = (float.Parse(sDatos[11]) / 1000);
					tLIN.fPEDBON = (float.Parse(sDatos[12]) / 1000);
					tLIN.fPEDDTO1 = (float.Parse(sDatos[13]) / 100);
					tLIN.fPEDDTO2 = (float.Parse(sDatos[14]) / 100);
					tLIN.sARTUK = sDatos[15].Trim();
					tLIN.sPEDCLAS = sDatos[16].Trim();
					tLIN.sFECSER = sDatos[17].Trim();
					tLIN.sPEDPLAN = sDatos[18].Trim();
					tLIN.sDEPOSN = sDatos[19].Trim();
					tLIN.sPEDLSEC = sDatos[20].Trim();
					LstART.Add(tLIN);
				}
				catch
				{
					bERR = true;
					sINF = "Linea de Articulo Erronea";
				}
			}
			/// <summary>
			/// The checks run in order: no code gives TEXTO, then a line that is not OK gives AZUL,
			/// then nothing ordered gives ROJO, then something pending gives VERDE. Ordered 10 with
			/// 4 served leaves 6 pending, so VERDE; 10 of 10, or over-served, falls through to
			/// AMARILLO. The parameter hides the tART field.
			/// </summary>
			public int VerEstado(TArticulo tART)
			{
				int iEST = EST_AMARILLO;

				if ( tART.sARTCOD == "" )
				{
					return EST_TEXTO;
				}
				
				int iPENU = tART.iUNIPED - tART.iUNISER;
				float fPENK = 0;
				// Pending kilos only count when kilos were ordered, so a line ordered by units
				// alone is judged on units.
				if ( tART.fKILPED > 0 ) fPENK = tART.fKILPED - tART.fKILSER;

				if ( !tART.bARTOKI )
				{
					iEST = EST_AZUL;
				}
				else if ( tART.iUNIPED == 0 && tART.fKILPED == 0 )
				{
					iEST = EST_ROJO;
				}
				else if ( iPENU > 0 || fPENK > 0 )
				{
					iEST = EST_VERDE;
				}
				return iEST;
			}
			/// <summary>
			/// Fills the scan's flags and pending totals from every OK line with the scanned
			/// article code. For outgoing orders only the selected position (iSelART) is checked.
			/// </summary>
			public bool VerLista(TPistola tPIS, string sMODFAB, string sPEDCAR)
			{
				// bGRA is not reset here; the loop below can only set it to true.
				tPIS.bOKI = false; tPIS.bAUM = false; tPIS.bEXI = false;
				tPIS.bENC = false; tPIS.bREP = false; tPIS.bOBL = false;
				tPIS.iUniPEN = 0; tPIS.fKilPEN = 0;
				// iPOS is incremented for every line, matching or not, so it always equals the
				// line's index in LstART and can be compared with iSelART.
				int iPOS = 0;
				foreach ( TArticulo tLIN in LstART )
				{
					if (tLIN.sARTCOD == tPIS.sARTCOD && tLIN.bARTOKI)
					{
						if (iAccART == ACC_SAL)
						{
							// In exit mode a scan fits only on the selected line and only if its
							// served units cover it. For example, 5 served and a scan of 3 fits.
							if (iPOS == iSelART && tLIN.iUNISER - tPIS.iEANUNI >= 0)
							{
								tPIS.bOKI = true;
								break;
							}
						}
						else
						{
							// bOBL stays true once any matching line has sLOTOBL "S".
							if (!tPIS.bOBL)
								tPIS.bOBL = (tLIN.sLOTOBL == "S");

							// When sMODFAB is "S" and the line has a units-per-box value, the scan
							// must carry the same box size to count as existing.
							if (sMODFAB == "S" && tLIN.iARTUCJ != 0)
							{
								if (tLIN.iARTUCJ == tPIS.iEANUCJ)
									tPIS.bEXI = true;
							}
							else tPIS.bEXI = true;

							// bAUM allows booking beyond the order: the order type is "P" and the
							// line is priced, is an added "999" line, or has sDEPOSN or sAUTOSN
							// set to "S".
							if (tPIS.bEXI && sPEDCAR == "P" && (!tLIN.fPEDPRE.Equals(0) || tLIN.sPEDLIN == "999" || tLIN.sDEPOSN == "S" || tLIN.sAUTOSN == "S"))
								tPIS.bAUM = true;

							if (VerEstado(tLIN) == EST_VERDE)
							{
								int iUni = tLIN.iUNIPED - tLIN.iUNISER;
								float fKil = 0;
								if (tLIN.fKILPED > 0)
								{
									tPIS.bGRA = true;
									fKil = tLIN.fKILPED - tLIN.fKILSER;
								}

								// iUniPEN adds up pending units over every green matching line,
								// using the same box-size filter as bEXI.
								if (iUni > 0)
								{
									if (sMODFAB == "S" && tLIN.iARTUCJ != 0)
									{
										if (tLIN.iARTUCJ == tPIS.iEANUCJ)
											tPIS.iUniPEN += iUni;
									}
									else tPIS.iUniPEN += iUni;
								}

								if (fKil > 0)
								{
									tPIS.fKilPEN += fKil;
								}

								// bENC means the scan fits on one priced line with room to spare,
								// and bOKI below means it completes that line exactly. With 10
								// ordered and 6 served, a scan of 3 sets bENC and a scan of 4 sets
								// bOKI.
								if (!tLIN.fPEDPRE.Equals(0))
								{
									if (sMODFAB == "S" && tLIN.iARTUCJ != 0)
									{
										if (tLIN.iARTUCJ == tPIS.iEANUCJ && tLIN.iUNISER + tPIS.iEANUNI < tLIN.iUNIPED)
											tPIS.bENC = true;
									}
									else if (tLIN.iUNISER + tPIS.iEANUNI < tLIN.iUNIPED)
									{
										tPIS.bENC = true;
									}
									else if (!tLIN.fKILPED.Equals(0) && tLIN.fKILSER + tPIS.fEANKIL < tLIN.fKILPED)
									{
										tPIS.bENC = true;
									}
								}

								if (!tLIN.fPEDPRE.Equals(0))
								{
									if (sMODFAB == "S" && tLIN.iARTUCJ != 0)
									{
										if (tLIN.iARTUCJ == tPIS.iEANUCJ && tLIN.iUNISER + tPIS.iEANUNI == tLIN.iUNIPED)
											tPIS.bOKI = true;
									}
									else if (tLIN.iUNISER + tPIS.iEANUNI == tLIN.iUNIPED )
									{
										tPIS.bOKI = true;
									}
									else if (!tLIN.fKILPED.Equals(0) && tLIN.fKILSER + tPIS.fEANKIL == tLIN.fKILPED)
									{
										tPIS.bOKI = true;
									}
								}

								// The check runs after each line against running totals, so bREP
								// turns true as soon as the pending total seen so far covers the
								// scan.
								if (tPIS.iUniPEN > 0 && tPIS.iUniPEN >= tPIS.iEANUNI)
								{
									tPIS.bREP = true;
								}
								else if (tPIS.fKilPEN > 0 && tPIS.fKilPEN >= tPIS.fEANKIL)
								{
									tPIS.bREP = true;
								} 
							}

						}
					}
					iPOS++;
				}
				return tPIS.bOKI;
			}			
			/// <summary>
			/// Books the scan into lines and returns whether the last handled line, or an added
			/// line, took it. The scan's units, boxes and kilos are lowered as they are booked.
			/// </summary>
			public bool Guardar( int iFRM, TPistola tPIS, string sMODFAB )
			{
				bool bOKI = false;
				sARTCOD = tPIS.sARTCOD;

				string sPEDDEP = "N";
				float fPEDPRE = 0;
				float fPEDBON = 0; float fPEDDTO1 = 0; float fPEDDTO2 = 0;
				TArticulo tLIN = null;
				// The loop ends as soon as the scan has no units left, so a scan with zero units
				// never touches existing lines.
				for ( int x = 0; x < LstART.Count && tPIS.iEANUNI != 0; x++ )
				{
					TArticulo tART = (TArticulo)LstART[x];
					// Remembers the pricing of the last priced line with this code. A line added
					// at the end borrows it.
					if (tART.sARTCOD == tPIS.sARTCOD && !tART.fPEDPRE.Equals(0))
					{
						sPEDDEP = tART.sDEPOSN;
						fPEDPRE = tART.fPEDPRE;
						fPEDBON = tART.fPEDBON; fPEDDTO1 = tART.fPEDDTO1;
						fPEDDTO2 = tART.fPEDDTO2;
					}

					if (tART.sARTCOD == tPIS.sARTCOD && tART.bARTOKI)
					{
						if ( iAccART == ACC_SAL )
						{
							// Uses the same test as VerLista in exit mode.
							if ( x == iSelART && tART.iUNISER - tPIS.iEANUNI >= 0 )
							{
								tART.iUNISER -= tPIS.iEANUNI;
								tART.iBULSER -= tPIS.iEANBUL;
								if ( tART.iARTUCJ > 0 ) 
								{
									// Boxes are recomputed from units when the box size is known:
									// 25 units with 12 per box gives 2.
									tART.iBULSER = tART.iUNISER / tART.iARTUCJ;
								}
								if ( tART.sARTUK == "K" )
								{
									tART.fKILSER -= tPIS.fEANKIL;
								}
								if ( tART.iUNISER == 0 )
								{
									tART.sARTLOT = "";
									tART.sLOTFAB = "";
									tART.sLOTMAX = "";
									tART.sLOTCAD = "";
								}
								// Del shifts the list, but the scan is zeroed just below, so the
								// loop stops and no shifted index is visited.
								if ( tART.iUNIPED == 0 && tART.iUNISER == 0 )
								{
									Del(x);
								}
								tPIS.iEANUNI = 0;
								tPIS.iEANBUL = 0;
								tPIS.fEANKIL = 0;
								bOKI = true;
							}
						}
						else
						{
							// bOKI is reset for each matching line, so after the loop it reflects
							// only the last line handled.
							bOKI = false;
							switch ( VerEstado( tART ) )
							{
								case EST_VERDE:
									// The VerLista flags decide acceptance. bOKI needs an exact
									// completion, bENC needs room left, and bREP, bAUM or the
									// FRM_EART form accepts any line with a matching box size.
									if ( tPIS.bOKI )
									{
										if (!tART.fPEDPRE.Equals(0))
										{
											if (sMODFAB == "S" && tART.iARTUCJ != 0)
											{
												if (tART.iARTUCJ == tPIS.iEANUCJ && tART.iUNISER + tPIS.iEANUNI == tART.iUNIPED)
												{
													bOKI = true;
												}
											}
											else if (tART.iUNISER + tPIS.iEANUNI == tART.iUNIPED)
											{
												bOKI = true;
											}
											else if (!tART.fKILPED.Equals(0) && tART.fKILSER + tPIS.fEANKIL == tART.fKILPED)
											{
												bOKI = true;
											}
										}
									}
									else if ( tPIS.bENC )
									{
										if (!tART.fPEDPRE.Equals(0))
										{
											if (sMODFAB == "S" && tART.iARTUCJ != 0)
											{
												if (tART.iARTUCJ == tPIS.iEANUCJ && tART.iUNISER + tPIS.iEANUNI < tART.iUNIPED)
												{
													bOKI = true;
												}
											}
											else if (tART.iUNISER + tPIS.iEANUNI < tART.iUNIPED)
											{
												bOKI = true;
											}
											else if (!tART.fKILPED.Equals(0) && tART.fKILSER + tPIS.fEANKIL < tART.fKILPED)
											{
												bOKI = true;
											}
										}
									}
									else if ( tPIS.bREP || tPIS.bAUM || iFRM == Global.FRM_EART )
									{
										if (sMODFAB == "S" && tART.iARTUCJ != 0)
										{
											if (tART.iARTUCJ == tPIS.iEANUCJ)
											{
												bOKI = true;
											}
										}
										else bOKI = true;
									}

									if ( bOKI )
									{
										bOKI = false;
										// A lot that differs from what the line has already served
										// is not mixed in. Segregar moves the pending rest to a
										// new line right after this one, bOKI stays false, and the
										// next pass of the loop reaches the inserted line.
										if ( tART.iUNISER > 0 && tART.sARTLOT != tPIS.sEANLOT )
										{
											tLIN = Segregar( tART );
											if (tLIN != null)
											{
												LstART.Insert(x + 1, tLIN);
											}
										}
										else
										{
											int iPENU = tART.iUNIPED - tART.iUNISER;
											int iPENB = tART.iBULPED - tART.iBULSER;
											float fPENK = tART.fKILPED - tART.fKILSER;
											// The scan is booked in full when it fits within the
											// pending units or kilos, or when only bAUM allows it.
											// Otherwise the line is filled up to what is pending
											// and the scan keeps the rest for later lines.
											if ( ( iPENU > 0 && ( iPENU - tPIS.iEANUNI ) >= 0 ) || ( fPENK > 0 && ( fPENK - tPIS.fEANKIL ) >= 0 ) || 
												( !tPIS.bENC && !tPIS.bREP && tPIS.bAUM ) ) 
											{
												if ( tART.sARTUK == "K" )
												{
													tART.fKILSER += tPIS.fEANKIL;
												}
												tART.iUNISER += tPIS.iEANUNI;
												tART.iBULSER += tPIS.iEANBUL;
												tPIS.iEANUNI = 0;
												tPIS.iEANBUL = 0;
												tPIS.fEANKIL = 0;
                                                bOKI = true;
											}
											else if ( fPENK > 0 && tART.fKILPED != 0)
											{												
												// Example: with 1.5 kg and 2 units pending and a
												// scan of 2 kg and 3 units, the line gets 1.5 kg and
												// 2 units, and the scan keeps 0.5 kg and 1 unit.
												tART.fKILSER += fPENK;
												tPIS.fEANKIL -= fPENK;
												// Pending units are booked with the kilos; the scan keeps the rest.
												if ( iPENU > 0 ) { tART.iUNISER += iPENU; tPIS.iEANUNI -= iPENU; }
												else if (tPIS.fEANKIL > 0) tPIS.iEANUNI = 1;
												else tPIS.iEANUNI = 0;
												tPIS.iEANBUL = 0;
												bOKI = true;
											}
											else if ( iPENU > 0 )
											{
												if ( tART.sARTUK == "K" )
												{
													// Kilos follow the units in proportion. A scan of 6
													// units and 3 kg against 4 pending units moves 2 kg,
													// so the scan keeps 2 units and 1 kg. iEANUNI cannot
													// be zero here because of the loop condition.
													float fKIL = ((tPIS.fEANKIL / tPIS.iEANUNI) * iPENU);
													tART.fKILSER += fKIL;
													tPIS.fEANKIL -= fKIL;
												}
												tART.iUNISER += iPENU;
												tART.iBULSER += iPENB;
												tPIS.iEANUNI -= iPENU;
												tPIS.iEANBUL -= iPENB;
												bOKI = true;
											}
										}
									}
									break;
								case EST_AMARILLO:
								case EST_ROJO:
									// A full or empty line only takes the scan when nothing is
									// pending elsewhere, the lot matches, and the line is priced,
									// an added line, or iFRM is FRM_EART.
									if ( tPIS.iUniPEN == 0 && tPIS.fKilPEN == 0 && tPIS.sEANLOT == tART.sARTLOT && (!tART.fPEDPRE.Equals(0) || tART.sPEDLIN == "999" || iFRM == Global.FRM_EART) )
									{
										if ( tART.sARTUK == "K" )
										{
											tART.fKILSER += tPIS.fEANKIL;
										}
										tART.iUNISER += tPIS.iEANUNI;
										tART.iBULSER += tPIS.iEANBUL;
										tPIS.iEANUNI = 0;
										tPIS.iEANBUL = 0;
										tPIS.fEANKIL = 0;
										bOKI = true;
									}
									break;
							}
							// After any booking, boxes are recomputed and an empty lot takes the
							// scan's lot data. The loop only ends once both units and kilos are
							// used up, so any rest moves on to later lines.
							if ( bOKI )
							{
								if ( tART.iARTUCJ > 0 )
								{
									tART.iBULSER = tART.iUNISER / tART.iARTUCJ;
								}
								if ( tART.sARTLOT == "" && tPIS.sEANLOT != "" )
								{
									tART.sARTLOT = tPIS.sEANLOT;
									tART.sLOTFAB = tPIS.sEANFAB;
									tART.sLOTMAX = tPIS.sEANMAX;
									tART.sLOTCAD = tPIS.sEANCAD;
								}
								if ( tPIS.iEANUNI == 0 && tPIS.fEANKIL == 0 )
								{
									break;
								}
							}
						}
					}
				}
				// Only entry mode appends a line for the rest of the scan. If the new line is
				// unpriced, it takes the deposit flag and pricing remembered above.
				if ( iAccART == ACC_ENT && ( tPIS.iEANUNI > 0 || tPIS.fEANKIL > 0 ) )
				{
					tLIN = Agregar( tPIS );
					if ( tLIN != null )
					{
						if (sARTCOD == tPIS.sARTCOD && tLIN.fPEDPRE.Equals(0) && !fPEDPRE.Equals(0))
						{
							tLIN.sDEPOSN = sPEDDEP;
							tLIN.fPEDPRE = fPEDPRE;
							tLIN.fPEDBON = fPEDBON;
							tLIN.fPEDDTO1 = fPEDDTO1;
							tLIN.fPEDDTO2 = fPEDDTO2;
						}
						LstART.Add( tLIN );
						bOKI = true;
					}
				}
				return bOKI;
			}
			/// <summary>
			/// Matches lines by both EAN and article code without checking state or flags. Exit
			/// mode subtracts the whole scan from the selected line without first checking that it
			/// is covered. Entry mode puts the whole scan on the first line whose lot is empty or
			/// equal, and otherwise appends a new line through Agregar.
			/// </summary>
			public bool GuardarStock( TPistola tPIS )
			{				
				bool bOKI = false;
				sARTCOD = tPIS.sARTCOD;
				TArticulo tLIN = null;
				for ( int x = 0; x < LstART.Count && tPIS.iEANUNI != 0; x++ )
				{					
					TArticulo tART = (TArticulo)LstART[x];
					if ( tART.sEANCOD == tPIS.sEANCOD && tART.sARTCOD == tPIS.sARTCOD )
					{											
						if ( iAccART == ACC_SAL )
						{
							if ( x == iSelART )
							{
								tART.iUNISER -= tPIS.iEANUNI;
								tART.iBULSER -= tPIS.iEANBUL;
								if(tART.iARTUCJ > 0) tART.iBULSER = tART.iUNISER / tART.iARTUCJ;
								if (tART.sARTUK == "K") tART.fKILSER -= tPIS.fEANKIL;
								// Unlike Guardar, a stock line is removed as soon as its served
								// units reach zero or less.
								if (tART.iUNISER <= 0) Del(x);
								tPIS.iEANUNI = 0; tPIS.iEANBUL = 0; tPIS.fEANKIL = 0;
								bOKI = true;
							}
						}
						else
						{
							if (tART.sARTLOT == "" || tART.sARTLOT == tPIS.sEANLOT)
							{
								if (tART.sARTUK == "K") tART.fKILSER += tPIS.fEANKIL;
                                tART.iUNISER += tPIS.iEANUNI; tART.iBULSER += tPIS.iEANBUL;
								if (tART.iARTUCJ > 0) tART.iBULSER = tART.iUNISER / tART.iARTUCJ;

								if (tART.sARTLOT == "" && tPIS.sEANLOT != "")
								{
									tART.sARTLOT = tPIS.sEANLOT; tART.sLOTFAB = tPIS.sEANFAB;
									tART.sLOTMAX = tPIS.sEANMAX; tART.sLOTCAD = tPIS.sEANCAD;
								}
								tPIS.iEANUNI = 0; tPIS.iEANBUL = 0; tPIS.fEANKIL = 0;
								bOKI = true;
								break;
							}
						}
					}
				}
				if ( iAccART == ACC_ENT && ( tPIS.iEANUNI > 0 || tPIS.fEANKIL > 0 ) )
				{
					tLIN = Agregar( tPIS );
					if ( tLIN != null )
					{
						LstART.Add( tLIN );
						bOKI = true;
					}
				}
				return bOKI;
			}	
			/// <summary>
			/// Builds an added line marked "999" that has served the whole scan and has no ordered
			/// quantity. It zeroes the scan's units and kilos but not its boxes. The box size comes
			/// from the scan's EAN when it is positive and from the article otherwise; 30 units
			/// with 12 per box gives 2 boxes.
			/// </summary>
			public TArticulo Agregar(TPistola tPIS)
			{
				TArticulo tLIN = new TArticulo();
				try
				{
					tLIN.sPEDLIN = "999";
					tLIN.sARTCOD = tPIS.sARTCOD;
					tLIN.sARTDES = tPIS.sARTDES;
					tLIN.sARTUK = tPIS.sARTUK;
					tLIN.iBULSER = tPIS.iEANBUL;
					tLIN.iUNISER = tPIS.iEANUNI;
					tLIN.fKILSER = tPIS.fEANKIL;
					tLIN.sEANCOD = tPIS.sEANCOD;
					tLIN.sARTLOT = tPIS.sEANLOT;
					tLIN.sLOTFAB = tPIS.sEANFAB;
					tLIN.sLOTMAX = tPIS.sEANMAX;
					tLIN.sLOTCAD = tPIS.sEANCAD;
					if (tPIS.iEANUCJ > 0) tLIN.iARTUCJ = tPIS.iEANUCJ;
					else tLIN.iARTUCJ = tPIS.iARTUCJ;
					if (tLIN.iARTUCJ > 0) tLIN.iBULSER = tLIN.iUNISER / tLIN.iARTUCJ;
					tPIS.iEANUNI = 0;
					tPIS.fEANKIL = 0;
				}
				catch
				{
					tLIN = null;
				}
				return tLIN;
			}
			/// <summary>
			/// Copies the order data but not the lot or the served quantities. The new line is
			/// ordered only what is still pending, and the original line's ordered values drop to
			/// what it has served, which makes it complete. For example, 10 ordered and 6 served
			/// becomes 6 of 6 on the original line and 4 ordered on the new one.
			/// </summary>
			public TArticulo Segregar(TArticulo tART)
			{
				TArticulo tLIN = new TArticulo();
				try
				{
					tLIN.sPEDNUM = tART.sPEDNUM;
					tLIN.sPEDLIN = tART.sPEDLIN;
					tLIN.sARTCOD = tART.sARTCOD;
					tLIN.sARTDES = tART.sARTDES;
					tLIN.sARTUK = tART.sARTUK;
					tLIN.iARTUCJ = tART.iARTUCJ;
					tLIN.sDEPOSN = tART.sDEPOSN;
					tLIN.sPEDCLAS = tART.sPEDCLAS;
					tLIN.sPEDFEC = tART.sPEDFEC;
					tLIN.sPEDPLAN = tART.sPEDPLAN;
					tLIN.fPEDPRE = tART.fPEDPRE;
					tLIN.fPEDBON = tART.fPEDBON;
					tLIN.fPEDDTO1 = tART.fPEDDTO1;
					tLIN.fPEDDTO2 = tART.fPEDDTO2;
					tLIN.sPEDCOMP = tART.sPEDCOMP;
					tLIN.sPEDLSEC = tART.sPEDLSEC;
					tLIN.sREFCOD = tART.sREFCOD;
					tLIN.iREFUCJ = tART.iREFUCJ;
					tLIN.iREFLIN = tART.iREFLIN;
					if ( tART.iUNIPED > 0 ) tLIN.iUNIPED = tART.iUNIPED - tART.iUNISER;
					if ( tART.iBULPED > 0 )
					{
						tLIN.iBULPED = tART.iBULPED - tART.iBULSER;
						// With a known box size, the boxes still ordered are worked out from the
						// remaining units rather than taken from the box difference.
						if (tLIN.iARTUCJ > 0) tLIN.iBULPED = tLIN.iUNIPED / tLIN.iARTUCJ;
					}
					if ( tART.fKILPED > 0 ) tLIN.fKILPED = tART.fKILPED - tART.fKILSER;
					tART.iBULPED = tART.iBULSER;
					tART.iUNIPED = tART.iUNISER;
					tART.fKILPED = tART.fKILSER;
				}
				catch
				{
					tLIN = null;
				}
				return tLIN;
			}
			/// <summary>
			/// Folds each line into the first earlier kept line with the same OK flag, code, lot,
			/// price, bonus, discounts and box size, adding up its ordered and served quantities.
			/// The order of the kept lines is preserved. Lines without a code are never merged
			/// into. Fields of an absorbed line that are not summed, such as sPEDLIN, are lost.
			/// Prices and discounts must be exactly equal as floats.
			/// </summary>
			public void Empaquetar()
			{
				ArrayList tLST = new ArrayList();
				foreach ( TArticulo tLIN in LstART ) 
				{
                    bool bEXI = false;
					foreach ( TArticulo tTMP in tLST )
					{
                        if (tTMP.sARTCOD != "" && tTMP.bARTOKI == tLIN.bARTOKI && tTMP.sARTCOD == tLIN.sARTCOD && tTMP.sARTLOT == tLIN.sARTLOT &&
							tTMP.fPEDPRE == tLIN.fPEDPRE && tTMP.fPEDBON == tLIN.fPEDBON && tTMP.fPEDDTO1 == tLIN.fPEDDTO1 &&
							tTMP.fPEDDTO2 == tLIN.fPEDDTO2 && tTMP.iARTUCJ == tLIN.iARTUCJ)
							{
								tTMP.iUNIPED += tLIN.iUNIPED;
                                tTMP.iUNISER += tLIN.iUNISER;
								tTMP.iBULPED += tLIN.iBULPED; tTMP.iBULSER += tLIN.iBULSER;
								tTMP.fKILPED += tLIN.fKILPED; tTMP.fKILSER += tLIN.fKILSER;
								if ( tTMP.iARTUCJ > 0 ) tTMP.iBULSER = tTMP.iUNISER / tTMP.iARTUCJ;
								bEXI = true;
								break;
							}
					}
					if ( !bEXI )
					{
						tLST.Add( tLIN );
					}
				}
				// LstART becomes a new list object and iSelART is left unchanged, although indexes
				// may have moved.
				LstART = tLST;
			}
			#endregion
		}
		#endregion
	}
}
