/*
 * Holds the program's shared state (configuration, socket client, sound, formatters, record
 * holders, lookup tables and one instance of each screen) and sends all server traffic. Most forms
 * and the EntPIS and ImpETI helpers are built with this instance, so they all reach the same
 * holders through its public fields. The Show methods first check for a selected company where
 * needed. They then set iFrmACT, show the form, call Inicio, empty the matching holder and, when
 * SckCLI.Conectado is true, send a space-separated request that starts with the company code. The
 * IN_ methods only send requests. The OUT_ methods turn the article lines in csART.LstART into
 * fixed-layout, space-free records, send one message per line, and end with a closing command.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Collections;
using System.IO.IsolatedStorage;

using Stockman.Control; 
using Stockman.ZSocket; 
using Stockman.ZFunc;
using Stockman.Util;
using Stockman.Tablas;
using Stockman.Datos;
using Stockman.Pistola;

//--------------------------------------------------------------------

namespace Stockman
{
	/// <summary>
	/// One instance is created together with the main form and handed to the other screens and
	/// helpers; apart from the constants, every member belongs to that instance.
	/// </summary>
	public class Global
	{
    	/// <summary>
    	/// These sound paths are relative and are never joined with sPath in this class.
    	/// </summary>
    	public const string SND_OKI	=	@"wav\oki.wav";
    	public const string SND_KAO	=	@"wav\kao.wav";
    	public const string SND_MAS	=	@"wav\mas.wav";

	    public const string APPNOM	=	"StockmanMobile";
    	public const int    APPVER	=	388;
    	public const int    VERSER	=	329;

        public const int SCRW       = 240;

		/// <summary>
		/// Screen codes for iFrmACT, numbered 0 to 13. FrmKEY and FrmSCLI have no code, and
		/// FSalCLIShow leaves iFrmACT as it was.
		/// </summary>
		public const short FRM_MAI	=	0;
		public const short FRM_ETI	=	1;
		public const short FRM_SART	=	2;
		public const short FRM_SPED	=	3;
		public const short FRM_SCAR	=	4;
		public const short FRM_SRUT	=	5;
		public const short FRM_EPRO	=	6;
		public const short FRM_EPED	=	7;
		public const short FRM_EART	=	8;
		public const short FRM_EAN	=	9;
		public const short FRM_STK	=	10;
		public const short FRM_UBI	=	11;
		public const short FRM_IMP	=	12;
		public const short FRM_CFG	=	13;

        /// <summary>
        /// Created by the constructor. Its sEJETRA and sUSUCOD values are read when building
        /// requests, records and log lines.
        /// </summary>
        public CCfg     csCFG;
        /// <summary>
        /// The constructor leaves this null, so it has to be assigned before any Show, IN_ or OUT_
        /// method that reads Conectado. FCfgPDAShow, FSalRUTShow, FSalCLIShow, FEtiCHKShow,
        /// FAlmUBIShow, FEtiIMPShow and FEanADDShow never touch it.
        /// </summary>
        public ZSocket.Cliente SckCLI;
        public CSound   csSND;
        /// <summary>
        /// csFOR and csORD are built by their initialisers, before the constructor body runs. csFOR
        /// does every padding, number and date conversion in the OUT_ records.
        /// </summary>
        public CFormat  csFOR       =   new CFormat();
        public CSortListView csORD  =   new CSortListView();
        
        /// <summary>
        /// Set by the constructor. sPath is the program's folder with a trailing backslash, and the
        /// other three are its act, env and stk subfolders, each also ending in a backslash.
        /// </summary>
        public string sPath         =   "";
        public string sPathACT      =   "";
        public string sPathENV      =   "";
        public string sPathSTK      =   "";

        /// <summary>
        /// Holds one of the FRM_ codes above and marks which screen is active.
        /// </summary>
        public short iFrmACT        =   FRM_MAI;

        /// <summary>
        /// FrmMAI comes from the constructor argument; the constructor creates every other form.
        /// </summary>
        public FMain         FrmMAI;
        public FKeyNUM       FrmKEY;
        public FEtiCHK       FrmETI;
        public FEanADD       FrmEAN;
        public FAlmSTK       FrmSTK;
        public FAlmUBI       FrmUBI;
        public FEtiIMP       FrmIMP;
        public FSalART       FrmSART;
        public FSalPED       FrmSPED;
        public FSalCAR       FrmSCAR;
        public FSalRUT       FrmSRUT;
        public FSalCLI       FrmSCLI;
        public FEntPRO       FrmEPRO;
        public FEntPED       FrmEPED;
        public FEntART       FrmEART;
        public FCfgPDA       FrmCFG;

        /// <summary>
        /// EntPIS and ImpETI receive this instance in their constructors, like most forms.
        /// </summary>
        public Entrada       EntPIS;
        public Etiqueta      ImpETI;

        /// <summary>
        /// Lookup tables. The IN_TB methods empty these, and IN_LoteART empties tbLOT, before the
        /// new data is requested.
        /// </summary>
        public TBSeccion    tbSEC;
        public TBArticulo   tbART;
        public TBEan        tbEAN;
        public TBFormat     tbFOR;
        public TBLote       tbLOT;

        /// <summary>
        /// Current-record holders. tEMP.sEMPCOD is the first argument of nearly every request, and
        /// an empty value stops most screens from opening.
        /// </summary>
        public CEmpresa         csEMP;
        public CPistola         csPIS;
        public CRepartidor      csREP;
        public CArticulo        csART;
        public CArticuloProveedor   csAPR;
        public CProveedor       csPRO;
        public CPedido          csPED;
        public CCarga           csCAR;
        public CRuta            csRUT;
        public CRutaPedido      csRPD;

        public ArrayList        LstBUZ;

        /// <summary>
        /// Builds everything in a fixed order: paths, configuration and sound, EntPIS and ImpETI,
        /// tables, holders, and the forms last. When a form constructor receives this instance,
        /// every other field except SckCLI is already set.
        /// </summary>
        public Global(FMain FrmMAI)
        {
            this.FrmMAI =   FrmMAI;

            // Location is the full path of the running program file. Taking its folder and adding
            // a backslash lets plain concatenation build paths; for example, a program at
            // \App\x.exe gives sPath \App\ and sPathACT \App\act\.
            string sBaseDir     =   Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            sBaseDir                +=  @"\";

            sPath       = sBaseDir;
            // The subfolders are only named here; nothing in this class creates them on disk.
            sPathACT    = sPath + "act\\";
            sPathENV    = sPath + "env\\";
            sPathSTK    = sPath + "stk\\";

            csCFG       =   new Control.CCfg();
            csSND       =   new CSound();

            EntPIS      =   new Entrada(this);
            ImpETI      =   new Etiqueta(this);

            tbSEC       =   new TBSeccion();
            tbART       =   new TBArticulo();
            tbEAN       =   new TBEan();
            tbFOR       =   new TBFormat();
            tbLOT       =   new TBLote();

            csRUT       =   new CRuta();
            csRPD       =   new CRutaPedido();
            csART       =   new CArticulo();
            csAPR       =   new CArticuloProveedor();
            csEMP       =   new CEmpresa();
            csPIS       =   new CPistola();
            csREP       =   new CRepartidor();
            csPRO       =   new CProveedor();
            csPED       =   new CPedido();
            csCAR       =   new CCarga();

            // FKeyNUM is the only form built without this instance.
            FrmKEY      =   new FKeyNUM();
            FrmETI      =   new FEtiCHK(this);
            FrmEAN      =   new FEanADD(this);
            FrmSTK      =   new FAlmSTK(this);
            FrmUBI      =   new FAlmUBI(this);
            FrmIMP      =   new FEtiIMP(this);
            FrmSART     =   new FSalART(this);
            FrmSPED     =   new FSalPED(this);
            FrmSCAR     =   new FSalCAR(this);
            FrmSRUT     =   new FSalRUT(this);
            FrmSCLI     =   new FSalCLI(this);
            FrmEPRO     =   new FEntPRO(this);
            FrmEPED     =   new FEntPED(this);
            FrmEART     =   new FEntART(this);
            FrmCFG      =   new FCfgPDA(this);

            LstBUZ      =   new ArrayList();
        }
        
        /***************************************/
        /* ACCESO     A    FORMULARIOS         */
        /*************************************/
        
        //-------------------------------
        //Configuración
        
        public void FCfgPDAShow()
        {
            // The screen is marked active before it is shown, and Inicio runs after Show; every
            // Show method in this class uses that order.
            iFrmACT     =   FRM_CFG;
        
            FrmCFG.Show();
            FrmCFG.Inicio();
        }

        public void FSalRUTShow()
        {
            // Unlike the order and load screens, this one needs no company code and sends no
            // request.
            iFrmACT     =   FRM_SRUT;
            
            FrmSRUT.Show();
            FrmSRUT.Inicio();
        }

        public void FSalPEDShow()
        {    
                      
            // With no company selected, the form is not shown, iFrmACT keeps its old value and
            // only the message box appears.
            if(csEMP.tEMP.sEMPCOD!="")
            {
                
                iFrmACT     =   FRM_SPED;
                
                FrmSPED.Show();
                FrmSPED.Inicio();
                
                // csPED is emptied after Inicio, so Inicio still sees the previous order. The
                // request goes out only when connected; when offline the screen stays open with an
                // empty holder.
                csPED.Clear();
            
                if(SckCLI.Conectado){
            
                    // After STM080 come the company code, csRPD.sFECINI, csRPD.sFECFIN and
                    // csRPD.tRPD.sRUTCOD, in that order and separated by single spaces.
                    SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM080 "
                                  + csRPD.sFECINI + " " + csRPD.sFECFIN + " " + csRPD.tRPD.sRUTCOD);       
                }
            }else{
                MessageBox.Show("No Tiene Empresa Seleccinada");
            }
        }

        public void FSalCARShow()
        {
            // Same steps as FSalPEDShow, except that csCAR is emptied and STM050 is sent with the
            // company code alone.
            if (csEMP.tEMP.sEMPCOD != "")
            {
                iFrmACT = FRM_SCAR;

                FrmSCAR.Show();
                FrmSCAR.Inicio();

                csCAR.Clear();

                if (SckCLI.Conectado)
                {

                    SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM050");
                }
            }
            else
            {
                MessageBox.Show("No Tiene Empresa Seleccinada");
            }
        }
        
        //-------------------------------
        //Salida de Artículos
        
        public void FSalARTShow(bool bINI)
        {
            
            if(csEMP.tEMP.sEMPCOD!="")
            {
                
                iFrmACT     =   FRM_SART;
                FrmSART.Show();
                
                // When bINI is false the form is only shown again: Inicio, the csART clear and the
                // request are all skipped, so whatever the screen and csART held is kept.
                if(bINI){
            
                    FrmSART.Inicio();

                    csART.Clear();
                    
                    if(SckCLI.Conectado){
                        // The company's sPEDCAR chooses the source. "C" asks for the current load
                        // with STM310 and csCAR.tCAR.sCARNUM; any other value, including lowercase
                        // "c", asks for the current order with STM300 and csPED.tPED.sPEDNUM.
                        if(csEMP.tEMP.sPEDCAR == "C"){
                            SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM310 " + csCAR.tCAR.sCARNUM);       
                        }else{
                            SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM300 " + csPED.tPED.sPEDNUM);       
                        }
                    }
                }
                
            }else{
                
                MessageBox.Show("No Tiene Empresa Seleccinada");
                
            }
        }
        
        public void FSalCLIShow()
        {
            // Shows and starts the client screen without a company check and without changing
            // iFrmACT.
            FrmSCLI.Show();
            FrmSCLI.Inicio();
        }
        
        //-------------------------------
        //Entrada de artículos
        
        public void FEntPROShow(string sTod)
        {
            // sTod is appended unchanged as the last argument of STM200. csPRO is emptied only
            // after Inicio has run.
            if(csEMP.tEMP.sEMPCOD!="")
            {
                iFrmACT =   FRM_EPRO;
            
                FrmEPRO.Show();
                FrmEPRO.Inicio();

                csPRO.Clear();
                

                if(SckCLI.Conectado){
                    SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM200 " + sTod);       
                }
            }else{
                MessageBox.Show("No Tiene Empresa Seleccinada");                
            }
        }
        
        public void FEntPEDShow()
        {   
            
            if(csEMP.tEMP.sEMPCOD!="")
            {
                
                iFrmACT     =   FRM_EPED;
                
                FrmEPED.Show();
                FrmEPED.Inicio();

                csPED.Clear();
                    
                if(SckCLI.Conectado){
                    // The request carries the supplier code held in csPRO.tPRO, so that record has
                    // to be filled before this screen opens.
                    SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM210 " + csPRO.tPRO.sPROCOD);       
                }
            }else{
                MessageBox.Show("No Tiene Empresa Seleccinada");
            }        
        }
        
        public void FEntARTShow(bool bINI)
        {
            
            if(csEMP.tEMP.sEMPCOD!="")
            {
            
                iFrmACT     =   FRM_EART;
                
                FrmEART.Show();
                
                // Same rule as FSalARTShow: false only shows the form again and keeps csART, while
                // true restarts it and requests the lines of csPED.tPED.sPEDNUM with STM220.
                if(bINI){
                    
                    FrmEART.Inicio();
                    csART.Clear();
                    
                    if(SckCLI.Conectado){
                        SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM220 " + csPED.tPED.sPEDNUM);       
                    }
                }      
            }else{
                
                MessageBox.Show("No Tiene Empresa Seleccinada");
                
            }
        
        }
        
        //-------------------------------
        //Almacén
        
        public void FAlmSTKShow()
        {
            
            if(csEMP.tEMP.sEMPCOD!="")
            {
                
                iFrmACT     =   FRM_STK;
                FrmSTK.Show();
                FrmSTK.Inicio();

                csPRO.Clear();
                
                // STM920 goes out only when connected and tbART.bSTK is false. The wait cursor is
                // set only in that case, and the date from csFOR.FechaTrabajo is the last
                // argument.
                if(SckCLI.Conectado && !tbART.bSTK){
                    Cursor.Current  =   Cursors.WaitCursor;
                    
                    SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM920 " + csFOR.FechaTrabajo());
                }     
            }else{
                MessageBox.Show("No Tiene Empresa Seleccinada");
            }
             
        }
        
        public void FAlmUBIShow()
        {

            // The location screen and the label-print screen check for a company but send nothing
            // when they open.
            if (csEMP.tEMP.sEMPCOD != "")
            {
                iFrmACT = FRM_UBI;
                FrmUBI.Show();
                FrmUBI.Inicio();
            }
            else
            {

                MessageBox.Show("No Tiene Empresa Seleccinada");

            }
        }

        //-------------------------------
        //Etiquetas
        
        public void FEtiIMPShow()
        {
            if (csEMP.tEMP.sEMPCOD != "")
            {
                iFrmACT = FRM_IMP;
                FrmIMP.Show();
                FrmIMP.Inicio();
            }
            else
            {

                MessageBox.Show("No Tiene Empresa Seleccinada");

            }
        }
        
        public void FEtiCHKShow()
        {
            // Opens without any company check.
            iFrmACT     =   FRM_ETI;
            
            FrmETI.Show();
            FrmETI.Inicio();
        }
        
        //-------------------------------
        //Código de Barras
        
        public void FEanADDShow(int iFRM)
        {          
            // iFRM is passed straight to Inicio; this method does not inspect it.
            if (csEMP.tEMP.sEMPCOD != "")
            {
                iFrmACT = FRM_EAN;

                FrmEAN.Show();
                FrmEAN.Inicio(iFRM);
            }
            else
            {
                MessageBox.Show("No Tiene Empresa Seleccinada");
            }
        }

        /***************************************/
        /* ENTRADA    D E     P R O G R A M A  */
        /*************************************/

        public void IN_ETI()
        {
            // Uses its own prefix, carries no company code, and is sent only when connected.
            if(SckCLI.Conectado)  SckCLI.Enviar("@ETI>©TIP÷SVG");
        }
        
        public void IN_IMPREP(string sREP, string sFEC, string sDES, string sHAS, string sSEC, string sBUZ)
        {
            if(SckCLI.Conectado){
                // An empty section would leave two spaces side by side in the space-separated
                // command, so "_" keeps its slot. For example, sHAS "9" with an empty sSEC gives
                // "9 _ " before sBUZ instead of "9  ". A value made only of blanks is not replaced
                // here.
                if(sSEC == ""){
                    sSEC    =   "_";
                }
                
                // The script receives sREP, sFEC, sDES, sHAS, sSEC and sBUZ in that order; only
                // sSEC is checked for empty.
                SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " pedr630.sh " + sREP + " "
                                + sFEC + " " + sDES + " " + sHAS + " " + sSEC + " " + sBUZ);
            }
        }
        
        public void IN_EMP()
        {
            // Sends csCFG.sEJETRA and no company code, so this call does not depend on a company
            // being selected.
            if (SckCLI.Conectado)    SckCLI.Enviar("@EMP>©TXT÷" + csCFG.sEJETRA);
        }

        public void IN_REP()
        {
            // csREP is emptied before the connection check, so it ends up empty whether or not the
            // request is sent. IN_RUT, IN_RutPED, IN_ArtPRO and the table loaders clear their
            // holders the same way.
            csREP.Clear();
            
            if (SckCLI.Conectado)    SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD  + " STM020");
        }
        
        public void IN_REP_ORD()
        {
            if(SckCLI.Conectado){
                // Trimming first means a section made only of blanks also becomes "_". For
                // example, "  " gives "_" and " 12" gives "12".
                string sSEC = csPED.tPED.sPEDSEC.Trim();
                
                if (sSEC.Length == 0) {     sSEC = "_"; }
                
                // The service date is taken from the text of FrmSPED's date picker and converted
                // by csFOR.FechaAMD, so it follows whatever that control currently shows.
                SckCLI.Enviar( "@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM0212 " + csFOR.FechaAMD(FrmSPED.dateTimePickerSER.Text)
                                            + " " + csREP.tREP.sREPCOD + " " + sSEC);
            }
        }
        
        public void IN_RUT()
        {
            csRUT.Clear();
            
            if(SckCLI.Conectado)                SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM040");
        }
        
        public void IN_RutPED()
        {
            csRPD.Clear();
            
            // The arguments are sRUTINI, sRUTFIN, sFECINI and sFECFIN; FSalPEDShow instead puts
            // the two dates before a single route code.
            if(SckCLI.Conectado)                SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM060 "   +   csRPD.sRUTINI   +   " "
                                                              + csRPD.sRUTFIN   +   " "   +   csRPD.sFECINI   +   " "   +   csRPD.sFECFIN);
        }
        //-------------------------------
        
        public void IN_PED(string sPEDCOD)
        {
            // Sends the given order code unchanged and clears no holder.
            if(SckCLI.Conectado)
                SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM081 " + sPEDCOD);
        }
        
        public void IN_ArtPRO(string sARTCOD)
        {
            csAPR.Clear();

            if (SckCLI.Conectado)
                SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM120 " + sARTCOD);
        }
        
        public bool IN_PIS(string sEAN)
        {

            // Returns true only when the request was actually sent, which needs both a connection
            // and a selected company. For example, when connected with sEMPCOD "" it returns false
            // and sends nothing, so the caller can tell that no lookup went out.
            if (SckCLI.Conectado && csEMP.tEMP.sEMPCOD != "")
            {
                SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " HLPEAN2 " + sEAN);
                return(true);
            }

            return (false);

        }

        public void IN_LoteART()
        {
            // Needs the article code held in csPIS.tPIS. tbLOT.Clear gets that code before the lot
            // request; with no article, or when offline, tbLOT is left untouched.
            if(SckCLI.Conectado && csPIS.tPIS.sARTCOD != "")            
            {
                tbLOT.Clear(csPIS.tPIS.sARTCOD);    
                SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM100 " + csPIS.tPIS.sARTCOD);
            }
        }
        
        /***************************************/
        /*         S A L I D A  S             */
        /*************************************/
        
        public void OUT_Error(string sError)
        {
            // Sent only when connected and an article is held in csPIS.tPIS. The message carries
            // the current order number, that article code and sError, in that order.
            if(SckCLI.Conectado && csPIS.tPIS.sARTCOD != "")            
            {
                SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM000 " + csPED.tPED.sPEDNUM
                                    + " " + csPIS.tPIS.sARTCOD + " " + sError );
            }
        }
        
        public bool OUT_SalART()
        {
            // Returns false and sends nothing when offline or when csART.LstART is empty.
            // Otherwise it returns true, even when no line was marked and the trailer carries a
            // count of 0.
            bool        bRES    =   false;
            
            if(SckCLI.Conectado && csART.LstART.Count>0)
            {
                
                // Empaquetar runs on the whole list before any record is built, so the loop sends
                // the lines as they stand afterwards.
                csART.Empaquetar();
                
                int     iCNT    =   0;
                string  sLLM,   sLOG;
                
                
                // Each line produces exactly one message: a srecibe record if bARTOKI is set,
                // otherwise a log line. For example, five lines with three marked give three
                // records, two log lines and a trailer carrying 3.
                foreach (TArticulo tART in csART.LstART)
                {
                    if(tART.bARTOKI){
                        
                        iCNT++;
                        
                        sLLM    =   "";
                        // Fields are appended in the order the trailing comments list. Order
                        // values come from csPED.tPED and csREP.tREP, line values from tART, and
                        // the numbers passed to csFOR give each field's size.
                        sLLM    +=  csFOR.StrToStr(csPED.tPED.sPEDNUM,6);			//	b__pednum       	Número pedido
                        sLLM    +=  csFOR.StrToStr(tART.sPEDLIN,3);					//  b__pedlin       	Línea del Pedido
                        sLLM    +=  csFOR.StrToStr(tART.sARTCOD,5);					//	b__artcod       	Código artículo
                        sLLM    +=  csFOR.StrToStr(tART.sARTLOT,12);				//  b__lote         	Lote
                        sLLM    +=  csFOR.StrToStr(tART.sPEDCLAS,1);				//  b__clase        	Clase: Normal O Promoción
                                                                                                                                   
                        sLLM    +=  csFOR.FecToStr(tART.sPEDFEC,8);					//	b__fecped       	Fecha Realización Pedido
                        sLLM    +=  csFOR.FecToStr(csPED.tPED.sFECSER,8);			//	b__fecser       	Fecha Reserva y Servicio del pedido
                                                                                                                                   
                        sLLM    +=  csFOR.StrToStr(tART.sPEDPLAN,5);				//  b__promo        	Promoción        
                        sLLM    +=  csFOR.StrToStr(tART.sARTDES,30);				//  b__artnom       	Descripción artículo 
                                                                                                                                   
                        // The trailing true is passed for the ordered and served quantities and
                        // for fPROCTD, and left off for prices, discounts, order counts, unit
                        // sizes and line numbers.
                        sLLM    +=  csFOR.IntToStr(tART.iBULPED,5,true);			//	b__bulped       	Bultos	Pedidos
                        sLLM    +=  csFOR.IntToStr(tART.iBULSER,5,true);			//	b__bulserv       	Bultos	servidos	
                                                                                                                                   
                        // iUNIPED and iUNISER go through DblToStr with two decimals, while iBULPED
                        // and iBULSER above use IntToStr.
                        sLLM    +=  csFOR.DblToStr(tART.iUNIPED,7,2,true);			//	b__unipes       	Unidades	Pedidas
                        sLLM    +=  csFOR.DblToStr(tART.iUNISER,7,2,true);			//	b__uniserv       	Unidades	Servidas
                                                                                                                                   
                        sLLM    +=  csFOR.DblToStr(tART.fKILPED,7,3,true);        	//  b__kilped       	Kilos	Pedidos
                        sLLM    +=  csFOR.DblToStr(tART.fKILSER,7,3,true);        	//	b__kilserv       	Kilos	Servidos	
                                                                                                                                   
                        sLLM    +=  csFOR.DblToStr(tART.fPEDPRE,6,3);               //	b__pedpre       	Precio Venta
                        sLLM    +=  csFOR.DblToStr(tART.fPEDBON,5,3);        		//	b__pedbon       	Importe Bonificación
                        sLLM    +=  csFOR.DblToStr(tART.fPEDDTO1,2,2);        		//	b__pedrap1      	Rappel 1
                        sLLM    +=  csFOR.DblToStr(tART.fPEDDTO2,2,2);        		//	b__pedrap2      	Rappel 2
                        
                        sLLM    +=  csFOR.StrToStr(tART.sDEPOSN,1);					//	b__deposn	      	Depositado
                        sLLM    +=  csFOR.StrToStr(tART.sPEDCOMP,1);				//	b__pedcomp	      	Completo
                        sLLM    +=  csFOR.StrToStr(tART.sPEDLSEC,3);				//	b__cod_sec	      	Código Sección	
                        
                        sLLM    +=  csFOR.StrToStr(csREP.tREP.sREPCOD,3);			//	b__cod_repart	    Código de Repartidor
                        
                        sLLM    +=  csFOR.IntToStr(csPED.tPED.iPEDORD,5);			//	b__pedord		    O R D
                        sLLM    +=  csFOR.IntToStr(csPED.tPED.iPEDBUL,5);			//	b__pedbul		    Bultos R D
                        
                        sLLM    +=  csFOR.FecToStr(tART.sLOTFAB,6);					//	b__lote_elab	    Fabricación
                        sLLM    +=  csFOR.FecToStr(tART.sLOTMAX,6);					//	b__lote_vmax	    C.Máx. Consumo
                        sLLM    +=  csFOR.FecToStr(tART.sLOTCAD,6);					//	b__lote_cadu	    C.Mín. Consumo
                        
                        sLLM    +=  csFOR.StrToStr(csPED.tPED.sRUTRES,5);			//	b__rutres	   		Ruta según Responsable
                        sLLM    +=  csFOR.StrToStr(csPED.tPED.sBOROBS,1);			//	b__borobs	   		Borrar Observación
                        sLLM    +=  csFOR.StrToStr(tART.sPROTIP,1);					//	b__protip	   		Tipo Promoción ('1'=Normal, '2'=Regalo Adelantado, '3'=Regalo en Bloque)
                        sLLM    +=  csFOR.DblToStr(tART.fPROCTD,5,2,true);			//	b__procdt	   		Cantidad Promoción
                        sLLM    +=  csFOR.StrToStr(tART.sCLASIF,6);					//	b__clasif	   		Clasificación
                        sLLM    +=  csFOR.IntToStr(tART.iARTUCJ,5);					//	b__artucj	   		Unidades Caja
                        sLLM    +=  csFOR.StrToStr(tART.sREFCOD,5);                 //	b__refcod	  		Referencia
                        sLLM    +=  csFOR.IntToStr(tART.iREFUCJ,5);					//	b__refucj	  		Ud. Caja Referencia	
                        sLLM    +=  csFOR.IntToStr(tART.iREFLIN,3);					//	b__reflin	  		Número Línea Referencia
                        
                        sLLM    +=  csFOR.StrToStr(csPED.tPED.sPEDCER,1);			//	b__pedcer	   		Cerrado
                        sLLM    +=  csFOR.StrToStr(tART.sAUTOSN,1);					//	b__autosn	   		Generado Automáticamente
                        sLLM    +=  csFOR.StrToStr(tART.sPEDPROM,5);				//	b__pedprm	   		Promoción Anterior	
                        sLLM    +=  csFOR.StrToStr(tART.sLOTPUN,12);				//	b__loteptu	   		Lote de Pounto Venta
                        sLLM    +=  csFOR.StrToStr(tART.sLOTOBL,1);					//	b__lcadobn	   		Cad. Obligatoria	
                        
                        // The record ends with "#", and then every space, padding included,
                        // becomes "_", so the record follows " srecibe " as one space-free token.
                        // For example, the description "PAN BLANCO" is sent as "PAN_BLANCO".
                        sLLM    +=  "#";
                        sLLM    =   sLLM.Replace(' ','_');
                        
                        SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " srecibe " + sLLM);
                        
                    }else{
                        
                        // An unmarked line is not sent as a record. Its company, user, order,
                        // line, article, description and ordered quantities are joined with "#"
                        // and sent under @LOG>, with no padding and no space replacement.
                        sLOG    =   csEMP.tEMP.sEMPCOD  + "#"
                                        + csCFG.sUSUCOD + "#"
                                        + csPED.tPED.sPEDNUM   + "#"
                                        + tART.sPEDLIN  + "#"
                                        + tART.sARTCOD  + "#"
                                        + tART.sARTDES  + "#"
                                        + tART.iBULPED.ToString()  + "#"
                                        + tART.iUNIPED.ToString()  + "#"
                                        + tART.fKILPED.ToString(); 

                        SckCLI.Enviar("@LOG>©TXT÷" + sLOG);
                    }
                }
                
                // The trailer comes after all records and log lines and carries the order number
                // and iCNT, the number of srecibe records sent.
                SckCLI.Enviar( "@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM5002 "
                                            + csPED.tPED.sPEDNUM + " " + iCNT );
                bRES     =  true;
            }

            return(bRES);
        }

        public bool OUT_CarART()
        {
            // Same return rule and message flow as OUT_SalART, except that load values from
            // csCAR.tCAR replace those taken there from csPED.tPED and csREP.tREP.
            bool        bRES    =   false;

            if (SckCLI.Conectado && csART.LstART.Count > 0)
            {

                csART.Empaquetar();

                int iCNT = 0;
                string sLLM, sLOG;


                foreach (TArticulo tART in csART.LstART)
                {
                    if (tART.bARTOKI)
                    {

                        iCNT++;

                        sLLM = "";
                        // Besides the load number, the service date, sREPCOD, ORD and bulk counts,
                        // route, observation flag and closed flag also come from the load.
                        sLLM += csFOR.StrToStr(csCAR.tCAR.sCARNUM, 6);	            //	bCARNUM             	Número carga
                        sLLM += csFOR.StrToStr(tART.sPEDLIN, 3);					//  b__pedlin           	Línea del Pedido
                        sLLM += csFOR.StrToStr(tART.sARTCOD, 5);					//	b__artcod           	Código artículo
                        sLLM += csFOR.StrToStr(tART.sARTLOT, 12);				    //  b__lote             	Lote
                        sLLM += csFOR.StrToStr(tART.sPEDCLAS, 1);				    //  b__clase            	Clase: Normal O Promoción

                        sLLM += csFOR.FecToStr(tART.sPEDFEC, 8);					//	b__fecped           	Fecha Realización Pedido
                        sLLM += csFOR.FecToStr(csCAR.tCAR.sFECSER, 8);			//	bFECSER             	Fecha Reserva y Servicio del pedido

                        sLLM += csFOR.StrToStr(tART.sPEDPLAN, 5);				    //  b__promo            	Promoción        
                        sLLM += csFOR.StrToStr(tART.sARTDES, 30);				    //  b__artnom           	Descripción artículo 

                        sLLM += csFOR.IntToStr(tART.iBULPED, 5, true);			    //	b__bulped           	Bultos	Pedidos
                        sLLM += csFOR.IntToStr(tART.iBULSER, 5, true);			    //	b__bulserv           	Bultos	servidos	

                        sLLM += csFOR.DblToStr(tART.iUNIPED, 7, 2, true);		    //	b__unipes           	Unidades	Pedidas
                        sLLM += csFOR.DblToStr(tART.iUNISER, 7, 2, true);		    //	b__uniserv           	Unidades	Servidas

                        sLLM += csFOR.DblToStr(tART.fKILPED, 7, 3, true);           //  b__kilped           	Kilos	Pedidos
                        sLLM += csFOR.DblToStr(tART.fKILSER, 7, 3, true);           //	b__kilserv           	Kilos	Servidos	

                        sLLM += csFOR.DblToStr(tART.fPEDPRE, 6, 3);                 //	b__pedpre           	Precio Venta
                        sLLM += csFOR.DblToStr(tART.fPEDBON, 5, 3);        		    //	b__pedbon           	Importe Bonificación
                        sLLM += csFOR.DblToStr(tART.fPEDDTO1, 2, 2);        		//	b__pedrap1          	Rappel 1
                        sLLM += csFOR.DblToStr(tART.fPEDDTO2, 2, 2);        		//	b__pedrap2          	Rappel 2

                        sLLM += csFOR.StrToStr(tART.sDEPOSN, 1);					//	b__deposn	      	    Depositado
                        sLLM += csFOR.StrToStr(tART.sPEDCOMP, 1);				    //	b__pedcomp	      	    Completo
                        sLLM += csFOR.StrToStr(tART.sPEDLSEC, 3);				    //	b__cod_sec	      	    Código Sección	

                        // This sREPCOD belongs to the load, not to csREP.tREP as in OUT_SalART.
                        sLLM += csFOR.StrToStr(csCAR.tCAR.sREPCOD, 3);			    //	bcodrepart	    	    Código de Repartidor

                        sLLM += csFOR.IntToStr(csCAR.tCAR.iCARORD, 5);			    //	b__cordord		        O R D
                        sLLM += csFOR.IntToStr(csCAR.tCAR.iCARBUL, 5);			    //	b__cordBul		        Bultos R D

                        sLLM += csFOR.FecToStr(tART.sLOTFAB, 6);					//	b__lote_elab	        Fabricación
                        sLLM += csFOR.FecToStr(tART.sLOTMAX, 6);					//	b__lote_vmax	        C.Máx. Consumo
                        sLLM += csFOR.FecToStr(tART.sLOTCAD, 6);					//	b__lote_cadu	        C.Mín. Consumo

                        sLLM += csFOR.StrToStr(csCAR.tCAR.sRUTRES, 5);			    //	b__rutres	   		    Ruta según Responsable
                        sLLM += csFOR.StrToStr(csCAR.tCAR.sBOROBS, 1);			    //	b__borobs	   		    Borrar Observación
                        sLLM += csFOR.StrToStr(tART.sPROTIP, 1);					//	b__protip	   		    Tipo Promoción ('1'=Normal, '2'=Regalo Adelantado, '3'=Regalo en Bloque)
                        sLLM += csFOR.DblToStr(tART.fPROCTD, 5, 2, true);			//	b__procdt	   		    Cantidad Promoción
                        sLLM += csFOR.StrToStr(tART.sCLASIF, 6);					//	b__clasif	   		    Clasificación
                        sLLM += csFOR.IntToStr(tART.iARTUCJ, 5);					//	b__artucj	   		    Unidades Caja
                        sLLM += csFOR.StrToStr(tART.sREFCOD, 5);                    //	b__refcod	  		    Referencia
                        sLLM += csFOR.IntToStr(tART.iREFUCJ, 5);					//	b__refucj	  		    Ud. Caja Referencia	
                        sLLM += csFOR.IntToStr(tART.iREFLIN, 3);					//	b__reflin	  		    Número Línea Referencia

                        sLLM += csFOR.StrToStr(csCAR.tCAR.sCARCER, 1);			    //	bCARCER             	Cerrado
                        sLLM += csFOR.StrToStr(tART.sAUTOSN, 1);					//	b__autosn	   		    Generado Automáticamente
                        sLLM += csFOR.StrToStr(tART.sPEDPROM, 5);				    //	b__pedprm	   		    Promoción Anterior	
                        sLLM += csFOR.StrToStr(tART.sLOTPUN, 12);				    //	b__loteptu	   		    Lote de Pounto Venta
                        sLLM += csFOR.StrToStr(tART.sLOTOBL, 1);					//	b__lcadobn	   		    Cad. Obligatoria	

                        sLLM += "#";
                        sLLM = sLLM.Replace(' ', '_');

                        SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " srecibe " + sLLM);

                    }
                    else
                    {

                        // The log line names the load, as the record above does.
                        sLOG = csEMP.tEMP.sEMPCOD + "#"
                                        + csCFG.sUSUCOD + "#"
                                        + csCAR.tCAR.sCARNUM + "#"
                                        + tART.sPEDLIN + "#"
                                        + tART.sARTCOD + "#"
                                        + tART.sARTDES + "#"
                                        + tART.iBULPED.ToString() + "#"
                                        + tART.iUNIPED.ToString() + "#"
                                        + tART.fKILPED.ToString();

                        SckCLI.Enviar("@LOG>©TXT÷" + sLOG);
                    }
                }

                // The STM5102 trailer carries the load number and iCNT.
                SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM5102 "
                                            + csCAR.tCAR.sCARNUM + " " + iCNT);
                bRES = true;
            }

            return (bRES);
        }
        
        /// <summary>
        /// Goods-in record for the current order. It shares the first 28 fields with the goods-out
        /// record, except that the fifth field is the order's reservation flag instead of the line
        /// class. After that it ends with the delivery note number and the tax percentage.
        /// </summary>
        public bool OUT_EntART()
        {
            // Returns false and sends nothing when offline or when the list is empty, like the
            // other record senders.
            bool        bRES    =   false;
            
            if(SckCLI.Conectado && csART.LstART.Count>0)
            {
                
                csART.Empaquetar();

                string sLLM;
                
                // Only marked lines are sent. Unmarked lines are skipped without a log line, and
                // no count is kept.
                foreach (TArticulo tART in csART.LstART)
                {
                    if(tART.bARTOKI){
                        
                        sLLM    =   "";
                        sLLM    +=  csFOR.StrToStr(csPED.tPED.sPEDNUM,6);			//	b__pednum       	Número pedido
                        sLLM    +=  csFOR.StrToStr(tART.sPEDLIN,3);					//  b__pedlin       	Línea del Pedido
                        sLLM    +=  csFOR.StrToStr(tART.sARTCOD,5);					//	b__artcod       	Código artículo
                        sLLM    +=  csFOR.StrToStr(tART.sARTLOT,12);				//  b__lote         	Lote
                        sLLM    +=  csFOR.StrToStr(csPED.tPED.sRESSN,1);            //  b__res_sn  Reserva
                                                                                                                                   
                        sLLM    +=  csFOR.FecToStr(tART.sPEDFEC,8);					//	b__fecped       	Fecha Realización Pedido
                        sLLM    +=  csFOR.FecToStr(csPED.tPED.sFECSER,8);			//	b__fecser       	Fecha Reserva y Servicio del pedido
                                                                                                                                   
                        sLLM    +=  csFOR.StrToStr(tART.sPEDPLAN,5);				//  b__promo        	Promoción        
                        sLLM    +=  csFOR.StrToStr(tART.sARTDES,30);				//  b__artnom       	Descripción artículo 
                                                                                                                                   
                        sLLM    +=  csFOR.IntToStr(tART.iBULPED,5,true);			//	b__bulped       	Bultos	Pedidos
                        sLLM    +=  csFOR.IntToStr(tART.iBULSER,5,true);			//	b__bulserv       	Bultos	servidos	
                                                                                                                                   
                        sLLM    +=  csFOR.DblToStr(tART.iUNIPED,7,2,true);			//	b__unipes       	Unidades	Pedidas
                        sLLM    +=  csFOR.DblToStr(tART.iUNISER,7,2,true);			//	b__uniserv       	Unidades	Servidas
                                                                                                                                   
                        sLLM    +=  csFOR.DblToStr(tART.fKILPED,7,3,true);        	//  b__kilped       	Kilos	Pedidos
                        sLLM    +=  csFOR.DblToStr(tART.fKILSER,7,3,true);        	//	b__kilserv       	Kilos	Servidos	
                                                                                                                                   
                        sLLM    +=  csFOR.DblToStr(tART.fPEDPRE,6,3);               //	b__pedpre       	Precio Venta
                        sLLM    +=  csFOR.DblToStr(tART.fPEDBON,5,3);        		//	b__pedbon       	Importe Bonificación
                        sLLM    +=  csFOR.DblToStr(tART.fPEDDTO1,2,2);        		//	b__pedrap1      	Rappel 1
                        sLLM    +=  csFOR.DblToStr(tART.fPEDDTO2,2,2);        		//	b__pedrap2      	Rappel 2
                        
                        sLLM    +=  csFOR.StrToStr(tART.sDEPOSN,1);					//	b__deposn	      	Depositado
                        sLLM    +=  csFOR.StrToStr(tART.sPEDCOMP,1);				//	b__pedcomp	      	Completo
                        sLLM    +=  csFOR.StrToStr(tART.sPEDLSEC,3);				//	b__cod_sec	      	Código Sección	
                        
                        sLLM    +=  csFOR.StrToStr(csREP.tREP.sREPCOD,3);			//	b__cod_repart	    Código de Repartidor
                        
                        sLLM    +=  csFOR.IntToStr(csPED.tPED.iPEDORD,5);			//	b__pedord		    O R D
                        sLLM    +=  csFOR.IntToStr(csPED.tPED.iPEDBUL,5);			//	b__pedbul		    Bultos R D
                        
                        sLLM    +=  csFOR.FecToStr(tART.sLOTFAB,6);					//	b__lote_elab	    Fabricación
                        sLLM    +=  csFOR.FecToStr(tART.sLOTMAX,6);					//	b__lote_vmax	    C.Máx. Consumo
                        sLLM    +=  csFOR.FecToStr(tART.sLOTCAD,6);					//	b__lote_cadu	    C.Mín. Consumo

                        // These two fields take the place of the route, flag and promotion fields
                        // that follow the lot dates in the goods-out record.
                        sLLM    +=  csFOR.IntToStr(csPED.tPED.iALBNUM,5);			//	b__albnum	   		Número ALbarán
                        sLLM    +=  csFOR.DblToStr(csPED.tPED.fPORIMP,7,2,true);	//	b__porimp	   		Porcentaje Impuesto Alto

                        sLLM    +=  "#";
                        sLLM    =   sLLM.Replace(' ','_');
                        
                        SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " srecibe " + sLLM);
                    }
                }
                
                // The STM5301 trailer carries only the order number, with no line count.
                SckCLI.Enviar( "@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM5301 "
                                            + csPED.tPED.sPEDNUM );
                     bRES     =  true;
            }

            return(bRES);
        }
        
        /// <summary>
        /// Sends a stock movement at location sCOD for each marked line. sCOD is padded to the 15
        /// places the layout reserves; sTIP is appended as given, one character.
        /// </summary>
        public bool OUT_AlmSTK(string sTIP, string sCOD)
        {
            // Returns true once connected with a non-empty list, however many lines are marked.
            bool    bRES	=	false;
            
            if(SckCLI.Conectado && csART.LstART.Count > 0){
                
                string  sLLM;
                
                foreach (TArticulo tART in csART.LstART){

                    // Lines without bARTOKI produce no message at all.
                    if(tART.bARTOKI){   
                        sLLM    =   "";
                        sLLM    +=  csFOR.StrToStr(sCOD,15);                    //  ubicación       a_ubi       cha X(15)   Ubicación
                        sLLM    +=  sTIP;                                       //                  a_tipo      chr X(01)   Tipo Entrada o Salida
                        // The literal blank fill positions become "_" along with all other spaces
                        // when Replace runs.
                        sLLM    +=  " ";                                        //                      _fill       chr X(01)
                        sLLM    +=  csFOR.StrToStr(tART.sARTCOD,5);             //                      a__artcod   chr X(05)   Código del Artículo
                        sLLM    +=  csFOR.StrToStr(tART.sEANCOD,20);            //                      a__eancod   chr X(20)   Código de Barras EAN13
                        sLLM    +=  csFOR.StrToStr(tART.sARTLOT,12);            //                      a__lote     chr X(12)   Lote
                        sLLM    +=  "   ";                                      //                      _fill       chr X(03)
                        sLLM    +=  csFOR.StrToStr(tART.sLOTCAD,6);             //                      a__loterfc  chr X(06)   Fecha Cadusidad
                        sLLM    +=  csFOR.StrToStr(tART.sLOTFAB,6);             //                      a__lotefab  chr X(06)   Fecha de fabricación
                        sLLM    +=  csFOR.StrToStr(tART.sLOTMAX,6);             //                      a__lotevmax chr X(06)   Fecha de vida máxima
                        sLLM    +=  csFOR.IntToStr(tART.iBULSER,5,true);        //	                    a__bulserv          Bultos      servidos	
                        sLLM    +=  csFOR.IntToStr(tART.iUNISER,6,true);        //	                    a__uniserv          Unidades    servidas
                        // Served units are written as an integer of size 6 here, unlike the
                        // goods-out record, which writes them with two decimals.
                        sLLM    +=  csFOR.DblToStr(tART.fKILSER,8,3,true);      //	                    a__kilserv          Kilos   Servidos	
                        sLLM    +=  csFOR.StrToStr(csCFG.sUSUCOD,15);           //a_usu_ip a_usucod  	chr X(15)   Código de Usuario
                        sLLM    +=  "#";
                        sLLM    =   sLLM.Replace(' ','_');

                        SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " srecibe " + sLLM);
                    }
                }
                        
                // The STM610 trailer carries only the company code, with no location and no count.
                SckCLI.Enviar( "@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM610");
                bRES    =   true;
            }

            return(bRES);
        }
        
        //--------------------------------------------
        public bool OUT_AlmUBI(string sART, string sUBI, string sTIP)
        {
            // Returns false and sends nothing when offline or when sUBI or sTIP is empty; sART is
            // not checked.
            bool    bRES	=	false;
            
            if(SckCLI.Conectado && sUBI != "" && sTIP != ""){
                
                SckCLI.Enviar( "@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM5602 " + sART + " " + sUBI + " " + sTIP);
                
				bRES	=	true;
            }

            return(bRES);
        }
        
        public void OUT_EanADD(string sEANTIP, string sARTCOD, string sEANCOD, string sEANUNI, string sPROCOD)
        {
            if(SckCLI.Conectado){
                
                // Any sEANTIP not in the list, including a different case or spacing, keeps the
                // default "C". For example, "PESO 723" sends "723" but "peso 723" sends "C".
                string sTIP =   "C";
                
                switch (sEANTIP){
                    case "CAJA"     :   {   sTIP    =   "C"     ;break;}
                    case "PIEZA"    :   {   sTIP    =   "P"     ;break;}
                    case "PESO 732" :   {   sTIP    =   "732"   ;break;}
                    case "PESO 723" :   {   sTIP    =   "723"   ;break;}
                    case "PESO 822" :   {   sTIP    =   "822"   ;break;}
                
                }
                
                // The five arguments follow STM5503 in the order sTIP, sARTCOD, sEANCOD, sEANUNI,
                // sPROCOD, each sent as given.
                SckCLI.Enviar( "@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM5503 " + sTIP + " "
                                            + sARTCOD + " " + sEANCOD + " " + sEANUNI + " " + sPROCOD);
            }
        }
        
        /***************************************/
        /*   FUNCIONES             DE   TABLAS */
        /*************************************/
        public void IN_TBSecciones()
        {
            // Each table loader empties its table first, whether or not the socket is connected,
            // and then requests the table with the company code.
            tbSEC.Clear();
            
            if(SckCLI.Conectado)    SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM030");
        }
        
        public void IN_TBArticulos()
        {
            tbART.Clear();
            
            // The articles table uses STM9002, while sections, barcodes and formats use STM030,
            // STM910 and STM930.
            if(SckCLI.Conectado)    SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM9002");
        }

        public void IN_TBEans()
        {
            tbEAN.Clear();
            
            if(SckCLI.Conectado)    SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM910");
        }
        
        public void IN_TBFormats()
        {
            tbFOR.Clear();
            
            if(SckCLI.Conectado)    SckCLI.Enviar("@UNX>©TXT÷" + csEMP.tEMP.sEMPCOD + " STM930");
        }
        
    }//*** CLASE Global
    
}//----NSP Stockman
