/*
 * Searches routes that have orders between two route codes and two dates, and opens the orders of
 * a tapped route. The search button copies the bounds into csGLO.csRPD and calls csGLO.IN_RutPED.
 * The combos and the result list are filled through the two public delegate fields, which point at
 * ComboBoxRUT_Load and ListViewRUT_Load. A tap starts timerOK. Its tick clears the selection and,
 * if csRPD accepts the route code, shows the orders screen and hides this form.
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
	/// Routes with orders between two routes and two dates; tapping a route opens its orders.
	/// Closing only hides it; the orders screen comes back here when it closes.
	/// </summary>
	public class FSalRUT : System.Windows.Forms.Form
	{
		/// <summary>
		/// Button positions in toolBarMNU.Buttons, in the order the buttons are added. Images 0 and
		/// 1 of imageListMNU match them.
		/// </summary>
		private const int btnEXI = 0;
		private const int btnBUS = 1;
		private IContainer components = null;
		private Global csGLO;
		private ImageList imageListMNU;
		private ToolBar toolBarMNU;
		private ToolBarButton toolBarButtonEXI;
		private ToolBarButton toolBarButtonBUS;
		private Timer timerOK;
		private System.Windows.Forms.Panel panel1;
		private Label labelRUTD;
		private Label labelRUTH;
		private Label labelFECD;
		private Label labelFECH;
		private Label labelTOT;
		public ComboBox comboBoxRUTD;
		public ComboBox comboBoxRUTH;
		public DateTimePicker dateTimePickerD;
		public DateTimePicker dateTimePickerH;
		private System.Windows.Forms.ListView listViewRUT;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		public DelegateArrayList ListViewRUTLoad;
		public DelegateArrayList ComboBoxRUTLoad;

		public FSalRUT(Global csGLO)
		{
			this.csGLO = csGLO;
			this.InitializeComponent();

			// Screens wider than 240 pixels get the larger icon sizes.
			if (Screen.PrimaryScreen.WorkingArea.Width > Global.SCRW)
			{
				System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(FSalRUT));

				// Both images are reloaded at 40x40 in the same order, so exit keeps image 0 and
				// search keeps image 1.
				this.imageListMNU.ImageSize = new Size(40, 40);
				this.imageListMNU.Images.Clear();
				this.imageListMNU.Images.Add((Image)manager.GetObject("resource"));
				this.imageListMNU.Images.Add((Image)manager.GetObject("resource1"));
			}

			ListViewRUTLoad = new DelegateArrayList(ListViewRUT_Load);
			ComboBoxRUTLoad = new DelegateArrayList(ComboBoxRUT_Load);
		}

		#region * Public Funciones *
		/// <summary>
		/// The routes of the last search stay listed; the search button asks for fresh ones.
		/// </summary>
		public void Inicio()
		{
			listViewRUT.Focus();
		}

		/// <summary>
		/// Both route combos get the same "code-name" items after an empty one, which means any
		/// route.
		/// </summary>
		public void ComboBoxRUT_Load(ArrayList LstRUT)
		{
			comboBoxRUTD.Items.Clear();
			comboBoxRUTH.Items.Clear();
			comboBoxRUTD.Items.Add("");
			comboBoxRUTH.Items.Add("");
			foreach (TRuta tRUT in LstRUT)
			{
				comboBoxRUTD.Items.Add(tRUT.sRUTCOD + '-' + tRUT.sRUTNOM);
				comboBoxRUTH.Items.Add(tRUT.sRUTCOD + '-' + tRUT.sRUTNOM);
			}
			// Index 0 is the empty item added above, so this works even when LstRUT is empty and
			// it leaves both bounds open.
			comboBoxRUTD.SelectedIndex = 0;
			comboBoxRUTH.SelectedIndex = 0;
			if (csGLO.csRUT.bERR)
			{
				// The flag is cleared before the message box, so each error is reported once.
				csGLO.csRUT.bERR = false;
				MessageBox.Show(csGLO.csRUT.sINF);
			}
		}

		/// <summary>
		/// The route code is the row text; the selection handler reads it from there.
		/// </summary>
		public void ListViewRUT_Load(ArrayList LstRPD)
		{
			ListViewItem ruta = null;
			// Earlier rows are dropped, so each load replaces the whole list.
			listViewRUT.Items.Clear();
			foreach (TRutaPedido tRPD in LstRPD)
			{
				ruta = new ListViewItem(tRPD.sRUTCOD);
				ruta.SubItems.Add(tRPD.sRUTNOM);
				ruta.SubItems.Add(tRPD.sPEDTOT);
				ruta.SubItems.Add(tRPD.sPEDPEN);
				listViewRUT.Items.Add(ruta);
			}
			labelTOT.Text = LstRPD.Count.ToString();
		}
		#endregion

		#region # Private Funciones #
		/// <summary>
		/// An empty route bound goes as "_" so the request keeps its four arguments.
		/// </summary>
		private void Buscar()
		{
			// For "03-NORTE" the code "03" is taken. The blank item gives "", which is then sent
			// as "_".
			string sRUT = comboBoxRUTD.Text.Split('-')[0].Trim();
			csGLO.csRPD.sRUTINI = (sRUT == "" ? "_" : sRUT);
			sRUT = comboBoxRUTH.Text.Split('-')[0].Trim();
			csGLO.csRPD.sRUTFIN = (sRUT == "" ? "_" : sRUT);
			// Dates are read from the short-format text of the pickers and converted by
			// csFOR.FechaAMD.
			csGLO.csRPD.sFECINI = csGLO.csFOR.FechaAMD(dateTimePickerD.Text);
			csGLO.csRPD.sFECFIN = csGLO.csFOR.FechaAMD(dateTimePickerH.Text);
			// The old results and total are cleared before the request, so they are never shown
			// against the new bounds.
			listViewRUT.Items.Clear();
			labelTOT.Text = "0";
			csGLO.IN_RutPED();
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
				case btnBUS:
					Buscar();
					break;
			}
		}

		/// <summary>
		/// Selection only starts the timer, as in the orders list.
		/// </summary>
		private void listViewRUT_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.timerOK.Enabled = true;
		}

		private void timerOK_Tick(object sender, EventArgs e)
		{
			// The timer is stopped first, so one tap gives one tick.
			this.timerOK.Enabled = false;
			if (this.listViewRUT.SelectedIndices.Count > 0)
			{
				int index = this.listViewRUT.SelectedIndices[0];
				// Deselecting lets the same row be tapped again. It also restarts the timer, and
				// the next tick finds nothing selected.
				this.listViewRUT.Items[index].Selected = false;
				// When csRPD does not accept the code, this form stays as it is.
				if (csGLO.csRPD.Selected(this.listViewRUT.Items[index].Text))
				{
					csGLO.FSalPEDShow();
					// This form is hidden only after the orders screen is shown.
					this.Hide();
				}
			}
		}

		/// <summary>
		/// The form is never closed, only hidden; the main window is behind it.
		/// </summary>
		private void FSalRUT_Closing(object sender, CancelEventArgs e)
		{
			e.Cancel = true;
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FSalRUT));
			this.imageListMNU = new System.Windows.Forms.ImageList();
			this.toolBarMNU = new System.Windows.Forms.ToolBar();
			this.toolBarButtonEXI = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonBUS = new System.Windows.Forms.ToolBarButton();
			this.timerOK = new System.Windows.Forms.Timer();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelRUTD = new System.Windows.Forms.Label();
			this.comboBoxRUTD = new System.Windows.Forms.ComboBox();
			this.labelRUTH = new System.Windows.Forms.Label();
			this.comboBoxRUTH = new System.Windows.Forms.ComboBox();
			this.labelFECD = new System.Windows.Forms.Label();
			this.dateTimePickerD = new System.Windows.Forms.DateTimePicker();
			this.labelFECH = new System.Windows.Forms.Label();
			this.dateTimePickerH = new System.Windows.Forms.DateTimePicker();
			this.labelTOT = new System.Windows.Forms.Label();
			this.listViewRUT = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageListMNU
			// 
			this.imageListMNU.ImageSize = new System.Drawing.Size(20, 20);
			this.imageListMNU.Images.Clear();
			this.imageListMNU.Images.Add((System.Drawing.Image)(resources.GetObject("resource")));
			this.imageListMNU.Images.Add((System.Drawing.Image)(resources.GetObject("resource1")));
			// 
			// toolBarMNU
			// 
			this.toolBarMNU.Buttons.Add(this.toolBarButtonEXI);
			this.toolBarMNU.Buttons.Add(this.toolBarButtonBUS);
			this.toolBarMNU.ImageList = this.imageListMNU;
			this.toolBarMNU.Name = "toolBarMNU";
			this.toolBarMNU.ButtonClick += new ToolBarButtonClickEventHandler(this.toolBarMNU_ButtonClick);
			// 
			// toolBarButtons
			// 
			this.toolBarButtonEXI.ImageIndex = 0;
			this.toolBarButtonBUS.ImageIndex = 1;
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
			this.panel1.Controls.Add(this.dateTimePickerH);
			this.panel1.Controls.Add(this.labelFECH);
			this.panel1.Controls.Add(this.dateTimePickerD);
			this.panel1.Controls.Add(this.labelFECD);
			this.panel1.Controls.Add(this.comboBoxRUTH);
			this.panel1.Controls.Add(this.labelRUTH);
			this.panel1.Controls.Add(this.comboBoxRUTD);
			this.panel1.Controls.Add(this.labelRUTD);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 94);
			// 
			// labelRUTD
			// 
			this.labelRUTD.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.labelRUTD.Location = new System.Drawing.Point(3, 5);
			this.labelRUTD.Name = "labelRUTD";
			this.labelRUTD.Size = new System.Drawing.Size(62, 12);
			this.labelRUTD.Text = "Ruta Desde";
			// 
			// comboBoxRUTD
			// 
			this.comboBoxRUTD.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboBoxRUTD.Location = new System.Drawing.Point(65, 2);
			this.comboBoxRUTD.Name = "comboBoxRUTD";
			this.comboBoxRUTD.Size = new System.Drawing.Size(170, 20);
			this.comboBoxRUTD.TabIndex = 1;
			// 
			// labelRUTH
			// 
			this.labelRUTH.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.labelRUTH.Location = new System.Drawing.Point(3, 27);
			this.labelRUTH.Name = "labelRUTH";
			this.labelRUTH.Size = new System.Drawing.Size(62, 12);
			this.labelRUTH.Text = "Ruta Hasta";
			// 
			// comboBoxRUTH
			// 
			this.comboBoxRUTH.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.comboBoxRUTH.Location = new System.Drawing.Point(65, 24);
			this.comboBoxRUTH.Name = "comboBoxRUTH";
			this.comboBoxRUTH.Size = new System.Drawing.Size(170, 20);
			this.comboBoxRUTH.TabIndex = 2;
			// 
			// labelFECD
			// 
			this.labelFECD.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.labelFECD.Location = new System.Drawing.Point(3, 49);
			this.labelFECD.Name = "labelFECD";
			this.labelFECD.Size = new System.Drawing.Size(62, 12);
			this.labelFECD.Text = "Fecha Desde";
			// 
			// dateTimePickerD
			// 
			this.dateTimePickerD.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dateTimePickerD.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerD.Location = new System.Drawing.Point(65, 46);
			this.dateTimePickerD.Name = "dateTimePickerD";
			this.dateTimePickerD.Size = new System.Drawing.Size(100, 20);
			this.dateTimePickerD.TabIndex = 3;
			// 
			// labelFECH
			// 
			this.labelFECH.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			this.labelFECH.Location = new System.Drawing.Point(3, 71);
			this.labelFECH.Name = "labelFECH";
			this.labelFECH.Size = new System.Drawing.Size(62, 12);
			this.labelFECH.Text = "Fecha Hasta";
			// 
			// dateTimePickerH
			// 
			this.dateTimePickerH.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dateTimePickerH.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerH.Location = new System.Drawing.Point(65, 68);
			this.dateTimePickerH.Name = "dateTimePickerH";
			this.dateTimePickerH.Size = new System.Drawing.Size(100, 20);
			this.dateTimePickerH.TabIndex = 4;
			// 
			// labelTOT
			// 
			this.labelTOT.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
			this.labelTOT.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.labelTOT.Location = new System.Drawing.Point(190, 71);
			this.labelTOT.Name = "labelTOT";
			this.labelTOT.Size = new System.Drawing.Size(45, 12);
			this.labelTOT.Text = "0";
			this.labelTOT.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// listViewRUT
			// 
			this.listViewRUT.Columns.Add(this.columnHeader1);
			this.listViewRUT.Columns.Add(this.columnHeader2);
			this.listViewRUT.Columns.Add(this.columnHeader3);
			this.listViewRUT.Columns.Add(this.columnHeader4);
			this.listViewRUT.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewRUT.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listViewRUT.FullRowSelect = true;
			this.listViewRUT.Location = new System.Drawing.Point(0, 94);
			this.listViewRUT.Name = "listViewRUT";
			this.listViewRUT.Size = new System.Drawing.Size(240, 174);
			this.listViewRUT.TabIndex = 5;
			this.listViewRUT.View = System.Windows.Forms.View.Details;
			this.listViewRUT.SelectedIndexChanged += new System.EventHandler(this.listViewRUT_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Ruta";
			this.columnHeader1.Width = 40;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Nombre";
			this.columnHeader2.Width = 120;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Ped.";
			this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader3.Width = 35;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Pend.";
			this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader4.Width = 40;
			// 
			// FSalRUT
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Firebrick;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.listViewRUT);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolBarMNU);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FSalRUT";
			this.Text = "Rutas";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FSalRUT_Closing);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
