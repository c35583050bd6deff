/*
 * Lists the incoming orders of the supplier held in csGLO.csPRO and lets the user pick one to
 * receive. Inicio sets the header and empties the list, and ListViewPED_Load, also reachable
 * through the ListViewPEDLoad delegate, fills it from an ArrayList of TPedido. A tap on a row only
 * starts timerOK; its Tick passes the order number to csGLO.csPED.Selected and, when that returns
 * true, shows the article entry form and hides this one. Closing is cancelled and turned into a
 * hide plus a return to the suppliers form.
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
	/// Incoming orders of the supplier in csPRO; closing only hides it and goes back to the
	/// suppliers.
	/// </summary>
	public class FEntPED : System.Windows.Forms.Form
	{
		/// <summary>
		/// Position of the exit button in toolBarMNU.Buttons; it is the only button added, so
		/// IndexOf returns 0 for it.
		/// </summary>
		private const int btnEXI = 0;
		private IContainer components = null;
		private Global csGLO;
		private ImageList imageListMNU;
		private Label label4;
		private Label labelPRO;
		private Label labelTOT;
		private System.Windows.Forms.Panel panel1;
		private Timer timerOK;
		private ToolBar toolBarMNU;
		private ToolBarButton toolBarButtonEXI;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private ColumnHeader columnHeader5;
		private System.Windows.Forms.ListView listViewPED;
		public DelegateArrayList ListViewPEDLoad;

		public FEntPED(Global csGLO)
		{
			this.csGLO = csGLO;
			this.InitializeComponent();

			// Screens wider than 240 pixels get the larger icon size; the image is reloaded because
			// changing ImageSize clears the list.
			if (Screen.PrimaryScreen.WorkingArea.Width > Global.SCRW)
			{
				System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(FEntPED));

				this.imageListMNU.ImageSize = new Size(40, 40);
				this.imageListMNU.Images.Clear();
				this.imageListMNU.Images.Add((Image)manager.GetObject("resource"));
			}

			ListViewPEDLoad = new DelegateArrayList(ListViewPED_Load);
		}

		#region * Public Funciones *
		/// <summary>
		/// Shows the selected supplier and empties the list until its orders arrive.
		/// </summary>
		public void Inicio()
		{
			// Reads the supplier stored in csGLO.csPRO.tPRO, so a supplier must have been selected
			// before this runs.
			labelPRO.Text = csGLO.csPRO.tPRO.sPROCOD + "-" + csGLO.csPRO.tPRO.sPRODES;
			labelTOT.Text = "0";
			listViewPED.Items.Clear();
			listViewPED.Focus();
		}

		/// <summary>
		/// Rebuilds the list from LstPED, then appends an end-of-list row. Dates are shown as
		/// DD/MM/YYYY.
		/// </summary>
		public void ListViewPED_Load(ArrayList LstPED)
		{
			try
			{
				ListViewItem pedido = null;
				this.listViewPED.Items.Clear();
				foreach (TPedido tPED in LstPED)
				{
					pedido = new ListViewItem(tPED.sPEDNUM);
					pedido.SubItems.Add(csGLO.csFOR.FechaDMA(tPED.sPEDFEC));
					pedido.SubItems.Add(csGLO.csFOR.FechaDMA(tPED.sFECSER));
					pedido.SubItems.Add(tPED.sPEDEST);
					pedido.SubItems.Add(tPED.iPEDBUL.ToString());
					this.listViewPED.Items.Add(pedido);
				}
				// Closing row with an empty first column; timerOK_Tick skips rows with empty Text,
				// so tapping it does nothing.
				pedido = new ListViewItem("");
				pedido.SubItems.Add("Fin de Lista");
				pedido.SubItems.Add("");
				pedido.SubItems.Add("");
				pedido.SubItems.Add("");
				this.listViewPED.Items.Add(pedido);
				// Counts only LstPED, not the closing row: three orders give four rows and a total
				// of 3.
				this.labelTOT.Text = LstPED.Count.ToString();
				if (csGLO.csPED.bERR)
				{
					// The flag is reset before the message so the same error is reported only
					// once.
					csGLO.csPED.bERR = false;
					MessageBox.Show(csGLO.csPED.sINF);
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.Message);
			}
		}
		#endregion

		#region /Control de Eventos/

		private void toolBarMNU_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			switch (this.toolBarMNU.Buttons.IndexOf(e.Button))
			{
				case btnEXI:
					this.Close();
					return;
			}
		}

		private void listViewPED_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.listViewPED.SelectedIndices.Count > 0)
			{
				// The order is not opened here; timerOK_Tick does it on the timer's next tick.
				this.timerOK.Enabled = true;
			}
		}

		/// <summary>
		/// Opens the tapped order for receiving.
		/// </summary>
		private void timerOK_Tick(object sender, EventArgs e)
		{
			// Stopped first so each selection is handled by a single tick.
			this.timerOK.Enabled = false;
			if (this.listViewPED.SelectedIndices.Count > 0)
			{
				int index = this.listViewPED.SelectedIndices[0];
				if (this.listViewPED.Items[index].Text != "" && csGLO.csPED.Selected(this.listViewPED.Items[index].Text))
				{
					csGLO.FEntARTShow(true);
					this.Hide();
				}
				// Deselecting lets the same row raise SelectedIndexChanged when tapped again; that
				// change leaves no selected index, so the timer stays off.
				this.listViewPED.Items[index].Selected = false;
			}
		}

		/// <summary>
		/// The form is never closed, only hidden; the suppliers are shown again.
		/// </summary>
		private void FEntPED_Closing(object sender, CancelEventArgs e)
		{
			e.Cancel = true;
			this.Hide();
			csGLO.FEntPROShow("");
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
		/// Builds the 240 by 268 borderless form with 20 by 20 icons, which the constructor may
		/// replace, and wires the toolbar, list, timer and Closing handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FEntPED));
			this.imageListMNU = new System.Windows.Forms.ImageList();
			this.toolBarMNU = new System.Windows.Forms.ToolBar();
			this.toolBarButtonEXI = new System.Windows.Forms.ToolBarButton();
			this.timerOK = new System.Windows.Forms.Timer();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelTOT = new System.Windows.Forms.Label();
			this.labelPRO = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.listViewPED = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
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
			// timerOK
			// 
			this.timerOK.Interval = 200;
			this.timerOK.Tick += new System.EventHandler(this.timerOK_Tick);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Moccasin;
			this.panel1.Controls.Add(this.labelTOT);
			this.panel1.Controls.Add(this.labelPRO);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 20);
			// 
			// labelTOT
			// 
			this.labelTOT.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.labelTOT.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.labelTOT.Location = new System.Drawing.Point(200, 4);
			this.labelTOT.Name = "labelTOT";
			this.labelTOT.Size = new System.Drawing.Size(35, 12);
			this.labelTOT.Text = "0";
			this.labelTOT.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelPRO
			// 
			this.labelPRO.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.labelPRO.ForeColor = System.Drawing.Color.Blue;
			this.labelPRO.Location = new System.Drawing.Point(30, 4);
			this.labelPRO.Name = "labelPRO";
			this.labelPRO.Size = new System.Drawing.Size(170, 12);
			this.labelPRO.Text = "Nombre del PROVEEDOR";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(3, 4);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(30, 12);
			this.label4.Text = "Prov.:";
			// 
			// listViewPED
			// 
			this.listViewPED.Columns.Add(this.columnHeader1);
			this.listViewPED.Columns.Add(this.columnHeader2);
			this.listViewPED.Columns.Add(this.columnHeader3);
			this.listViewPED.Columns.Add(this.columnHeader4);
			this.listViewPED.Columns.Add(this.columnHeader5);
			this.listViewPED.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewPED.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listViewPED.FullRowSelect = true;
			this.listViewPED.Location = new System.Drawing.Point(0, 20);
			this.listViewPED.Name = "listViewPED";
			this.listViewPED.Size = new System.Drawing.Size(240, 248);
			this.listViewPED.TabIndex = 2;
			this.listViewPED.View = System.Windows.Forms.View.Details;
			this.listViewPED.SelectedIndexChanged += new System.EventHandler(this.listViewPED_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Pedido";
			this.columnHeader1.Width = 48;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Fecha";
			this.columnHeader2.Width = 70;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Servir";
			this.columnHeader3.Width = 70;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "E";
			this.columnHeader4.Width = 18;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Bul";
			this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader5.Width = 28;
			// 
			// FEntPED
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Firebrick;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.listViewPED);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolBarMNU);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FEntPED";
			this.Text = "Pedidos Proveedor";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FEntPED_Closing);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
