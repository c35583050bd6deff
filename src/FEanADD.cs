/*
 * Builds one barcode definition for the server. The code comes from a scanner reading typed into
 * textBoxEAN or from the current reading at Inicio. The article and units are keyed through the
 * shared keypad, and the type and supplier are chosen from lists. Choosing an article asks the
 * server for its suppliers, which arrive later through ComboBoxPROLoad. OK checks the fields,
 * sends them with csGLO.OUT_EanADD and disables itself until Envio_Unix answers. On success, the
 * code is inserted locally and the form closes, which hands iFrmACT back to the calling screen.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Stockman.Datos;
using Stockman.Tablas;

namespace Stockman
{
	/// <summary>
	/// New barcode: the code read (textBoxEANCOD), the article keyed, its kind, units per box and
	/// supplier go to the server (STM5503) and, once it answers, to the local barcode table.
	/// Opened from another scanning screen, whose code iFrmACT gets back on closing.
	/// </summary>
	public class FEanADD : System.Windows.Forms.Form
	{
		/// <summary>
		/// Positions in toolBarMNU.Buttons, in the order InitializeComponent adds them.
		/// </summary>
		private const int btnEXI=0;
		private const int btnOKI=1;
		private const int btnCNX=2;

		/// <summary>
		/// One flag shared by the article and units boxes; every focus arrival in either box flips
		/// it.
		/// </summary>
		private bool bFoco=false;
		/// <summary>
		/// Next free index in btEAN, where the current reading's key bytes gather until Enter.
		/// </summary>
		private int ibEAN=0;
		private byte[] btEAN = new byte[250];
		/// <summary>
		/// Code of the screen that opened this one, restored into csGLO.iFrmACT on closing.
		/// </summary>
		private int iFRM=0;

		// Values of the last send, added to the barcode table when it is answered.
		private string sARTCOD="";
		private string sEANCOD="";
		private string sEANTIP="";
		private string sEANUNI="";

		private Global csGLO;

		public DelegateUnix EnvioUnix;
		/// <summary>
		/// Set in the constructor so the supplier list that IN_ArtPRO asks for can fill comboBoxPRO
		/// when it arrives.
		/// </summary>
		public DelegateArrayList ComboBoxPROLoad;

		private System.Windows.Forms.ToolBar toolBarMNU;
		private System.Windows.Forms.ToolBarButton toolBarButtonEXI;
		public System.Windows.Forms.ToolBarButton toolBarButtonOKI;
		public System.Windows.Forms.ToolBarButton toolBarButtonCNX;
		private System.Windows.Forms.ImageList imageListMNU;
		private System.Windows.Forms.Panel panelEAN;
		private System.Windows.Forms.TextBox textBoxEAN;
		private System.Windows.Forms.Panel panelINF;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelINF;
		private System.Windows.Forms.Panel panelENT;
		private System.Windows.Forms.Panel panelADD;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.TextBox textBoxEANCOD;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxARTCOD;
		private System.Windows.Forms.Label labelARTDES;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboBoxTIP;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxUNI;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBoxPRO;
		/// <summary>
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FEanADD(Global csGLO)
		{
			this.csGLO = csGLO;
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();

			// Wider screens get larger icons, reloaded in the same order.
			if (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width > Global.SCRW)
			{
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FEanADD));

				imageListMNU.ImageSize = new Size(40,40);
				imageListMNU.Images.Clear();
				imageListMNU.Images.Add((Image)resources.GetObject("resource"));
				imageListMNU.Images.Add((Image)resources.GetObject("resource1"));
				imageListMNU.Images.Add((Image)resources.GetObject("resource2"));
			}

			EnvioUnix = new DelegateUnix(Envio_Unix);
			ComboBoxPROLoad = new DelegateArrayList(ComboBoxPRO_Load);
		}

		/// <summary>
		/// iFRM is the calling screen's code, given back to iFrmACT on closing. The code shown is
		/// the current reading's, or else the last one Entrada wrote here.
		/// </summary>
		public void Inicio(int iFRM)
		{
			this.iFRM=iFRM;
			this.Text="Codigo de Barras";
			bFoco=false;
			labelINF.Text="";
			// With no type selected, comboBoxTIP.Text is empty, so OK refuses until a type is
			// chosen on each opening.
			comboBoxTIP.SelectedIndex=-1;
			textBoxUNI.Text="0";

			if (csGLO.csPIS.tPIS.sEANCOD!="") textBoxEANCOD.Text=csGLO.csPIS.tPIS.sEANCOD;
			textBoxARTCOD.Text=csGLO.csPIS.tPIS.sARTCOD;
			// Shows the article from the current reading and asks the server for its suppliers.
			VisualizarArticulo();

			// OK can only be pressed while the client socket is connected.
			toolBarButtonOKI.Enabled=csGLO.SckCLI.Conectado;

			textBoxEAN.Focus();
		}

		/// <summary>
		/// Re-enables OK on any answer. A failure keeps the screen open with its values, so the
		/// user can send again.
		/// </summary>
		private void Envio_Unix(bool bOK)
		{
			toolBarButtonOKI.Enabled=true;

			if (bOK)
			{
				// The code now resolves locally on the next reading.
				csGLO.tbEAN.Insertar(sARTCOD,sEANCOD,sEANTIP,sEANUNI);
				// Goes through FEanADD_Closing, which restores the calling screen.
				this.Close();
			}
		}

		/// <summary>
		/// Replaces the list with the suppliers' descriptions in the order received and selects the
		/// first; an empty list leaves nothing selected and the text empty.
		/// </summary>
		private void ComboBoxPRO_Load(ArrayList LstAPR)
		{
			comboBoxPRO.Items.Clear();
			foreach (TArticuloProveedor tAPR in LstAPR)
			{
				comboBoxPRO.Items.Add(tAPR.sPRODES);
			}
			if (comboBoxPRO.Items.Count > 0) comboBoxPRO.SelectedIndex=0;
		}

		/// <summary>
		/// Shows the keyed article's description and asks for its suppliers.
		/// </summary>
		private void VisualizarArticulo()
		{
			// Cleared first so an unknown article leaves no stale description or suppliers from an
			// earlier one.
			labelARTDES.Text="";
			comboBoxPRO.Items.Clear();
			comboBoxPRO.Text="";

			TART tART = csGLO.tbART.Leer(textBoxARTCOD.Text);
			if (tART != null)
			{
				labelARTDES.Text=tART.sARTDES;
				// Only known articles trigger the request, and its answer arrives later through
				// ComboBoxPRO_Load.
				csGLO.IN_ArtPRO(tART.sARTCOD);
			}
		}

		private void toolBarMNU_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			labelINF.Text="";
			textBoxEAN.Focus();

			switch (toolBarMNU.Buttons.IndexOf(e.Button))
			{
				case btnEXI:
					this.Close();
					break;
				case btnOKI:
					// The checks run in order (article known locally, code present, type chosen);
					// only the first failure is reported, and nothing is sent.
					if (csGLO.tbART.Leer(textBoxARTCOD.Text) == null)
						MessageBox.Show("Falta el Articulo");
					else if (textBoxEANCOD.Text == "")
						MessageBox.Show("Falta el Codigo de Barras");
					else if (comboBoxTIP.Text == "")
						MessageBox.Show("Falta el Tipo de Codigo");
					else
					{
						// OK stays disabled until Envio_Unix reports the answer.
						sARTCOD=textBoxARTCOD.Text;
						sEANCOD=textBoxEANCOD.Text;
						sEANTIP=comboBoxTIP.Text;
						// A blank units box is sent and stored as "0".
						sEANUNI=(textBoxUNI.Text == "" ? "0" : textBoxUNI.Text);
						// The supplier's code is looked up from the description shown, and OK is
						// disabled right after the send.
						csGLO.OUT_EanADD(sEANTIP,sARTCOD,sEANCOD,sEANUNI,csGLO.csAPR.GetCodigo(comboBoxPRO.Text));
						toolBarButtonOKI.Enabled=false;
					}
					break;
				case btnCNX:
					csGLO.FrmMAI.Conectar();
					break;
			}
		}

		private void textBoxARTCOD_GotFocus(object sender, System.EventArgs e)
		{
			// The first arrival opens the keypad; the return from it shows the article keyed.
			if (!bFoco)
			{
				csGLO.FrmKEY.Entrada(textBoxARTCOD,"Articulo",false,5,0);
				csGLO.FrmKEY.Show();
			}
			else
			{
				textBoxEAN.Focus();
				// The keypad has returned, so the keyed article is looked up and its suppliers
				// requested.
				VisualizarArticulo();
			}

			bFoco=!bFoco;
		}

		/// <summary>
		/// Same alternation as the article box, through the same bFoco flag; the return from the
		/// keypad just sends focus back to the barcode box.
		/// </summary>
		private void textBoxUNI_GotFocus(object sender, System.EventArgs e)
		{
			if (!bFoco)
			{
				csGLO.FrmKEY.Entrada(textBoxUNI,"Unidades Caja",true,4,0);
				csGLO.FrmKEY.Show();
			}
			else textBoxEAN.Focus();

			bFoco=!bFoco;
		}

		private void textBoxEAN_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// The buffer wraps to the start after 250 bytes, so an overlong reading keeps only the
			// part after the wrap.
			if (ibEAN==btEAN.Length) ibEAN=0;
			btEAN[ibEAN++]=(byte)e.KeyChar;

			if (e.KeyChar == '\r')
			{
				textBoxEAN.Text="";
				if (ibEAN > 1)
				{
					string sEAN="";
					// Character 22 is what Ctrl+V produces, so a pasted reading takes its text
					// from the clipboard.
					if (btEAN[0]== 22)
					{
						IDataObject iData = Clipboard.GetDataObject();
						sEAN = (string) iData.GetData(DataFormats.Text);
					}
					else
					{
						// Leaves out the final '\r'. For example, keys '8','4','\r' give ibEAN 3
						// and decode "84".
						sEAN = System.Text.Encoding.UTF8.GetString(btEAN, 0, ibEAN - 1);
					}

					// The code read is the one to add, even when no table knows it.
					textBoxEANCOD.Text=sEAN;
				}
				// An Enter with nothing before it (ibEAN 1) changes nothing, but the buffer still
				// restarts.
				ibEAN=0;
			}
		}

		private void FEanADD_Activated(object sender, System.EventArgs e)
		{
			// Readings here never pass through csGLO.EntPIS; textBoxEAN_KeyPress alone handles
			// them.
			textBoxEAN.Focus();
		}

		private void FEanADD_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The calling screen is active again, so its readings behave as before.
			csGLO.iFrmACT=(short)iFRM;
			// The close is cancelled and the form only hidden, so the instance is reused and
			// Inicio resets it.
			e.Cancel=true;
			this.Hide();
		}

		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FEanADD));
			this.toolBarMNU = new System.Windows.Forms.ToolBar();
			this.toolBarButtonEXI = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonOKI = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonCNX = new System.Windows.Forms.ToolBarButton();
			this.imageListMNU = new System.Windows.Forms.ImageList();
			this.panelEAN = new System.Windows.Forms.Panel();
			this.textBoxEAN = new System.Windows.Forms.TextBox();
			this.panelINF = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.labelINF = new System.Windows.Forms.Label();
			this.panelENT = new System.Windows.Forms.Panel();
			this.panelADD = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxEANCOD = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxARTCOD = new System.Windows.Forms.TextBox();
			this.labelARTDES = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.comboBoxTIP = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxUNI = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBoxPRO = new System.Windows.Forms.ComboBox();
			this.panelEAN.SuspendLayout();
			this.panelINF.SuspendLayout();
			this.panelENT.SuspendLayout();
			this.panelADD.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolBarMNU
			// 
			this.toolBarMNU.Buttons.Add(this.toolBarButtonEXI);
			this.toolBarMNU.Buttons.Add(this.toolBarButtonOKI);
			this.toolBarMNU.Buttons.Add(this.toolBarButtonCNX);
			this.toolBarMNU.ImageList = this.imageListMNU;
			this.toolBarMNU.Name = "toolBarMNU";
			this.toolBarMNU.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMNU_ButtonClick);
			// 
			// toolBarButtonEXI
			// 
			this.toolBarButtonEXI.ImageIndex = 0;
			// 
			// toolBarButtonOKI
			// 
			this.toolBarButtonOKI.ImageIndex = 1;
			// 
			// toolBarButtonCNX
			// 
			this.toolBarButtonCNX.ImageIndex = 2;
			// 
			// imageListMNU
			// 
			this.imageListMNU.ImageSize = new System.Drawing.Size(20, 20);
			this.imageListMNU.Images.Clear();
			this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
			// 
			// panelEAN
			// 
			this.panelEAN.BackColor = System.Drawing.Color.NavajoWhite;
			this.panelEAN.Controls.Add(this.textBoxEAN);
			this.panelEAN.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEAN.Location = new System.Drawing.Point(0, 0);
			this.panelEAN.Name = "panelEAN";
			this.panelEAN.Size = new System.Drawing.Size(240, 30);
			this.panelEAN.TabIndex = 0;
			// 
			// textBoxEAN
			// 
			this.textBoxEAN.AcceptsReturn = true;
			this.textBoxEAN.AcceptsTab = true;
			this.textBoxEAN.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxEAN.Location = new System.Drawing.Point(4, 6);
			this.textBoxEAN.Name = "textBoxEAN";
			this.textBoxEAN.Size = new System.Drawing.Size(231, 19);
			this.textBoxEAN.TabIndex = 0;
			this.textBoxEAN.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxEAN_KeyPress);
			// 
			// panelINF
			// 
			this.panelINF.BackColor = System.Drawing.Color.PaleGreen;
			this.panelINF.Controls.Add(this.label1);
			this.panelINF.Controls.Add(this.labelINF);
			this.panelINF.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelINF.Location = new System.Drawing.Point(0, 244);
			this.panelINF.Name = "panelINF";
			this.panelINF.Size = new System.Drawing.Size(240, 24);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.DarkRed;
			this.label1.Location = new System.Drawing.Point(185, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(50, 14);
			this.label1.Text = "EAN";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelINF
			// 
			this.labelINF.BackColor = System.Drawing.Color.LightGreen;
			this.labelINF.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelINF.Location = new System.Drawing.Point(2, 3);
			this.labelINF.Name = "labelINF";
			this.labelINF.Size = new System.Drawing.Size(180, 19);
			this.labelINF.Text = "INF";
			// 
			// panelENT
			// 
			this.panelENT.Controls.Add(this.panelADD);
			this.panelENT.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelENT.Location = new System.Drawing.Point(0, 30);
			this.panelENT.Name = "panelENT";
			this.panelENT.Size = new System.Drawing.Size(240, 214);
			this.panelENT.TabIndex = 1;
			// 
			// panelADD
			// 
			this.panelADD.BackColor = System.Drawing.Color.LemonChiffon;
			this.panelADD.Controls.Add(this.comboBoxPRO);
			this.panelADD.Controls.Add(this.label6);
			this.panelADD.Controls.Add(this.textBoxUNI);
			this.panelADD.Controls.Add(this.label5);
			this.panelADD.Controls.Add(this.comboBoxTIP);
			this.panelADD.Controls.Add(this.label4);
			this.panelADD.Controls.Add(this.labelARTDES);
			this.panelADD.Controls.Add(this.textBoxARTCOD);
			this.panelADD.Controls.Add(this.label3);
			this.panelADD.Controls.Add(this.textBoxEANCOD);
			this.panelADD.Controls.Add(this.label2);
			this.panelADD.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelADD.Location = new System.Drawing.Point(0, 0);
			this.panelADD.Name = "panelADD";
			this.panelADD.Size = new System.Drawing.Size(240, 214);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(5, 10);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(55, 14);
			this.label2.Text = "Código";
			// 
			// textBoxEANCOD
			// 
			this.textBoxEANCOD.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.textBoxEANCOD.Location = new System.Drawing.Point(65, 7);
			this.textBoxEANCOD.Name = "textBoxEANCOD";
			this.textBoxEANCOD.ReadOnly = true;
			this.textBoxEANCOD.Size = new System.Drawing.Size(170, 19);
			this.textBoxEANCOD.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(5, 36);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(55, 14);
			this.label3.Text = "Articulo";
			// 
			// textBoxARTCOD
			// 
			this.textBoxARTCOD.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.textBoxARTCOD.ForeColor = System.Drawing.Color.Blue;
			this.textBoxARTCOD.Location = new System.Drawing.Point(65, 33);
			this.textBoxARTCOD.Name = "textBoxARTCOD";
			this.textBoxARTCOD.Size = new System.Drawing.Size(60, 19);
			this.textBoxARTCOD.TabIndex = 2;
			this.textBoxARTCOD.GotFocus += new System.EventHandler(this.textBoxARTCOD_GotFocus);
			// 
			// labelARTDES
			// 
			this.labelARTDES.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelARTDES.ForeColor = System.Drawing.Color.Blue;
			this.labelARTDES.Location = new System.Drawing.Point(5, 58);
			this.labelARTDES.Name = "labelARTDES";
			this.labelARTDES.Size = new System.Drawing.Size(230, 14);
			this.labelARTDES.Text = "descripcion_del_articulo";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(5, 84);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(55, 14);
			this.label4.Text = "Tipo";
			// 
			// comboBoxTIP
			// 
			this.comboBoxTIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTIP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboBoxTIP.Items.Add("CAJA");
			this.comboBoxTIP.Items.Add("PIEZA");
			this.comboBoxTIP.Items.Add("PESO 732");
			this.comboBoxTIP.Items.Add("PESO 723");
			this.comboBoxTIP.Items.Add("PESO 822");
			this.comboBoxTIP.Location = new System.Drawing.Point(65, 81);
			this.comboBoxTIP.Name = "comboBoxTIP";
			this.comboBoxTIP.Size = new System.Drawing.Size(100, 22);
			this.comboBoxTIP.TabIndex = 3;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label5.Location = new System.Drawing.Point(5, 112);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(55, 14);
			this.label5.Text = "Uds/Caja";
			// 
			// textBoxUNI
			// 
			this.textBoxUNI.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxUNI.Location = new System.Drawing.Point(65, 109);
			this.textBoxUNI.Name = "textBoxUNI";
			this.textBoxUNI.Size = new System.Drawing.Size(60, 19);
			this.textBoxUNI.TabIndex = 4;
			this.textBoxUNI.Text = "0";
			this.textBoxUNI.GotFocus += new System.EventHandler(this.textBoxUNI_GotFocus);
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label6.Location = new System.Drawing.Point(5, 140);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(55, 14);
			this.label6.Text = "Proveedor";
			// 
			// comboBoxPRO
			// 
			this.comboBoxPRO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPRO.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboBoxPRO.Location = new System.Drawing.Point(65, 137);
			this.comboBoxPRO.Name = "comboBoxPRO";
			this.comboBoxPRO.Size = new System.Drawing.Size(170, 22);
			this.comboBoxPRO.TabIndex = 5;
			// 
			// FEanADD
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
			this.Name = "FEanADD";
			this.Text = "Codigo de Barras";
			this.Activated += new System.EventHandler(this.FEanADD_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FEanADD_Closing);
			this.panelEAN.ResumeLayout(false);
			this.panelINF.ResumeLayout(false);
			this.panelENT.ResumeLayout(false);
			this.panelADD.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
