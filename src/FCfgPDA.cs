/*
 * A settings form that edits the string fields of csGLO.csCFG: Inicio copies those fields into the
 * text boxes, check box and label combos, and the OK toolbar button copies them back and calls
 * Save. The Closing handler cancels every close and only hides the form, so one instance is
 * reused. Inicio should therefore run before each showing, or the controls keep whatever was last
 * typed. The server connection panel starts hidden and is toggled by the small picture.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Stockman
{
    public class FCfgPDA : System.Windows.Forms.Form
    {
        /// <summary>
        /// These are button indices. They must match the order the buttons are added to toolBarMNU
        /// (EXI first, then OKI), because the click handler switches on IndexOf.
        /// </summary>
        const int btnEXI = 0, btnOKI = 1;
        /// <summary>
        /// Shared global object. Its csCFG is both the source of the displayed values and the
        /// target of the saved ones.
        /// </summary>
        private Global csGLO;
        private System.Windows.Forms.ImageList imageListMNU;
        private System.Windows.Forms.ToolBar toolBarMNU;
        private System.Windows.Forms.ToolBarButton toolBarButtonEXI;
        private System.Windows.Forms.ToolBarButton toolBarButtonOKI;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox textBoxEJE;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxEAN;
        private System.Windows.Forms.PictureBox pictureBoxSER;
        private System.Windows.Forms.ComboBox comboBoxREP;
        private System.Windows.Forms.TextBox textBoxDIF;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxASO;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panelSER;
        private System.Windows.Forms.TextBox textBoxTAR;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxPOR;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxIPE;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox comboBoxPAL;
        private System.Windows.Forms.CheckBox checkBoxARTMAX;
        private System.ComponentModel.IContainer components = null;

        public FCfgPDA(Global csGLO)
        {
            this.csGLO = csGLO;
            InitializeComponent();

            // On screens wider than Global.SCRW, the icons are rebuilt at 40x40 and the picture at
            // 32x32, instead of the designer's 20x20 and 16x16. The images are re-added in the
            // same order, so image indices 0 and 1 still match the buttons.
            if (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width > Global.SCRW)
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Stockman.FCfgPDA));
                imageListMNU.ImageSize = new System.Drawing.Size(40, 40);
                imageListMNU.Images.Clear();
                imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
                imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
                pictureBoxSER.Size = new System.Drawing.Size(32, 32);
            }
        }
        public void Inicio()
        {
            panelSER.Visible = false;

            textBoxIPE.Text = csGLO.csCFG.sSERIPE;
            textBoxPOR.Text = csGLO.csCFG.sSERPOR;
            textBoxEJE.Text = csGLO.csCFG.sEJETRA;
            textBoxDIF.Text = csGLO.csCFG.sDIFDIA;
            textBoxTAR.Text = csGLO.csCFG.sSEGDIR;
            // The box is checked only when the stored string equals "True" exactly. Any other
            // value, including null, leaves it unchecked. The OK handler writes back "True" or
            // "False", so the value round-trips.
            checkBoxARTMAX.Checked = (csGLO.csCFG.sARTMAS == true.ToString() ? true : false);

            CargarEtiquetas();
        }
        public void CargarEtiquetas()
        {
            // All four combos are cleared first, so repeated calls do not duplicate entries. This
            // also drops the item the designer added.
            comboBoxREP.Items.Clear();
            comboBoxASO.Items.Clear();
            comboBoxEAN.Items.Clear();
            comboBoxPAL.Items.Clear();
            foreach (string sETI in csGLO.csCFG.vLstETI)
            {
                comboBoxREP.Items.Add(sETI);
                comboBoxASO.Items.Add(sETI);
                comboBoxEAN.Items.Add(sETI);
                comboBoxPAL.Items.Add(sETI);
            }
            // The stored names are assigned only after the lists are filled.
            comboBoxREP.Text = csGLO.csCFG.sETIREP;
            comboBoxASO.Text = csGLO.csCFG.sETIASO;
            comboBoxEAN.Text = csGLO.csCFG.sETIEAN;
            comboBoxPAL.Text = csGLO.csCFG.sETIPAL;
        }

        private void toolBarMNU_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            switch (toolBarMNU.Buttons.IndexOf(e.Button))
            {
                case btnEXI:
                    Close();
                    break;
                case btnOKI:
                    // Only these four fields are required. The backup path and the label combos
                    // may be saved empty, and no field's format is checked.
                    if ((textBoxIPE.Text == "") || (textBoxPOR.Text == "") || (textBoxEJE.Text == "") || (textBoxDIF.Text == ""))
                    {
                        MessageBox.Show("Rellene los Campos");
                    }
                    else
                    {
                        // csCFG is changed in memory before Save runs. If Save returns false, the
                        // new values stay in csCFG and the form stays open with the edits.
                        csGLO.csCFG.sSERIPE = textBoxIPE.Text;
                        csGLO.csCFG.sSERPOR = textBoxPOR.Text;
                        csGLO.csCFG.sEJETRA = textBoxEJE.Text;
                        csGLO.csCFG.sDIFDIA = textBoxDIF.Text;
                        csGLO.csCFG.sSEGDIR = textBoxTAR.Text;
                        csGLO.csCFG.sETIREP = comboBoxREP.Text;
                        csGLO.csCFG.sETIASO = comboBoxASO.Text;
                        csGLO.csCFG.sETIEAN = comboBoxEAN.Text;
                        csGLO.csCFG.sETIPAL = comboBoxPAL.Text;
                        csGLO.csCFG.sARTMAS = (checkBoxARTMAX.Checked ? true.ToString() : false.ToString()) ;

                        if (csGLO.csCFG.Save())
                        {
                            MessageBox.Show("Parametros Guardados");
                            panelSER.Visible = false;
                            // Close triggers FCfgPDA_Closing, which hides the form instead of
                            // disposing it.
                            Close();
                        }
                        else
                        {
                            MessageBox.Show("ERROR al Guardar los Parmetros");
                        }
                    }
                    break;
            }
        }

        private void pictureBoxSER_Click(object sender, System.EventArgs e)
        {
            // Inicio and the Closing handler both reset this to hidden.
            panelSER.Visible = !panelSER.Visible;
        }
        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms
        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Stockman.FCfgPDA));
           
            this.imageListMNU = new System.Windows.Forms.ImageList();
            this.toolBarMNU = new System.Windows.Forms.ToolBar();
            this.toolBarButtonEXI = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonOKI = new System.Windows.Forms.ToolBarButton();
            this.panel2 = new System.Windows.Forms.Panel();
            checkBoxARTMAX = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.comboBoxPAL = new System.Windows.Forms.ComboBox();
            this.comboBoxASO = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxDIF = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxREP = new System.Windows.Forms.ComboBox();
            this.pictureBoxSER = new System.Windows.Forms.PictureBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxEAN = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxEJE = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panelSER = new System.Windows.Forms.Panel();
            this.textBoxTAR = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxPOR = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxIPE = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panelSER.SuspendLayout();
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
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Wheat;
            this.panel2.Controls.Add(this.checkBoxARTMAX);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.comboBoxPAL);
            this.panel2.Controls.Add(this.comboBoxASO);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.textBoxDIF);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.comboBoxREP);
            this.panel2.Controls.Add(this.pictureBoxSER);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.comboBoxEAN);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.textBoxEJE);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 179);
            // 
            // checkBoxARTMAX
            // 
            checkBoxARTMAX.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            checkBoxARTMAX.Location = new System.Drawing.Point(3, 155);
            checkBoxARTMAX.Name = "checkBoxARTMAX";
            checkBoxARTMAX.Size = new System.Drawing.Size(163, 20);
            checkBoxARTMAX.TabIndex = 50;
            checkBoxARTMAX.Text = "Avisar Articulos Añadidos";
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label11.Location = new System.Drawing.Point(3, 113);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(59, 19);
            this.label11.Text = "Eti.Palet";
            // 
            // comboBoxPAL
            // 
            this.comboBoxPAL.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboBoxPAL.Items.Add("EAN128_103X71");
            this.comboBoxPAL.Location = new System.Drawing.Point(68, 112);
            this.comboBoxPAL.Name = "comboBoxPAL";
            this.comboBoxPAL.Size = new System.Drawing.Size(164, 20);
            this.comboBoxPAL.TabIndex = 42;
            // 
            // comboBoxASO
            // 
            this.comboBoxASO.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboBoxASO.Items.Add("EAN128_103X71");
            this.comboBoxASO.Location = new System.Drawing.Point(68, 66);
            this.comboBoxASO.Name = "comboBoxASO";
            this.comboBoxASO.Size = new System.Drawing.Size(164, 20);
            this.comboBoxASO.TabIndex = 33;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label10.Location = new System.Drawing.Point(3, 67);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(66, 13);
            this.label10.Text = "Eti.Asociada";
            // 
            // textBoxDIF
            // 
            this.textBoxDIF.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxDIF.Location = new System.Drawing.Point(173, 135);
            this.textBoxDIF.Name = "textBoxDIF";
            this.textBoxDIF.Size = new System.Drawing.Size(59, 19);
            this.textBoxDIF.TabIndex = 25;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(3, 136);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(164, 19);
            this.label4.Text = "Dias de Diferencia entre Fechas:";
            // 
            // comboBoxREP
            // 
            this.comboBoxREP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboBoxREP.Items.Add("EAN128_103X71");
            this.comboBoxREP.Location = new System.Drawing.Point(68, 43);
            this.comboBoxREP.Name = "comboBoxREP";
            this.comboBoxREP.Size = new System.Drawing.Size(164, 20);
            this.comboBoxREP.TabIndex = 17;
            // 
            // pictureBoxSER
            // 
            this.pictureBoxSER.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSER.Image")));
            this.pictureBoxSER.Location = new System.Drawing.Point(216, 5);
            this.pictureBoxSER.Name = "pictureBoxSER";
            this.pictureBoxSER.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxSER.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxSER.Click += new System.EventHandler(this.pictureBoxSER_Click);
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label8.Location = new System.Drawing.Point(3, 90);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 19);
            this.label8.Text = "Eti.EAN128";
            // 
            // comboBoxEAN
            // 
            this.comboBoxEAN.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboBoxEAN.Items.Add("EAN128_103X71");
            this.comboBoxEAN.Location = new System.Drawing.Point(68, 89);
            this.comboBoxEAN.Name = "comboBoxEAN";
            this.comboBoxEAN.Size = new System.Drawing.Size(164, 20);
            this.comboBoxEAN.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label7.Location = new System.Drawing.Point(3, 44);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(66, 13);
            this.label7.Text = "Eti.Reparto";
            // 
            // textBoxEJE
            // 
            this.textBoxEJE.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxEJE.Location = new System.Drawing.Point(69, 21);
            this.textBoxEJE.Name = "textBoxEJE";
            this.textBoxEJE.Size = new System.Drawing.Size(59, 19);
            this.textBoxEJE.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(3, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 13);
            this.label5.Text = "Ejercicio:";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(3, 1);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(166, 20);
            this.label6.Text = "Valores de Trabajo";
            // 
            // panelSER
            // 
            this.panelSER.BackColor = System.Drawing.Color.PaleTurquoise;
            this.panelSER.Controls.Add(this.textBoxTAR);
            this.panelSER.Controls.Add(this.label9);
            this.panelSER.Controls.Add(this.textBoxPOR);
            this.panelSER.Controls.Add(this.label3);
            this.panelSER.Controls.Add(this.textBoxIPE);
            this.panelSER.Controls.Add(this.label2);
            this.panelSER.Controls.Add(this.label1);
            this.panelSER.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSER.Location = new System.Drawing.Point(0, 179);
            this.panelSER.Name = "panelSER";
            this.panelSER.Size = new System.Drawing.Size(240, 89);
            // 
            // textBoxTAR
            // 
            this.textBoxTAR.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxTAR.Location = new System.Drawing.Point(69, 62);
            this.textBoxTAR.Name = "textBoxTAR";
            this.textBoxTAR.Size = new System.Drawing.Size(163, 19);
            this.textBoxTAR.TabIndex = 9;
            this.textBoxTAR.Text = "\\SD Card\\Seguridad\\";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label9.Location = new System.Drawing.Point(3, 63);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 13);
            this.label9.Text = "SD Card";
            // 
            // textBoxPOR
            // 
            this.textBoxPOR.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxPOR.Location = new System.Drawing.Point(69, 40);
            this.textBoxPOR.Name = "textBoxPOR";
            this.textBoxPOR.Size = new System.Drawing.Size(100, 19);
            this.textBoxPOR.TabIndex = 4;
            this.textBoxPOR.Text = "7600";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(3, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 13);
            this.label3.Text = "Puerto";
            // 
            // textBoxIPE
            // 
            this.textBoxIPE.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxIPE.Location = new System.Drawing.Point(69, 19);
            this.textBoxIPE.Name = "textBoxIPE";
            this.textBoxIPE.Size = new System.Drawing.Size(100, 19);
            this.textBoxIPE.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(3, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.Text = "IP Servidor";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(3, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(166, 20);
            this.label1.Text = "Conexión con Servidor";
            // 
            // FCfgPDA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.DarkRed;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.panelSER);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.toolBarMNU);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FCfgPDA";
            this.Text = "Configuracion";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FCfgPDA_Closing);
            this.panel2.ResumeLayout(false);
            this.panelSER.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private void FCfgPDA_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            panelSER.Visible = false;
            // Cancelling makes every Close, including the toolbar ones, just hide the form, so the
            // caller can show the same instance again.
            e.Cancel = true;
            Hide();
        }
        #endregion
    }
}
