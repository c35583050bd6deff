using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Stockman;
using Stockman.Datos;

namespace Stockman
{
	/// <summary>
	/// Descripción breve de FMain.
	/// </summary>
	public partial class FMain : System.Windows.Forms.Form
	{
		#region CTE
		private const int btnEXI = 0;
		private const int btnCNX = 1;
		private const int BarTOT = 15000;
		#endregion	
		#region DEC
		private System.Windows.Forms.ToolBar toolBarMNU;
		private System.Windows.Forms.ImageList imageListMNU;
		private System.Windows.Forms.ToolBarButton toolBarButtonEXI;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxEMP;
		private System.Windows.Forms.ToolBarButton toolBarButtonCNX;
		private System.Windows.Forms.PictureBox pictureBoxENT;
		private System.Windows.Forms.PictureBox pictureBoxSAL;
		private System.Windows.Forms.PictureBox pictureBoxCFG;
		private System.Windows.Forms.PictureBox pictureBoxCHK;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelCNX;
		private System.Windows.Forms.Label labelVER;
		private System.Windows.Forms.PictureBox pictureBoxART;
		private System.Windows.Forms.ProgressBar progressBarTB;
		private System.Windows.Forms.DateTimePicker dateTimePickerSYS;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.PictureBox pictureBoxUBI;
		private System.Windows.Forms.PictureBox pictureBoxETI;
		private System.Windows.Forms.PictureBox pictureBoxCAR;
		private System.Windows.Forms.PictureBox pictureBoxSTK;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBoxPAL;
		public System.Windows.Forms.ComboBox comboBoxIMP;
		private System.Windows.Forms.ComboBox comboBoxUSU;
		#endregion		
		private Global csGLO;
		
		public Datos.DelegateArrayList ComboBoxEMPLoad;
		public Datos.DelegateArrayList ComboBoxIMPLoad;
		public Datos.DelegateArrayList ComboBoxPALLoad;
		public Datos.DelegateArrayList ComboBoxUSULoad;
		public Datos.DelegateButton ButtonConectado;
		public Datos.DelegateProgressBar ProgressBarValue;
		
