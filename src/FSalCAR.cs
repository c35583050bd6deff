/*
 * Lists loading sheets with a driver picker and passes a tapped sheet to the picking screen. Other
 * code fills the driver combo and the sheet list through the two public delegate fields, which
 * point at ComboBoxREP_Load and ListViewCAR_Load. Inicio switches the company record to
 * loading-sheet mode and empties the list before new rows arrive. A tap only starts timerOK. Its
 * tick clears the selection and calls Seleccionar, which needs an accepted sheet and a chosen
 * driver before it shows the picking screen and hides this form.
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
	/// Loading sheets; tapping one opens it for picking with the chosen rep. Closing only hides
	/// it; the picking screen comes back here when it closes in loading-sheet mode.
	/// </summary>
	public class FSalCAR : System.Windows.Forms.Form
	{
		/// <summary>
		/// Position of the exit button in toolBarMNU.Buttons. The click handler compares against
		/// that index, so this holds only while the exit button is added first.
		/// </summary>
		private const int btnEXI = 0;
		private IContainer components = null;
		private Global csGLO;
		private ImageList imageListMNU;
		private ToolBar toolBarMNU;
		private ToolBarButton toolBarButtonEXI;
		/// <summary>
		/// Delays the reaction to a tap by 200 ms; see timerOK_Tick.
		/// </summary>
		private Timer timerOK;
		private System.Windows.Forms.Panel panel1;
		private Label labelFEC;
		private Label labelREP;
		private Label labelTOT;
		public ComboBox comboBoxREP;
		public DateTimePicker dateTimePickerSER;
		private System.Windows.Forms.ListView listViewCAR;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private ColumnHeader columnHeader5;
		public DelegateArrayList ListViewCARLoad;
		public DelegateArrayList ComboBoxREPLoad;

		public FSalCAR(Global csGLO)
		{
			this.csGLO = csGLO;
			this.InitializeComponent();

			// Screens wider than 240 pixels get the larger icon sizes.
			if (Screen.PrimaryScreen.WorkingArea.Width > Global.SCRW)
			{
				System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(FSalCAR));

				// The small image is replaced by the same resource loaded again at 40x40, so the
				// exit button keeps image 0.
				this.imageListMNU.ImageSize = new Size(40, 40);
				this.imageListMNU.Images.Clear();
				this.imageListMNU.Images.Add((Image)manager.GetObject("resource"));
			}

			// Public handles on the two load methods, so code outside the form can pass them its
			// lists.
			ListViewCARLoad = new DelegateArrayList(ListViewCAR_Load);
			ComboBoxREPLoad = new DelegateArrayList(ComboBoxREP_Load);
		}

		#region * Public Funciones *
		/// <summary>
		/// Puts the company in loading-sheet mode, as the orders list puts it in order mode.
		/// </summary>
		public void Inicio()
		{
			csGLO.csEMP.tEMP.sPEDCAR = "C";
			csGLO.csART.Clear();
			// The combo is not reloaded here, so the driver it already shows is selected again.
			csGLO.csREP.Selected(comboBoxREP.Text.Split('-')[0]);
			labelTOT.Text = "0";
			listViewCAR.Items.Clear();
			listViewCAR.Focus();
		}

		/// <summary>
		/// As in the orders list: the driver code is the text before the first '-', and index 0
		/// throws on an empty list.
		/// </summary>
		public void ComboBoxREP_Load(ArrayList LstREP)
		{
			csGLO.csREP.ClearSel();
			// Emptying the text raises comboBoxREP_TextChanged when the text changes, which passes
			// an empty code to csREP.Selected.
			comboBoxREP.Text = "";
			comboBoxREP.Items.Clear();
			comboBoxREP.Text = "";
			foreach (TRepartidor tREP in LstREP)
			{
				comboBoxREP.Items.Add((tREP.sREPCOD + '-') + tREP.sREPNOM);
			}
			// Choosing the first item changes the combo text, so comboBoxREP_TextChanged selects
			// that driver. For an item "07-NAME" it passes "07".
			comboBoxREP.SelectedIndex = 0;
		}

		/// <summary>
		/// The sheet number is the row text; the selection handler reads it from there.
		/// </summary>
		public void ListViewCAR_Load(ArrayList LstCAR)
		{
			ListViewItem carga = null;
			listViewCAR.Items.Clear();
			foreach (TCarga tCAR in LstCAR)
			{
				carga = new ListViewItem(tCAR.sCARNUM);
				carga.SubItems.Add(tCAR.sCARFEC);
				carga.SubItems.Add(tCAR.sFECSER);
				carga.SubItems.Add(tCAR.sREPCOD);
				carga.SubItems.Add(tCAR.sCAREST);
				listViewCAR.Items.Add(carga);
			}
			labelTOT.Text = LstCAR.Count.ToString();
			// The flag is cleared before the message box, so an error is reported once, after the
			// rows that did load are shown.
			if (csGLO.csCAR.bERR)
			{
				csGLO.csCAR.bERR = false;
				MessageBox.Show(csGLO.csCAR.sINF);
			}
		}
		#endregion

		#region # Private Funciones #
		/// <summary>
		/// Opens the picking screen for a sheet; the screen is not left without a driver.
		/// </summary>
		private void Seleccionar(string sCARNUM)
		{
			if (csGLO.csCAR.Selected(sCARNUM))
			{
				// This is checked after the sheet is selected, so without a driver the sheet stays
				// selected and this form stays open.
				if (csGLO.csREP.tREP.sREPCOD == "")
				{
					MessageBox.Show("Debe Seleccionar un Repartidor");
				}
				else
				{
					// true opens the picking screen for a loading sheet. This form hides only
					// after that screen is shown.
					csGLO.FSalARTShow(true);
					this.Hide();
				}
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
					break;
			}
		}

		/// <summary>
		/// Selection only starts the timer, as in the orders list.
		/// </summary>
		private void listViewCAR_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.timerOK.Enabled = true;
		}

		private void timerOK_Tick(object sender, EventArgs e)
		{
			// The timer is stopped first, so one tap gives one tick.
			this.timerOK.Enabled = false;
			if (this.listViewCAR.SelectedIndices.Count > 0)
			{
				int index = this.listViewCAR.SelectedIndices[0];
				// Deselecting lets the same row be tapped again. It also raises
				// SelectedIndexChanged and restarts the timer, and the next tick finds nothing
				// selected and just stops.
				this.listViewCAR.Items[index].Selected = false;
				this.Seleccionar(this.listViewCAR.Items[index].Text);
			}
		}

		/// <summary>
		/// The form is never closed, only hidden; the main window is behind it.
		/// </summary>
		private void FSalCAR_Closing(object sender, CancelEventArgs e)
		{
			e.Cancel = true;
			this.Hide();
		}

		private void comboBoxREP_TextChanged(object sender, EventArgs e)
		{
			// Only the text before the first '-' is used, so a typed code with no dash is passed
			// whole.
			csGLO.csREP.Selected(comboBoxREP.Text.Split('-')[0]);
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FSalCAR));
			this.imageListMNU = new System.Windows.Forms.ImageList();
			this.toolBarMNU = new System.Windows.Forms.ToolBar();
			this.toolBarButtonEXI = new System.Windows.Forms.ToolBarButton();
			this.timerOK = new System.Windows.Forms.Timer();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelTOT = new System.Windows.Forms.Label();
			this.dateTimePickerSER = new System.Windows.Forms.DateTimePicker();
			this.labelFEC = new System.Windows.Forms.Label();
			this.comboBoxREP = new System.Windows.Forms.ComboBox();
			this.labelREP = new System.Windows.Forms.Label();
			this.listViewCAR = new System.Windows.Forms.ListView();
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
			this.panel1.Controls.Add(this.dateTimePickerSER);
			this.panel1.Controls.Add(this.labelFEC);
			this.panel1.Controls.Add(this.comboBoxREP);
			this.panel1.Controls.Add(this.labelREP);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 48);
			// 
			// labelFEC
			// 
			this.labelFEC.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.labelFEC.Location = new System.Drawing.Point(3, 5);
			this.labelFEC.Name = "labelFEC";
			this.labelFEC.Size = new System.Drawing.Size(30, 12);
			this.labelFEC.Text = "Servir";
			// 
			// dateTimePickerSER
			// 
			this.dateTimePickerSER.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dateTimePickerSER.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerSER.Location = new System.Drawing.Point(35, 2);
			this.dateTimePickerSER.Name = "dateTimePickerSER";
			this.dateTimePickerSER.Size = new System.Drawing.Size(100, 20);
			this.dateTimePickerSER.TabIndex = 1;
			// 
			// labelTOT
			// 
			this.labelTOT.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.labelTOT.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.labelTOT.Location = new System.Drawing.Point(190, 5);
			this.labelTOT.Name = "labelTOT";
			this.labelTOT.Size = new System.Drawing.Size(45, 12);
			this.labelTOT.Text = "0";
			this.labelTOT.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelREP
			// 
			this.labelREP.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.labelREP.Location = new System.Drawing.Point(3, 27);
			this.labelREP.Name = "labelREP";
			this.labelREP.Size = new System.Drawing.Size(30, 12);
			this.labelREP.Text = "Rep.";
			// 
			// comboBoxREP
			// 
			this.comboBoxREP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboBoxREP.Location = new System.Drawing.Point(35, 24);
			this.comboBoxREP.Name = "comboBoxREP";
			this.comboBoxREP.Size = new System.Drawing.Size(200, 20);
			this.comboBoxREP.TabIndex = 2;
			this.comboBoxREP.TextChanged += new System.EventHandler(this.comboBoxREP_TextChanged);
			// 
			// listViewCAR
			// 
			this.listViewCAR.Columns.Add(this.columnHeader1);
			this.listViewCAR.Columns.Add(this.columnHeader2);
			this.listViewCAR.Columns.Add(this.columnHeader3);
			this.listViewCAR.Columns.Add(this.columnHeader4);
			this.listViewCAR.Columns.Add(this.columnHeader5);
			this.listViewCAR.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewCAR.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listViewCAR.FullRowSelect = true;
			this.listViewCAR.Location = new System.Drawing.Point(0, 48);
			this.listViewCAR.Name = "listViewCAR";
			this.listViewCAR.Size = new System.Drawing.Size(240, 220);
			this.listViewCAR.TabIndex = 3;
			this.listViewCAR.View = System.Windows.Forms.View.Details;
			this.listViewCAR.SelectedIndexChanged += new System.EventHandler(this.listViewCAR_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Carga";
			this.columnHeader1.Width = 50;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Fecha";
			this.columnHeader2.Width = 60;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Servir";
			this.columnHeader3.Width = 60;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Rep.";
			this.columnHeader4.Width = 35;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Est.";
			this.columnHeader5.Width = 30;
			// 
			// FSalCAR
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Firebrick;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.listViewCAR);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolBarMNU);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FSalCAR";
			this.Text = "Hojas de Carga";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FSalCAR_Closing);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
