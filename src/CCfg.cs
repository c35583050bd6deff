/*
 * Holds the device settings. It resolves the eti and cfg folders next to the running assembly and
 * lists the label files found in eti. It reads and writes stockman.cfg as one key÷value per line,
 * and keeps a backup copy in sSEGDIR. Field defaults stay in effect for any key the file lacks.
 */
using System;
using System.IO;
using System.Collections;
using System.Reflection;

namespace Stockman
{
	namespace Control
	{
		#region CCfg Class 
		public class CCfg 
		{
			/// <summary>
			/// Holds file names only, without their folder.
			/// </summary>
			public ArrayList vLstETI;

			private string sPath = "";
			#region public variable
			public string sPathETI = "", sPathCFG = "";

			#region File stockman.cfg
			public string sSERIPE = "localhost", sSERPOR = "7600", sUSUCOD = "";
			public string sPDACOD = "", sEJETRA = "", sETIREP = "",sETIASO = "", sETIEAN = "", sETIPAL = "", sIMPCOD = "", sIMPPAL = "";
			/// <summary>
			/// sARTMAS keeps a boolean as text, and its default is the string form of false.
			/// </summary>
			public string sDIFDIA = "30", sSEGDIR = "\\SD Card\\Seguridad\\", sARTMAS = false.ToString();
			/// <summary>
			/// Derived from sETIREP while loading and never written to the file.
			/// </summary>
			public bool bETIPAL = false;
			/// <summary>
			/// Neither LoadCFG nor Save reads or writes this field.
			/// </summary>
			public string sUSUCLA = "";
			#endregion
			#endregion
			#region constructor
			public CCfg()
			{
				sPDACOD = CDeviceCE.GetDeviceNumber() ;
				sPath = Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location );
				sPath += "\\";
				sPathETI = sPath + "eti\\";
				sPathCFG = sPath + "cfg\\";
				vLstETI = new ArrayList();
				LeerEtiquetas();
			}
			#endregion
			#region public methods			
			/// <summary>
			/// The list is cleared only when the folder exists. An exception during the listing is
			/// swallowed and can leave the list partly filled.
			/// </summary>
			public void LeerEtiquetas()
			{				
				DirectoryInfo oDir = new DirectoryInfo( sPathETI );
				try
				{					
					if ( oDir.Exists) 
					{
						vLstETI.Clear(); 
						foreach( FileInfo oETI in oDir.GetFiles() )
						{						
							vLstETI.Add( oETI.Name );
						}
					}
				}
				catch
				{
				}
			}
			/// <summary>
			/// Loads stockman.cfg. If it is missing, the backup copy is first restored from the
			/// memory card folder. Unknown keys are ignored, and a known key with no '÷' throws and
			/// makes the whole load fail.
			/// </summary>
			public bool LoadCFG()
			{
				bool bOKI = false;
				FileInfo oFIL = new FileInfo(sPathCFG+"stockman.cfg");
				if (oFIL.Exists) 
				{
					bOKI = true;
				}
				else 
				{
					// The backup is looked up under the current sSEGDIR, which is the default
					// unless it was changed before this call.
					oFIL = new FileInfo(sSEGDIR+"stockman.cfg");
					if(oFIL.Exists) 
					{
						try 
						{
							oFIL.CopyTo (sPathCFG+"stockman.cfg",true);
							bOKI = true;
						}  
						catch{}
					}
				}
				if ( bOKI) 
				{					
					FileStream fs = null;
					StreamReader sr = null;
					try 
					{
						fs = new FileStream(sPathCFG+"stockman.cfg", FileMode.Open, FileAccess.Read);
						sr = new StreamReader(fs);
						string  sTMP = "" ;
						while ((sTMP = sr.ReadLine()) != null )
						{
							// An empty line or an unknown key matches no case and is skipped.
							string[] sLIN = sTMP.Split(new char[] {'÷'} );
							switch ( sLIN[0] )
							{
								case "SERIPE":
									sSERIPE = sLIN[1];
									break;
								case "SERPOR":
									sSERPOR = sLIN[1];
									break;
								case "USUCOD":
									sUSUCOD = sLIN[1];
									break;
								case "EJETRA":
									sEJETRA = sLIN[1];
									break;
								case "ETIREP":
									sETIREP = sLIN[1];
									break;
								case "ETIASO":
									sETIASO = sLIN[1];
									break;
								case "ETIEAN":
									sETIEAN = sLIN[1];
									break;
								case "ETIPAL":
									sETIPAL = sLIN[1];
									break;
								case "IMPCOD":
									sIMPCOD = sLIN[1];
									break;
								case "IMPPAL":
									sIMPPAL = sLIN[1];
									break;
								case "DIFDIA":
									sDIFDIA = sLIN[1];
									break;
								case "SEGDIR":
									sSEGDIR = sLIN[1];
									break;
								case "ARTMAS":
									sARTMAS = sLIN[1];
									break;
							}
						}
						// The match is case-sensitive and is on "palet" anywhere in the label
						// name.
						if ( sETIREP.IndexOf("palet") >= 0 ) bETIPAL = true;
						else bETIPAL = false;
					}
					catch
					{
						bOKI = false;
					}
					finally
					{
						if ( sr != null) sr.Close();
						if ( fs != null) fs.Close();
					}
				}
				return bOKI;
			}
			/// <summary>
			/// Rewrites the whole file with all thirteen keys in a fixed order, then copies it to
			/// the backup folder, creating that folder if needed. The backup is attempted even when
			/// the write failed, and the result reports only the main write.
			/// </summary>
			public bool Save() 
			{
				bool bOKI = false;
				FileStream fs = null;
				StreamWriter sw = null;
				try 
				{
					fs = new FileStream(sPathCFG+"stockman.cfg", FileMode.Create, FileAccess.Write);
					sw = new StreamWriter(fs);
					string sTXT = "";
					sTXT += "SERIPE÷" + sSERIPE + "\n";
					sTXT += "SERPOR÷" + sSERPOR + "\n";
					sTXT += "USUCOD÷" + sUSUCOD + "\n";
					sTXT += "EJETRA÷" + sEJETRA + "\n";
					sTXT += "ETIREP÷" + sETIREP + "\n";
					sTXT += "ETIASO÷" + sETIASO + "\n";
					sTXT += "ETIEAN÷" + sETIEAN + "\n";
					sTXT += "ETIPAL÷" + sETIPAL + "\n";
					sTXT += "IMPCOD÷" + sIMPCOD + "\n";					
					sTXT += "IMPPAL÷" + sIMPPAL + "\n";
					sTXT += "DIFDIA÷" + sDIFDIA + "\n";
					sTXT += "SEGDIR÷" + sSEGDIR + "\n";
					sTXT += "ARTMAS÷" + sARTMAS + "\n";
					sw.Write( sTXT ); 
					bOKI = true;
				}
				catch
				{
					bOKI = false;
				}
				finally
				{
					if ( sw != null ) sw.Close();
					if ( fs != null ) fs.Close();
				}

				DirectoryInfo oDir = new DirectoryInfo(sSEGDIR);
				if ( !oDir.Exists)
				{
					try
					{
						oDir.Create();
					}
					catch{}
				}
				FileInfo oFIL = new FileInfo(sPathCFG+"stockman.cfg");					
				if ( oFIL.Exists) 
				{
					try 
					{
						oFIL.CopyTo (sSEGDIR+"stockman.cfg",true);					
					}  
					catch{}
				}
				return bOKI;
			}
			#endregion
		}
		#endregion
	}
}