		#region Designer
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if( components != null )
					components.Dispose();
			base.Dispose( disposing );
		}
		
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMain));
            this.toolBarMNU = new System.Windows.Forms.ToolBar();
            this.toolBarButtonEXI = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonCNX = new System.Windows.Forms.ToolBarButton();
            this.imageListMNU = new System.Windows.Forms.ImageList();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelVER = new System.Windows.Forms.Label();
            this.progressBarTB = new System.Windows.Forms.ProgressBar();
            this.pictureBoxART = new System.Windows.Forms.PictureBox();
            this.comboBoxEMP = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxENT = new System.Windows.Forms.PictureBox();
            this.pictureBoxSAL = new System.Windows.Forms.PictureBox();
            this.pictureBoxCFG = new System.Windows.Forms.PictureBox();
            this.pictureBoxCHK = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelCNX = new System.Windows.Forms.Label();
            this.dateTimePickerSYS = new System.Windows.Forms.DateTimePicker();
            this.comboBoxIMP = new System.Windows.Forms.ComboBox();
            this.comboBoxUSU = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBoxUBI = new System.Windows.Forms.PictureBox();
            this.pictureBoxETI = new System.Windows.Forms.PictureBox();
            this.pictureBoxCAR = new System.Windows.Forms.PictureBox();
            this.pictureBoxSTK = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxPAL = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBarMNU
            // 
            this.toolBarMNU.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonEXI,
            this.toolBarButtonCNX});
            this.toolBarMNU.ImageList = this.imageListMNU;
            this.toolBarMNU.Name = "toolBarMNU";
            this.toolBarMNU.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMNU_ButtonClick);
            // 
            // toolBarButtonEXI
            // 
            this.toolBarButtonEXI.ImageIndex = 0;
            // 
            // toolBarButtonCNX
            // 
            this.toolBarButtonCNX.ImageIndex = 1;
            // 
            // imageListMNU
            // 
            this.imageListMNU.ImageSize = new System.Drawing.Size(20, 20);
            this.imageListMNU.Images.Clear();
            this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Aquamarine;
            this.panel1.Controls.Add(this.labelVER);
            this.panel1.Controls.Add(this.progressBarTB);
            this.panel1.Controls.Add(this.pictureBoxART);
            this.panel1.Controls.Add(this.comboBoxEMP);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 58);
            // 
            // labelVER
            // 
            this.labelVER.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelVER.Location = new System.Drawing.Point(203, 42);
            this.labelVER.Name = "labelVER";
            this.labelVER.Size = new System.Drawing.Size(29, 14);
            this.labelVER.Text = "0000";
            // 
            // progressBarTB
            // 
            this.progressBarTB.Location = new System.Drawing.Point(4, 42);
            this.progressBarTB.Maximum = 1000;
            this.progressBarTB.Name = "progressBarTB";
            this.progressBarTB.Size = new System.Drawing.Size(195, 10);
            // 
            // pictureBoxART
            // 
            this.pictureBoxART.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxART.Image")));
            this.pictureBoxART.Location = new System.Drawing.Point(205, 19);
            this.pictureBoxART.Name = "pictureBoxART";
            this.pictureBoxART.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxART.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxART.Click += new System.EventHandler(this.pictureBoxART_Click);
            // 
            // comboBoxEMP
            // 
            this.comboBoxEMP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboBoxEMP.Location = new System.Drawing.Point(4, 19);
            this.comboBoxEMP.Name = "comboBoxEMP";
            this.comboBoxEMP.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEMP.TabIndex = 1;
            this.comboBoxEMP.TextChanged += new System.EventHandler(this.comboBoxEMP_TextChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(132, 14);
            this.label1.Text = "Selección de Empresa";
            // 
            // pictureBoxENT
            // 
            this.pictureBoxENT.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxENT.Image")));
            this.pictureBoxENT.Location = new System.Drawing.Point(1, 58);
            this.pictureBoxENT.Name = "pictureBoxENT";
            this.pictureBoxENT.Size = new System.Drawing.Size(120, 25);
            this.pictureBoxENT.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxENT.Click += new System.EventHandler(this.pictureBoxENT_Click);
            // 
            // pictureBoxSAL
            // 
            this.pictureBoxSAL.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSAL.Image")));
            this.pictureBoxSAL.Location = new System.Drawing.Point(1, 81);
            this.pictureBoxSAL.Name = "pictureBoxSAL";
            this.pictureBoxSAL.Size = new System.Drawing.Size(120, 25);
            this.pictureBoxSAL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxSAL.Click += new System.EventHandler(this.pictureBoxSAL_Click);
            // 
            // pictureBoxCFG
            // 
            this.pictureBoxCFG.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCFG.Image")));
            this.pictureBoxCFG.Location = new System.Drawing.Point(120, 81);
            this.pictureBoxCFG.Name = "pictureBoxCFG";
            this.pictureBoxCFG.Size = new System.Drawing.Size(120, 25);
            this.pictureBoxCFG.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxCFG.Click += new System.EventHandler(this.pictureBoxCFG_Click);
            // 
            // pictureBoxCHK
            // 
            this.pictureBoxCHK.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCHK.Image")));
            this.pictureBoxCHK.Location = new System.Drawing.Point(120, 58);
            this.pictureBoxCHK.Name = "pictureBoxCHK";
            this.pictureBoxCHK.Size = new System.Drawing.Size(120, 25);
            this.pictureBoxCHK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxCHK.Click += new System.EventHandler(this.pictureBoxCHK_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Aquamarine;
            this.panel2.Controls.Add(this.labelCNX);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 246);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 22);
            // 
            // labelCNX
            // 
            this.labelCNX.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelCNX.ForeColor = System.Drawing.Color.Red;
            this.labelCNX.Location = new System.Drawing.Point(3, 2);
            this.labelCNX.Name = "labelCNX";
            this.labelCNX.Size = new System.Drawing.Size(234, 19);
            this.labelCNX.Text = "Desconectado";
            // 
            // dateTimePickerSYS
            // 
            this.dateTimePickerSYS.CustomFormat = "dd/MM/aaaa";
            this.dateTimePickerSYS.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.dateTimePickerSYS.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerSYS.Location = new System.Drawing.Point(125, 221);
            this.dateTimePickerSYS.Name = "dateTimePickerSYS";
            this.dateTimePickerSYS.Size = new System.Drawing.Size(112, 20);
            this.dateTimePickerSYS.TabIndex = 12;
            this.dateTimePickerSYS.ValueChanged += new System.EventHandler(this.dateTimePickerSYS_ValueChanged);
            // 
            // comboBoxIMP
            // 
            this.comboBoxIMP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboBoxIMP.Location = new System.Drawing.Point(125, 177);
            this.comboBoxIMP.Name = "comboBoxIMP";
            this.comboBoxIMP.Size = new System.Drawing.Size(112, 20);
            this.comboBoxIMP.TabIndex = 25;
            this.comboBoxIMP.TextChanged += new System.EventHandler(this.comboBoxIMP_TextChanged);
            // 
            // comboBoxUSU
            // 
            this.comboBoxUSU.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboBoxUSU.Location = new System.Drawing.Point(125, 155);
            this.comboBoxUSU.Name = "comboBoxUSU";
            this.comboBoxUSU.Size = new System.Drawing.Size(112, 20);
            this.comboBoxUSU.TabIndex = 38;
            this.comboBoxUSU.TextChanged += new System.EventHandler(this.comboBoxUSU_TextChanged);
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(5, 156);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "Usuario";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(4, 178);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(115, 20);
            this.label3.Text = "Impresora Ticket";
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(4, 223);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 20);
            this.label4.Text = "Fecha Trabajo";
            // 
            // pictureBoxUBI
            // 
            this.pictureBoxUBI.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxUBI.Image")));
            this.pictureBoxUBI.Location = new System.Drawing.Point(120, 104);
            this.pictureBoxUBI.Name = "pictureBoxUBI";
            this.pictureBoxUBI.Size = new System.Drawing.Size(120, 25);
            this.pictureBoxUBI.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxUBI.Click += new System.EventHandler(this.pictureBoxUBI_Click);
            // 
            // pictureBoxETI
            // 
            this.pictureBoxETI.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxETI.Image")));
            this.pictureBoxETI.Location = new System.Drawing.Point(120, 128);
            this.pictureBoxETI.Name = "pictureBoxETI";
            this.pictureBoxETI.Size = new System.Drawing.Size(120, 25);
            this.pictureBoxETI.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxETI.Click += new System.EventHandler(this.pictureBoxETI_Click);
            // 
            // pictureBoxCAR
            // 
            this.pictureBoxCAR.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCAR.Image")));
            this.pictureBoxCAR.Location = new System.Drawing.Point(1, 105);
            this.pictureBoxCAR.Name = "pictureBoxCAR";
            this.pictureBoxCAR.Size = new System.Drawing.Size(120, 25);
            this.pictureBoxCAR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxCAR.Click += new System.EventHandler(this.pictureBoxCAR_Click);
            // 
            // pictureBoxSTK
            // 
            this.pictureBoxSTK.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSTK.Image")));
            this.pictureBoxSTK.Location = new System.Drawing.Point(1, 128);
            this.pictureBoxSTK.Name = "pictureBoxSTK";
            this.pictureBoxSTK.Size = new System.Drawing.Size(120, 25);
            this.pictureBoxSTK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxSTK.Click += new System.EventHandler(this.pictureBoxSTK_Click);
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(4, 201);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(115, 20);
            this.label5.Text = "Impresora Palet";
            // 
            // comboBoxPAL
            // 
            this.comboBoxPAL.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboBoxPAL.Location = new System.Drawing.Point(125, 199);
            this.comboBoxPAL.Name = "comboBoxPAL";
            this.comboBoxPAL.Size = new System.Drawing.Size(112, 20);
            this.comboBoxPAL.TabIndex = 48;
            this.comboBoxPAL.TextChanged += new System.EventHandler(this.comboBoxPAL_TextChanged);
            // 
            // FMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.DarkSlateGray;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.comboBoxPAL);
            this.Controls.Add(this.pictureBoxSTK);
            this.Controls.Add(this.pictureBoxETI);
            this.Controls.Add(this.pictureBoxCAR);
            this.Controls.Add(this.pictureBoxUBI);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxUSU);
            this.Controls.Add(this.comboBoxIMP);
            this.Controls.Add(this.dateTimePickerSYS);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pictureBoxCHK);
            this.Controls.Add(this.pictureBoxCFG);
            this.Controls.Add(this.pictureBoxSAL);
            this.Controls.Add(this.pictureBoxENT);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolBarMNU);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FMain";
            this.Text = "StockMAN";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FMain_Closing);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
