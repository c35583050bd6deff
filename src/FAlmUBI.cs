/*
 * Scanner keystrokes collect in btEAN until Enter, then go to the shared reading control
 * csGLO.EntPIS, which answers through EntPIS_OnLectura. The article it names is read from
 * csGLO.tbART and shown with both of its locations. OK passes the keyed location and the chosen
 * slot to csGLO.OUT_AlmUBI and keeps them in sARTCOD, sUBICOD and iUBIIDX. OK then stays disabled
 * until Envio_Unix gets the answer and, on success, writes the table. EntPIS is subscribed on each
 * activation and dropped on deactivation, and closing only hides the form, so Inicio resets it for
 * the next use.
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
	/// Locations: a reading shows the article and its two locations (fixed and second); OK sends
	/// the keyed location to the server (STM5602) and, once it answers, to the local table.
	/// </summary>
	public class FAlmUBI : System.Windows.Forms.Form
	{
		/// <summary>
		/// Positions in toolBarMNU.Buttons, in the order InitializeComponent adds the buttons;
		/// ButtonClick switches on them, so reordering the buttons means changing these too.
		/// </summary>
		private const int btnEXI=0;
		private const int btnOKI=1;
		private const int btnCNX=2;

		/// <summary>
		/// Flips on every focus arrival in textBoxUBI, so arrivals alternate between opening the
		/// keypad and returning focus.
		/// </summary>
		private bool bFoco=false;
		/// <summary>
		/// Next free index in btEAN; each reading's key bytes gather there until Enter.
		/// </summary>
		private int ibEAN=0;
		private byte[] btEAN = new byte[250];

		// Article, location and slot of the last send, recorded in the table when it is answered.
		private string sARTCOD="";
		private string sUBICOD="";
		private int iUBIIDX=0;

		private Global csGLO;

		/// <summary>
		/// Set in the constructor so the code that receives the server's answer can reach
		/// Envio_Unix.
		/// </summary>
		public DelegateUnix EnvioUnix;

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
		private System.Windows.Forms.Panel panelUBI;
		private System.Windows.Forms.Label labelARTCOD;
		private System.Windows.Forms.Label labelARTDES;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelUBIFIJ;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelUBISEG;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxUBI;
		private System.Windows.Forms.RadioButton radioButtonFIJ;
		private System.Windows.Forms.RadioButton radioButtonSEG;
		/// <summary>
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FAlmUBI(Global csGLO)
		{
			this.csGLO = csGLO;
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();

			// Wider screens get larger icons, reloaded in the same order.
			if (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width > Global.SCRW)
			{
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FAlmUBI));

				imageListMNU.ImageSize = new Size(40,40);
				imageListMNU.Images.Clear();
				imageListMNU.Images.Add((Image)resources.GetObject("resource"));
				imageListMNU.Images.Add((Image)resources.GetObject("resource1"));
				imageListMNU.Images.Add((Image)resources.GetObject("resource2"));
			}

			EnvioUnix = new DelegateUnix(Envio_Unix);
		}

		public void Inicio()
		{
			this.Text="Ubicaciones";
			bFoco=false;
			labelINF.Text="";
			textBoxUBI.Text="";
			radioButtonFIJ.Checked=true;
			sARTCOD="";

			// OK can only be pressed while the client socket is connected.
			toolBarButtonOKI.Enabled=csGLO.SckCLI.Conectado;

			BorrarArticulo();
			textBoxEAN.Focus();
		}

		private void EntPIS_OnLectura(bool bOKI,bool bLEC,string sTXT)
		{
			// This screen's readings are reported resolved at once; any other outcome clears the
			// article.
			if (bOKI) VisualizarArticulo(csGLO.csPIS.tPIS.sARTCOD);
			else BorrarArticulo();

			labelINF.Text=sTXT;
			textBoxEAN.Focus();
		}

		/// <summary>
		/// Re-enables OK whatever the answer. Only a successful answer records the location in slot
		/// iUBIIDX of the local article; a failure leaves the table and the screen as they were.
		/// </summary>
		private void Envio_Unix(bool bOK)
		{
			toolBarButtonOKI.Enabled=true;

			if (bOK)
			{
				csGLO.tbART.Ubicacion(sARTCOD,sUBICOD,iUBIIDX);
				// Rereads the article so the labels show the location just stored.
				VisualizarArticulo(sARTCOD);
				textBoxUBI.Text="";
				labelINF.Text="Ubicacion Asignada";
			}
		}

		private void BorrarArticulo()
		{
			labelARTCOD.Text="";
			labelARTDES.Text="";
			labelUBIFIJ.Text="";
			labelUBISEG.Text="";
		}

		private void VisualizarArticulo(string sCOD)
		{
			BorrarArticulo();

			TART tART = csGLO.tbART.Leer(sCOD);
			if (tART != null)
			{
				labelARTCOD.Text=tART.sARTCOD;
				labelARTDES.Text=tART.sARTDES;
				labelUBIFIJ.Text=tART.vARTUBI[0];
				labelUBISEG.Text=tART.vARTUBI[1];
			}
		}

		private void toolBarMNU_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			labelINF.Text="";
			textBoxEAN.Focus();

			// IndexOf gives the pressed button's position, matched against btnEXI, btnOKI and
			// btnCNX.
			switch (toolBarMNU.Buttons.IndexOf(e.Button))
			{
				case btnEXI:
					this.Close();
					break;
				case btnOKI:
					// The code label is filled only when VisualizarArticulo finds the article, so
					// an empty label means nothing valid has been read.
					if (labelARTCOD.Text=="")
					{
						labelINF.Text="Lea un Articulo";
					}
					else if (csGLO.OUT_AlmUBI(labelARTCOD.Text,textBoxUBI.Text,(radioButtonFIJ.Checked?"F":"I")))
					{
						// OK stays disabled until Envio_Unix reports the answer.
						sARTCOD=labelARTCOD.Text;
						sUBICOD=textBoxUBI.Text;
						// Slot 0 is the fixed location and slot 1 the second, matching the "F"/"I"
						// flag sent and the labels VisualizarArticulo fills.
						iUBIIDX=(radioButtonFIJ.Checked?0:1);
						toolBarButtonOKI.Enabled=false;
					}
					else
					{
						// OUT_AlmUBI returned false, so nothing is pending and OK stays enabled.
						labelINF.Text="Registro NO Enviado";
					}
					break;
				case btnCNX:
					csGLO.FrmMAI.Conectar();
					break;
			}
		}

		private void textBoxUBI_GotFocus(object sender, System.EventArgs e)
		{
			// The first arrival opens the keypad; the return from it sends focus back to the
			// barcode box.
			if (!bFoco)
			{
				csGLO.FrmKEY.Entrada(textBoxUBI,"Ubicacion",false,15,0);
				csGLO.FrmKEY.Show();
			}
			else textBoxEAN.Focus();

			// Flipping every time makes the next arrival take the other branch.
			bFoco=!bFoco;
		}

		private void textBoxEAN_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// The buffer wraps to the start after 250 bytes, so an overlong reading keeps only
			// what came after the wrap.
			if (ibEAN==btEAN.Length) ibEAN=0;
			btEAN[ibEAN++]=(byte)e.KeyChar;

			if (e.KeyChar == '\r')
			{
				textBoxEAN.Text="";
				if (ibEAN > 1)
				{
					string sEAN="";
					// Character 22 is what Ctrl+V produces, so a reading that starts with it was
					// pasted and its text comes from the clipboard.
					if (btEAN[0]== 22)
					{
						IDataObject iData = Clipboard.GetDataObject();
						sEAN = (string) iData.GetData(DataFormats.Text);
					}
					else
					{
						// Leaves out the final '\r'. For example, keys '1','2','3','\r' give ibEAN
						// 4 and decode 3 bytes as "123"; each key was cut to its low byte when
						// stored.
						sEAN = System.Text.Encoding.UTF8.GetString(btEAN, 0, ibEAN - 1);
					}

					// The result comes back later through EntPIS_OnLectura.
					csGLO.EntPIS.Lectura(1, sEAN);
				}
				// An Enter with nothing before it (ibEAN 1) is skipped, but the buffer still
				// restarts.
				ibEAN=0;
			}
		}

		private void FAlmUBI_Activated(object sender, System.EventArgs e)
		{
			textBoxEAN.Focus();

			csGLO.EntPIS.OnLectura+=new DelegateLectura(EntPIS_OnLectura);
			// The shared reading control is only hosted here (hidden) while this screen is open.
			if (!panelENT.Controls.Contains(csGLO.EntPIS))
			{
				csGLO.EntPIS.Visible=false;
				csGLO.EntPIS.Inicio(textBoxEAN, true);
				panelENT.Controls.Add(csGLO.EntPIS);
			}
		}

		private void FAlmUBI_Deactivate(object sender, System.EventArgs e)
		{
			// A new delegate with the same target and method compares equal, so this removes the
			// one Activated added and a hidden screen gets no readings.
			csGLO.EntPIS.OnLectura-=new DelegateLectura(EntPIS_OnLectura);
		}

		private void FAlmUBI_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Releases the shared reading control so another screen can host it.
			panelENT.Controls.Remove(csGLO.EntPIS);
			// The close is cancelled and the form only hidden, so the same instance and its
			// delegates are reused next time.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FAlmUBI));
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
			this.panelUBI = new System.Windows.Forms.Panel();
			this.labelARTCOD = new System.Windows.Forms.Label();
			this.labelARTDES = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelUBIFIJ = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.labelUBISEG = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxUBI = new System.Windows.Forms.TextBox();
			this.radioButtonFIJ = new System.Windows.Forms.RadioButton();
			this.radioButtonSEG = new System.Windows.Forms.RadioButton();
			this.panelEAN.SuspendLayout();
			this.panelINF.SuspendLayout();
			this.panelENT.SuspendLayout();
			this.panelUBI.SuspendLayout();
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
			this.label1.Location = new System.Drawing.Point(165, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 14);
			this.label1.Text = "UBICACION";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelINF
			// 
			this.labelINF.BackColor = System.Drawing.Color.LightGreen;
			this.labelINF.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelINF.Location = new System.Drawing.Point(2, 3);
			this.labelINF.Name = "labelINF";
			this.labelINF.Size = new System.Drawing.Size(160, 19);
			this.labelINF.Text = "INF";
			// 
			// panelENT
			// 
			this.panelENT.Controls.Add(this.panelUBI);
			this.panelENT.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelENT.Location = new System.Drawing.Point(0, 30);
			this.panelENT.Name = "panelENT";
			this.panelENT.Size = new System.Drawing.Size(240, 214);
			this.panelENT.TabIndex = 1;
			// 
			// panelUBI
			// 
			this.panelUBI.BackColor = System.Drawing.Color.LemonChiffon;
			this.panelUBI.Controls.Add(this.radioButtonSEG);
			this.panelUBI.Controls.Add(this.radioButtonFIJ);
			this.panelUBI.Controls.Add(this.textBoxUBI);
			this.panelUBI.Controls.Add(this.label4);
			this.panelUBI.Controls.Add(this.labelUBISEG);
			this.panelUBI.Controls.Add(this.label3);
			this.panelUBI.Controls.Add(this.labelUBIFIJ);
			this.panelUBI.Controls.Add(this.label2);
			this.panelUBI.Controls.Add(this.labelARTDES);
			this.panelUBI.Controls.Add(this.labelARTCOD);
			this.panelUBI.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelUBI.Location = new System.Drawing.Point(0, 0);
			this.panelUBI.Name = "panelUBI";
			this.panelUBI.Size = new System.Drawing.Size(240, 214);
			// 
			// labelARTCOD
			// 
			this.labelARTCOD.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelARTCOD.ForeColor = System.Drawing.Color.Blue;
			this.labelARTCOD.Location = new System.Drawing.Point(5, 8);
			this.labelARTCOD.Name = "labelARTCOD";
			this.labelARTCOD.Size = new System.Drawing.Size(60, 14);
			this.labelARTCOD.Text = "codigo";
			// 
			// labelARTDES
			// 
			this.labelARTDES.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelARTDES.ForeColor = System.Drawing.Color.Blue;
			this.labelARTDES.Location = new System.Drawing.Point(5, 24);
			this.labelARTDES.Name = "labelARTDES";
			this.labelARTDES.Size = new System.Drawing.Size(230, 14);
			this.labelARTDES.Text = "descripcion_del_articulo";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(5, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(95, 14);
			this.label2.Text = "Ubicación Fija";
			// 
			// labelUBIFIJ
			// 
			this.labelUBIFIJ.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelUBIFIJ.Location = new System.Drawing.Point(105, 50);
			this.labelUBIFIJ.Name = "labelUBIFIJ";
			this.labelUBIFIJ.Size = new System.Drawing.Size(130, 14);
			this.labelUBIFIJ.Text = "fija";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(5, 68);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(95, 14);
			this.label3.Text = "Ubicación 2ª";
			// 
			// labelUBISEG
			// 
			this.labelUBISEG.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelUBISEG.Location = new System.Drawing.Point(105, 68);
			this.labelUBISEG.Name = "labelUBISEG";
			this.labelUBISEG.Size = new System.Drawing.Size(130, 14);
			this.labelUBISEG.Text = "segunda";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(5, 100);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(95, 14);
			this.label4.Text = "Nueva Ubicación";
			// 
			// textBoxUBI
			// 
			this.textBoxUBI.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.textBoxUBI.Location = new System.Drawing.Point(105, 97);
			this.textBoxUBI.Name = "textBoxUBI";
			this.textBoxUBI.Size = new System.Drawing.Size(130, 19);
			this.textBoxUBI.TabIndex = 1;
			this.textBoxUBI.GotFocus += new System.EventHandler(this.textBoxUBI_GotFocus);
			// 
			// radioButtonFIJ
			// 
			this.radioButtonFIJ.Checked = true;
			this.radioButtonFIJ.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.radioButtonFIJ.Location = new System.Drawing.Point(105, 122);
			this.radioButtonFIJ.Name = "radioButtonFIJ";
			this.radioButtonFIJ.Size = new System.Drawing.Size(60, 20);
			this.radioButtonFIJ.TabIndex = 2;
			this.radioButtonFIJ.Text = "Fija";
			// 
			// radioButtonSEG
			// 
			this.radioButtonSEG.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.radioButtonSEG.Location = new System.Drawing.Point(165, 122);
			this.radioButtonSEG.Name = "radioButtonSEG";
			this.radioButtonSEG.Size = new System.Drawing.Size(70, 20);
			this.radioButtonSEG.TabIndex = 3;
			this.radioButtonSEG.Text = "Segunda";
			// 
			// FAlmUBI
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
			this.Name = "FAlmUBI";
			this.Text = "Ubicaciones";
			this.Deactivate += new System.EventHandler(this.FAlmUBI_Deactivate);
			this.Activated += new System.EventHandler(this.FAlmUBI_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FAlmUBI_Closing);
			this.panelEAN.ResumeLayout(false);
			this.panelINF.ResumeLayout(false);
			this.panelENT.ResumeLayout(false);
			this.panelUBI.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
