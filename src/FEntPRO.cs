/*
 * Lists suppliers with incoming orders and lets the user pick one, which opens the orders form.
 * Inicio clears any previous selection through csGLO.csPRO.ClearSel, and ListViewPRO_Load, also
 * reachable through the ListViewPROLoad delegate, fills the list from an ArrayList of TProveedor.
 * A tap only starts timerOK, whose Tick passes the supplier code to csGLO.csPRO.Selected and, when
 * that returns true, shows the orders form and hides this one.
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
	/// Suppliers with incoming orders; the start of goods in. Closing only hides it and goes back
	/// to the main window.
	/// </summary>
	public class FEntPRO : System.Windows.Forms.Form
	{
		/// <summary>
		/// Index of the only toolbar button, the exit button.
		/// </summary>
		private const int btnEXI = 0;
		private IContainer components = null;
		private Global csGLO;
		private ImageList imageListMNU;
		private Label label4;
		private Label labelTOT;
		private System.Windows.Forms.Panel panel1;
		private Timer timerOK;
		private ToolBar toolBarMNU;
		private ToolBarButton toolBarButtonEXI;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private System.Windows.Forms.ListView listViewPRO;
		public DelegateArrayList ListViewPROLoad;

		public FEntPRO(Global csGLO)
		{
			this.csGLO = csGLO;
			this.InitializeComponent();

			// Screens wider than 240 pixels get the larger icon size; the image is reloaded because
			// changing ImageSize clears the list.
			if (Screen.PrimaryScreen.WorkingArea.Width > Global.SCRW)
			{
				System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(FEntPRO));

				this.imageListMNU.ImageSize = new Size(40, 40);
				this.imageListMNU.Images.Clear();
				this.imageListMNU.Images.Add((Image)manager.GetObject("resource"));
			}

			ListViewPROLoad = new DelegateArrayList(ListViewPRO_Load);
		}

		#region * Public Funciones *
		/// <summary>
		/// Starts a new receipt round: no supplier selected and the working date as the default
		/// service date.
		/// </summary>
		public void Inicio()
		{
			csGLO.csPRO.ClearSel(csGLO.csFOR.FechaTrabajo());
			labelTOT.Text = "0";
			listViewPRO.Items.Clear();
			listViewPRO.Focus();
		}

		/// <summary>
		/// Rebuilds the list from LstPRO, then appends an end-of-list row.
		/// </summary>
		public void ListViewPRO_Load(ArrayList LstPRO)
		{
			try
			{
				ListViewItem proveedor = null;
				this.listViewPRO.Items.Clear();
				foreach (TProveedor tPRO in LstPRO)
				{
					proveedor = new ListViewItem(tPRO.sPROCOD);
					proveedor.SubItems.Add(tPRO.sPRODES);
					this.listViewPRO.Items.Add(proveedor);
				}
				// End-of-list row with an empty code; timerOK_Tick ignores empty codes, so it
				// cannot be opened.
				proveedor = new ListViewItem("");
				proveedor.SubItems.Add("Fin de Lista");
				this.listViewPRO.Items.Add(proveedor);
				// The total counts suppliers only, one less than the rows shown.
				this.labelTOT.Text = LstPRO.Count.ToString();
				if (csGLO.csPRO.bERR)
				{
					// Reset before showing sINF so the error appears once.
					csGLO.csPRO.bERR = false;
					MessageBox.Show(csGLO.csPRO.sINF);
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
					// Close raises FEntPRO_Closing, which cancels it and only hides the form.
					this.Close();
					return;
			}
		}

		private void listViewPRO_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.listViewPRO.SelectedIndices.Count > 0)
			{
				// Defers opening the supplier to timerOK_Tick.
				this.timerOK.Enabled = true;
			}
		}

		/// <summary>
		/// Opens the orders of the tapped supplier.
		/// </summary>
		private void timerOK_Tick(object sender, EventArgs e)
		{
			// Disabled at once so one tap causes one tick.
			this.timerOK.Enabled = false;
			if (this.listViewPRO.SelectedIndices.Count > 0)
			{
				int index = this.listViewPRO.SelectedIndices[0];
				// Selected gets the code from the first column; when it returns false the list
				// stays on screen and nothing is opened.
				if (this.listViewPRO.Items[index].Text != "" && csGLO.csPRO.Selected(this.listViewPRO.Items[index].Text))
				{
					csGLO.FEntPEDShow();
					this.Hide();
				}
				// Clearing the selection lets the same supplier be tapped again.
				this.listViewPRO.Items[index].Selected = false;
			}
		}

		/// <summary>
		/// The form is never closed, only hidden, so the instance can be shown again.
		/// </summary>
		private void FEntPRO_Closing(object sender, CancelEventArgs e)
		{
			e.Cancel = true;
			// Unlike the orders form, no other form is shown here.
			this.Hide();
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
		/// Lays out the 240 by 268 borderless form with a docked panel, a two-column list and 20 by
		/// 20 icons, and wires the toolbar, list, timer and Closing handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FEntPRO));
			this.imageListMNU = new System.Windows.Forms.ImageList();
			this.toolBarMNU = new System.Windows.Forms.ToolBar();
			this.toolBarButtonEXI = new System.Windows.Forms.ToolBarButton();
			this.timerOK = new System.Windows.Forms.Timer();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelTOT = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.listViewPRO = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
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
			this.labelTOT.Location = new System.Drawing.Point(190, 4);
			this.labelTOT.Name = "labelTOT";
			this.labelTOT.Size = new System.Drawing.Size(45, 12);
			this.labelTOT.Text = "0";
			this.labelTOT.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.label4.ForeColor = System.Drawing.Color.Blue;
			this.label4.Location = new System.Drawing.Point(3, 4);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(160, 12);
			this.label4.Text = "Proveedores";
			// 
			// listViewPRO
			// 
			this.listViewPRO.Columns.Add(this.columnHeader1);
			this.listViewPRO.Columns.Add(this.columnHeader2);
			this.listViewPRO.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewPRO.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listViewPRO.FullRowSelect = true;
			this.listViewPRO.Location = new System.Drawing.Point(0, 20);
			this.listViewPRO.Name = "listViewPRO";
			this.listViewPRO.Size = new System.Drawing.Size(240, 248);
			this.listViewPRO.TabIndex = 2;
			this.listViewPRO.View = System.Windows.Forms.View.Details;
			this.listViewPRO.SelectedIndexChanged += new System.EventHandler(this.listViewPRO_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Código";
			this.columnHeader1.Width = 50;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Proveedor";
			this.columnHeader2.Width = 185;
			// 
			// FEntPRO
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Firebrick;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.listViewPRO);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolBarMNU);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FEntPRO";
			this.Text = "Proveedores";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FEntPRO_Closing);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
