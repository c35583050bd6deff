/*
 * Runs the main menu of a handheld stock client, together with its socket session to a server. The
 * constructor sizes the controls for the screen, wires the socket client's events and disables the
 * menu tiles, then checks the update folder and connects using the loaded configuration. The
 * connection callback updates the buttons here and on the other forms in csGLO, then sends a
 * login. CLI_Validar handles replies until the client is marked validated; after that
 * CLI_OnCliMensaje parses each message into '©'-separated fields of "KEY÷value", fills the shared
 * collections in csGLO and hands results to forms through Invoke. Choosing a company that matches
 * the configured fiscal year enables the menu and starts the data loads, and loaded rows advance
 * the progress bar. The user and printer combo boxes write their choices to the configuration
 * object.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using Stockman.Datos;
using Stockman.ZSocket;

namespace Stockman
{
	/// <summary>
	/// Descripción breve de FMain.
	/// </summary>
	public partial class FMain : System.Windows.Forms.Form
	{
		#region VAR
		/// <summary>
		/// Stays null in this class; the designer's Dispose disposes it only when it has been set.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// When true, a disconnect reported to Button_Conectado does not offer to reconnect.
		/// Closing, the configuration tile and a rejected login set it; the toolbar connect button
		/// clears it.
		/// </summary>
		private bool bSalir = false;
		/// <summary>
		/// Limits the "received update" message to one per Conectar call, which sets it back to
		/// true.
		/// </summary>
		private bool bShow = true;
		
		/// <summary>
		/// Running progress position: set to 200 when company data loads start, then raised by one
		/// for each row of several data message types. ProgressBar_Value shows 0 once it passes
		/// Maximum.
		/// </summary>
		private int iBarPOS = 0;
		#endregion
		
		#region Formulario
		///------------------------------------------------------------------------
		/// <summary>
		/// Constructor de Fichero
		/// </summary>
		#region FMain
		public FMain()
		{	
			// Must run first, because every line below touches controls that it creates.
			InitializeComponent();
			
			// Screens wider than Global.SCRW get the large layout: 40x40 toolbar icons and 240x50
			// tiles in place of the designer's 20x20 and 120x25. The image list is cleared and
			// refilled from the same resources after its size changes.
			if(Screen.PrimaryScreen.WorkingArea.Width > Global.SCRW)
			{
				//Forzamos Iconos y Botones a normales
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMain));
				
				this.imageListMNU.ImageSize = new Size(40, 40);
				this.imageListMNU.Images.Clear();
				this.imageListMNU.Images.Add( ((System.Drawing.Image)(resources.GetObject("resource"))));
				this.imageListMNU.Images.Add( ((System.Drawing.Image)(resources.GetObject("resource1"))));
			
				this.pictureBoxART.Size = new System.Drawing.Size(40, 40);
					
				this.pictureBoxENT.Size = new System.Drawing.Size(240, 50);
				this.pictureBoxSAL.Size = new System.Drawing.Size(240, 50);
				this.pictureBoxCFG.Size = new System.Drawing.Size(240, 50);
				this.pictureBoxCHK.Size = new System.Drawing.Size(240, 50);
				this.pictureBoxUBI.Size = new System.Drawing.Size(240, 50);
				this.pictureBoxCAR.Size = new System.Drawing.Size(240, 50);
				this.pictureBoxSTK.Size = new System.Drawing.Size(240, 50);
				this.pictureBoxETI.Size = new System.Drawing.Size(240, 50);	
			}
			
			// Kept in public fields so the socket handlers can pass these UI updates to
			// Control.Invoke, which runs them on the thread that owns the form's handle.
			ComboBoxEMPLoad = new Datos.DelegateArrayList(ComboBoxEMP_Load);
			ComboBoxIMPLoad = new Datos.DelegateArrayList(ComboBoxIMP_Load);
			ComboBoxPALLoad = new Datos.DelegateArrayList(ComboBoxPAL_Load);
			ComboBoxUSULoad = new Datos.DelegateArrayList(ComboBoxUSU_Load);
			ButtonConectado = new Datos.DelegateButton(Button_Conectado);
			ProgressBarValue = new Datos.DelegateProgressBar(ProgressBar_Value);
			
			// Replaces the designer's Maximum of 1000. The STM9002 end marker sets the bar to
			// BarTOT, which fills it.
			this.progressBarTB.Maximum = BarTOT;
			
			// Global takes this form. It must exist before the lines below, which reach FrmSTK,
			// FrmSART and the other forms through it.
			this.csGLO = new Global(this);
						
			this.labelVER.Text = Global.APPVER.ToString();
					
			// The events are subscribed before Conectar is called at the end of the constructor,
			// so the connection result reaches CLI_OnCliConectado.
			this.csGLO.SckCLI = new ZSocket.Cliente(ZSocket.SCK_TIP.TCP);
			this.csGLO.SckCLI.OnCliConectado += new ZSocket.Cliente.ClienteConectado(CLI_OnCliConectado);
			this.csGLO.SckCLI.OnCliMensaje += new ZSocket.Cliente.ClienteMensaje(CLI_OnCliMensaje);
			this.csGLO.SckCLI.OnCliError += new ZSocket.Cliente.ClienteError(CLI_OnCliError);
			
			// Deshabilitamos todos los Botones
			this.pictureBoxENT.Enabled = false;
			this.pictureBoxSAL.Enabled = false;
			this.pictureBoxART.Enabled = false;
			this.pictureBoxSTK.Enabled = false;
			this.pictureBoxUBI.Enabled = false;
			this.pictureBoxCAR.Enabled = false;
			
			this.pictureBoxUBI.Enabled = false;
			
			// Each secondary form starts in the disconnected state: OK disabled and connect
			// enabled. This matches what Button_Conectado(false) would set; FrmIMP only has its OK
			// button handled.
			this.csGLO.FrmSTK.toolBarButtonOKI.Enabled = false;
			this.csGLO.FrmSTK.toolBarButtonCNX.Enabled = true;
			
			this.csGLO.FrmSART.toolBarButtonOKI.Enabled = false;
			this.csGLO.FrmSART.toolBarButtonCNX.Enabled = true;
			
			this.csGLO.FrmEART.toolBarButtonOKI.Enabled = false;
			this.csGLO.FrmEART.toolBarButtonCNX.Enabled = true;
			
			this.csGLO.FrmEAN.toolBarButtonOKI.Enabled = false;
			this.csGLO.FrmEAN.toolBarButtonCNX.Enabled = true;

			this.csGLO.FrmUBI.toolBarButtonOKI.Enabled = false;
			this.csGLO.FrmUBI.toolBarButtonCNX.Enabled = true;
			
			this.csGLO.FrmIMP.toolBarButtonOKI.Enabled = false;
			
			// Actualizaciones y Conexion (el socket avisa con Invoke: la ventana ha de tener handle)
			IntPtr hFRM = this.Handle;
			// Runs before Conectar, so a pending StockmanMobile.exe is moved and the user is
			// warned about other pending files before any server traffic.
			Actualizar();
			Conectar();
		}
		#endregion
		///------------------------------------------------------------------------
		/// <summary>
		/// Actualizar
		/// </summary>
		#region Actualizar
		private void Actualizar()
		{
			// If the update folder holds StockmanMobile.exe, it is copied over the one in sPath
			// and then deleted. If the copy throws, the delete is skipped, so the file stays and
			// the scan below reports it. A missing update folder makes GetFiles throw, and the
			// outer catch ends the method silently.
			try
			{
				FileInfo fACT = new FileInfo(csGLO.sPathACT + "StockmanMobile.exe");
				if(fACT.Exists)
				{
					try
					{
						fACT.CopyTo(csGLO.sPath + fACT.Name, true);
						fACT.Delete();
					}
					catch{}
				}
				// Any file other than ok.cfg (the name is compared in lower case) counts as a
				// pending update, and only one message is shown. For example, a folder with only
				// OK.CFG shows nothing, while ok.cfg plus Stockback.exe shows one message.
				FileInfo[] LstFIL = new DirectoryInfo(csGLO.sPathACT).GetFiles();
				foreach(FileInfo fFIL in LstFIL)
				{
					if(fFIL.Name.ToLower() != "ok.cfg")
					{
						MessageBox.Show("Tiene Actualizaciones\r\nSalga y Ejecute Stockback");
						break;
					}
				}
			}
			catch{}
		}
		#endregion
		///------------------------------------------------------------------------
		/// <summary>
		/// Conectar
		/// </summary>
		#region Conectar
		// Nos Conectamos con la BBDD
		public void Conectar()
		{
			// The wait cursor stays until Button_Conectado resets it, or until one of the failure
			// branches below resets it.
			Cursor.Current = Cursors.WaitCursor;
			bShow = true;
			// Leemos el Apartado de Configuracion
			if(this.csGLO.csCFG.LoadCFG())
			{
				// int.Parse throws on a non-numeric port in the configuration. That error, like
				// any exception from the socket's Conectar, is caught here and shown to the user.
				try
				{
					// Nos Conectamos con la BBDD
					this.csGLO.SckCLI.Conectar(this.csGLO.csCFG.sSERIPE, int.Parse(this.csGLO.csCFG.sSERPOR));
				}
				catch(Exception e)
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show(e.Message);
				}
			}
			else
			{
				MessageBox.Show("Configure los Parametros");
				Cursor.Current = Cursors.Default;
			}
		}
		#endregion
		///------------------------------------------------------------------------
		/// <summary>
		/// Desconectar
		/// </summary>
		#region Desconectar
		// Nos Desconectamos con la BBDD
		public void Desconectar()
		{
			// Resets the cursor because it is also reached from failure paths. The socket is only
			// told to disconnect while Conectado is true, so repeated calls are harmless.
			Cursor.Current = Cursors.Default;
			if(this.csGLO.SckCLI.Conectado)
			{
				this.csGLO.SckCLI.Desconectar();
			}
		}
		#endregion
		///------------------------------------------------------------------------
		/// <summary>
		/// Button_Conectado
		/// </summary>
		#region Button_Conectado
		// Seguimiento Base de Datos para los 
		// Botones de Desconexion
		private void Button_Conectado(bool bOK)
		{
			// Called through Invoke with the connection result. Each form's OK button follows bOK,
			// and each connect button takes the opposite value, so only one of the two is usable
			// at a time.
			Cursor.Current = Cursors.Default;
			
			this.toolBarButtonCNX.Enabled = !bOK;
			
			this.csGLO.FrmUBI.toolBarButtonOKI.Enabled = bOK;
			this.csGLO.FrmUBI.toolBarButtonCNX.Enabled = !bOK;
			
			this.csGLO.FrmIMP.toolBarButtonOKI.Enabled = bOK;
			
			this.csGLO.FrmSTK.toolBarButtonOKI.Enabled = bOK;
			this.csGLO.FrmSTK.toolBarButtonCNX.Enabled = !bOK;

			this.csGLO.FrmEAN.toolBarButtonOKI.Enabled = bOK;
			this.csGLO.FrmEAN.toolBarButtonCNX.Enabled = !bOK;
			
			this.csGLO.FrmSART.toolBarButtonCNX.Enabled = !bOK;
			// FrmSART and FrmEART enable OK only when they are both connected and modified. For
			// example, connected with bModificado false leaves OK disabled, while disconnected
			// disables it in every case.
			if(!csGLO.FrmSART.bModificado)
				this.csGLO.FrmSART.toolBarButtonOKI.Enabled = false;
			else
				this.csGLO.FrmSART.toolBarButtonOKI.Enabled = bOK;	

			this.csGLO.FrmEART.toolBarButtonCNX.Enabled = !bOK;
			if(!csGLO.FrmEART.bModificado)
				this.csGLO.FrmEART.toolBarButtonOKI.Enabled = false;
			else
				this.csGLO.FrmEART.toolBarButtonOKI.Enabled = bOK;	

			if(bOK)
			{
				this.labelCNX.ForeColor = Color.Blue;
				this.labelCNX.Text = "Conectado";
			}
			else
			{
				this.labelCNX.ForeColor = Color.Red;
				this.labelCNX.Text = "Desconectado";
				
				// Offers a reconnect only for disconnects the user did not ask for. Answering Yes
				// calls Conectar, whose result comes back here through the connection callback.
				if(!bSalir)
				{
					this.Desconectar();
					
					if(MessageBox.Show("PDA Desconoctado\r\nDesea Conectar?", "ATENCION",	MessageBoxButtons.YesNo,
					MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
					{
						this.Conectar();
					}	
				}
			}
		}
		#endregion
		///------------------------------------------------------------------------
		/// <summary>
		/// ComboBoxEMP_Load
		/// </summary>
		#region ComboBoxEMP_Load
		// Cargamos la lista de Empresas
		private void ComboBoxEMP_Load(ArrayList LstEMP)
		{
			// Items are built as "code-name". comboBoxEMP_TextChanged later takes the text before
			// the first '-' as the company code, so it depends on this format. An element that is
			// not a TEmpresa makes the cast throw, and the error is shown.
			try
			{
				this.comboBoxEMP.Items.Clear();
				
				foreach(TEmpresa tEMP in LstEMP)
				{
					this.comboBoxEMP.Items.Add(tEMP.sEMPCOD + "-" + tEMP.sEMPNOM);
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}
		#endregion
		///------------------------------------------------------------------------
		/// <summary>
		/// ComboBoxUSU_Load
		/// </summary>
		#region ComboBoxUSU_Load
		// Cargamos la lista de Usuarios
		private void ComboBoxUSU_Load(ArrayList LstUSU)
		{
			try
			{
				// The current text is saved before Clear so the choice survives a refreshed list.
				// The text is picked in order: the current text if the new list has it, otherwise
				// the configured user, otherwise blank. For example, current "U1" is missing,
				// configured "U2" is present, so the result is "U2".
				string sUSUCOD = this.comboBoxUSU.Text;
				this.comboBoxUSU.Items.Clear();
				
				foreach(string sUSU in LstUSU)
				{
					this.comboBoxUSU.Items.Add(sUSU);
				}
				
				if(sUSUCOD != "" && this.comboBoxUSU.Items.Contains(sUSUCOD))
				{
					this.comboBoxUSU.Text = sUSUCOD;
				}
				else if(this.comboBoxUSU.Items.Contains(this.csGLO.csCFG.sUSUCOD))
				{
					this.comboBoxUSU.Text = this.csGLO.csCFG.sUSUCOD;
				}
				else
				{
					this.comboBoxUSU.Text = "";
					// The blank is only held in memory here: comboBoxUSU_TextChanged ignores empty
					// text, so no Save follows from this branch.
					this.csGLO.csCFG.sUSUCOD = "";
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}
		#endregion
		///------------------------------------------------------------------------
		/// <summary>
		/// ComboBoxIMP_Load
		/// </summary>
		#region ComboBoxIMP_Load
		// Cargamos la lista de Impresoras
		private void ComboBoxIMP_Load(ArrayList LstIMP)
		{
			try
			{
				// Same selection order as ComboBoxUSU_Load, for the ticket printer kept in
				// sIMPCOD. When nothing matches, the user is also asked to pick a printer.
				string sIMPCOD = this.comboBoxIMP.Text;
				this.comboBoxIMP.Items.Clear();
				
				foreach(string sIMP in LstIMP)
				{
					this.comboBoxIMP.Items.Add(sIMP);
				}
				
				if(sIMPCOD != "" && this.comboBoxIMP.Items.Contains(sIMPCOD))
				{
					this.comboBoxIMP.Text = sIMPCOD;
				}
				else if(this.comboBoxIMP.Items.Contains(this.csGLO.csCFG.sIMPCOD))
				{
					this.comboBoxIMP.Text = this.csGLO.csCFG.sIMPCOD;
				}
				else
				{
					this.comboBoxIMP.Text = "";
					this.csGLO.csCFG.sIMPCOD = "";
					MessageBox.Show("Seleccione Impresora de Ticket");
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}
		#endregion
		///------------------------------------------------------------------------
		/// <summary>
		/// ComboBoxPAL_Load
		/// </summary>
		#region ComboBoxPAL_Load
		// Cargamos la lista de Impresoras
		private void ComboBoxPAL_Load(ArrayList LstIMP)
		{
			try
			{
				// Same rule as ComboBoxIMP_Load, but it uses comboBoxPAL and the configured pallet
				// printer sIMPPAL. Both lists are filled from the same printer list sent in @LIS>.
				string sIMPCOD = this.comboBoxPAL.Text;
				this.comboBoxPAL.Items.Clear();
				
				foreach(string sIMP in LstIMP)
				{
					this.comboBoxPAL.Items.Add(sIMP);
				}
				
				if(sIMPCOD != "" && this.comboBoxPAL.Items.Contains(sIMPCOD))
				{
					this.comboBoxPAL.Text = sIMPCOD;
				}
				else if(this.comboBoxPAL.Items.Contains(this.csGLO.csCFG.sIMPPAL))
				{
					this.comboBoxPAL.Text = this.csGLO.csCFG.sIMPPAL;
				}
				else
				{
					this.comboBoxPAL.Text = "";
					this.csGLO.csCFG.sIMPPAL = "";
					MessageBox.Show("Seleccione Impresora de Palet");
				}
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}
		#endregion
		///------------------------------------------------------------------------
		/// <summary>
		/// ProgressBar_Value
		/// </summary>
		#region ProgressBar_Value
		// Actualizamos la barra de progreso
		private void ProgressBar_Value(int iPOS)
		{
			// Values up to Maximum are shown as they are, and anything above wraps to an empty
			// bar. With Maximum at 15000, 15000 fills the bar and 15001 shows 0.
			if(iPOS <= this.progressBarTB.Maximum)
				this.progressBarTB.Value = iPOS;
			else
				this.progressBarTB.Value = 0;
		}
		#endregion
		///------------------------------------------------------------------------
		/// <summary>
		/// toolBarMNU_ButtonClick
		/// </summary>
		#region toolBarMNU_ButtonClick
		private void toolBarMNU_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// The indices match btnEXI and btnCNX because the designer adds the buttons in the
			// order EXI, CNX. Reordering them would break this switch.
			switch ( this.toolBarMNU.Buttons.IndexOf(e.Button) )
			{
				case btnEXI: // Control[btnEXI] --> toolBarButtonEXI
					this.Close();
					break;
				case btnCNX: // Control[btnCNX] --> toolBarButtonCNX
					// Cleared so that a later unexpected disconnect offers to reconnect again.
					this.bSalir = false;
					this.Conectar();
					break;
			}
		}
		#endregion
		///------------------------------------------------------------------------
		/// <summary>
		/// FMain_Closing
		/// </summary>
		#region FMain_Closing
		private void FMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// bSalir is set before disconnecting, so the disconnect callback does not open the
			// reconnect prompt while the application exits.
			this.bSalir = true;
			this.Desconectar();
			Application.Exit();	
		}
		#endregion
		/// <summary>
		/// pictureBoxENT_Click
		/// </summary>
		#region pictureBoxENT_Click
		private void pictureBoxENT_Click(object sender, System.EventArgs e)
		{
			// Mostrar el formulario
			if(this.csGLO.csCFG.sUSUCOD != "" && this.csGLO.csEMP.tEMP.sEMPCOD != "")
			{
				// The same guard protects the SAL, STK, CAR, UBI and ETI tiles: it needs a
				// non-empty user code and a selected company code. The CHK tile has no such check.
				this.csGLO.FEntPROShow("");
			}
			else
			{
				MessageBox.Show("Seleccione un Usuario o Carge la Empresa");
			}
		}
		#endregion
		///------------------------------------------------------------------------
		/// <summary>
		/// pictureBoxSAL_Click
		/// </summary>
		#region pictureBoxSAL_Click
		private void pictureBoxSAL_Click(object sender, System.EventArgs e)
		{
			// Mostrar el formulario
			if(this.csGLO.csCFG.sUSUCOD != "" && this.csGLO.csEMP.tEMP.sEMPCOD != "")
			{
				this.csGLO.FSalRUTShow();
			}
			else
			{
				MessageBox.Show("Seleccione un Usuario o Carge la Empresa");
			}
		}
		#endregion
		///------------------------------------------------------------------------
		/// <summary>
		/// pictureBoxCFG_Click
		/// </summary>
		#region pictureBoxCFG_Click
		private void pictureBoxCFG_Click(object sender, System.EventArgs e)
		{
			// Locks the menu and drops the company state before the configuration form opens.
			// bSalir is set so the disconnect that follows is not met with a reconnect prompt.
			this.pictureBoxENT.Enabled = false;
			this.pictureBoxSAL.Enabled = false;
			this.pictureBoxART.Enabled = false;
			this.pictureBoxSTK.Enabled = false;
			this.pictureBoxUBI.Enabled = false;
			this.pictureBoxCAR.Enabled = false;

			this.bSalir = true;
			this.comboBoxEMP.Items.Clear();
			this.comboBoxEMP.Text = "";
			this.csGLO.csEMP.Clear();
			this.csGLO.csEMP.ClearSel();
			this.progressBarTB.Value = 0;
			
			Desconectar();
			this.csGLO.FCfgPDAShow();
		}
		#endregion
		///------------------------------------------------------------------------
		/// <summary>
		/// comboBoxEMP_TextChanged
		/// </summary>
		#region comboBoxEMP_TextChanged
		private void comboBoxEMP_TextChanged(object sender, System.EventArgs e)
		{
			// The tiles are disabled on every text change and only re-enabled after a company
			// passes the fiscal-year check. Clearing the text (as the branch below does) comes
			// back here and leaves them disabled.
			this.pictureBoxENT.Enabled = false;
			this.pictureBoxSAL.Enabled = false;
			this.pictureBoxART.Enabled = false;
			this.pictureBoxSTK.Enabled = false;
			this.pictureBoxUBI.Enabled = false;
			this.pictureBoxCAR.Enabled = false;
			
			if(this.comboBoxEMP.Text != "")
			{
				// Selects the company by the code before the first '-', which relies on the
				// "code-name" text from ComboBoxEMP_Load.
				this.csGLO.csEMP.Selected(this.comboBoxEMP.Text.Substring(0, this.comboBoxEMP.Text.IndexOf('-')));
				
				int iMES = this.dateTimePickerSYS.Value.Month;
				int iFAC = int.Parse(this.csGLO.csEMP.tEMP.sEMPFAC); 
				
				// The company's sEMPEJE must equal the configured sEJETRA. If it does not, the
				// selection and the progress bar are cleared and the tiles stay disabled.
				if(this.csGLO.csEMP.tEMP.sEMPEJE != this.csGLO.csCFG.sEJETRA)
				{
					this.comboBoxEMP.Text = "";
					this.csGLO.csEMP.ClearSel();
					this.iBarPOS = 0;
					this.Invoke(this.ProgressBarValue, this.iBarPOS);
					MessageBox.Show("Ejercicio Configurado\r\nIncongruente con Ejercicio Empresa");
				}
				else
				{	
					// The bar starts at 200, and later data rows raise it one step at a time.
					this.iBarPOS = 200;
					this.Invoke(this.ProgressBarValue, this.iBarPOS);
					
					this.pictureBoxENT.Enabled = true;
					this.pictureBoxSAL.Enabled = true;
					this.pictureBoxART.Enabled = true;
					this.pictureBoxSTK.Enabled = true;
					this.pictureBoxUBI.Enabled = true;
					this.pictureBoxCAR.Enabled = true;

					// The lot table is cleared, then the same six loads as pictureBoxART_Click are
					// started.
					this.csGLO.tbLOT.ClearAll();
					this.csGLO.IN_RUT();
					this.csGLO.IN_REP();
					this.csGLO.IN_TBSecciones();
					this.csGLO.IN_TBEans();
					this.csGLO.IN_TBFormats();
					this.csGLO.IN_TBArticulos();
					
					// A company with sLOTTIP "A" shows FrmSART's lot button with the ImgLSI image
					// and tells the user. Any other value hides the button with ImgLNO.
					if(this.csGLO.csEMP.tEMP.sLOTTIP == "A")
					{
						this.csGLO.FrmSART.toolBarButtonLOT.ImageIndex = Pistola.Entrada.ImgLSI;
						this.csGLO.FrmSART.toolBarButtonLOT.Visible = true;
						MessageBox.Show("Preasignacion Automatica de Lotes");
					}
					else
					{
						this.csGLO.FrmSART.toolBarButtonLOT.ImageIndex = Pistola.Entrada.ImgLNO;
						this.csGLO.FrmSART.toolBarButtonLOT.Visible = false;
					}
				}
				
				// Runs whether or not the fiscal year matched. For example, with iFAC 3, a
				// February working date is replaced by csFOR.dtTRA and copied to the other forms'
				// pickers, while an April date is left alone. Changing Value here can raise
				// dateTimePickerSYS_ValueChanged.
				if(iFAC > 0 && iMES <= iFAC)
				{
					this.dateTimePickerSYS.Value = csGLO.csFOR.dtTRA;
					csGLO.csFOR.dtTRA = this.dateTimePickerSYS.Value;
					csGLO.FrmEART.dateTimePickerSER.Value = this.dateTimePickerSYS.Value;
					csGLO.FrmSRUT.dateTimePickerH.Value = this.dateTimePickerSYS.Value;
					csGLO.FrmSPED.dateTimePickerSER.Value = this.dateTimePickerSYS.Value;
				}
			}
		}
		#endregion
		///------------------------------------------------------------------------
		/// <summary>
		/// pictureBoxART_Click
		/// </summary>
		#region pictureBoxART_Click
		private void pictureBoxART_Click(object sender, System.EventArgs e)
		{
			// Reloads the company data without the user and company guard. This tile is only
			// enabled after a company has passed the check in comboBoxEMP_TextChanged.
			this.iBarPOS = 200;
			this.Invoke(this.ProgressBarValue, this.iBarPOS);

			this.csGLO.tbLOT.ClearAll();
			this.csGLO.IN_RUT();
			this.csGLO.IN_REP();
			this.csGLO.IN_TBSecciones();
			this.csGLO.IN_TBEans();
			this.csGLO.IN_TBFormats();
			this.csGLO.IN_TBArticulos();
		}
		#endregion
		///------------------------------------------------------------------------
		/// <summary>
		/// pictureBoxCHK_Click
		/// </summary>
		#region pictureBoxCHK_Click
		private void pictureBoxCHK_Click(object sender, System.EventArgs e)
		{
			// Opens its form without the user and company guard that the other tiles use.
			csGLO.FEtiCHKShow();
		}
		#endregion
		///------------------------------------------------------------------------
		/// <summary>
		/// pictureBoxSTK_Click
		/// </summary>
		#region pictureBoxSTK_Click
		private void pictureBoxSTK_Click(object sender, System.EventArgs e)
		{
			if(this.csGLO.csCFG.sUSUCOD != "" && this.csGLO.csEMP.tEMP.sEMPCOD != "")
			{
				this.csGLO.FAlmSTKShow();
			}
			else
			{
				MessageBox.Show("Seleccione un Usuario o Carge la Empresa");
			}
		}
		#endregion
		///------------------------------------------------------------------------
		/// <summary>
		/// pictureBoxCAR_Click
		/// </summary>
		#region pictureBoxCAR_Click
		private void pictureBoxCAR_Click(object sender, System.EventArgs e)
		{
			if(this.csGLO.csCFG.sUSUCOD != "" && this.csGLO.csEMP.tEMP.sEMPCOD != "")
			{
				this.csGLO.FSalCARShow();
			}
			else
			{
				MessageBox.Show("Seleccione un Usuario o Carge la Empresa");
			}
		}
		#endregion
		///------------------------------------------------------------------------
		/// <summary>
		/// pictureBoxUBI_Click
		/// </summary>
		#region pictureBoxUBI_Click
		private void pictureBoxUBI_Click(object sender, System.EventArgs e)
		{
			if(this.csGLO.csCFG.sUSUCOD != "" && this.csGLO.csEMP.tEMP.sEMPCOD != "")
			{
				this.csGLO.FAlmUBIShow();
			}
			else
			{
				MessageBox.Show("Seleccione un Usuario o Carge la Empresa");
			}
		}
		#endregion
		///------------------------------------------------------------------------
		/// <summary>
		/// pictureBoxETI_Click
		/// </summary>
		#region pictureBoxETI_Click
		private void pictureBoxETI_Click(object sender, System.EventArgs e)
		{
			if(this.csGLO.csCFG.sUSUCOD != "" && this.csGLO.csEMP.tEMP.sEMPCOD != "")
			{
				this.csGLO.FEtiIMPShow();
			}
			else
			{
				MessageBox.Show("Seleccione un Usuario o Carge la Empresa");
			}
		}
		#endregion
		///------------------------------------------------------------------------
		/// <summary>
		/// dateTimePickerSYS_ValueChanged
		/// </summary>
		#region dateTimePickerSYS_ValueChanged
		private void dateTimePickerSYS_ValueChanged(object sender, System.EventArgs e)
		{
			// With a company selected, a date is taken only when iFAC is 0 or the month is after
			// iFAC. For example, with iFAC 3, March is refused with a message, and csFOR.dtTRA and
			// the other pickers keep their values, while April is copied to all of them. With no
			// company, every date is copied.
			if(this.csGLO.csEMP.tEMP.sEMPCOD != "")
			{
				int iMES = this.dateTimePickerSYS.Value.Month;
				int iFAC = int.Parse(this.csGLO.csEMP.tEMP.sEMPFAC); 
				
				if(iFAC == 0 || iMES > iFAC)
				{
					this.csGLO.csFOR.dtTRA = this.dateTimePickerSYS.Value;
					this.csGLO.FrmEART.dateTimePickerSER.Value = this.dateTimePickerSYS.Value;
					this.csGLO.FrmSRUT.dateTimePickerH.Value = this.dateTimePickerSYS.Value;
					
					this.csGLO.FrmSPED.dateTimePickerSER.Value = this.dateTimePickerSYS.Value;
				}
				else
				{
					MessageBox.Show("Fecha Cerrada para Facturar");
				}
			}
			else
			{
				this.csGLO.csFOR.dtTRA = this.dateTimePickerSYS.Value;
				this.csGLO.FrmEART.dateTimePickerSER.Value = this.dateTimePickerSYS.Value;
				this.csGLO.FrmSRUT.dateTimePickerH.Value = this.dateTimePickerSYS.Value;
				
				this.csGLO.FrmSPED.dateTimePickerSER.Value = this.dateTimePickerSYS.Value;
			}
		}
		#endregion
		#region comboBoxUSU_TextChanged
		private void comboBoxUSU_TextChanged(object sender, EventArgs e)
		{
			// Saves only real changes, so a combo box refilled with the already configured user
			// does not trigger another Save or send.
			if(this.comboBoxUSU.Text != "" && this.csGLO.csCFG.sUSUCOD != this.comboBoxUSU.Text)
			{
				this.csGLO.csCFG.sUSUCOD = this.comboBoxUSU.Text;
				this.csGLO.csCFG.Save();		
				if(this.csGLO.SckCLI.Conectado)
				{
					// While connected, the server is told about the new user together with the PDA
					// code.
					this.csGLO.SckCLI.Enviar("@CNX>©USU÷" + this.csGLO.csCFG.sUSUCOD + "©ORD÷" + this.csGLO.csCFG.sPDACOD);
				}
			}
		}
		#endregion	
		#region comboBoxIMP_TextChanged
		private void comboBoxIMP_TextChanged(object sender, EventArgs e)
		{
			// Stores and saves the ticket printer when it changes, ignoring an empty selection.
			if(this.comboBoxIMP.Text != "" && this.csGLO.csCFG.sIMPCOD != this.comboBoxIMP.Text)
			{
				this.csGLO.csCFG.sIMPCOD = this.comboBoxIMP.Text;
				this.csGLO.csCFG.Save();		
			}
		}
		#endregion	
		#region comboBoxPAL_TextChanged
		private void comboBoxPAL_TextChanged(object sender, EventArgs e)
		{
			// Same rule as comboBoxIMP_TextChanged, applied to sIMPPAL for the pallet printer.
			if(this.comboBoxPAL.Text != "" && this.csGLO.csCFG.sIMPPAL != this.comboBoxPAL.Text)
			{
				this.csGLO.csCFG.sIMPPAL = this.comboBoxPAL.Text;
				this.csGLO.csCFG.Save();		
			}
		}
		#endregion	
		#endregion
		///------------------------------------------------------------------------
		#region CLI_OnCliConectado
		private void CLI_OnCliConectado(Cliente zCLI, bool bOK)
		{
			// The button update runs through Invoke on the form's thread. On success, a login
			// carrying user, key, PDA code, program name and version is sent. Messages go to
			// CLI_Validar until zCLI.Validado becomes true. Exceptions here are swallowed.
			try
			{
				this.Invoke(this.ButtonConectado, bOK);
				if(bOK)
				{
					zCLI.Enviar("@CON>©USU÷" + this.csGLO.csCFG.sUSUCOD +
					            "©CLA÷" + this.csGLO.csCFG.sUSUCLA +
					            "©ORD÷" + this.csGLO.csCFG.sPDACOD +
					            "©CNX÷ORDENADOR©PRG÷" + Global.APPNOM + "©VER÷" + Global.APPVER);
				}
			}
			catch{}
		}
		#endregion
		///------------------------------------------------------------------------
		#region CLI_Validar
		private void CLI_Validar(Cliente zCLI, Mensaje zMSG )
		{
			// The defaults treat as a rejection any reply that is not "@CON<" or that has no
			// CNX÷OKI field.
			string sCNX = "KAO";
			string sTEXT = "NO Autorizado";
			string sSES = "";
			string sVER  = "";
			string sTEL  = "";
			string[] sMSG = zMSG.Texto.Split('©');
			if(sMSG.Length < 1)
			{
				return;
			}
			if(sMSG[0] == "@CON<")
			{
				for(int iPOS = 1; iPOS < sMSG.Length; iPOS++)
				{
					// Each field after the type is "KEY÷value". For example,
					// "@CON<©CNX÷OKI©SES÷7©VER÷5" gives sCNX "OKI", sSES "7" and sVER "5". Unknown
					// keys are ignored.
					string[] sCAM = sMSG[iPOS].Split('÷');
					switch(sCAM[0])
					{
						case "CNX":
							sCNX = sCAM[1];
							break;
						case "TXT":
							sTEXT = sCAM[1];
							break;
						case "SES":
							sSES = sCAM[1];
							break;
						case "VER":
							sVER = sCAM[1];
							break;
						case "TLN":
							sTEL = sCAM[1];
							break;
					}
				}
			}
			if(sCNX == "OKI")
			{	// CONECTADO OK
				
				// A server version below Global.VERSER ends the session. When VER is missing, the
				// check is skipped.
				if(sVER != "" && int.Parse(sVER) < Global.VERSER)
				{
					this.Desconectar();
					MessageBox.Show("Actualice el Servidor");
				}
				else
				{
					// Once Validado is true, CLI_OnCliMensaje stops routing messages here and
					// parses them itself.
					zCLI.Sesion = sSES;
					zCLI.Validado = true;
					
					// Loads run only when no company is selected yet: IN_ETI always, and IN_EMP
					// unless TLN is "SI". In that case an "@TEL>" reply with TXT OKI later
					// triggers IN_EMP.
					if(this.csGLO.csEMP.tEMP.sEMPCOD == "")
					{
						this.csGLO.IN_ETI();
						
						if(sTEL != "SI")
						{
							this.csGLO.IN_EMP();
						}
					}
					
					try
					{
						string sAPPVER = Global.APPVER.ToString();
						FileInfo fEXE = new FileInfo(this.csGLO.sPath + "StockmanMobile.exe");
						zCLI.Enviar("@APA>©APP÷StockmanMobile.exe#" + sAPPVER[0] + "." + sAPPVER[1] + "." + sAPPVER[2] + ".0#" + fEXE.LastWriteTime.ToString("yyyy/MM/dd HH:mm"));
						
						FileInfo fSEG = new FileInfo(this.csGLO.sPath + "Stockback.exe");
						zCLI.Enviar("@APA>©APP÷Stockback.exe#" + sAPPVER[0] + "." + sAPPVER[1] + "." + sAPPVER[2] + ".0#" + fSEG.LastWriteTime.ToString("yyyy/MM/dd HH:mm"));
					}
					catch{}
				}
			}
			else if(this.csGLO.SckCLI.Conectado)
			{	// CONECTADO ERROR
				// A rejection while still connected sets bSalir so no reconnect is offered. It
				// then disconnects and shows the server's TXT, or "NO Autorizado" when none was
				// sent.
				this.bSalir = true;
				this.Desconectar();
				MessageBox.Show(sTEXT);
			}
		}
		#endregion
		///------------------------------------------------------------------------
		#region NombreFichero
		// Comprobamos que el nombre recibido sea solo un nombre de fichero
		private static bool NombreFichero(string sNOM)
		{
			// Accepts only a bare file name. For example, "a.txt" passes, while "sub\\a.txt",
			// "..\\a.txt", ".." and names that make Path.GetFileName throw are refused. Files
			// received from the server are written only under names that pass.
			try
			{
				return sNOM == Path.GetFileName(sNOM) && sNOM.Trim('.') != "";
			}
			catch
			{
				return false;
			}
		}
		#endregion
		///------------------------------------------------------------------------
		#region CLI_OnCliError
		private void CLI_OnCliError(Cliente zCLI, string sCOD, string sTXT)
		{
			
		}
		#endregion
		///------------------------------------------------------------------------
		#region CLI_OnCliMensaje
		private void CLI_OnCliMensaje(Cliente zCLI, Mensaje zMSG)
		{
			// Until validation succeeds, every message is treated as a login reply.
			if(!zCLI.Validado)
			{	// VALIDACION
				this.CLI_Validar(zCLI, zMSG );
				return;
			}
			
			// The first element is the message type. The remaining fields are read the same way as
			// in CLI_Validar.
			string[] sMSG = zMSG.Texto.Split('©');
			if(sMSG.Length < 1)
			{
				return;
			}
			
			string sTIP = "";
			string sTXT = "";
			string sIMP = "";
			string sUSU = "";
			string sINF = "";
			string sNOM = "";
			string sNUM = "";
			
			for(int iPOS = 1; iPOS < sMSG.Length; iPOS++)
			{
				string[] sCAM = sMSG[iPOS].Split('÷');
				switch(sCAM[0])
				{
					case "TXT":
						sTXT = sCAM[1];
						break;
					case "IMP":
						sIMP = sCAM[1];
						break;
					case "USU":
						sUSU = sCAM[1];
						break;
					case "INF":
						sINF = sCAM[1];
						break;
					case "NOM":
						sNOM = sCAM[1];
						break;
					case "NUM":
						sNUM = sCAM[1];
						break;
				}
			}

			// Messages without an attached file are handled by type here. Messages that carry
			// bytes in Fichero go to the file branch below.
			if(zMSG.Fichero == null)
			{
				switch(sMSG[0])
				{
					case "@TEL>":
						// Loads the company list only while no company is selected.
						if(sTXT == "OKI" && this.csGLO.csEMP.tEMP.sEMPCOD == "")
						{
							this.csGLO.IN_EMP();
						}
						break;
					
					// IMP holds '~'-separated entries whose third '&' part is the printer name, so
					// "a&b&P1~c&d&P2" gives P1 and P2. Both printer combos get that list. A
					// malformed entry throws, and the combos keep their old items.
					case "@LIS>":
						if(sIMP != "")
						{
							try
							{
								this.csGLO.LstBUZ = new ArrayList();
								foreach(string sLIN in sIMP.Split('~'))
								{
									string[]sAUX = sLIN.Split('&');
									this.csGLO.LstBUZ.Add(sAUX[2]);
								}
								this.Invoke(this.ComboBoxIMPLoad, this.csGLO.LstBUZ);
								this.Invoke(this.ComboBoxPALLoad, this.csGLO.LstBUZ);
							}
							catch{}
						}
						
						// USU is a '~'-separated list of user names, loaded into comboBoxUSU.
						if(sUSU == "")
							break;
						try
						{
							ArrayList LstUSU = new ArrayList();
							foreach(string sUSUNOM in sUSU.Split('~'))
							{
								LstUSU.Add(sUSUNOM);
							}
							this.Invoke(this.ComboBoxUSULoad, LstUSU);
						}
						catch{}
						break;
						
					case "@INF>": // Informativo
						if(sTXT != "")
						{
							MessageBox.Show(sTXT);
						}
						break;
				
					case "@DES>": // Desconectado
						if(sINF != "")
						{
							MessageBox.Show(sINF);
						}
						break;
						
					// TXT is "tag@payload". Branches that read sUNX[1][0] throw on a missing or
					// empty payload, and the catch below drops that message.
					case "@UNX>": // Mensaje Unix
						try
						{
							string[] sARR;
							string[] sUNX = sTXT.Split('@');
							switch(sUNX[0])
							{
								case "KO":
									// The text is shown unless it contains "STM000". The KO result
									// then goes to whichever form iFrmACT marks as active.
									if(sUNX[1].IndexOf("STM000") < 0)
									{
										MessageBox.Show(sUNX[1]);
									}
									switch(csGLO.iFrmACT)
									{
										case Global.FRM_SART:
											this.Invoke(this.csGLO.FrmSART.EnvioUnix, false);
											break;
										case Global.FRM_EART:
											this.Invoke(this.csGLO.FrmEART.EnvioUnix, false);
											break;
										case Global.FRM_EAN:
											this.Invoke(this.csGLO.FrmEAN.EnvioUnix, false);
											break;
										case Global.FRM_UBI:
											this.Invoke(this.csGLO.FrmUBI.EnvioUnix, false);
											break;
										case Global.FRM_STK:
											this.Invoke(this.csGLO.FrmSTK.EnvioUnix, false);
											break;
										case Global.FRM_IMP:
											this.Invoke(this.csGLO.FrmIMP.EnvioUnix, false);
											break;
									}
									break;
								
								case "OK":
									// Same rule as the KO branch, but the active form's EnvioUnix
									// gets true.
									if(sUNX[1].IndexOf("STM000") < 0)
									{
										MessageBox.Show(sUNX[1]);
									}
									switch(csGLO.iFrmACT)
									{
										case Global.FRM_SART:
											this.Invoke(this.csGLO.FrmSART.EnvioUnix, true);
											break;
										case Global.FRM_EART:
											this.Invoke(this.csGLO.FrmEART.EnvioUnix, true);
											break;
										case Global.FRM_EAN:
											this.Invoke(this.csGLO.FrmEAN.EnvioUnix, true);
											break;
										case Global.FRM_UBI:
											this.Invoke(this.csGLO.FrmUBI.EnvioUnix, true);
											break;
										case Global.FRM_STK:
											this.Invoke(this.csGLO.FrmSTK.EnvioUnix, true);
											break;
										case Global.FRM_IMP:
											this.Invoke(this.csGLO.FrmIMP.EnvioUnix, true);
											break;
									}
									break;
									
								case "slista_empre":
									// A leading '>' ends the company list and fills the combo. '<'
									// carries a number passed to Version. Any other payload is a
									// row. After a finished list (bFIN), the next row clears it
									// first, so a new download replaces the old list.
									if(sUNX[1][0] == '>')
									{
										this.csGLO.csEMP.bFIN = true;
										this.Invoke(this.ComboBoxEMPLoad, this.csGLO.csEMP.LstEMP);
									}
									else if(sUNX[1][0] == '<')
									{
										this.csGLO.csEMP.Version(int.Parse(sUNX[1].Substring(1)));
									}
									else
									{
										if(this.csGLO.csEMP.bFIN)
											this.csGLO.csEMP.Clear();
										this.csGLO.csEMP.Add(sUNX[1]);
									}
									break;
								case "HLPEAN2":
									if(sUNX[1][0] == '>')
									{
										this.Invoke(this.csGLO.EntPIS.PistolaLoad, this.csGLO.csPIS.tPIS);
									}
									else
										this.csGLO.csPIS.Add(sUNX[1]);
									break;
								
									// Same pattern as most tags below: rows pile up in a
									// collection until a payload starting with '>' hands the list
									// to the forms through Invoke. Here both FrmSPED and FrmSCAR
									// get the list.
									case "STM020": 
									if(sUNX[1][0] == '>')
									{
										this.Invoke(this.csGLO.FrmSPED.ComboBoxREPLoad, this.csGLO.csREP.LstREP);
										this.Invoke(this.csGLO.FrmSCAR.ComboBoxREPLoad, this.csGLO.csREP.LstREP);
									}
									else
									{
										this.csGLO.csREP.Add(sUNX[1]);
										// Rows of STM020, STM030, STM040, STM9002, STM910 and
										// STM930 each move the bar one step from 200. Past BarTOT
										// it shows 0.
										this.Invoke(this.ProgressBarValue, ++this.iBarPOS);
									}
									break;
									
								case "STM0212": 
									if(sUNX[1][0] == '>')
									{
										// Rows are applied through AsignarOrden. The end marker
										// passes csREP.tREP to FrmSART.
										this.Invoke(this.csGLO.FrmSART.ComboBoxREPSelected, this.csGLO.csREP.tREP);
									}
									else
										this.csGLO.csREP.AsignarOrden(sUNX[1]);
									break;
									
								case "STM030": 
									if(sUNX[1][0] == '>')
									{
										this.Invoke(this.csGLO.FrmSPED.ComboBoxSECLoad, this.csGLO.tbSEC.LstSEC);
									}
									else
									{
										this.csGLO.tbSEC.Add(sUNX[1]);
										this.Invoke(this.ProgressBarValue, ++this.iBarPOS);
									}
									break;
									
								case "STM040": 
									if(sUNX[1][0] == '>')
									{
										this.Invoke(this.csGLO.FrmSRUT.ComboBoxRUTLoad, this.csGLO.csRUT.LstRUT);
									}
									else
									{
										this.csGLO.csRUT.Add(sUNX[1]);
										this.Invoke(this.ProgressBarValue, ++this.iBarPOS);
									}
									break;
									
								case "STM050":
									if(sUNX[1][0] == '>')
									{
										this.Invoke(this.csGLO.FrmSCAR.ListViewCARLoad, this.csGLO.csCAR.LstCAR);
									}
									else
									{
										this.csGLO.csCAR.Add(sUNX[1]);
									}
									break;
								
								case "STM060":
									if(sUNX[1][0] == '>')
									{
										this.Invoke(this.csGLO.FrmSRUT.ListViewRUTLoad, this.csGLO.csRPD.LstRPD);
									}
									else
									{
										this.csGLO.csRPD.Add(sUNX[1]);
									}
									break;
								
								case "STM080":
									if(sUNX[1][0] == '>')
									{
										this.Invoke(this.csGLO.FrmSPED.ListViewPEDLoad, this.csGLO.csPED.LstPED);
									}
									else
									{
										this.csGLO.csPED.AddSalida(sUNX[1]);
									}
									break;
								
								// On the end marker, the order sRESNUM is looked up. If found, it
								// takes the route from csRPD.tRPD and state "X", and the list is
								// redrawn. Otherwise a message is shown.
								case "STM081":
									if(sUNX[1][0] == '>')
									{
										if(this.csGLO.csPED.Selected(this.csGLO.csPED.sRESNUM))
										{
											this.csGLO.csPED.tPED.sRUTRES = this.csGLO.csRPD.tRPD.sRUTCOD;
											this.csGLO.csPED.tPED.sPEDEST = "X";
											this.Invoke(this.csGLO.FrmSPED.ListViewPEDLoad, this.csGLO.csPED.LstPED);
										}
										else
										{
											MessageBox.Show("Pedido NO Encontrado");
										}
									}
									else
									{
										this.csGLO.csPED.AddSalida(sUNX[1]);
									}
									break;
								
								case "STM100": 
									if(sUNX[1][0] == '>')
									{
										this.Invoke(this.csGLO.EntPIS.ComboBoxLOTLoad, this.csGLO.tbLOT.Listado(this.csGLO.csPIS.tPIS.sARTCOD));
									}
									else
										this.csGLO.tbLOT.Add(sUNX[1]);
									break;
									
								case "STM120": 
									if(sUNX[1][0] == '>')
									{
										this.Invoke(this.csGLO.FrmEAN.ComboBoxPROLoad, this.csGLO.csAPR.LstAPR);
									}
									else
									{
										this.csGLO.csAPR.Add(sUNX[1]);
									}
									break;
									
								case "STM200":
									if(sUNX[1][0] == '>')
									{
										this.Invoke(this.csGLO.FrmEPRO.ListViewPROLoad, this.csGLO.csPRO.LstPRO);
									}
									else
									{
										this.csGLO.csPRO.Add(sUNX[1]);
									}
									break; 
									
								
								case "STM210":
									if(sUNX[1][0] == '>')
									{
										this.Invoke(this.csGLO.FrmEPED.ListViewPEDLoad, this.csGLO.csPED.LstPED);
									}
									else
									{
										this.csGLO.csPED.AddEntrada(sUNX[1]);
									}
									break;
								
								case "STM220":
									if(sUNX[1][0] == '>')
									{
										// bFIN is set on the end marker before the list is handed
										// to FrmEART.
										this.csGLO.csART.bFIN = true;
										this.Invoke(this.csGLO.FrmEART.ListViewARTLoad, this.csGLO.csART.LstART);
									}
									else
									{
										this.csGLO.csART.AddEntrada(sUNX[1]);
									}
									break;
								
								case "STM300":
								case "STM310":
									if(sUNX[1][0] == '>')
									{
										this.csGLO.csART.bFIN = true;
										this.Invoke(this.csGLO.FrmSART.ListViewARTLoad, this.csGLO.csART.LstART);
									}
									else if(sUNX[1][0] == '<')
									{
										this.csGLO.csART.Lineas(int.Parse(sUNX[1].Substring(1)));
									}
									else
									{
										this.csGLO.csART.AddSalida(sUNX[1]);
									}
									break;
								
								// These tags only act on their end marker. They confirm to one
								// fixed form, whatever iFrmACT says.
								case "STM5002":
								case "STM5102":
									if(sUNX[1][0] == '>')
									{
										this.Invoke(this.csGLO.FrmSART.EnvioUnix, true);
									}
									break;
									
								// UNIX ENTRADA
								case "STM5301":
									if(sUNX[1][0] == '>')
									{
										this.Invoke(this.csGLO.FrmEART.EnvioUnix, true);
									}
									break;
								
								// UNIX ENTRADA2
								case "STM5503":
									if(sUNX[1][0] == '>')
									{
										this.Invoke(this.csGLO.FrmEAN.EnvioUnix, true);
									}
									break;
								
								case "STM5602":
									if(sUNX[1][0] == '>')
									{
										this.Invoke(this.csGLO.FrmUBI.EnvioUnix, true);
									}
									break;
								
								case "STM610":
									if(sUNX[1][0] == '>')
									{
										this.Invoke(this.csGLO.FrmSTK.EnvioUnix, true);
									}
									break;
								
								case "STM9002":
									if(sUNX[1][0] == '>')
									{
										// The end of this data set fills the bar by sending
										// BarTOT.
										this.Invoke(this.ProgressBarValue, BarTOT);
									}
									else
									{
										this.csGLO.tbART.Add(sUNX[1]);
										this.Invoke(this.ProgressBarValue, ++this.iBarPOS);
									}
									break;
								
								case "STM910":
									// End markers for STM910 and STM930 are ignored. Only rows are
									// stored and counted.
									if(sUNX[1][0] != '>')
									{
										this.csGLO.tbEAN.Add(sUNX[1]);
										this.Invoke(this.ProgressBarValue, ++this.iBarPOS);
									}
									break;
								
								case "STM920":
									if(sUNX[1][0] == '>')
									{
										// bSTK is set before FrmSTK is told the stock is ready.
										this.csGLO.tbART.bSTK = true;
										this.Invoke(this.csGLO.FrmSTK.ButtonStock, true);
									}
									else
									{
										this.csGLO.tbART.AddStock(sUNX[1]);
									}
									break;
								
								case "STM930":
									if(sUNX[1][0] != '>')
									{
										this.csGLO.tbFOR.Add(sUNX[1]);
										this.Invoke(this.ProgressBarValue, ++this.iBarPOS);
									}
									break;
								
								case "pedr630.sh":
									if(sUNX[1][0] == '>')
									{
										this.Invoke(this.csGLO.FrmIMP.EnvioUnix, true);
									}
									else
									{
										// A row such as "BUZ=P3" stores "P3", the text between the
										// first and second '=', in FrmIMP.sBuzon. Rows without '='
										// are skipped, and a later row overwrites an earlier one.
										sARR = sUNX[1].Split('=');
										if(sARR.Length > 1)
										{
											this.csGLO.FrmIMP.sBuzon = sARR[1];
										}
									}
									break;
							}
						}
						catch{}
						break;
				}
			}
			else
			{
				switch(sMSG[0])
				{
					case "@ENV>":
					case "@ACT>":
						// Update files are written to the update folder and then to sSEGDIR. The
						// acknowledgement is sent only after the second write succeeds. If the
						// first write fails, nothing is acknowledged or shown.
						if(sNOM != "" && NombreFichero(sNOM))
						{
							FileStream fsARC = null;
							try
							{
								fsARC = new FileStream(this.csGLO.sPathACT + sNOM, FileMode.Create, FileAccess.Write);
						    	fsARC.Write(zMSG.Fichero, 0, zMSG.Fichero.Length);
						    	fsARC.Close();
						    	// Set to null so the finally block closes only whichever stream is
						    	// still open.
						    	fsARC = null;
							    try
							    {
									fsARC = new FileStream(this.csGLO.csCFG.sSEGDIR + sNOM, FileMode.Create, FileAccess.Write);
						    		fsARC.Write(zMSG.Fichero, 0, zMSG.Fichero.Length);
						    		// "@ACT<" returns only the name, while "@ENV<" also returns
						    		// the NUM field received.
						    		if(sMSG[0] == "@ACT>")
						    			zCLI.Enviar("@ACT<©NOM÷" + sNOM);
						    		else
							    		zCLI.Enviar("@ENV<©NOM÷" + sNOM + "©NUM÷" + sNUM);
							    }
							    catch{}
							    
							    // The message is shown for the first file received after each
							    // Conectar; later files arrive silently.
							    if(bShow)
							    {
							    	bShow = false;
							    	MessageBox.Show("Recibida Actualizacion: " + sNOM + "\r\nSalga y Ejecute Stockback");
							    }
							}
							catch{}
							finally
							{
								if(fsARC != null)
							    	fsARC.Close();
							}
						}
						break;
						
					case "@ETI>":
						if(sNOM != "" && NombreFichero(sNOM))
						{
							FileStream fsARC = null;
							try
							{
								// Label files go to sPathETI and the labels are reloaded. No
								// acknowledgement is sent for them.
								fsARC = new FileStream(this.csGLO.csCFG.sPathETI + sNOM, FileMode.Create, FileAccess.Write);
						    	fsARC.Write(zMSG.Fichero, 0, zMSG.Fichero.Length);
						    	this.csGLO.csCFG.LeerEtiquetas();
							}
							catch{}
							finally
							{
								if(fsARC != null)
							    	fsARC.Close();
							}
						}
						break;
				}
			}
		}
		#endregion
	}
}
