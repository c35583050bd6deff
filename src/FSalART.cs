/*
 * Runs the article screen for serving one sales order or one load sheet. It keeps
 * csGLO.csART.LstART in step with listViewART, and it sends scanned codes and list taps to
 * csGLO.EntPIS.Lectura. EntPIS reports back through EntPIS_OnLectura, which reloads the list. When
 * csGLO.csEMP.tEMP.sPEDCAR is "C" the screen edits csCAR; otherwise it edits csPED. Inicio must
 * run before the form is shown. Activated subscribes to OnLectura and hosts EntPIS inside
 * panelENT, and Deactivate unsubscribes. The spinners' Tag fields hold the pending order and
 * package values. ValidarReparto copies them into the record before OUT_CarART or OUT_SalART sends
 * it, and Envio_Unix handles the result.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Stockman.Datos;
using Stockman.Tablas;

namespace Stockman
{
	public class FSalART : System.Windows.Forms.Form
	{
		// Constantes Generales del Fomulario
		private const string TAB_REP = "Reparatidor";
		
		// Constantes
		//	Pestañas
		private const int PEDIDO = 0;
		private const int REPARTIDOR = 1;
		//	Botones
		private const int btnEXI = 0;
		/// <summary>
		/// These and btnEXI follow the order of the Buttons.Add calls on toolBarMNU.
		/// toolBarMNU_ButtonClick switches on IndexOf, so reordering the buttons means renumbering
		/// these.
		/// </summary>
		private const int btnOKI = 1;
		private const int btnFIL = 2;
		private const int btnIMP = 3;
		private const int btnDEL = 4;
		private const int btnCPL = 5;
		private const int btnUBI = 6;
		private const int btnLOT = 7;
		private const int btnCNX = 8;
		private const int btnCLI = 9;

		/// <summary>
		/// Set when a read or a spinner change comes after csART.bFIN. While it is true, Exit asks
		/// for confirmation before closing. Inicio clears it.
		/// </summary>
		public bool bModificado = false;
		/// <summary>
		/// Shared toggle for textBoxPOR and textBoxIMP. On one focus the keypad opens; on the next
		/// focus, when the keypad hands focus back, focus moves to textBoxEAN.
		/// </summary>
		private bool bFoco = false;
		/// <summary>
		/// When true, the list is passed to Ordenar with the location column, and separator rows
		/// are inserted each time the location changes.
		/// </summary>
		private bool bUbic = false;
		/// <summary>
		/// Guards AsignarUbicacion so that article locations are read from tbART only once after
		/// Inicio.
		/// </summary>
		private bool bAsig = false;
		/// <summary>
		/// Number of bytes currently held in btEAN; it returns to 0 after each Enter.
		/// </summary>
		private int ibEAN = 0;
		/// <summary>
		/// Row highlighted by arrow-key navigation; -1 means none. Each list reload resets it.
		/// </summary>
		private int iFIL = -1;
		/// <summary>
		/// Raw keystroke buffer for one scanned or typed code, up to Enter. It wraps to the start
		/// when full.
		/// </summary>
		private byte[] btEAN = new byte[250];

		private System.Windows.Forms.ImageList	imageListMNU;
		private System.Windows.Forms.ToolBarButton toolBarButtonEXI;
		private System.Windows.Forms.ToolBar toolBarMNU;
		private System.Windows.Forms.ImageList imageListEST;
		private System.Windows.Forms.ToolBarButton toolBarButtonFIL;
		private System.Windows.Forms.Panel panelEAN;
		private System.Windows.Forms.TextBox textBoxEAN;
		private System.Windows.Forms.Panel panelINF;
		private System.Windows.Forms.Label labelINF;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBoxPOR;
		private System.Windows.Forms.ToolBarButton toolBarButtonDEL;
		private System.Windows.Forms.ToolBarButton toolBarButtonIMP;
		private System.Windows.Forms.ToolBarButton toolBarButtonCPL;
		public System.Windows.Forms.ToolBarButton toolBarButtonCNX;
		public System.Windows.Forms.ToolBarButton toolBarButtonOKI;
		public System.Windows.Forms.ToolBarButton toolBarButtonLOT;
		private System.Windows.Forms.TabControl tabControlPRI;
		private System.Windows.Forms.TabPage tabPagePED;
		private System.Windows.Forms.ListView listViewART;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.TabPage tabPageREP;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxIMP;
		private System.Windows.Forms.Label labelREP;
		private System.Windows.Forms.PictureBox pictureBoxIMP;
		private System.Windows.Forms.Label labelRUT;
		private System.Windows.Forms.Label labelBUL;
		private System.Windows.Forms.Label labelPEDNUM;
		private System.Windows.Forms.Label labelPED;
		private System.Windows.Forms.NumericUpDown numericUpDownORD;
		private System.Windows.Forms.NumericUpDown numericUpDownBTS;
		private System.Windows.Forms.Label labelORD;
		private System.Windows.Forms.Panel panelENT;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.CheckBox checkBoxCER;
		private System.Windows.Forms.ToolBarButton toolBarButtonUBI;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.Label labelCLI;
		private System.Windows.Forms.ToolBarButton toolBarButtonCLI;
		private System.Windows.Forms.Label labelGRU;
		/// <summary>
		/// Shared application object that holds the data classes, the other forms, the socket and
		/// the EntPIS entry panel.
		/// </summary>
		private Global csGLO;

		/// <summary>
		/// Bound in the constructor to ListViewART_Load, ComboBoxREP_Selected and Envio_Unix.
		/// </summary>
		public DelegateArrayList ListViewARTLoad;
		public DelegateRepartidor ComboBoxREPSelected;
		public DelegateUnix EnvioUnix;
		private System.ComponentModel.IContainer components=null;

		public FSalART(Global csGLO)
		{
			this.csGLO = csGLO;
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
			// On screens wider than Global.SCRW, both image lists are reloaded from the same
			// resources at 32 and 40 px. The Add order must stay the same, because button
			// ImageIndex values and article status icons refer to these positions.
			if(Screen.PrimaryScreen.WorkingArea.Width > Global.SCRW )
			{
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (FSalART));
				imageListEST.ImageSize = new System.Drawing.Size(32, 32);
				imageListEST.Images.Clear();
				imageListEST.Images.Add((System.Drawing.Image) (resources.GetObject("resource15")));
				imageListEST.Images.Add((System.Drawing.Image) (resources.GetObject("resource16")));
				imageListEST.Images.Add((System.Drawing.Image) (resources.GetObject("resource17")));
				imageListEST.Images.Add((System.Drawing.Image) (resources.GetObject("resource18")));
				imageListEST.Images.Add((System.Drawing.Image) (resources.GetObject("resource19")));

				imageListMNU.ImageSize = new System.Drawing.Size(40, 40);
				imageListMNU.Images.Clear();
				imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource")));
				imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource1")));
				imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource2")));
				imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource3")));
				imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource4")));
				imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource5")));
				imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource6")));
				imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource7")));
				imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource8")));
				imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource9")));
				imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource10")));
				imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource11")));
				imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource12")));
				imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource13")));
				imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource14")));
			}
			ListViewARTLoad = new DelegateArrayList(ListViewART_Load);
			ComboBoxREPSelected = new DelegateRepartidor(ComboBoxREP_Selected);
			EnvioUnix = new DelegateUnix(Envio_Unix);
		}

		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container exists only when the designer added components to it.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// The listViewART column order fixes the SubItems positions used elsewhere: 2 boxes, 3
		/// units, 5 code, 6 per-box units, 10 location.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FSalART));
			this.imageListMNU = new System.Windows.Forms.ImageList();
			this.toolBarMNU = new System.Windows.Forms.ToolBar();
			this.toolBarButtonEXI = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonOKI = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonFIL = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonIMP = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonDEL = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonCPL = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonUBI = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonLOT = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonCNX = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonCLI = new System.Windows.Forms.ToolBarButton();
			this.imageListEST = new System.Windows.Forms.ImageList();
			this.panelEAN = new System.Windows.Forms.Panel();
			this.labelCLI = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.textBoxPOR = new System.Windows.Forms.TextBox();
			this.textBoxEAN = new System.Windows.Forms.TextBox();
			this.panelINF = new System.Windows.Forms.Panel();
			this.labelINF = new System.Windows.Forms.Label();
			this.tabControlPRI = new System.Windows.Forms.TabControl();
			this.tabPagePED = new System.Windows.Forms.TabPage();
			this.listViewART = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.tabPageREP = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.checkBoxCER = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxIMP = new System.Windows.Forms.TextBox();
			this.labelREP = new System.Windows.Forms.Label();
			this.pictureBoxIMP = new System.Windows.Forms.PictureBox();
			this.labelRUT = new System.Windows.Forms.Label();
			this.labelBUL = new System.Windows.Forms.Label();
			this.labelPEDNUM = new System.Windows.Forms.Label();
			this.labelPED = new System.Windows.Forms.Label();
			this.numericUpDownORD = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownBTS = new System.Windows.Forms.NumericUpDown();
			this.labelORD = new System.Windows.Forms.Label();
			this.panelENT = new System.Windows.Forms.Panel();
			this.labelGRU = new System.Windows.Forms.Label();
			this.panelEAN.SuspendLayout();
			this.panelINF.SuspendLayout();
			this.tabControlPRI.SuspendLayout();
			this.tabPagePED.SuspendLayout();
			this.tabPageREP.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panelENT.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageListMNU
			// 
			this.imageListMNU.ImageSize = new System.Drawing.Size(20, 20);
			this.imageListMNU.Images.Clear();
			this.imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource")));
			this.imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource1")));
			this.imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource2")));
			this.imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource3")));
			this.imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource4")));
			this.imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource5")));
			this.imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource6")));
			this.imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource7")));
			this.imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource8")));
			this.imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource9")));
			this.imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource10")));
			this.imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource11")));
			this.imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource12")));
			this.imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource13")));
			this.imageListMNU.Images.Add((System.Drawing.Image) (resources.GetObject("resource14")));
			// 
			// toolBarMNU
			// 
			this.toolBarMNU.Buttons.Add(this.toolBarButtonEXI);
			this.toolBarMNU.Buttons.Add(this.toolBarButtonOKI);
			this.toolBarMNU.Buttons.Add(this.toolBarButtonFIL);
			this.toolBarMNU.Buttons.Add(this.toolBarButtonIMP);
			this.toolBarMNU.Buttons.Add(this.toolBarButtonDEL);
			this.toolBarMNU.Buttons.Add(this.toolBarButtonCPL);
			this.toolBarMNU.Buttons.Add(this.toolBarButtonUBI);
			this.toolBarMNU.Buttons.Add(this.toolBarButtonLOT);
			this.toolBarMNU.Buttons.Add(this.toolBarButtonCNX);
			this.toolBarMNU.Buttons.Add(this.toolBarButtonCLI);
			this.toolBarMNU.ImageList = this.imageListMNU;
			this.toolBarMNU.Name = "toolBarMNU";
			this.toolBarMNU.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMNU_ButtonClick);
			// 
			// toolBarButtons
			// 
			this.toolBarButtonEXI.ImageIndex = 0;
			this.toolBarButtonOKI.ImageIndex = 1;
			this.toolBarButtonFIL.ImageIndex = 2;
			this.toolBarButtonIMP.ImageIndex = 7;
			this.toolBarButtonDEL.ImageIndex = 5;
			this.toolBarButtonCPL.ImageIndex = 8;
			this.toolBarButtonUBI.ImageIndex = 13;
			this.toolBarButtonLOT.ImageIndex = 11;
			this.toolBarButtonCNX.ImageIndex = 10;
			this.toolBarButtonCLI.ImageIndex = 14;
			// 
			// imageListEST
			// 
			this.imageListEST.Images.Clear();
			this.imageListEST.Images.Add((System.Drawing.Image) (resources.GetObject("resource15")));
			this.imageListEST.Images.Add((System.Drawing.Image) (resources.GetObject("resource16")));
			this.imageListEST.Images.Add((System.Drawing.Image) (resources.GetObject("resource17")));
			this.imageListEST.Images.Add((System.Drawing.Image) (resources.GetObject("resource18")));
			this.imageListEST.Images.Add((System.Drawing.Image) (resources.GetObject("resource19")));
			// 
			// panelEAN
			// 
			this.panelEAN.BackColor = System.Drawing.Color.Yellow;
			this.panelEAN.Controls.Add(this.labelGRU);
			this.panelEAN.Controls.Add(this.labelCLI);
			this.panelEAN.Controls.Add(this.label6);
			this.panelEAN.Controls.Add(this.textBoxPOR);
			this.panelEAN.Controls.Add(this.textBoxEAN);
			this.panelEAN.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEAN.Location = new System.Drawing.Point(0, 0);
			this.panelEAN.Name = "panelEAN";
			this.panelEAN.Size = new System.Drawing.Size(240, 37);
			// 
			// labelCLI
			// 
			this.labelCLI.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.labelCLI.ForeColor = System.Drawing.Color.Black;
			this.labelCLI.Location = new System.Drawing.Point(4, 2);
			this.labelCLI.Name = "labelCLI";
			this.labelCLI.Size = new System.Drawing.Size(200, 13);
			this.labelCLI.Text = "Cliente";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label6.Location = new System.Drawing.Point(175, 15);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(15, 19);
			this.label6.Text = "X";
			// 
			// textBoxPOR
			// 
			this.textBoxPOR.AcceptsReturn = true;
			this.textBoxPOR.AcceptsTab = true;
			this.textBoxPOR.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.textBoxPOR.ForeColor = System.Drawing.Color.Red;
			this.textBoxPOR.Location = new System.Drawing.Point(190, 15);
			this.textBoxPOR.Name = "textBoxPOR";
			this.textBoxPOR.Size = new System.Drawing.Size(47, 19);
			this.textBoxPOR.TabIndex = 2;
			this.textBoxPOR.Text = "1";
			this.textBoxPOR.GotFocus += new System.EventHandler(this.textBoxPOR_GotFocus);
			// 
			// textBoxEAN
			// 
			this.textBoxEAN.AcceptsReturn = true;
			this.textBoxEAN.AcceptsTab = true;
			this.textBoxEAN.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxEAN.Location = new System.Drawing.Point(4, 15);
			this.textBoxEAN.Name = "textBoxEAN";
			this.textBoxEAN.Size = new System.Drawing.Size(170, 19);
			this.textBoxEAN.TabIndex = 0;
			this.textBoxEAN.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxEAN_KeyDown);
			this.textBoxEAN.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxEAN_KeyPress);
			// 
			// panelINF
			// 
			this.panelINF.BackColor = System.Drawing.Color.PaleGreen;
			this.panelINF.Controls.Add(this.labelINF);
			this.panelINF.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelINF.Location = new System.Drawing.Point(0, 244);
			this.panelINF.Name = "panelINF";
			this.panelINF.Size = new System.Drawing.Size(240, 24);
			// 
			// labelINF
			// 
			this.labelINF.BackColor = System.Drawing.Color.LightGreen;
			this.labelINF.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelINF.Location = new System.Drawing.Point(2, 3);
			this.labelINF.Name = "labelINF";
			this.labelINF.Size = new System.Drawing.Size(235, 15);
			this.labelINF.Text = "INF";
			// 
			// tabControlPRI
			// 
			this.tabControlPRI.Controls.Add(this.tabPagePED);
			this.tabControlPRI.Controls.Add(this.tabPageREP);
			this.tabControlPRI.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPRI.Location = new System.Drawing.Point(0, 0);
			this.tabControlPRI.Name = "tabControlPRI";
			this.tabControlPRI.SelectedIndex = 0;
			this.tabControlPRI.Size = new System.Drawing.Size(240, 207);
			this.tabControlPRI.TabIndex = 7;
			this.tabControlPRI.SelectedIndexChanged += new System.EventHandler(this.tabControlPRI_SelectedIndexChanged);
			// 
			// tabPagePED
			// 
			this.tabPagePED.BackColor = System.Drawing.Color.Blue;
			this.tabPagePED.Controls.Add(this.listViewART);
			this.tabPagePED.Location = new System.Drawing.Point(0, 0);
			this.tabPagePED.Name = "tabPagePED";
			this.tabPagePED.Size = new System.Drawing.Size(240, 184);
			this.tabPagePED.Text = "Pedido Compra";
			// 
			// listViewART
			// 
			this.listViewART.Columns.Add(this.columnHeader1);
			this.listViewART.Columns.Add(this.columnHeader2);
			this.listViewART.Columns.Add(this.columnHeader3);
			this.listViewART.Columns.Add(this.columnHeader4);
			this.listViewART.Columns.Add(this.columnHeader5);
			this.listViewART.Columns.Add(this.columnHeader6);
			this.listViewART.Columns.Add(this.columnHeader8);
			this.listViewART.Columns.Add(this.columnHeader7);
			this.listViewART.Columns.Add(this.columnHeader9);
			this.listViewART.Columns.Add(this.columnHeader10);
			this.listViewART.Columns.Add(this.columnHeader11);
			this.listViewART.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewART.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listViewART.FullRowSelect = true;
			this.listViewART.Location = new System.Drawing.Point(0, 0);
			this.listViewART.Name = "listViewART";
			this.listViewART.Size = new System.Drawing.Size(240, 184);
			this.listViewART.SmallImageList = this.imageListEST;
			this.listViewART.TabIndex = 4;
			this.listViewART.View = System.Windows.Forms.View.Details;
			this.listViewART.SelectedIndexChanged += new System.EventHandler(this.listViewART_SelectedIndexChanged);
			// 
			// columnHeaders
			// 
			this.columnHeader1.Text = "St";
			this.columnHeader1.Width = 20;
			this.columnHeader2.Text = "Descripción";
			this.columnHeader2.Width = 140;
			this.columnHeader3.Text = "Cjs";
			this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader3.Width = 30;
			this.columnHeader4.Text = "Uds";
			this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader4.Width = 35;
			this.columnHeader5.Text = "Kgs";
			this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader5.Width = 55;
			this.columnHeader6.Text = "Código";
			this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader6.Width = 45;
			this.columnHeader8.Text = "For";
			this.columnHeader8.Width = 25;
			this.columnHeader7.Text = "Nº Lote";
			this.columnHeader7.Width = 60;
			this.columnHeader9.Text = "RefCmb";
			this.columnHeader9.Width = 45;
			this.columnHeader10.Text = "For";
			this.columnHeader10.Width = 25;
			this.columnHeader11.Text = "Ubicacion";
			this.columnHeader11.Width = 100;
			// 
			// tabPageREP
			// 
			this.tabPageREP.Controls.Add(this.panel1);
			this.tabPageREP.Location = new System.Drawing.Point(0, 0);
			this.tabPageREP.Name = "tabPageREP";
			this.tabPageREP.Size = new System.Drawing.Size(232, 181);
			this.tabPageREP.Text = "Repartidor";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.LavenderBlush;
			this.panel1.Controls.Add(this.checkBoxCER);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.textBoxIMP);
			this.panel1.Controls.Add(this.labelREP);
			this.panel1.Controls.Add(this.pictureBoxIMP);
			this.panel1.Controls.Add(this.labelRUT);
			this.panel1.Controls.Add(this.labelBUL);
			this.panel1.Controls.Add(this.labelPEDNUM);
			this.panel1.Controls.Add(this.labelPED);
			this.panel1.Controls.Add(this.numericUpDownORD);
			this.panel1.Controls.Add(this.numericUpDownBTS);
			this.panel1.Controls.Add(this.labelORD);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(232, 181);
			// 
			// checkBoxCER
			// 
			this.checkBoxCER.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.checkBoxCER.ForeColor = System.Drawing.Color.Blue;
			this.checkBoxCER.Location = new System.Drawing.Point(52, 105);
			this.checkBoxCER.Name = "checkBoxCER";
			this.checkBoxCER.Size = new System.Drawing.Size(170, 20);
			this.checkBoxCER.TabIndex = 55;
			this.checkBoxCER.Text = "Cerrar Pedido";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(176, 76);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(15, 19);
			this.label2.Text = "X";
			// 
			// textBoxIMP
			// 
			this.textBoxIMP.AcceptsReturn = true;
			this.textBoxIMP.AcceptsTab = true;
			this.textBoxIMP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.textBoxIMP.ForeColor = System.Drawing.Color.Red;
			this.textBoxIMP.Location = new System.Drawing.Point(196, 76);
			this.textBoxIMP.Name = "textBoxIMP";
			this.textBoxIMP.Size = new System.Drawing.Size(30, 19);
			this.textBoxIMP.TabIndex = 35;
			this.textBoxIMP.Text = "1";
			this.textBoxIMP.GotFocus += new System.EventHandler(this.textBoxIMP_GotFocus);
			// 
			// labelREP
			// 
			this.labelREP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelREP.Location = new System.Drawing.Point(5, 155);
			this.labelREP.Name = "labelREP";
			this.labelREP.Size = new System.Drawing.Size(228, 15);
			this.labelREP.Text = "Repartidor";
			// 
			// pictureBoxIMP
			// 
			this.pictureBoxIMP.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxIMP.Image")));
			this.pictureBoxIMP.Location = new System.Drawing.Point(150, 75);
			this.pictureBoxIMP.Name = "pictureBoxIMP";
			this.pictureBoxIMP.Size = new System.Drawing.Size(20, 20);
			this.pictureBoxIMP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxIMP.Click += new System.EventHandler(this.pictureBoxIMP_Click);
			// 
			// labelRUT
			// 
			this.labelRUT.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelRUT.Location = new System.Drawing.Point(5, 136);
			this.labelRUT.Name = "labelRUT";
			this.labelRUT.Size = new System.Drawing.Size(228, 15);
			this.labelRUT.Text = "Ruta";
			// 
			// labelBUL
			// 
			this.labelBUL.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelBUL.Location = new System.Drawing.Point(5, 80);
			this.labelBUL.Name = "labelBUL";
			this.labelBUL.Size = new System.Drawing.Size(43, 15);
			this.labelBUL.Text = "Bultos";
			// 
			// labelPEDNUM
			// 
			this.labelPEDNUM.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelPEDNUM.ForeColor = System.Drawing.Color.Blue;
			this.labelPEDNUM.Location = new System.Drawing.Point(56, 10);
			this.labelPEDNUM.Name = "labelPEDNUM";
			this.labelPEDNUM.Size = new System.Drawing.Size(82, 19);
			this.labelPEDNUM.Text = "0";
			// 
			// labelPED
			// 
			this.labelPED.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelPED.Location = new System.Drawing.Point(5, 10);
			this.labelPED.Name = "labelPED";
			this.labelPED.Size = new System.Drawing.Size(43, 15);
			this.labelPED.Text = "Pedido";
			// 
			// numericUpDownORD
			// 
			this.numericUpDownORD.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
			this.numericUpDownORD.Location = new System.Drawing.Point(56, 30);
			this.numericUpDownORD.Maximum = new decimal(new int[] {99999, 0, 0, 0});
			this.numericUpDownORD.Name = "numericUpDownORD";
			this.numericUpDownORD.Size = new System.Drawing.Size(82, 30);
			this.numericUpDownORD.TabIndex = 32;
			this.numericUpDownORD.ValueChanged += new System.EventHandler(this.numericUpDownORD_ValueChanged);
			// 
			// numericUpDownBTS
			// 
			this.numericUpDownBTS.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
			this.numericUpDownBTS.Location = new System.Drawing.Point(56, 65);
			this.numericUpDownBTS.Maximum = new decimal(new int[] {99999, 0, 0, 0});
			this.numericUpDownBTS.Name = "numericUpDownBTS";
			this.numericUpDownBTS.Size = new System.Drawing.Size(82, 30);
			this.numericUpDownBTS.TabIndex = 31;
			this.numericUpDownBTS.ValueChanged += new System.EventHandler(this.numericUpDownBTS_ValueChanged);
			// 
			// labelORD
			// 
			this.labelORD.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelORD.Location = new System.Drawing.Point(5, 45);
			this.labelORD.Name = "labelORD";
			this.labelORD.Size = new System.Drawing.Size(43, 15);
			this.labelORD.Text = "Orden";
			// 
			// panelENT
			// 
			this.panelENT.Controls.Add(this.tabControlPRI);
			this.panelENT.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelENT.Location = new System.Drawing.Point(0, 37);
			this.panelENT.Name = "panelENT";
			this.panelENT.Size = new System.Drawing.Size(240, 207);
			// 
			// labelGRU
			// 
			this.labelGRU.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelGRU.ForeColor = System.Drawing.Color.Black;
			this.labelGRU.Location = new System.Drawing.Point(206, 1);
			this.labelGRU.Name = "labelGRU";
			this.labelGRU.Size = new System.Drawing.Size(26, 13);
			this.labelGRU.Text = "GR";
			this.labelGRU.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// FSalART
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Firebrick;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.panelENT);
			this.Controls.Add(this.panelINF);
			this.Controls.Add(this.panelEAN);
			this.Controls.Add(this.toolBarMNU);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "FSalART";
			this.Text = "Pedido:";
			this.Deactivate += new System.EventHandler(this.FSalART_Deactivate);
			this.Activated += new System.EventHandler(this.FSalART_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FSArticulos_Closing);
			this.panelEAN.ResumeLayout(false);
			this.panelINF.ResumeLayout(false);
			this.tabControlPRI.ResumeLayout(false);
			this.tabPagePED.ResumeLayout(false);
			this.tabPageREP.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panelENT.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Resets the screen for the current record and picks the mode from sPEDCAR. It copies the
		/// selected courier and the service date into the record. It ends with Reparto so the tab
		/// caption shows the restored values.
		/// </summary>
		public void Inicio()
		{
//IN: Inicio en Pedidos o en Cargas
			csGLO.csART.Inicio();
			toolBarButtonOKI.Enabled = false;
			panelEAN.BackColor = System.Drawing.Color.Aquamarine;
			toolBarButtonFIL.ImageIndex = 2;
			bFoco = false;
			bUbic = false;
			bAsig = false;
			bModificado = false;
			labelINF.Text = "";
			textBoxPOR.Text = "1";
			// Setting the tab index raises tabControlPRI_SelectedIndexChanged when the index
			// actually changes.
			tabControlPRI.SelectedIndex = PEDIDO;
			toolBarButtonFIL.Enabled = true;
			toolBarButtonDEL.Enabled = false;
			toolBarButtonCPL.Enabled = false;
			toolBarButtonOKI.Enabled = false;
			// Setting Value can raise the ValueChanged handlers, which copy Value into Tag. Each
			// Tag is reset just after so that both start at 0.
			numericUpDownORD.Value = 0;
			numericUpDownORD.Tag = 0;
			numericUpDownBTS.Value = 0;
			numericUpDownBTS.Tag = 0;
			listViewART.Items.Clear();
			// Shows the courier currently selected in csREP, which the branches below also write
			// into the record.
			labelREP.Text = csGLO.csREP.tREP.sREPCOD + "-" + csGLO.csREP.tREP.sREPNOM;
//IN: Si es Hoja de Carga
			if (csGLO.csEMP.tEMP.sPEDCAR == "C")
			{
				this.Text = "Carga: " + csGLO.csCAR.tCAR.sCARNUM;
				tabPagePED.Text = "H.Carga: " + csGLO.csCAR.tCAR.sCARNUM;
				labelPED.Text = "H.Carga";
				labelPEDNUM.Text = csGLO.csCAR.tCAR.sCARNUM;
				labelRUT.Text = "";
				labelCLI.Text = "";
				checkBoxCER.Text = "Cerrar Hoja Carga";
				panelEAN.Enabled = true;
				listViewART.Enabled = true;
				if (csGLO.csCAR.tCAR.sREPCOD != "")
				{
					numericUpDownBTS.Tag = csGLO.csCAR.tCAR.iCARBUL;
				}
				csGLO.csCAR.tCAR.sREPCOD = csGLO.csREP.tREP.sREPCOD;
				csGLO.csCAR.tCAR.sREPNOM = csGLO.csREP.tREP.sREPNOM;
				// The service date is taken from the date picker on the load sheet list form and
				// converted with FechaAMD.
				csGLO.csCAR.tCAR.sFECSER = csGLO.csFOR.FechaAMD(csGLO.FrmSCAR.dateTimePickerSER.Text);
			}
			else
			{
//IN: Si es Pedido
				this.Text = "Pedido: " + csGLO.csPED.tPED.sPEDNUM;
				tabPagePED.Text = "P.Venta: " + csGLO.csPED.tPED.sPEDNUM;
				labelPED.Text = "Pedido";
				labelPEDNUM.Text = csGLO.csPED.tPED.sPEDNUM;
				labelRUT.Text = csGLO.csRPD.tRPD.sRUTCOD + "  " + csGLO.csRPD.tRPD.sRUTNOM;
				labelCLI.Text = csGLO.csPED.tPED.sCLICOD + "  " + csGLO.csPED.tPED.sCLINOM;
				labelGRU.Text = csGLO.csPED.tPED.sCLIGR1 + "  " + csGLO.csPED.tPED.sCLIGR2;
				checkBoxCER.Text = "Cerrar Pedido";
				// A pickup order ("S") locks the scan panel and the list, so no articles can be
				// read.
				if (csGLO.csPED.tPED.sRECOSN == "S")
				{
					panelEAN.Enabled = false;
					listViewART.Enabled = false;
					labelINF.Text = "RECOGIDA";
				}
				else
				{
					panelEAN.Enabled = true;
					listViewART.Enabled = true;
				}
				// Only an order that already had a courier keeps its stored order number and
				// package count. Otherwise both Tags stay at 0.
				if (csGLO.csPED.tPED.sREPCOD != "")
				{
					numericUpDownORD.Tag = csGLO.csPED.tPED.iPEDORD;
					numericUpDownBTS.Tag = csGLO.csPED.tPED.iPEDBUL;
				}
				csGLO.csPED.tPED.sREPCOD = csGLO.csREP.tREP.sREPCOD;
				csGLO.csPED.tPED.sREPNOM = csGLO.csREP.tREP.sREPNOM;
				csGLO.csPED.tPED.sFECSER = csGLO.csFOR.FechaAMD(csGLO.FrmSPED.dateTimePickerSER.Text);
			}
			textBoxEAN.Focus();
			Reparto();
		}

		/// <summary>
		/// Callback from EntPIS after each read. bOKI means the read was accepted: the filter
		/// returns to pending mode, the selection is cleared and the list is rebuilt. bLEC means
		/// EntPIS is still handling a read, and the entry panel replaces the tabs until the read is
		/// accepted. sTXT goes to the status line.
		/// </summary>
		private void EntPIS_OnLectura(bool bOKI, bool bLEC, string sTXT)
		{
			if (csGLO.csART.bFIN)
			{
				bModificado = true;
				// OK is enabled only while the socket reports a connection.
				if (csGLO.SckCLI.Conectado) toolBarButtonOKI.Enabled = csGLO.SckCLI.Conectado; //IN: Y esta Conectado?
			}
			if (bOKI)
			{
				panelEAN.BackColor = System.Drawing.Color.Aquamarine;
				toolBarButtonFIL.ImageIndex = 2;
				toolBarButtonCPL.ImageIndex = 8;
				toolBarButtonDEL.Enabled = false;
				csGLO.csART.iAccART = 0;
				csGLO.csART.iSelART=-1;
				// Reloading also runs CalculoBultos, so the package count is recalculated after
				// every accepted read.
				ListViewART_Load(csGLO.csART.LstART);
			}
			if (bLEC) 
			{
				tabControlPRI.Visible = bOKI;
				toolBarButtonFIL.Enabled = bOKI;
				toolBarButtonCPL.Enabled = !bOKI;
				// Complement is offered only while the entry panel is open.
				csGLO.EntPIS.Visible = !bOKI;
				if (csGLO.csART.iSelART > -1) toolBarButtonDEL.Enabled = true;
				else toolBarButtonDEL.Enabled = false;
			}
			else
			{
				// No read is in progress, so the list comes back and delete and complement are
				// turned off.
				tabControlPRI.Visible = true;
				toolBarButtonFIL.Enabled = true;
				toolBarButtonCPL.Enabled = false;
				toolBarButtonDEL.Enabled = false;
				csGLO.EntPIS.Visible = false;
			}
			labelINF.Text = sTXT;
			textBoxPOR.Text = "1";
			textBoxEAN.Focus();
		}

		/// <summary>
		/// Writes the pending values into the courier tab caption. A load sheet shows packages
		/// only; an order shows order/packages, for example "Ord/Bts: 12/7".
		/// </summary>
		public void Reparto()
		{
			if (csGLO.csEMP.tEMP.sPEDCAR == "C")
				tabPageREP.Text  = "Rep: " + csGLO.csREP.tREP.sREPCOD + " Bts: " + numericUpDownBTS.Tag.ToString();
			else tabPageREP.Text  = "Rep: " + csGLO.csREP.tREP.sREPCOD + " Ord/Bts: " + numericUpDownORD.Tag.ToString() + "/" + numericUpDownBTS.Tag.ToString();
		}

		/// <summary>
		/// Runs at the end of every ListViewART_Load. In order mode it asks IN_REP_ORD for an order
		/// number when none is stored. It checks "close", then unchecks it if any accepted article
		/// has nothing served. The count goes into the Tag only while the package spinner holds 0.
		/// </summary>
		public void CalculoBultos() // Se ejecuta despues de la lectura de Articulo
		{
			int iSER=0, iPED=0;
			try
			{
				if (csGLO.csEMP.tEMP.sPEDCAR == "P")
				{
					// Only order mode has an order number to request.
					if (csGLO.csPED.tPED.iPEDORD == 0) csGLO.IN_REP_ORD();
				}
//IN: Se activa cerrar pedido
				checkBoxCER.Checked = true;
//IN: Bultos, Documento sin Leer Nada
				if(numericUpDownBTS.Value == 0)
				{	//IN: Los bultos los cogeran de ... Si es Retirada Nada Bul.Pedido
					// For a pickup order in order mode the loop is skipped. iSER and iPED stay 0,
					// so the Tag becomes 0.
					if (csGLO.csPED.tPED.sRECOSN == "N" || csGLO.csEMP.tEMP.sPEDCAR == "C")
					{
//IN: Recorrer Todos los articulos
//IN: Si no lleva servisión, no calculara nada (Bul en Cero)
						foreach(TArticulo LstResul in csGLO.csART.LstART)
						{
							// Articles with bARTOKI false are left out of both totals and the
							// close check.
							if (LstResul.bARTOKI)
							{
								iSER += LstResul.iBULSER;
								iPED += LstResul.iBULPED;
//IN: Si hay un Articulo que es distinto del Pedido, y no este completo el pedido, no cerrara el pedido
								if (LstResul.fKILSER==0 && LstResul.iBULSER==0 && LstResul.iUNISER==0 && LstResul.sARTCOD != "")
								{
									checkBoxCER.Checked = false;
								}
							}
						}//foreach
					}//csGLO.csPED.tPED.sRECOSN == "N"
//IN: Si bulservidos es 0, se asignara bul.Pedido	
					if (iSER == 0) iSER=iPED;
					numericUpDownBTS.Tag= iSER;
					Reparto();
				}
			}
			catch(Exception ex)
			{
				// Any exception here is only shown on the status line; the list stays as it is.
				labelINF.Text = ex.Message;
			}
		}

		/// <summary>
		/// On its first call after Inicio it fills each article's locations from tbART. It then
		/// rebuilds the list and passes column 10 (location) to Ordenar when bUbic is set, and
		/// column 0 otherwise.
		/// </summary>
		public void AsignarUbicacion()
		{
			if (!bAsig)
			{
				bAsig = true;
				TART tART=null;
				foreach (TArticulo LstResul in csGLO.csART.LstART)
				{
					tART = null;
					if (LstResul.sARTCOD != "")
					{
						tART = csGLO.tbART.Leer(LstResul.sARTCOD);
					}
					// Articles without a code, or not found in the table, keep their current
					// locations.
					if (tART != null) LstResul.vARTUBI = tART.vARTUBI; // Las ubicaciones del Pocket
				}
			}
			ListViewART_Load(csGLO.csART.LstART);
			if (bUbic) csGLO.csORD.Ordenar(listViewART, 10);
			else csGLO.csORD.Ordenar(listViewART, 0);
		}

		/// <summary>
		/// Proposes the next order number as the courier's last order plus one; for example,
		/// iULTORD 41 gives 42. The new number is shown with the package Tag.
		/// </summary>
		public void ComboBoxREP_Selected(TRepartidor tREP)
		{
			numericUpDownORD.Tag= csGLO.csREP.tREP.iULTORD + 1;
			tabPageREP.Text = csGLO.csREP.tREP.sREPCOD + " - " + numericUpDownORD.Tag.ToString() + "/" + numericUpDownBTS.Tag.ToString();
		}

		/// <summary>
		/// OK is enabled again whatever the result. On success the list form for the current mode
		/// is shown and this form is hidden.
		/// </summary>
		public void Envio_Unix(bool bOK)
		{
			toolBarButtonOKI.Enabled=true;
			if (bOK)
			{
				if(csGLO.csEMP.tEMP.sPEDCAR == "C") csGLO.FSalCARShow();
				else csGLO.FSalPEDShow();
				this.Hide();
			}
		}

		/// <summary>
		/// Rebuilds listViewART from LstART. Each article row's text is that article's index in
		/// LstART, which is how selection and delete find it again. Separator rows have empty text,
		/// and the final row is "999". If csART reports an error, the message is shown, the error
		/// is cleared and the form closes instead.
		/// </summary>
		public void ListViewART_Load(ArrayList LstART)
		{
			if (csGLO.csART.bERR)
			{
				MessageBox.Show(csGLO.csART.sINF);
				csGLO.csART.sINF="";
				csGLO.csART.bERR=false;
				// Close is cancelled by FSArticulos_Closing, which hides the form and shows the
				// list form.
				this.Close();
			}
			else
			{
				try
				{
					listViewART.Items.Clear();	
					// Rows are being replaced, so any arrow-key highlight no longer points at the
					// same article.
					iFIL = -1;
					int iIND = 0;
					ListViewItem	Item=null;
					foreach(TArticulo LstResul in LstART)
					{
						// The status also serves as the row icon index into imageListEST, whose
						// five images cover states 0 to 4.
						int iSTA = csGLO.csART.VerEstado(LstResul);
						// && binds tighter than ||. Served mode (1) shows articles with served
						// units or kilos, or status 3. Pending mode (0) shows statuses 0 and 4.
						if (csGLO.csART.iAccART == 1 && (LstResul.iUNISER > 0 || LstResul.fKILSER > 0 || iSTA==3)
							|| csGLO.csART.iAccART == 0 && (iSTA ==0 || iSTA == 4) )
						{
							int iBUL=0;
							int iUNI=0;
							float fKIL=0;
							switch (iSTA)
							{
								case 3: //Articulo Solo en Peidodo
									iBUL = LstResul.iBULPED;
									iUNI = LstResul.iUNIPED;
									fKIL = LstResul.fKILPED;
									break;
								case 1: // Completo
								case 2: // Incompleto
									iBUL = LstResul.iBULSER;
									iUNI = LstResul.iUNISER;
									fKIL = LstResul.fKILSER;
									break;
								// In served mode a status 0 article shows what was served. In
								// pending mode it shows what is still outstanding: ordered minus
								// served.
								case 0: // Añadido
									if(csGLO.csART.iAccART == 1)
									{
										iBUL = LstResul.iBULSER;
										iUNI = LstResul.iUNISER;
										fKIL = LstResul.fKILSER;
									}
									else
									{
										// Kilos left are computed only when kilos were ordered;
										// otherwise fKIL stays 0.
										if (LstResul.fKILPED > 0)  fKIL = LstResul.fKILPED-LstResul.fKILSER;
										iUNI = LstResul.iUNIPED - LstResul.iUNISER;
										iBUL = LstResul.iBULPED-LstResul.iBULSER;
										// More packages served than ordered is clamped to 0, and
										// the box split below is skipped.
										if (iBUL < 0)
										{
											iBUL = 0;
										}
										else if (LstResul.iARTUCJ > 0)
										{
											int iBULA = iUNI / LstResul.iARTUCJ;
											int iUNIA = iUNI % LstResul.iARTUCJ;
											int iUNID = iBULA * LstResul.iARTUCJ;
//IN: Separar Diferencas en Bulto y Unidad
											if(iBULA>0 && iUNIA!=0)
											{//IN: Al primero de la Ubicacion, se le antepone Separador de Ubicacion
												// With bUbic off this is always true, so no
												// separator is added. With it on, an empty list gets
												// a separator first. Otherwise the first word of the
												// last row's location cell is compared with this
												// article's first location. Example: "A01 3" against
												// "A02" adds a separator.
												bool bUbicOK = (bUbic)
													?listViewART.Items.Count!=0?listViewART.Items.Count>0?listViewART.Items[listViewART.Items.Count-1].SubItems[10].Text.Split(' ')[0]==LstResul.vARTUBI[0]:true:false:true;
												if(!bUbicOK)
												{
													// The separator has empty text, so selection, delete
													// and arrow navigation treat it as a non-article
													// row. Its location in columns 1 and 10 names the
													// group.
													Item = new System.Windows.Forms.ListViewItem("");
													Item.BackColor = System.Drawing.Color.Gray;
													Item.ForeColor = System.Drawing.Color.White;
													Item.SubItems.Add(LstResul.vARTUBI[0]);
													Item.SubItems.Add("");
													Item.SubItems.Add("");
													Item.SubItems.Add("");
													Item.SubItems.Add("");
													Item.SubItems.Add("");
													Item.SubItems.Add("");
													Item.SubItems.Add("");
													Item.SubItems.Add("");
													Item.SubItems.Add(LstResul.vARTUBI[0]);
													listViewART.Items.Add(Item);
												}
												Item = new System.Windows.Forms.ListViewItem(iIND.ToString());
												Item.ImageIndex = iSTA;
												Item.SubItems.Add(LstResul.sARTDES);
												Item.SubItems.Add(iBULA.ToString());
												Item.SubItems.Add(iUNID.ToString());
												Item.SubItems.Add(Convert.ToString(fKIL));
												Item.SubItems.Add(LstResul.sARTCOD);
												Item.SubItems.Add(LstResul.iARTUCJ.ToString());
												Item.SubItems.Add(LstResul.sARTLOT);
												Item.SubItems.Add(LstResul.sREFCOD);
												Item.SubItems.Add(LstResul.iREFUCJ.ToString());
												// Location plus the article index forms column 10.
												// Its first word is what the next rows compare
												// against.
												Item.SubItems.Add(LstResul.vARTUBI[0] + " " + iIND);
												if (LstResul.fPEDPRE == 0 && csGLO.csEMP.tEMP.sPEDCAR == "P") Item.ForeColor = System.Drawing.Color.Red;
												else if (LstResul.sREFCOD != "") Item.ForeColor = System.Drawing.Color.Blue;
												listViewART.Items.Add(Item);
												// The boxes have already been listed, so only the
												// leftover units continue to the common row.
												iBUL = 0;
												iUNI = iUNIA;
											}
											else
											{
												// Example: 24 units with 12 per box give 2 boxes and
												// 24 units. 5 units give 0 boxes and 5 units.
												iBUL = iBULA;
												iUNI = (iBUL==0?iUNIA:iUNID);
											}
										}
									}//PedidoAñadido
									break;
								default: //Cualquier otra situación
									break;
							} //Switch estado
							// A row needs units or kilos. A status 4 article with neither still
							// gets a row when the last row listed is the previous article in
							// LstART.
							if(iUNI != 0 || fKIL != 0 || (iSTA == 4 && listViewART.Items.Count > 0 && listViewART.Items[listViewART.Items.Count-1].Text == Convert.ToString(iIND-1)))
							{//IN: Acceso de Pedido
								bool bUbicOK = (bUbic)
									?listViewART.Items.Count!=0?listViewART.Items.Count>0?listViewART.Items[listViewART.Items.Count-1].SubItems[10].Text.Split(' ')[0]==LstResul.vARTUBI[0]:true:false:true;
								if(!bUbicOK)
								{
									Item = new System.Windows.Forms.ListViewItem("");
									Item.BackColor = System.Drawing.Color.Gray;
									Item.ForeColor = System.Drawing.Color.White;
									Item.SubItems.Add(LstResul.vARTUBI[0]);
									Item.SubItems.Add("");
									Item.SubItems.Add("");
									Item.SubItems.Add("");
									Item.SubItems.Add("");
									Item.SubItems.Add("");
									Item.SubItems.Add("");
									Item.SubItems.Add("");
									Item.SubItems.Add("");
									Item.SubItems.Add(LstResul.vARTUBI[0]);
									listViewART.Items.Add(Item);
								}	
								Item = new System.Windows.Forms.ListViewItem(iIND.ToString());
								// Colour priority: status 4 blue, then red for an unpriced order
								// line, then violet for kilos, then blue for a replacement code.
								if (iSTA == 4) Item.ForeColor = System.Drawing.Color.Blue;
								else if (LstResul.fPEDPRE == 0 && csGLO.csEMP.tEMP.sPEDCAR == "P")  Item.ForeColor = System.Drawing.Color.Red;
								else if(fKIL>0) Item.ForeColor = System.Drawing.Color.MediumVioletRed;
								else if(LstResul.sREFCOD != "") Item.ForeColor = System.Drawing.Color.Blue;
								Item.ImageIndex = iSTA;
								Item.SubItems.Add(LstResul.sARTDES);
								Item.SubItems.Add(iBUL.ToString());
								Item.SubItems.Add(iUNI.ToString());
								Item.SubItems.Add(Convert.ToString(fKIL));
								Item.SubItems.Add(LstResul.sARTCOD);
								Item.SubItems.Add(LstResul.iARTUCJ.ToString());
								Item.SubItems.Add(LstResul.sARTLOT);
								Item.SubItems.Add(LstResul.sREFCOD);
								Item.SubItems.Add(LstResul.iREFUCJ.ToString());
								Item.SubItems.Add(LstResul.vARTUBI[0] + " " + iIND);
								listViewART.Items.Add(Item);
							}
						}
						// The index advances for every article, shown or not, so row text always
						// matches the LstART position.
						iIND++;
					}//foreach
					// Closing row. The selection handler ignores "999", and the arrow-key range
					// stops before it.
					ListViewItem LstFin = new System.Windows.Forms.ListViewItem("999");
/////////IN: Aqui acabn
					LstFin.SubItems.Add("zzz Fin de Lista");
					LstFin.SubItems.Add("");
					LstFin.SubItems.Add("");
					LstFin.SubItems.Add("");
					LstFin.SubItems.Add("");
					LstFin.SubItems.Add("");
					LstFin.SubItems.Add("");
					LstFin.SubItems.Add("");
					LstFin.SubItems.Add("");
					LstFin.SubItems.Add("zzz");
					listViewART.Items.Add(LstFin);
					CalculoBultos(); // Calcular los bultos con las lecturas
				}
				catch(Exception ex)
				{
					labelINF.Text = ex.Message;
				}
			}
		}

		/// <summary>
		/// Checks the courier tab before a send or a label print, marking missing fields in red and
		/// opening that tab. On success it writes the spinner values and the close flag into the
		/// record. Inicio sets both spinners to 0, and only selecting the courier tab loads the
		/// Tags into them. A first OK without visiting the tab therefore fails, and that opens the
		/// tab.
		/// </summary>
		private bool ValidarReparto()
		{
			bool bOK = true;
			labelORD.ForeColor = System.Drawing.Color.Black;
			labelBUL.ForeColor = System.Drawing.Color.Black;
//IN: Bultos y Ordendeberia de rellenarlos en pedidos y cargas
			if (numericUpDownBTS.Value == 0 && (csGLO.csPED.tPED.sRECOSN == "N" || csGLO.csEMP.tEMP.sPEDCAR == "C"))
			{
				labelBUL.ForeColor = System.Drawing.Color.Red;
				bOK = false;
			}
			if (csGLO.csEMP.tEMP.sPEDCAR == "P" && numericUpDownORD.Value == 0)
			{
				labelORD.ForeColor = System.Drawing.Color.Red;
				bOK = false;
			}
//IN: OK Validado vamos a meter los datos
			if (bOK)
			{
				if (csGLO.csEMP.tEMP.sPEDCAR == "C")
				{
					csGLO.csCAR.tCAR.iCARBUL = (int)numericUpDownBTS.Value;
					csGLO.csCAR.tCAR.sCARCER =  (checkBoxCER.Checked?"V":"A");
				}
				else
				{
					// The courier's last order number only rises. With 40 stored, 42 replaces it
					// and 35 leaves 40.
					if ((int)numericUpDownORD.Value > csGLO.csREP.tREP.iULTORD) csGLO.csREP.tREP.iULTORD = (int)numericUpDownORD.Value;
					csGLO.csPED.tPED.iPEDORD = (int)numericUpDownORD.Value;
					csGLO.csPED.tPED.iPEDBUL = (int)numericUpDownBTS.Value;
					csGLO.csPED.tPED.sPEDCER = (checkBoxCER.Checked?"V":"A");
				}
//IN: Si hay articulos Añadidos al pedido, se confirma uno a uno el si, le meto los bultos, sino no hay sigo aqui
				if (csGLO.csCFG.sARTMAS == true.ToString() && csGLO.csPED.tPED.bAdd && MessageBox.Show("Ha Añdidos Articulos NO Pedidos\r\nEs Correcto",
					"ATENCION",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)==DialogResult.No)
				{
					csGLO.csPED.tPED.bAdd = false;
					bOK = false;
				}
			}
			else
			{
				labelINF.Text = "Falta Información Requerida";
				tabControlPRI.SelectedIndex = REPARTIDOR;
			}
			return bOK;
		}

		/// <summary>
		/// Toggles complement mode between images 8 and 9 and sets csPIS.tPIS.bCPL to match. It can
		/// be switched on only when the current read has an article code; any other press switches
		/// it off.
		/// </summary>
		private void ActivarComplemento()
		{
			if (toolBarButtonCPL.Enabled)
			{
				if (toolBarButtonCPL.ImageIndex == 8 && csGLO.csPIS.tPIS.sARTCOD != "")
				{
					toolBarButtonCPL.ImageIndex = 9;
					csGLO.csPIS.tPIS.bCPL = true;
					labelINF.Text = "Complementar Lectura";
				}
				else
				{
					toolBarButtonCPL.ImageIndex = 8;
					csGLO.csPIS.tPIS.bCPL = false;
					labelINF.Text = "";
				}
			}
		}

		/// <summary>
		/// Switches between pending mode (0, aquamarine panel) and served mode (1, red panel), then
		/// rebuilds the list under the new filter.
		/// </summary>
		private void AplicarFiltro()
		{
			if (toolBarButtonFIL.Enabled)
			{
				if (csGLO.csART.iAccART == 0)
				{
					csGLO.csART.iAccART = 1;
					toolBarButtonFIL.ImageIndex = 4;
					panelEAN.BackColor = System.Drawing.Color.Red;
				}
				else
				{
					csGLO.csART.iAccART = 0;
					toolBarButtonFIL.ImageIndex = 2;
					panelEAN.BackColor = System.Drawing.Color.Aquamarine;
				}
				ListViewART_Load(csGLO.csART.LstART);
			}
		}

		private void toolBarMNU_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			labelINF.Text = "";
			textBoxEAN.Focus();
			// IndexOf gives the button position that the btn constants name.
			switch (this.toolBarMNU.Buttons.IndexOf(e.Button))
			{
				case btnEXI:
					// With the entry panel open, Exit discards the pending read and returns to the
					// list; the form stays open.
					if (csGLO.EntPIS.Visible)
					{
//IN: Si lleva Teclado sale sin Grabar nada
						csGLO.csPIS.Clear();
						csGLO.EntPIS.Visible = false;
						tabControlPRI.Visible = true;
						toolBarButtonFIL.Enabled = true;
						toolBarButtonCPL.Enabled = false;
						toolBarButtonDEL.Enabled = false;
						toolBarButtonCPL.ImageIndex = 8;
						csGLO.csPIS.tPIS.bCPL = false;
					}
					else
					{
						// Without changes the form closes straight away. With changes the user
						// must confirm with OK.
						if (!bModificado) this.Close();
						else if (MessageBox.Show("¿Desea abandonar el Pedido?", "ATENCION",MessageBoxButtons.OKCancel,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)==DialogResult.OK)
						{
							this.Close();
						}
					}
					break;
				case btnOKI:
					labelINF.Text = "";
					if (csGLO.EntPIS.Visible)
					{
						// With the entry panel open, OK submits its pending read with the
						// multiplier. int.Parse throws if textBoxPOR is not an integer.
						csGLO.EntPIS.Lectura(int.Parse(textBoxPOR.Text),csGLO.csPIS.tPIS);
					}
					else
					{
						if(ValidarReparto())
						{
							if (csGLO.csEMP.tEMP.sPEDCAR == "C")
							{
								// A successful send disables OK. Envio_Unix enables it again when
								// the result arrives.
								if (csGLO.OUT_CarART()) toolBarButtonOKI.Enabled = false;
								else labelINF.Text = "H.Carga NO Enviada";
							}
							else
							{
								if (csGLO.OUT_SalART()) toolBarButtonOKI.Enabled = false;
								else labelINF.Text = "Pedido NO Enviado";
							}
						}
					}
					break;
				case btnFIL:
					AplicarFiltro();
					break;
				// Delete acts in steps. An unaccepted article is accepted again. An accepted one
				// with nothing served is unaccepted. Otherwise, served mode clears the served
				// quantities and lot data, while pending mode appends the article returned by
				// Segregar, unaccepted.
				case btnDEL:
					if (csGLO.csART.iSelART > -1)
					{
						// iSelART is the LstART index read from the row text.
						TArticulo TARDES = (TArticulo)csGLO.csART.LstART[csGLO.csART.iSelART];
						if (!TARDES.bARTOKI)
						{//Poner
							TARDES.bARTOKI = true;
						}
//IN: Añadido y Diferencia pero no hay nada que borrar
						else if (TARDES.iUNISER == 0 && TARDES.fKILSER == 0)
						{
							TARDES.bARTOKI = false;
						}
						else
						{
							if (csGLO.csART.iAccART == 1)
							{
								TARDES.iUNISER = 0;
								TARDES.iBULSER = 0;
								TARDES.fKILSER = 0;
								TARDES.sARTLOT = "";
								TARDES.sLOTFAB = "";
								TARDES.sLOTMAX = "";
								TARDES.sLOTCAD = "";
							}
							else
							{
//IN: Segregar
								TArticulo TARSEG = csGLO.csART.Segregar(TARDES);
								if (TARSEG != null)
								{
									TARSEG.bARTOKI = false;
									csGLO.csART.LstART.Add(TARSEG);
								}
							}
							// An article with nothing ordered is removed completely. Later indices
							// shift, and the reload right after renumbers the rows to match.
							if (TARDES.iUNIPED==0 && TARDES.fKILPED == 0) csGLO.csART.Del(csGLO.csART.iSelART);
						}
						ListViewART_Load(csGLO.csART.LstART);
						tabControlPRI.SelectedIndex = PEDIDO;
						tabControlPRI.Visible = true;
						csGLO.EntPIS.Visible = false;
					}
					toolBarButtonDEL.Enabled=false;
					toolBarButtonFIL.Enabled=true;
					break;
				case btnIMP:
					// EntPIS is detached before the label form opens. FSalART_Activated adds it
					// back when it is missing.
					panelENT.Controls.Remove(csGLO.EntPIS);
					csGLO.FEtiCHKShow();
					break;
				case btnCPL:
					ActivarComplemento();
					break;
				case btnCNX:
					csGLO.FrmMAI.Conectar();
					break;
				case btnUBI:
					// Switches location mode and rebuilds the list with or without separators and
					// location order.
					bUbic=!bUbic;
					AsignarUbicacion();
					break;
				case btnLOT:
					// The setting is held only in the button's ImageIndex, compared against
					// Pistola.Entrada.ImgLSI.
					if (toolBarButtonLOT.ImageIndex == Pistola.Entrada.ImgLSI)
					{
						toolBarButtonLOT.ImageIndex = Pistola.Entrada.ImgLNO;
						labelINF.Text = "Lote Automatico OFF";
					}
					else
					{
						toolBarButtonLOT.ImageIndex = Pistola.Entrada.ImgLSI;
						labelINF.Text = "Lote Automatico ON";
					}
					break;
				case btnCLI:
					csGLO.FSalCLIShow();
				break;
			}
		}

		/// <summary>
		/// Closing is always cancelled, so this form instance is kept and reused. It is hidden and
		/// the list form for the current mode is shown.
		/// </summary>
		private void FSArticulos_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			panelENT.Controls.Remove(csGLO.EntPIS);
			e.Cancel = true;
//IN: En la salida no siempre tiene padre, no puedo hacer this.parent.show();
			this.Hide();
			if(csGLO.csEMP.tEMP.sPEDCAR == "C") csGLO.FSalCARShow();
			else csGLO.FSalPEDShow();
		}

		/// <summary>
		/// Collects keystrokes into btEAN until Enter, then sends the code with the multiplier to
		/// EntPIS. Escape, arrows and 0x85 are dropped only as the first key of a code.
		/// </summary>
		private void textBoxEAN_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			bool bOK = true;
			if (ibEAN==0)
			{
				switch ((byte)e.KeyChar)
				{
					case 0x1B: //IN: Escape
					case 0x26: //IN: Arriba
					case 0x28: //IN: Abajo
					case 0x85: //IN: F11 Lote
						bOK =false;
						break;
					case 0x27: //IN: Ctrl-V Pegar
						break;
				}
			}
			if (bOK)
			{
				// With 250 bytes and no Enter, writing starts again at position 0.
				if (ibEAN == btEAN.Length) ibEAN = 0;
				// The cast keeps only the low byte of each character.
				btEAN[ibEAN++] = (byte)e.KeyChar;
				if (e.KeyChar == 0xD)
				{
					labelINF.Text = "";
					this.textBoxEAN.Text = "";
					// Enter on its own (ibEAN 1) sends nothing.
					if (ibEAN>1)
					{
						string strEAN = "";
						// A leading 0x16 (Ctrl-V) takes the code from the clipboard text instead
						// of the typed bytes.
						if (btEAN[0] == 0x16)
						{
							IDataObject idatObjet = Clipboard.GetDataObject();
							strEAN = (string)idatObjet.GetData(DataFormats.Text);
						}
						else
						{
							// The Enter byte is excluded. Example: '8','4','1',Enter gives ibEAN 4
							// and decodes 3 bytes to "841".
							strEAN = System.Text.Encoding.UTF8.GetString(btEAN, 0, ibEAN-1); 
						}
						csGLO.EntPIS.Lectura(int.Parse(textBoxPOR.Text),strEAN);
					}
					ibEAN=0;
				}
			}
		}

		/// <summary>
		/// Ignores separator and closing rows. In pending mode a tap loads the article into EntPIS
		/// as a read. In served mode it only enables delete.
		/// </summary>
		private void listViewART_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listViewART.SelectedIndices.Count > 0)
			{
				int intIndex = listViewART.SelectedIndices[0];
				if (listViewART.Items[intIndex].Text != "" && listViewART.Items[intIndex].Text != "999")
				{
					csGLO.csART.iSelART = int.Parse(listViewART.Items[intIndex].Text);
					iFIL = intIndex;
//IN: CODIGO
					if (csGLO.csART.iAccART == 0)
					{
						csGLO.csPIS.Clear();
						// Columns 5, 2, 3 and 6 hold the code, boxes, units and per-box units
						// written by ListViewART_Load. The numeric ones must parse as integers.
						csGLO.EntPIS.Lectura(int.Parse(textBoxPOR.Text), listViewART.Items[intIndex].SubItems[5].Text, int.Parse(listViewART.Items[intIndex].SubItems[2].Text), int.Parse(listViewART.Items[intIndex].SubItems[3].Text), int.Parse(listViewART.Items[intIndex].SubItems[6].Text));
					}
//IN: CANTIDAD
					else
					{
						if (csGLO.csART.iAccART == 1)
						{
							toolBarButtonDEL.Enabled = true;
						}
					}
				}
			}
			textBoxEAN.Focus();
		}

		/// <summary>
		/// The first focus opens the keypad to edit the multiplier. The focus that comes back from
		/// the keypad moves on to textBoxEAN.
		/// </summary>
		private void textBoxPOR_GotFocus(object sender, System.EventArgs e)
		{
			if (!bFoco)
			{
				csGLO.FrmKEY.Entrada(textBoxPOR,"Multiplicador",true,5,0);
				csGLO.FrmKEY.Show();
			}
			else
			{
				textBoxEAN.Focus();
			}
			bFoco = !bFoco;
		}

		/// <summary>
		/// Delete is turned off on every tab change. The order tab turns it back on when an article
		/// is selected. The courier tab loads the pending Tag values into the spinners.
		/// </summary>
		private void tabControlPRI_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			toolBarButtonDEL.Enabled = false;
			switch (this.tabControlPRI.SelectedIndex)
			{
				case PEDIDO:
					textBoxEAN.Focus();
					if (csGLO.csART.iSelART > -1) toolBarButtonDEL.Enabled = true;
					else toolBarButtonDEL.Enabled = false;
					break;
				case REPARTIDOR:
					// A Tag can hold an int (from Inicio or CalculoBultos) or a decimal (from
					// ValueChanged); Convert.ToDecimal accepts both.
					numericUpDownORD.Value = Convert.ToDecimal(numericUpDownORD.Tag);
					numericUpDownBTS.Value = Convert.ToDecimal(numericUpDownBTS.Tag);
					break;
			}
		}

		/// <summary>
		/// Order mode only. A nonzero change that differs from the stored order, made while
		/// connected and after bFIN, marks the record changed and enables OK. Tag always follows
		/// Value.
		/// </summary>
		private void numericUpDownORD_ValueChanged(object sender, System.EventArgs e)
		{
			if (csGLO.csEMP.tEMP.sPEDCAR == "P")
			{
				if (csGLO.SckCLI.Conectado && numericUpDownORD.Value != 0 && numericUpDownORD.Value != csGLO.csPED.tPED.iPEDORD)
				{
					if (csGLO.csART.bFIN)
					{
						bModificado = true;
						if (csGLO.SckCLI.Conectado) toolBarButtonOKI.Enabled = csGLO.SckCLI.Conectado; //IN: Y esta Conectado?
					}
				}
				numericUpDownORD.Tag = numericUpDownORD.Value;
				Reparto();
			}
		}

		/// <summary>
		/// Same rule for packages, compared with csPED's stored count. The label count becomes 1
		/// when bETIPAL is set, otherwise one per package; for example, 7 packages give "7".
		/// </summary>
		private void numericUpDownBTS_ValueChanged(object sender, System.EventArgs e)
		{
			if (csGLO.SckCLI.Conectado && numericUpDownBTS.Value != 0 && numericUpDownBTS.Value != csGLO.csPED.tPED.iPEDBUL)
			{
				if (csGLO.csART.bFIN)
				{
					bModificado = true;
					if (csGLO.SckCLI.Conectado) toolBarButtonOKI.Enabled = csGLO.SckCLI.Conectado; //IN: Y esta Conectado?
				}
			}
			numericUpDownBTS.Tag = numericUpDownBTS.Value;
			Reparto();
			if (csGLO.csCFG.bETIPAL) textBoxIMP.Text = "1";
			else textBoxIMP.Text = numericUpDownBTS.Value.ToString();
		}


		/// <summary>
		/// Every activation subscribes EntPIS_OnLectura again, and Deactivate removes it, so
		/// exactly one subscription is active while the form is active. EntPIS is rehosted only
		/// when it is not already inside panelENT.
		/// </summary>
		private void FSalART_Activated(object sender, System.EventArgs e)
		{
			textBoxEAN.Focus();
			csGLO.EntPIS.OnLectura+= new DelegateLectura(EntPIS_OnLectura);
			if (!panelENT.Controls.Contains(csGLO.EntPIS))
			{
				csGLO.iFrmACT=Global.FRM_SART;
				tabControlPRI.Visible = true;
				csGLO.EntPIS.Visible = false;
				csGLO.EntPIS.Inicio(textBoxEAN,true);
				panelENT.Controls.Add(csGLO.EntPIS);
			}
		}

		private void FSalART_Deactivate(object sender, System.EventArgs e)
		{
			// A new delegate with the same target and method compares equal, so this removes the
			// subscription added on activation.
			csGLO.EntPIS.OnLectura -= new DelegateLectura(EntPIS_OnLectura);
		}

		/// <summary>
		/// Prints labels only after ValidarReparto passes. It uses the sETIASO layout ("ASO") when
		/// the order has sEMPASO "S" and a layout is configured; otherwise it uses sETIREP ("REP").
		/// The copy count comes from textBoxIMP.
		/// </summary>
		private void pictureBoxIMP_Click(object sender, System.EventArgs e)
		{
			if(ValidarReparto())
			{
				bool bRes=false;
				if(csGLO.csPED.tPED.sEMPASO != "S" || csGLO.csCFG.sETIASO == "") 
					bRes= csGLO.ImpETI.Imprimir(int.Parse(textBoxIMP.Text), csGLO.csCFG.sETIREP, "REP"); 
				else  
					bRes= csGLO.ImpETI.Imprimir(int.Parse(textBoxIMP.Text), csGLO.csCFG.sETIASO, "ASO"); 
				if (bRes) labelINF.Text = "Etiquetas Enviadas a Impresora"; 
			}
		}

		private void textBoxEAN_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Escape sets the multiplier to 0; returning from the label keypad puts it back to 1.
			if (e.KeyValue==0x1B) //IN: ESC
			{
				textBoxPOR.Text = "0";
				labelINF.Text = "Multiplicador 0";
			}
			//IN: Flecha abajo, arriba F6
			else if(e.KeyValue==0x28 || e.KeyValue==0x26 || e.KeyValue==0x85)
			{
				// Every row goes back to black, so only the highlighted row keeps a colour;
				// colours from the load are lost until the next reload.
				foreach (ListViewItem Col in listViewART.Items)
				{
					Col.ForeColor = System.Drawing.Color.Black;
				}
				switch (e.KeyValue)
				{
					case 0x28://IN: ABAJO
						// Example: from -1, Down selects row 0. Moving past either end resets to
						// -1 below.
						iFIL++;
						break;
					case 0x26:	//IN: Arriba
						iFIL--;
						break;
					case 0x85:	//IN: F6
						labelINF.Text = "Pedir Lote";
						break;
				}
				// The upper bound excludes the last list row, the closing row.
				// A location separator row has no article: delete stays off there.
				if (iFIL > -1 && iFIL < listViewART.Items.Count-1)
				{
					toolBarButtonDEL.Enabled = listViewART.Items[iFIL].Text != "";
					listViewART.Items[iFIL].ForeColor = System.Drawing.Color.Blue;
					labelINF.Text = listViewART.Items[iFIL].SubItems[1].Text;
					// Only article rows select an article; on a separator the selection is
					// cleared.
					csGLO.csART.iSelART = toolBarButtonDEL.Enabled ? int.Parse(listViewART.Items[iFIL].Text) : -1;
				}
				else
				{
					toolBarButtonDEL.Enabled = false;
					iFIL = -1;
					csGLO.csART.iSelART = -1;
				}
			}
		}

		/// <summary>
		/// Same keypad toggle as textBoxPOR, sharing bFoco. When focus returns it also restores a
		/// multiplier of 0 to 1.
		/// </summary>
		private void textBoxIMP_GotFocus(object sender, System.EventArgs e)
		{
			if (!bFoco)
			{
				csGLO.FrmKEY.Entrada(textBoxIMP,"N.Etiquetas",true,3,0);
				csGLO.FrmKEY.Show();
			}
			else
			{
				if (textBoxPOR.Text == "0")
				{
					textBoxPOR.Text = "1";
				}
				textBoxEAN.Focus();
			}
			bFoco = !bFoco;
		}

	}
}
