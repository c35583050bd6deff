/*
 * Shows the customer fields and order message of the current order, read from csGLO.csPED.tPED, in
 * labels and a read-only text box. Inicio must run after a new order is selected, because nothing
 * else refreshes these controls. Closing the form hides it and shows the picking screen again.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Stockman.Datos;

namespace Stockman
{
	/// <summary>
	/// Customer card of the order being picked. Closing only hides it and goes back to the picking
	/// screen.
	/// </summary>
	public class FSalCLI : System.Windows.Forms.Form
	{
		/// <summary>
		/// Index of the exit button, the only button in toolBarMNU.
		/// </summary>
		private const int btnEXI = 0;
		private IContainer components = null;
		private Global csGLO;
		private ImageList imageListMNU;
		private ToolBar toolBarMNU;
		private ToolBarButton toolBarButtonEXI;
		private System.Windows.Forms.Panel panel1;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private Label label7;
		private Label label8;
		private Label labelCLICOD;
		private Label labelCLINOM;
		private Label labelCLICOM;
		private Label labelCLIDOM;
		private Label labelCLIPOB;
		private Label labelCLIPRO;
		private Label labelCLIGRU;
		private TextBox textBoxPEDOBS;

		public FSalCLI(Global csGLO)
		{
			this.csGLO = csGLO;
			this.InitializeComponent();

			// Screens wider than 240 pixels get the larger icon sizes.
			if (Screen.PrimaryScreen.WorkingArea.Width > Global.SCRW)
			{
				System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(FSalCLI));

				this.imageListMNU.ImageSize = new Size(40, 40);
				this.imageListMNU.Images.Clear();
				this.imageListMNU.Images.Add((Image)manager.GetObject("resource"));
			}
		}

		#region * Public Funciones *
		public void Inicio()
		{
			// Values are copied into the controls once, so later changes to the order appear only
			// after Inicio runs again.
			TPedido tPED = csGLO.csPED.tPED;
			labelCLICOD.Text = tPED.sCLICOD;
			labelCLINOM.Text = tPED.sCLINOM;
			labelCLICOM.Text = tPED.sCLICOM;
			labelCLIDOM.Text = tPED.sCLIDOM;
			labelCLIPOB.Text = tPED.sCLIPOB;
			labelCLIPRO.Text = tPED.sCLIPRO;
			// Both group codes share one label, separated by two spaces.
			labelCLIGRU.Text = tPED.sCLIGR1 + "  " + tPED.sCLIGR2;
			textBoxPEDOBS.Text = tPED.sPEDOBS;
			this.Text = "Cliente: " + tPED.sCLICOD;
		}
		#endregion

		#region /Control de Eventos/
		private void toolBarMNU_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			switch (this.toolBarMNU.Buttons.IndexOf(e.Button))
			{
				case btnEXI:
					this.Close();
					break;
			}
		}

		/// <summary>
		/// The form is never closed, only hidden; the picking screen is shown again as it was.
		/// </summary>
		private void FSalCLI_Closing(object sender, CancelEventArgs e)
		{
			e.Cancel = true;
			this.Hide();
			// Called with false, where the loading-sheet list passes true.
			csGLO.FSalARTShow(false);
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Places one label in panel1. Captions (bDAT false) are regular type at x 3 and 60 pixels
		/// wide. Values (bDAT true) are bold at x 65 and 172 pixels wide. A caption and its value
		/// therefore share a row when they use the same iTOP.
		/// </summary>
		private Label Etiqueta(Label label, string sTXT, int iTOP, bool bDAT)
		{
			label.Font = new System.Drawing.Font("Tahoma", 8F, (bDAT ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular));
			label.Location = new System.Drawing.Point((bDAT ? 65 : 3), iTOP);
			label.Size = new System.Drawing.Size((bDAT ? 172 : 60), 15);
			label.Text = sTXT;
			this.panel1.Controls.Add(label);
			return label;
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FSalCLI));
			this.imageListMNU = new System.Windows.Forms.ImageList();
			this.toolBarMNU = new System.Windows.Forms.ToolBar();
			this.toolBarButtonEXI = new System.Windows.Forms.ToolBarButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.textBoxPEDOBS = new System.Windows.Forms.TextBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageListMNU
			// 
			this.imageListMNU.ImageSize = new System.Drawing.Size(20, 20);
			this.imageListMNU.Images.Clear();
			this.imageListMNU.Images.Add((System.Drawing.Image)(resources.GetObject("resource")));
			// 
			// toolBarMNU
			// 
			this.toolBarMNU.Buttons.Add(this.toolBarButtonEXI);
			this.toolBarMNU.ImageList = this.imageListMNU;
			this.toolBarMNU.Name = "toolBarMNU";
			this.toolBarMNU.ButtonClick += new ToolBarButtonClickEventHandler(this.toolBarMNU_ButtonClick);
			// 
			// toolBarButtonEXI
			// 
			this.toolBarButtonEXI.ImageIndex = 0;
			// 
			// panel1: one caption and one value per row
			// 
			this.panel1.BackColor = System.Drawing.Color.Moccasin;
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 268);
			this.label1 = Etiqueta(new Label(), "Cliente", 5, false);
			this.labelCLICOD = Etiqueta(new Label(), "", 5, true);
			this.label2 = Etiqueta(new Label(), "Nombre", 23, false);
			this.labelCLINOM = Etiqueta(new Label(), "", 23, true);
			this.label3 = Etiqueta(new Label(), "Comercial", 41, false);
			this.labelCLICOM = Etiqueta(new Label(), "", 41, true);
			this.label4 = Etiqueta(new Label(), "Direccion", 59, false);
			this.labelCLIDOM = Etiqueta(new Label(), "", 59, true);
			this.label5 = Etiqueta(new Label(), "Poblacion", 77, false);
			this.labelCLIPOB = Etiqueta(new Label(), "", 77, true);
			this.label6 = Etiqueta(new Label(), "Provincia", 95, false);
			this.labelCLIPRO = Etiqueta(new Label(), "", 95, true);
			this.label7 = Etiqueta(new Label(), "Grupos", 113, false);
			this.labelCLIGRU = Etiqueta(new Label(), "", 113, true);
			this.label8 = Etiqueta(new Label(), "Mensaje", 131, false);
			// 
			// textBoxPEDOBS
			// 
			this.textBoxPEDOBS.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxPEDOBS.Location = new System.Drawing.Point(3, 149);
			this.textBoxPEDOBS.Multiline = true;
			this.textBoxPEDOBS.Name = "textBoxPEDOBS";
			this.textBoxPEDOBS.ReadOnly = true;
			this.textBoxPEDOBS.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxPEDOBS.Size = new System.Drawing.Size(234, 80);
			this.textBoxPEDOBS.TabIndex = 1;
			this.panel1.Controls.Add(this.textBoxPEDOBS);
			// 
			// FSalCLI
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Firebrick;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolBarMNU);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FSalCLI";
			this.Text = "Cliente";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FSalCLI_Closing);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
