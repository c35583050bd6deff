/*
 * A form that sends a driver's label print request. Inicio copies the date and fills the section,
 * driver and mailbox combos from Global, and it enables OK only while the socket client is
 * connected. Choosing a driver fills the from/to order range from that driver's counters. OK
 * checks the fields, disables itself and calls csGLO.IN_IMPREP. The outcome comes back through the
 * EnvioUnix delegate to Envio_Unix, which re-enables OK and, on success, saves the sent "to" order
 * as the driver's last printed one. Closing only hides the form, so the same instance is reused.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Stockman.Datos;
using Stockman.Tablas;

namespace Stockman
{
	/// <summary>
	/// Summary description for FEtiIMP.
	/// </summary>
	public class FEtiIMP : System.Windows.Forms.Form
	{
        private System.Windows.Forms.ImageList imageListMNU;
        private System.Windows.Forms.ToolBar toolBarMNU;
        private System.Windows.Forms.ToolBarButton toolBarButtonEXI;
        /// <summary>
        /// Toolbar positions, matched against Buttons.IndexOf in toolBarMNU_ButtonClick. They
        /// follow the order in which InitializeComponent adds the buttons.
        /// </summary>
        private const int btnEXI = 0;
        public System.Windows.Forms.ToolBarButton toolBarButtonOKI;
        private const int btnOKI = 1;
        private System.Windows.Forms.Panel panelINF;
        private System.Windows.Forms.Label labelINF;
        private System.Windows.Forms.Label label1;
        private Global csGLO;
        private System.Windows.Forms.TabControl tabControlETI;
        private System.Windows.Forms.TabPage tabPageREP;
        private System.Windows.Forms.Panel panelREP;
        private System.Windows.Forms.Label labelBUZ;
        public System.Windows.Forms.ComboBox comboBoxBUZ;
        private System.Windows.Forms.Label labelSEC;
        public System.Windows.Forms.ComboBox comboBoxSEC;
        private System.Windows.Forms.TextBox textBoxHAS;
        private System.Windows.Forms.Label labelHAS;
        private System.Windows.Forms.TextBox textBoxDES;
        private System.Windows.Forms.Label labelDES;
        private System.Windows.Forms.DateTimePicker dateTimePickerFEC;
        private System.Windows.Forms.Label labelFEC;
        private System.Windows.Forms.ComboBox comboBoxREP;
        private System.Windows.Forms.Label labelREP;
        /// <summary>
        /// Values compared with tabControlETI.SelectedIndex when OK is pressed.
        /// </summary>
        private const int REPARTO = 0;
        private const int UBICACION = 1;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Read by Envio_Unix for the success message.
        /// </summary>
        public string sBuzon = "";
        // The driver and the "to" order of the send that is pending.
        private TRepartidor tREPENV = null;
        private int iHASENV = 0;

        /// <summary>
        /// Bound to Envio_Unix in the constructor. The code that finishes the send invokes it with
        /// the result.
        /// </summary>
        public Stockman.Datos.DelegateUnix EnvioUnix;

        public FEtiIMP(Global csGLO)
        {
            this.csGLO = csGLO;
            InitializeComponent();
            // On wider screens the designer's 20x20 images are replaced by the same two resources
            // at 40x40. Clearing the list first keeps indexes 0 and 1 matched to the EXI and OKI
            // buttons.
            if (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width > Global.SCRW)
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FEtiIMP));
                imageListMNU.ImageSize = new System.Drawing.Size(40, 40);
                imageListMNU.Images.Clear();
                imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
                imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            }
            EnvioUnix = new Stockman.Datos.DelegateUnix(Envio_Unix);

        }

        public void Inicio()
        {
            // OK starts disabled; only a connection enables it.
            toolBarButtonOKI.Enabled = false;
            if (csGLO.SckCLI.Conectado)
                toolBarButtonOKI.Enabled = csGLO.SckCLI.Conectado;

            dateTimePickerFEC.Value  = csGLO.FrmSPED.dateTimePickerSER.Value ;
            // Items are rebuilt only when the count differs from the list, so repeated Inicio
            // calls keep the existing entries.
            if (comboBoxSEC.Items.Count != csGLO.tbSEC.LstSEC.Count)
                {
                comboBoxSEC.Items.Clear();
                foreach (TSECCION x in csGLO.tbSEC.LstSEC)
                    {
                    // Entries read "code-description". Split('-')[0] later takes the code back,
                    // e.g. "05-Frutas" gives "05".
                    comboBoxSEC.Items.Add(x.sSECCOD +"-"+x.sSECDES );
                    }
                }
            if (csGLO.tbSEC.tSEC.sSECCOD.Length > 0)
                comboBoxSEC.Text = csGLO.tbSEC.tSEC.sSECCOD+"-"+csGLO.tbSEC.tSEC.sSECDES ;
            else
                if (comboBoxSEC.Items.Count > 0 ) comboBoxSEC.SelectedIndex = 0 ;

            if (comboBoxREP.Items.Count != csGLO.csREP.LstREP.Count)
            {
                comboBoxREP.Items.Clear();
                foreach (TRepartidor x in csGLO.csREP.LstREP)
                {
                    comboBoxREP.Items.Add(x.sREPCOD + "-" + x.sREPNOM);
                }
            }
            // Setting Text to a listed item, or SelectedIndex, raises SelectedIndexChanged when
            // the selection changes. That runs comboBoxREP_TextChanged and refills the from/to
            // orders.
            if (csGLO.csREP.tREP.sREPCOD.Length > 0)
                comboBoxREP.Text = csGLO.csREP.tREP.sREPCOD + "-" + csGLO.csREP.tREP.sREPNOM ;
            else
                if (comboBoxREP.Items.Count > 0) comboBoxREP.SelectedIndex = 0;

            if (comboBoxBUZ.Items.Count != csGLO.LstBUZ.Count)
                {
                comboBoxBUZ.Items.Clear();
                foreach (string  s in csGLO.LstBUZ)
                    {
                    comboBoxBUZ.Items.Add(s);
                    }
                // The default mailbox comes from the main form's printer combo, and only when the
                // list is rebuilt.
                comboBoxBUZ.Text  = csGLO.FrmMAI.comboBoxIMP.Text  ;
                }

        }

        private void Envio_Unix(bool bOK)
        {
            // OK is re-enabled on failure too, so the user can send again.
            toolBarButtonOKI.Enabled = true ;
            if (bOK)
            {
                // The driver and "to" order are the ones sent, whatever the form shows now.
                tREPENV.iULTIMP = iHASENV;
                labelINF.Text = "Etiquetas Enviadas al Buzon: " + sBuzon;
            }
        }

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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FEtiIMP));
            this.imageListMNU = new System.Windows.Forms.ImageList();
            this.toolBarMNU = new System.Windows.Forms.ToolBar();
            this.toolBarButtonEXI = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonOKI = new System.Windows.Forms.ToolBarButton();
            this.panelINF = new System.Windows.Forms.Panel();
            this.labelINF = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControlETI = new System.Windows.Forms.TabControl();
            this.tabPageREP = new System.Windows.Forms.TabPage();
            this.panelREP = new System.Windows.Forms.Panel();
            this.labelBUZ = new System.Windows.Forms.Label();
            this.comboBoxBUZ = new System.Windows.Forms.ComboBox();
            this.labelSEC = new System.Windows.Forms.Label();
            this.comboBoxSEC = new System.Windows.Forms.ComboBox();
            this.textBoxHAS = new System.Windows.Forms.TextBox();
            this.labelHAS = new System.Windows.Forms.Label();
            this.textBoxDES = new System.Windows.Forms.TextBox();
            this.labelDES = new System.Windows.Forms.Label();
            this.dateTimePickerFEC = new System.Windows.Forms.DateTimePicker();
            this.labelFEC = new System.Windows.Forms.Label();
            this.comboBoxREP = new System.Windows.Forms.ComboBox();
            this.labelREP = new System.Windows.Forms.Label();
            this.panelINF.SuspendLayout();
            this.tabControlETI.SuspendLayout();
            this.tabPageREP.SuspendLayout();
            this.panelREP.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListMNU
            // 
            this.imageListMNU.ImageSize = new System.Drawing.Size(20, 20);
            this.imageListMNU.Images.Clear();
            this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            // 
            // toolBarMNU
            // 
            this.toolBarMNU.Buttons.Add(this.toolBarButtonEXI);
            this.toolBarMNU.Buttons.Add(this.toolBarButtonOKI);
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
            // panelINF
            // 
            this.panelINF.BackColor = System.Drawing.Color.LightGreen;
            this.panelINF.Controls.Add(this.labelINF);
            this.panelINF.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelINF.Location = new System.Drawing.Point(0, 234);
            this.panelINF.Name = "panelINF";
            this.panelINF.Size = new System.Drawing.Size(240, 34);
            // 
            // labelINF
            // 
            this.labelINF.BackColor = System.Drawing.Color.LightGreen;
            this.labelINF.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelINF.Location = new System.Drawing.Point(2, 3);
            this.labelINF.Name = "labelINF";
            this.labelINF.Size = new System.Drawing.Size(224, 30);
            this.labelINF.Text = "INF";
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 18);
            this.label1.Text = "Impresion del Pedido Servido";
            // 
            // tabControlETI
            // 
            this.tabControlETI.Controls.Add(this.tabPageREP);
            this.tabControlETI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlETI.Location = new System.Drawing.Point(0, 18);
            this.tabControlETI.Name = "tabControlETI";
            this.tabControlETI.SelectedIndex = 0;
            this.tabControlETI.Size = new System.Drawing.Size(240, 230);
            this.tabControlETI.TabIndex = 7;
            // 
            // tabPageREP
            // 
            this.tabPageREP.Controls.Add(this.panelREP);
            this.tabPageREP.Location = new System.Drawing.Point(0, 0);
            this.tabPageREP.Name = "tabPageREP";
            this.tabPageREP.Size = new System.Drawing.Size(240, 207);
            this.tabPageREP.Text = "Reparto";
            // 
            // panelREP
            // 
            this.panelREP.BackColor = System.Drawing.Color.PeachPuff;
            this.panelREP.Controls.Add(this.labelBUZ);
            this.panelREP.Controls.Add(this.comboBoxBUZ);
            this.panelREP.Controls.Add(this.labelSEC);
            this.panelREP.Controls.Add(this.comboBoxSEC);
            this.panelREP.Controls.Add(this.textBoxHAS);
            this.panelREP.Controls.Add(this.labelHAS);
            this.panelREP.Controls.Add(this.textBoxDES);
            this.panelREP.Controls.Add(this.labelDES);
            this.panelREP.Controls.Add(this.dateTimePickerFEC);
            this.panelREP.Controls.Add(this.labelFEC);
            this.panelREP.Controls.Add(this.comboBoxREP);
            this.panelREP.Controls.Add(this.labelREP);
            this.panelREP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelREP.Location = new System.Drawing.Point(0, 0);
            this.panelREP.Name = "panelREP";
            this.panelREP.Size = new System.Drawing.Size(240, 207);
            // 
            // labelBUZ
            // 
            this.labelBUZ.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelBUZ.Location = new System.Drawing.Point(5, 165);
            this.labelBUZ.Name = "labelBUZ";
            this.labelBUZ.Size = new System.Drawing.Size(74, 20);
            this.labelBUZ.Text = "Buzon";
            // 
            // comboBoxBUZ
            // 
            this.comboBoxBUZ.Location = new System.Drawing.Point(85, 162);
            this.comboBoxBUZ.Name = "comboBoxBUZ";
            this.comboBoxBUZ.Size = new System.Drawing.Size(140, 22);
            this.comboBoxBUZ.TabIndex = 17;
            // 
            // labelSEC
            // 
            this.labelSEC.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelSEC.Location = new System.Drawing.Point(5, 136);
            this.labelSEC.Name = "labelSEC";
            this.labelSEC.Size = new System.Drawing.Size(74, 20);
            this.labelSEC.Text = "Seccion";
            // 
            // comboBoxSEC
            // 
            this.comboBoxSEC.Location = new System.Drawing.Point(85, 133);
            this.comboBoxSEC.Name = "comboBoxSEC";
            this.comboBoxSEC.Size = new System.Drawing.Size(140, 22);
            this.comboBoxSEC.TabIndex = 13;
            // 
            // textBoxHAS
            // 
            this.textBoxHAS.Location = new System.Drawing.Point(85, 104);
            this.textBoxHAS.Name = "textBoxHAS";
            this.textBoxHAS.Size = new System.Drawing.Size(60, 21);
            this.textBoxHAS.TabIndex = 11;
            this.textBoxHAS.Text = "999";
            // 
            // labelHAS
            // 
            this.labelHAS.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelHAS.Location = new System.Drawing.Point(5, 107);
            this.labelHAS.Name = "labelHAS";
            this.labelHAS.Size = new System.Drawing.Size(74, 20);
            this.labelHAS.Text = "Orden Hasta";
            // 
            // textBoxDES
            // 
            this.textBoxDES.Location = new System.Drawing.Point(85, 75);
            this.textBoxDES.Name = "textBoxDES";
            this.textBoxDES.Size = new System.Drawing.Size(60, 21);
            this.textBoxDES.TabIndex = 9;
            this.textBoxDES.Text = "000";
            // 
            // labelDES
            // 
            this.labelDES.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelDES.Location = new System.Drawing.Point(5, 78);
            this.labelDES.Name = "labelDES";
            this.labelDES.Size = new System.Drawing.Size(74, 20);
            this.labelDES.Text = "Orden Desde";
            // 
            // dateTimePickerFEC
            // 
            this.dateTimePickerFEC.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerFEC.Location = new System.Drawing.Point(85, 45);
            this.dateTimePickerFEC.Name = "dateTimePickerFEC";
            this.dateTimePickerFEC.Size = new System.Drawing.Size(140, 22);
            this.dateTimePickerFEC.TabIndex = 6;
            // 
            // labelFEC
            // 
            this.labelFEC.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelFEC.Location = new System.Drawing.Point(5, 49);
            this.labelFEC.Name = "labelFEC";
            this.labelFEC.Size = new System.Drawing.Size(74, 20);
            this.labelFEC.Text = "Fecha";
            // 
            // comboBoxREP
            // 
            this.comboBoxREP.Location = new System.Drawing.Point(85, 15);
            this.comboBoxREP.Name = "comboBoxREP";
            this.comboBoxREP.Size = new System.Drawing.Size(140, 22);
            this.comboBoxREP.TabIndex = 3;
            this.comboBoxREP.SelectedIndexChanged += new System.EventHandler(this.comboBoxREP_TextChanged);
            // 
            // labelREP
            // 
            this.labelREP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelREP.Location = new System.Drawing.Point(5, 18);
            this.labelREP.Name = "labelREP";
            this.labelREP.Size = new System.Drawing.Size(74, 20);
            this.labelREP.Text = "Repartidor";
            // 
            // FEtiIMP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.DarkRed;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.tabControlETI);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panelINF);
            this.Controls.Add(this.toolBarMNU);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FEtiIMP";
            this.Text = "Etiquetas";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FEtiIMP_Closing);
            this.panelINF.ResumeLayout(false);
            this.tabControlETI.ResumeLayout(false);
            this.tabPageREP.ResumeLayout(false);
            this.panelREP.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Dispatches on the clicked button's position, not on the button object.
        /// </summary>
        private void toolBarMNU_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            switch (toolBarMNU.Buttons.IndexOf(e.Button))
            {
                case btnEXI:
                    Close();
                    break;
                case btnOKI:
                    switch (tabControlETI.SelectedIndex)
                    {
                        case REPARTO:
                            // All five fields must be non-empty before anything is parsed.
                            if (comboBoxREP.Text.Length == 0 || textBoxDES.Text.Length == 0 || textBoxHAS.Text.Length == 0  || comboBoxSEC.Text .Length ==0 || comboBoxBUZ.Text.Length == 0)
                                MessageBox.Show("Debe Rellenar Todos los Campos");
                            else
                            {
                                bool bOKI = true;
                                try
                                {
                                    // The "from" value is parsed only to check that it is numeric;
                                    // its text is what gets sent. The "to" number is kept for
                                    // Envio_Unix, e.g. "010" stores 10.
                                    int.Parse (textBoxDES.Text);
                                    iHASENV = int.Parse(textBoxHAS.Text);
                                }
                                catch
                                {
                                    bOKI = false;
                                    MessageBox.Show("Desde/Hasta deben ser Numeros");
                                }
                                if (bOKI)
                                {
                                    // OK stays disabled until Envio_Unix reports back, so a second
                                    // send cannot start while one is pending.
                                    toolBarButtonOKI.Enabled = false;
                                    // Holds a reference to the current driver object, so
                                    // Envio_Unix updates that object even if the combo changes
                                    // meanwhile.
                                    tREPENV = csGLO.csREP.tREP;
                                    // Sends the driver code before '-', the date as yyyyMMdd
                                    // digits, the from/to texts as typed, the section code before
                                    // '-' and the full mailbox text.
                                    csGLO.IN_IMPREP(comboBoxREP.Text.Split('-')[0], dateTimePickerFEC.Value.ToString("yyyyMMdd"),textBoxDES.Text , textBoxHAS.Text , comboBoxSEC.Text.Split('-')[0], comboBoxBUZ.Text );
                                }
                            }
                            break;
                        case UBICACION:
                            break;
                    }
                    break;
            }
        }

        private void FEtiIMP_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling the close and hiding the form keeps its controls alive for the next
            // Inicio call.
            e.Cancel = true;
            this.Hide();
        }

        private void comboBoxREP_TextChanged(object sender, System.EventArgs e)
        {
            // Runs on SelectedIndexChanged. Selected is given the driver code, and tREP is then
            // read as the chosen driver.
            csGLO.csREP.Selected(comboBoxREP.Text.Split('-')[0]);
            // "From" is the last printed order plus one, e.g. iULTIMP 41 gives 42, formatted by
            // IntToStr with width 3.
            textBoxDES.Text = csGLO.csFOR.IntToStr(csGLO.csREP.tREP.iULTIMP+1 , 3);
            // When the driver's last order is zero, "to" falls back to "999", the same as the
            // designer default.
            if (csGLO.csREP.tREP.iULTORD == 0)
                textBoxHAS.Text = "999";
            else
                textBoxHAS.Text = csGLO.csFOR.IntToStr(csGLO.csREP.tREP.iULTORD, 3);
            
        }

    }
}
