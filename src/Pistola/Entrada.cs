using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using Stockman.Datos;
using Stockman.Tablas;

namespace Stockman.Pistola
{
    /// <summary>
    /// User control placed on the scanning screens; it fills its parent and has no EAN input of its
    /// own, so Inicio must supply one before any handler returns focus to it.
    /// </summary>
    public class Entrada : UserControl
    {
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox checkBoxKIL;
        private System.Windows.Forms.TextBox textBoxCAD;
        private System.Windows.Forms.TextBox textBoxMAX;
        private System.Windows.Forms.TextBox textBoxFAB;
        private System.Windows.Forms.Label labelFAB;
        private System.Windows.Forms.Label labelMAX;
        private System.Windows.Forms.Label labelCAD;
        private System.Windows.Forms.Label labelKILOS;
        private System.Windows.Forms.Label labelPIEZAS;
        private System.Windows.Forms.Panel panelSEL;
        private System.Windows.Forms.Label labelARTREF;
        private System.Windows.Forms.Label labelARTCOD;
        private System.Windows.Forms.Label labelPRODES;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelARTDES;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelUK;
        private System.Windows.Forms.Label labelMAXP;
        private System.Windows.Forms.Label labelMINP;
        private System.Windows.Forms.Label labelPMED;
        private System.Windows.Forms.Label labelUNI;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxLOT;
        /// <summary>
        /// Scanner input box owned by the calling screen and handed in through Inicio; it is not
        /// created in InitializeComponent. Every handler returns focus here, so it must be set
        /// before the first click or keypad return.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxEAN;
        private System.Windows.Forms.CheckBox checkBoxLOT;
        private System.Windows.Forms.CheckBox checkBoxCAD;
        private System.Windows.Forms.ComboBox comboBoxEAN;
        private System.Windows.Forms.Label labelEAN;
        private System.Windows.Forms.Label labelPEN;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxCAJAS;
        private System.Windows.Forms.Label labelCAJAS;
        public System.Windows.Forms.TextBox textBoxKILOS;
        private System.Windows.Forms.LinkLabel linkLabelLOT;
        /// <summary>
        /// Shared application state: the current reading (csPIS.tPIS), the data tables, the keypad,
        /// the sound player and the active screen id that decides how a reading is handled.
        /// </summary>
        private Global      csGLO;
        /// <summary>
        /// Collects the message text that accompanies a result event; it is cleared at the start of
        /// each reading, and the last message set before the event is the one passed on.
        /// </summary>
        private Infor csINF;
        /// <summary>
        /// Code parser built in the constructor on the same csGLO and csINF, so messages it writes
        /// land in csINF.
        /// </summary>
        private Lectura     csLEC;
        public System.Windows.Forms.TextBox textBoxPIEZAS;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Wraps Pistola_Load so other code can run a reading through this panel; assigned in the
        /// constructor.
        /// </summary>
        public DelegatePistola PistolaLoad;
        /// <summary>
        /// Wraps ComboBoxLOT_Load; assigned in the constructor.
        /// </summary>
        public DelegateArrayList ComboBoxLOTLoad;
        /// <summary>
        /// Raised with (accepted, read, message text); EventLectura plays a sound first, and only
        /// when a handler is attached.
        /// </summary>
        public event DelegateLectura OnLectura;
        /// <summary>
        /// Raised after a non-zero kilo value comes back from the keypad.
        /// </summary>
        public event DelegateKilos OnKilos;
        /// <summary>
        /// Pack size (units per box) choices for the current article; its text drives the
        /// conversion between boxes and units.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxFOR;
        private System.Windows.Forms.PictureBox pictureBoxLOT;

        /// <summary>
        /// When false, the next Pistola_Load skips the lot availability check that would call
        /// csGLO.IN_LoteART; that pass sets it back to true.
        /// </summary>
        private bool bLote = true;
        /// <summary>
        /// Held false while Pistola_Load refills comboBoxFOR, so the TextChanged handler does not
        /// recompute units from a half-built list.
        /// </summary>
        private bool bFormato = true;
        /// <summary>
        /// One toggle shared by every keypad-backed field: false means the next GotFocus opens the
        /// keypad, true means the keypad has just returned and the value must be applied.
        /// </summary>
        private bool bFoco = false;
        /// <summary>
        /// Pallet mode set through Palet; units cannot be typed while it is on.
        /// </summary>
        private bool bPalet = false;
        /// <summary>
        /// Quantity multiplier for the current reading: 0 marks a forced stop, values above 1 scale
        /// boxes, units and kilos in Pistola_Load.
        /// </summary>
        private int iPOR = 1;

        /// <summary>
        /// Builds the layout: an upper panel that fills the control with the editable quantity,
        /// date, lot and EAN fields, and a bottom panel 87 pixels high with the read-only article
        /// data. It also wires the GotFocus, TextChanged and Click handlers that feed values back
        /// into the shared reading.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Entrada));
            this.panel3 = new System.Windows.Forms.Panel();
            this.comboBoxFOR = new System.Windows.Forms.ComboBox();
            this.linkLabelLOT = new System.Windows.Forms.LinkLabel();
            this.textBoxCAJAS = new System.Windows.Forms.TextBox();
            this.labelCAJAS = new System.Windows.Forms.Label();
            this.comboBoxEAN = new System.Windows.Forms.ComboBox();
            this.labelEAN = new System.Windows.Forms.Label();
            this.checkBoxCAD = new System.Windows.Forms.CheckBox();
            this.checkBoxLOT = new System.Windows.Forms.CheckBox();
            this.comboBoxLOT = new System.Windows.Forms.ComboBox();
            this.textBoxPIEZAS = new System.Windows.Forms.TextBox();
            this.checkBoxKIL = new System.Windows.Forms.CheckBox();
            this.textBoxCAD = new System.Windows.Forms.TextBox();
            this.textBoxMAX = new System.Windows.Forms.TextBox();
            this.textBoxFAB = new System.Windows.Forms.TextBox();
            this.labelFAB = new System.Windows.Forms.Label();
            this.labelMAX = new System.Windows.Forms.Label();
            this.labelCAD = new System.Windows.Forms.Label();
            this.textBoxKILOS = new System.Windows.Forms.TextBox();
            this.labelKILOS = new System.Windows.Forms.Label();
            this.labelPIEZAS = new System.Windows.Forms.Label();
            this.panelSEL = new System.Windows.Forms.Panel();
            this.labelPEN = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelARTREF = new System.Windows.Forms.Label();
            this.labelARTCOD = new System.Windows.Forms.Label();
            this.labelPRODES = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelARTDES = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelUK = new System.Windows.Forms.Label();
            this.labelMAXP = new System.Windows.Forms.Label();
            this.labelMINP = new System.Windows.Forms.Label();
            this.labelPMED = new System.Windows.Forms.Label();
            this.labelUNI = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxLOT = new System.Windows.Forms.PictureBox();
            this.panel3.SuspendLayout();
            this.panelSEL.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.NavajoWhite;
            this.panel3.Controls.Add(this.pictureBoxLOT);
            this.panel3.Controls.Add(this.comboBoxFOR);
            this.panel3.Controls.Add(this.linkLabelLOT);
            this.panel3.Controls.Add(this.textBoxCAJAS);
            this.panel3.Controls.Add(this.labelCAJAS);
            this.panel3.Controls.Add(this.comboBoxEAN);
            this.panel3.Controls.Add(this.labelEAN);
            this.panel3.Controls.Add(this.checkBoxCAD);
            this.panel3.Controls.Add(this.checkBoxLOT);
            this.panel3.Controls.Add(this.comboBoxLOT);
            this.panel3.Controls.Add(this.textBoxPIEZAS);
            this.panel3.Controls.Add(this.checkBoxKIL);
            this.panel3.Controls.Add(this.textBoxCAD);
            this.panel3.Controls.Add(this.textBoxMAX);
            this.panel3.Controls.Add(this.textBoxFAB);
            this.panel3.Controls.Add(this.labelFAB);
            this.panel3.Controls.Add(this.labelMAX);
            this.panel3.Controls.Add(this.labelCAD);
            this.panel3.Controls.Add(this.textBoxKILOS);
            this.panel3.Controls.Add(this.labelKILOS);
            this.panel3.Controls.Add(this.labelPIEZAS);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0,0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(238,129);
            this.panel3.Click += new System.EventHandler(this.panel3_Click);
            // 
            // comboBoxFOR
            // 
            this.comboBoxFOR.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboBoxFOR.Location = new System.Drawing.Point(78,6);
            this.comboBoxFOR.Name = "comboBoxFOR";
            this.comboBoxFOR.Size = new System.Drawing.Size(35,20);
            this.comboBoxFOR.TabIndex = 29;
            this.comboBoxFOR.TextChanged += new System.EventHandler(this.comboBoxFOR_TextChanged);
            // 
            // linkLabelLOT
            // 
            this.linkLabelLOT.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Underline);
            this.linkLabelLOT.Location = new System.Drawing.Point(89, 75);
            this.linkLabelLOT.Name = "linkLabelLOT";
            this.linkLabelLOT.Size = new System.Drawing.Size(30,17);
            this.linkLabelLOT.TabIndex = 19;
            this.linkLabelLOT.Text = "Lote";
            this.linkLabelLOT.Click += new System.EventHandler(this.linkLabelLOT_Click);
            // 
            // textBoxCAJAS
            // 
            this.textBoxCAJAS.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxCAJAS.Location = new System.Drawing.Point(41,6);
            this.textBoxCAJAS.Name = "textBoxCAJAS";
            this.textBoxCAJAS.Size = new System.Drawing.Size(35,19);
            this.textBoxCAJAS.TabIndex = 3;
            this.textBoxCAJAS.Text = "0";
            this.textBoxCAJAS.GotFocus += new System.EventHandler(this.textBoxCAJAS_GotFocus);
            // 
            // labelCAJAS
            // 
            this.labelCAJAS.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelCAJAS.Location = new System.Drawing.Point(3,8);
            this.labelCAJAS.Name = "labelCAJAS";
            this.labelCAJAS.Size = new System.Drawing.Size(34,15);
            this.labelCAJAS.Text = "Cajas";
            // 
            // comboBoxEAN
            // 
            this.comboBoxEAN.Location = new System.Drawing.Point(118,100);
            this.comboBoxEAN.Name = "comboBoxEAN";
            this.comboBoxEAN.Size = new System.Drawing.Size(114,22);
            this.comboBoxEAN.TabIndex = 11;
            this.comboBoxEAN.GotFocus += new System.EventHandler(this.comboBoxEAN_GotFocus);
            this.comboBoxEAN.TextChanged += new System.EventHandler(this.comboBoxEAN_TextChanged);
            // 
            // labelEAN
            // 
            this.labelEAN.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelEAN.Location = new System.Drawing.Point(89,108);
            this.labelEAN.Name = "labelEAN";
            this.labelEAN.Size = new System.Drawing.Size(26,15);
            this.labelEAN.Text = "EAN";
            // 
            // checkBoxCAD
            // 
            this.checkBoxCAD.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxCAD.Location = new System.Drawing.Point(3,72);
            this.checkBoxCAD.Name = "checkBoxCAD";
            this.checkBoxCAD.Size = new System.Drawing.Size(78,15);
            this.checkBoxCAD.TabIndex = 0;
            this.checkBoxCAD.Text = "Caducidad"; 
            // 
            // checkBoxLOT
            // 
            this.checkBoxLOT.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxLOT.Location = new System.Drawing.Point(3,108);
            this.checkBoxLOT.Name = "checkBoxLOT";
            this.checkBoxLOT.Size = new System.Drawing.Size(59,15);
            this.checkBoxLOT.TabIndex = 2;
            this.checkBoxLOT.Text = "Lote";
            // 
            // comboBoxLOT
            // 
            this.comboBoxLOT.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboBoxLOT.Location = new System.Drawing.Point(144,75);
            this.comboBoxLOT.Name = "comboBoxLOT";
            this.comboBoxLOT.Size = new System.Drawing.Size(88,20);
            this.comboBoxLOT.TabIndex = 7;
            this.comboBoxLOT.TextChanged += new System.EventHandler(this.comboBoxLOT_TextChanged);
            // Mono raises no TextChanged when a lot is picked from the list, only this one.
            this.comboBoxLOT.SelectedIndexChanged += new System.EventHandler(this.comboBoxLOT_TextChanged);
            // 
            // textBoxPIEZAS
            // 
            this.textBoxPIEZAS.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxPIEZAS.Location = new System.Drawing.Point(41,28);
            this.textBoxPIEZAS.Name = "textBoxPIEZAS";
            this.textBoxPIEZAS.Size = new System.Drawing.Size(60,19);
            this.textBoxPIEZAS.TabIndex = 4;
            this.textBoxPIEZAS.Text = "0";
            this.textBoxPIEZAS.GotFocus += new System.EventHandler(this.textBoxPIEZAS_GotFocus);
            // 
            // checkBoxKIL
            // 
            this.checkBoxKIL.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoxKIL.Location = new System.Drawing.Point(3,90);
            this.checkBoxKIL.Name = "checkBoxKIL";
            this.checkBoxKIL.Size = new System.Drawing.Size(78,15);
            this.checkBoxKIL.TabIndex = 1;
            this.checkBoxKIL.Text = "Kilos OK";
            // 
            // textBoxCAD
            // 
            this.textBoxCAD.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxCAD.Location = new System.Drawing.Point(177,50);
            this.textBoxCAD.MaxLength = 8;
            this.textBoxCAD.Name = "textBoxCAD";
            this.textBoxCAD.Size = new System.Drawing.Size(55,19);
            this.textBoxCAD.TabIndex = 10;
            this.textBoxCAD.Tag = "CAD";
            this.textBoxCAD.GotFocus += new System.EventHandler(this.textBoxFEC_GotFocus);
            // 
            // textBoxMAX
            // 
            this.textBoxMAX.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxMAX.Location = new System.Drawing.Point(177,28);
            this.textBoxMAX.MaxLength = 8;
            this.textBoxMAX.Name = "textBoxMAX";
            this.textBoxMAX.Size = new System.Drawing.Size(55,19);
            this.textBoxMAX.TabIndex = 9;
            this.textBoxMAX.Tag = "MAX";
            this.textBoxMAX.GotFocus += new System.EventHandler(this.textBoxFEC_GotFocus);
            // 
            // textBoxFAB
            // 
            this.textBoxFAB.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxFAB.Location = new System.Drawing.Point(177,6);
            this.textBoxFAB.MaxLength = 8;
            this.textBoxFAB.Name = "textBoxFAB";
            this.textBoxFAB.Size = new System.Drawing.Size(55,19);
            this.textBoxFAB.TabIndex = 8;
            this.textBoxFAB.Tag = "ENV";
            this.textBoxFAB.GotFocus += new System.EventHandler(this.textBoxFEC_GotFocus);
            // 
            // labelFAB
            // 
            this.labelFAB.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelFAB.ForeColor = System.Drawing.Color.FromArgb(0,0,0);
            this.labelFAB.Location = new System.Drawing.Point(118,8);
            this.labelFAB.Name = "labelFAB";
            this.labelFAB.Size = new System.Drawing.Size(55,15);
            this.labelFAB.Text = "Envasado";
            // 
            // labelMAX
            // 
            this.labelMAX.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelMAX.ForeColor = System.Drawing.Color.FromArgb(0,0,0);
            this.labelMAX.Location = new System.Drawing.Point(118,30);
            this.labelMAX.Name = "labelMAX";
            this.labelMAX.Size = new System.Drawing.Size(56,14);
            this.labelMAX.Text = "Consumo";
            // 
            // labelCAD
            // 
            this.labelCAD.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelCAD.ForeColor = System.Drawing.Color.FromArgb(0,0,0);
            this.labelCAD.Location = new System.Drawing.Point(118,52);
            this.labelCAD.Name = "labelCAD";
            this.labelCAD.Size = new System.Drawing.Size(58,17);
            this.labelCAD.Text = "Caducidad";
            // 
            // textBoxKILOS
            // 
            this.textBoxKILOS.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxKILOS.Location = new System.Drawing.Point(41,50);
            this.textBoxKILOS.Name = "textBoxKILOS";
            this.textBoxKILOS.Size = new System.Drawing.Size(60,19);
            this.textBoxKILOS.TabIndex = 5;
            this.textBoxKILOS.Text = "0";
            this.textBoxKILOS.GotFocus += new System.EventHandler(this.textBoxKILOS_GotFocus);
            // 
            // labelKILOS
            // 
            this.labelKILOS.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelKILOS.Location = new System.Drawing.Point(3,52);
            this.labelKILOS.Name = "labelKILOS";
            this.labelKILOS.Size = new System.Drawing.Size(28,16);
            this.labelKILOS.Text = "Kilos";
            // 
            // labelPIEZAS
            // 
            this.labelPIEZAS.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.labelPIEZAS.Location = new System.Drawing.Point(3,30);
            this.labelPIEZAS.Name = "labelPIEZAS";
            this.labelPIEZAS.Size = new System.Drawing.Size(34,13);
            this.labelPIEZAS.Text = "Piezas";
            // 
            // panelSEL
            // 
            this.panelSEL.BackColor = System.Drawing.Color.Honeydew;
            this.panelSEL.Controls.Add(this.labelPEN);
            this.panelSEL.Controls.Add(this.label6);
            this.panelSEL.Controls.Add(this.labelARTREF);
            this.panelSEL.Controls.Add(this.labelARTCOD);
            this.panelSEL.Controls.Add(this.labelPRODES);
            this.panelSEL.Controls.Add(this.label5);
            this.panelSEL.Controls.Add(this.labelARTDES);
            this.panelSEL.Controls.Add(this.label11);
            this.panelSEL.Controls.Add(this.label12);
            this.panelSEL.Controls.Add(this.label4);
            this.panelSEL.Controls.Add(this.labelUK);
            this.panelSEL.Controls.Add(this.labelMAXP);
            this.panelSEL.Controls.Add(this.labelMINP);
            this.panelSEL.Controls.Add(this.labelPMED);
            this.panelSEL.Controls.Add(this.labelUNI);
            this.panelSEL.Controls.Add(this.label3);
            this.panelSEL.Controls.Add(this.label1);
            this.panelSEL.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSEL.Location = new System.Drawing.Point(0,129);
            this.panelSEL.Name = "panelSEL";
            this.panelSEL.Size = new System.Drawing.Size(238,87);
            // 
            // labelPEN
            // 
            this.labelPEN.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelPEN.ForeColor = System.Drawing.Color.Blue;
            this.labelPEN.Location = new System.Drawing.Point(197,2);
            this.labelPEN.Name = "labelPEN";
            this.labelPEN.Size = new System.Drawing.Size(30,11);
            this.labelPEN.Text = "0";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label6.Location = new System.Drawing.Point(135,2);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56,12);
            this.label6.Text = "Pendiente";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelARTREF
            // 
            this.labelARTREF.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelARTREF.Location = new System.Drawing.Point(60,50);
            this.labelARTREF.Name = "labelARTREF";
            this.labelARTREF.Size = new System.Drawing.Size(78,13);
            this.labelARTREF.Text = "Referencia";
            // 
            // labelARTCOD
            // 
            this.labelARTCOD.BackColor = System.Drawing.Color.Honeydew;
            this.labelARTCOD.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelARTCOD.ForeColor = System.Drawing.Color.Blue;
            this.labelARTCOD.Location = new System.Drawing.Point(5,2);
            this.labelARTCOD.Name = "labelARTCOD";
            this.labelARTCOD.Size = new System.Drawing.Size(44,14);
            this.labelARTCOD.Text = "codigo";
            // 
            // labelPRODES
            // 
            this.labelPRODES.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelPRODES.Location = new System.Drawing.Point(5,66);
            this.labelPRODES.Name = "labelPRODES";
            this.labelPRODES.Size = new System.Drawing.Size(225,14);
            this.labelPRODES.Text = "Proveedor";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(5,50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63,13);
            this.label5.Text = "Proveedor";
            // 
            // labelARTDES
            // 
            this.labelARTDES.BackColor = System.Drawing.Color.Honeydew;
            this.labelARTDES.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelARTDES.ForeColor = System.Drawing.Color.Blue;
            this.labelARTDES.Location = new System.Drawing.Point(5,18);
            this.labelARTDES.Name = "labelARTDES";
            this.labelARTDES.Size = new System.Drawing.Size(225,14);
            this.labelARTDES.Text = "descripcion_del_articulo";
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Honeydew;
            this.label11.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label11.Location = new System.Drawing.Point(159,34);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(16,13);
            this.label11.Text = "]-[";
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Honeydew;
            this.label12.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label12.Location = new System.Drawing.Point(217,34);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(6,13);
            this.label12.Text = "]";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Honeydew;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(109,34);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(6,13);
            this.label4.Text = "[";
            // 
            // labelUK
            // 
            this.labelUK.BackColor = System.Drawing.Color.Honeydew;
            this.labelUK.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelUK.ForeColor = System.Drawing.Color.Red;
            this.labelUK.Location = new System.Drawing.Point(55,2);
            this.labelUK.Name = "labelUK";
            this.labelUK.Size = new System.Drawing.Size(16,14);
            this.labelUK.Text = "U";
            this.labelUK.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelMAXP
            // 
            this.labelMAXP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelMAXP.Location = new System.Drawing.Point(176,34);
            this.labelMAXP.Name = "labelMAXP";
            this.labelMAXP.Size = new System.Drawing.Size(35,13);
            this.labelMAXP.Text = "0";
            // 
            // labelMINP
            // 
            this.labelMINP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelMINP.Location = new System.Drawing.Point(118,34);
            this.labelMINP.Name = "labelMINP";
            this.labelMINP.Size = new System.Drawing.Size(35,13);
            this.labelMINP.Text = "0";
            // 
            // labelPMED
            // 
            this.labelPMED.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelPMED.Location = new System.Drawing.Point(60,34);
            this.labelPMED.Name = "labelPMED";
            this.labelPMED.Size = new System.Drawing.Size(36,13);
            this.labelPMED.Text = "0";
            // 
            // labelUNI
            // 
            this.labelUNI.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelUNI.ForeColor = System.Drawing.Color.Red;
            this.labelUNI.Location = new System.Drawing.Point(197,50);
            this.labelUNI.Name = "labelUNI";
            this.labelUNI.Size = new System.Drawing.Size(30,15);
            this.labelUNI.Text = "0";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(5,34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49,13);
            this.label3.Text = "P.Medio";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(142,50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49,13);
            this.label1.Text = "Formato";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pictureBoxLOT
            // 
            this.pictureBoxLOT.BackColor = System.Drawing.Color.LightGray;
            this.pictureBoxLOT.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLOT.Image")));
            this.pictureBoxLOT.Location = new System.Drawing.Point(118,74);
            this.pictureBoxLOT.Name = "pictureBoxLOT";
            this.pictureBoxLOT.Size = new System.Drawing.Size(21,21);
            this.pictureBoxLOT.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLOT.Click += new System.EventHandler(this.pictureBoxLOT_Click);
            // 
            // Entrada
            // 

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F,96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.DarkRed;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panelSEL);
            this.Location = new System.Drawing.Point(1,57);
            this.Name = "Entrada";
            this.Size = new System.Drawing.Size(238,216);
            this.panel3.ResumeLayout(false);
            this.panelSEL.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Public image indices; inside this class only ImgLSI is used, compared with and assigned
        /// to the lot toolbar button on FRM_SART.
        /// </summary>
        public const int ImgEXI = 0;
        public const int ImgOKI = 1;
        public const int ImgCR0 = 2;
        public const int ImgCR1 = 3;
        public const int ImgCR2 = 4;
        public const int ImgDEL = 5;
        public const int ImgADD = 6;
        public const int ImgCHK = 7;
        public const int ImgCP0 = 8;
        public const int ImgCP1 = 9;
        public const int ImgCNX = 10;
        public const int ImgLSI = 11;
        public const int ImgLNO = 12;


        /// <summary>
        /// The Infor instance is created before the Lectura parser because the parser receives it,
        /// and both exist before InitializeComponent wires handlers that use them. On screens wider
        /// than Global.SCRW the lot picture button is doubled from 21 to 42 pixels.
        /// </summary>
        public Entrada(Global csGLO) {
            this.csGLO = csGLO;
            csINF = new Infor();
            csLEC = new Lectura(this.csGLO, this.csINF);
            InitializeComponent();
            if (Screen.PrimaryScreen.WorkingArea.Width > Global.SCRW) {
                pictureBoxLOT.Size = new System.Drawing.Size(42,42);
            }
            this.Dock = DockStyle.Fill;
            PistolaLoad = new DelegatePistola(Pistola_Load);
            ComboBoxLOTLoad = new DelegateArrayList(ComboBoxLOT_Load);
        }

        // ===================================================================================================================
        protected void EventLectura(bool bOKI, bool bLEC, bool bSND, string sTXT) {
            // Without a subscriber nothing happens at all: no sound, and the manual flag on the
            // shared reading stays as it was.
            if(OnLectura != null) {
                if(bSND) {
                    // Sound choice: accepted and read plays SND_OKI, neither plays SND_KAO, and a
                    // mixed result (read but rejected, or the reverse) plays SND_MAS.
                    if(bOKI && bLEC) csGLO.csSND.Play(Global.SND_OKI);
                    else if(bOKI == false && bLEC == false) csGLO.csSND.Play(Global.SND_KAO);
                    else csGLO.csSND.Play(Global.SND_MAS);
                }
                // The manual-entry flag of the shared reading is cleared before listeners run,
                // whatever the result.
                csGLO.csPIS.tPIS.bMAN = false; 
                OnLectura(bOKI,bLEC,sTXT);
            }
        }

        /// <summary>
        /// Raises OnKilos only when a handler is attached.
        /// </summary>
        protected void EventKilos() {
            if(OnKilos != null) {
                OnKilos();
            }
        }

        // ===================================================================================================================
        public bool Kilos {
            // Mirrors the kilos-confirmed check box; the value is copied into tPIS.bKIL when a
            // manual reading is built.
            get { return checkBoxKIL.Checked; }
            set { checkBoxKIL.Checked = value; }
        }

        /// <summary>
        /// Setting pallet mode disables the pieces field at once; Inicio and Pistola_Load apply the
        /// same rule again on later readings.
        /// </summary>
        public bool Palet {
            get { return bPalet; }
            set { 
                bPalet = value;
                if(value) textBoxPIEZAS.Enabled = false;
                else textBoxPIEZAS.Enabled = true;
            }
        }

        // ===================================================================================================================
        public void Inicio(TextBox TxtEAN,bool bCLS) {
            // The caller's EAN box is kept for focus returns. A true bCLS also wipes the shared
            // reading and every field through Clear, while false keeps the previous values on
            // screen.
            textBoxEAN = TxtEAN;
            if(bPalet) textBoxPIEZAS.Enabled = false;
            else textBoxPIEZAS.Enabled = true;
            csINF.Clear();
            if(bCLS) {
                Clear();
            }
            // The lot combo is typed (DropDown) when the company lot type is "A" or "P" or the
            // screen is FRM_EART, FRM_ETI or FRM_UBI; otherwise lots can only be picked from the
            // list, and the Lote link then does not open the keypad.
            if(csGLO.csEMP.tEMP.sLOTTIP == "A" || csGLO.csEMP.tEMP.sLOTTIP == "P" || csGLO.iFrmACT == Global.FRM_EART || csGLO.iFrmACT == Global.FRM_ETI || csGLO.iFrmACT == Global.FRM_UBI) comboBoxLOT.DropDownStyle = ComboBoxStyle.DropDown;
            else comboBoxLOT.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        // ===================================================================================================================
        public void Clear() {
            // Resets the shared reading first, then every display label and input; lot and expiry
            // checks go back to on and kilos-confirmed to off.
            csGLO.csPIS.Clear();
            labelPEN.Text = "0";
            labelARTDES.Text = "";
            labelARTCOD.Text = "";
            labelUK.Text = "";
            labelUNI.Text = "0";
            labelPMED.Text = "0";
            labelMINP.Text = "0";
            labelMAXP.Text = "0";
            labelMINP.Text = "0";
            labelMAXP.Text = "0";
            textBoxCAJAS.Text = "0";
            textBoxPIEZAS.Text = "0";
            textBoxKILOS.Text = "0";
            textBoxFAB.Text = "";
            textBoxCAD.Text = "";
            textBoxMAX.Text = "";
            labelARTREF.Text = "";
            labelPRODES.Text = "";
            comboBoxLOT.Items.Clear();
            comboBoxLOT.Text = "";
            comboBoxEAN.Items.Clear();
            comboBoxEAN.Text = "";
            checkBoxLOT.Checked = true;
            checkBoxCAD.Checked = true;
            checkBoxKIL.Checked = false;
            textBoxKILOS.Enabled = true;
            // On FRM_SART with automatic lots, the toolbar lot icon is reset to the "lot yes"
            // image.
            if(csGLO.iFrmACT == Global.FRM_SART && csGLO.csEMP.tEMP.sLOTTIP == "A") {
                csGLO.FrmSART.toolBarButtonLOT.ImageIndex = ImgLSI;
            }
        }

        // ===================================================================================================================
        public void Lectura(int iPOR, string sCOD, int iBUL, int iUNI, int iFOR) {
            // The multiplier is stored before parsing so the later Pistola_Load pass sees it. Only
            // a parse failure is reported here, silently and with the parser's message.
            this.iPOR = iPOR;
            csINF.Clear();
            if(csLEC.Codigo(sCOD, iBUL, iUNI, iFOR) == false) EventLectura(false, false, false, csINF.Informacion);
        }
        /// <summary>
        /// Same as the other code overload with boxes, units and pack size all 0.
        /// </summary>
        public void Lectura(int iPOR, string sCOD) {
            this.iPOR = iPOR;
            csINF.Clear();
            if(csLEC.Codigo(sCOD, 0, 0, 0) == false) EventLectura(false, false, false, csINF.Informacion);
        }

        // ===================================================================================================================
        public void Lectura(int iPOR,TPistola tPIS) {
            // Builds a reading from what is on screen, for a manual re-submit.
            this.iPOR = iPOR;
            csINF.Clear();
            try {
                tPIS.sEANLOT = comboBoxLOT.Text;
                // Convert.ToInt32 throws on text that is not an integer; the catch below shows the
                // message, and fields assigned before the failing one keep their new values while
                // the rest keep the earlier ones. Pistola_Load still runs afterwards.
                tPIS.iEANBUL = Convert.ToInt32(textBoxCAJAS.Text);
                tPIS.iEANUNI = Convert.ToInt32(textBoxPIEZAS.Text);
                try {
                    // Kilos that do not parse become 0 instead of aborting the copy.
                    tPIS.fEANKIL = (float)Double.Parse(textBoxKILOS.Text);
                } catch {tPIS.fEANKIL = 0; }
                tPIS.sEANCAD = textBoxCAD.Text;
                tPIS.sEANMAX = textBoxMAX.Text;
                tPIS.sEANFAB = textBoxFAB.Text;
                tPIS.bLOT = checkBoxLOT.Checked;
                tPIS.bCAD = checkBoxCAD.Checked;
                tPIS.bKIL = checkBoxKIL.Checked;
                tPIS.sEANCOD = comboBoxEAN.Text;
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
            // Runs the whole processing path on the record just filled, with the multiplier set
            // above.
            Pistola_Load(tPIS);
        }

        // ===================================================================================================================
        private void ComboBoxLOT_Load(ArrayList LstLOT) {
            // The list starts with an empty entry so "no lot" can be chosen, followed by the lot
            // codes in list order.
            try {
                comboBoxLOT.Items.Clear();
                comboBoxLOT.Items.Add("");
                foreach(TLOT tLOT in LstLOT) {
                    comboBoxLOT.Items.Add(tLOT.sLOTCOD);
                }
                // Clearing bLote makes the following pass skip the availability check, so
                // csGLO.IN_LoteART is not called again for the same reading; the pass works on the
                // shared reading, not on a caller's copy. Any exception here is swallowed.
                bLote = false;
                Pistola_Load(csGLO.csPIS.tPIS);
            } catch {};
        }

        // ===================================================================================================================
        public void Pistola_Load(TPistola tPIS) {
            // The EAN code is mirrored into the EAN screen when that screen exists.
            if(csGLO.FrmEAN != null && tPIS.sEANCOD != "") {
                csGLO.FrmEAN.textBoxEANCOD.Text = tPIS.sEANCOD;
            }
            // A reading without article code ends here with a cleared panel and a sounded failure,
            // except on FRM_ETI, where processing goes on and only the message is kept.
            if(tPIS.sARTCOD == "") {
                if(csGLO.iFrmACT != Global.FRM_ETI) {
                    Clear();
                    EventLectura(false,false,true,"Articulo SIN Alta");
                    return;
                } else {
                    csINF.Informacion = "Articulo SIN Alta";
                }
            }
            
            // ==========================================================
            textBoxPIEZAS.Enabled = true;
            // With bFormato off, adding items and setting the text below does not trigger the
            // box-to-unit recomputation.
            bFormato = false;
            comboBoxFOR.Items.Clear();
            // Clearing the items leaves the text under mono; the size of the last reading must go.
            comboBoxFOR.Text = "";
            // Pack sizes known for the article come from tbFOR; the two sizes carried by the
            // reading are added below if missing.
            List<string> lstFOR = csGLO.tbFOR.Leer(tPIS.sARTCOD);
            foreach(string sFOR in lstFOR) {
                comboBoxFOR.Items.Add(sFOR);
            }
            // ==========================================================
            if(tPIS.iEANUCJ > 0) {
                if(comboBoxFOR.Items.IndexOf(tPIS.iEANUCJ.ToString()) < 0) {
                    comboBoxFOR.Items.Add(tPIS.iEANUCJ.ToString());
                }
                comboBoxFOR.Text = tPIS.iEANUCJ.ToString();
            }
            // The article's own pack size is added as well but selected only when nothing is
            // selected yet. Example: iEANUCJ 12 and iARTUCJ 6 leave both in the list with "12"
            // selected.
            if(tPIS.iARTUCJ > 0) {
                if(comboBoxFOR.Items.IndexOf(tPIS.iARTUCJ.ToString()) < 0) {
                    comboBoxFOR.Items.Add(tPIS.iARTUCJ.ToString());
                }
                if(comboBoxFOR.Text == "") {
                    comboBoxFOR.Text = tPIS.iARTUCJ.ToString();
                }
            }

            // A pallet code always derives units from boxes unless bGRA is set. Example: 3 boxes
            // with pack size 12 gives 36 units; with no pack size selected units equal boxes, so
            // 3.
            if(tPIS.bPAL) {
                textBoxPIEZAS.Enabled = false;
                if(tPIS.bGRA == false) {
                    if(comboBoxFOR.Text != "" && Convert.ToInt32(comboBoxFOR.Text) > 0) tPIS.iEANUNI = tPIS.iEANBUL * Convert.ToInt32(comboBoxFOR.Text);
                    else tPIS.iEANUNI = tPIS.iEANBUL;
                }	
            } else {
                if(bPalet) {
                    textBoxPIEZAS.Enabled = false;
                }
                // For other codes units are derived the same way only when they are still 0 and
                // the code carried boxes or b128 is set; a plain code with neither boxes nor units
                // counts as 1 unit and 0 boxes.
                if(tPIS.b128 || tPIS.iEANBUL > 0) {
                    if(tPIS.bGRA == false && tPIS.iEANUNI == 0) {
                        if(comboBoxFOR.Text != "" && Convert.ToInt32(comboBoxFOR.Text) > 0) tPIS.iEANUNI = tPIS.iEANBUL * Convert.ToInt32(comboBoxFOR.Text);
                        else tPIS.iEANUNI = tPIS.iEANBUL;
                    }
                } else {
                    if(tPIS.bGRA == false && tPIS.iEANUNI == 0) { tPIS.iEANBUL = 0; tPIS.iEANUNI = 1; }
                }
            }
            // Both flags are used once; clearing them stops a later pass over the same record from
            // applying the pallet rules again.
            tPIS.b128 = false;
            tPIS.bPAL = false;
            bFormato = true;
            // ==========================================================
            // Render Kilos es por Unidad de PESO o Palet Peso Unico
            //
            if(tPIS.sARTUK != "K" && csGLO.iFrmACT != Global.FRM_ETI) {
                tPIS.fEANKIL = 0;
            } else if(tPIS.fEANKIL.Equals(0f) && tPIS.bPESUNI) {
                tPIS.fEANKIL = tPIS.fARTPESO * tPIS.iEANUNI;
            }
            // Escalar por Parada forzada
            if(iPOR > 1 && csGLO.iFrmACT != Global.FRM_ETI) {
                tPIS.iEANBUL *= iPOR;
                tPIS.iEANUNI *= iPOR;
                tPIS.fEANKIL *= iPOR;
                if(tPIS.sARTUK == "K" && !tPIS.bPESUNI) {
                    tPIS.fEANKIL = 0;
                    csINF.Informacion = "Introduzca Kilos Totales";
                }
            }
            // Boxes are derived from units only when no boxes were given and the units divide
            // exactly by the pack size: 24 units with pack 12 give 2 boxes, 25 units leave 0.
            if(tPIS.iEANBUL == 0 && comboBoxFOR.Text != "" && Convert.ToInt32(comboBoxFOR.Text) > 0 && tPIS.iEANUNI % Convert.ToInt32(comboBoxFOR.Text) == 0) {
                tPIS.iEANBUL = tPIS.iEANUNI / Convert.ToInt32(comboBoxFOR.Text);
            }
            // A multiplier of 0 marks a forced stop, handled after the fields are shown.
            bool bPOR = false;
            if(iPOR == 0) {
                bPOR = true;
            }
            // A forced stop stays set while the lot list is asked for, so the reload still stops.
            if(!bPOR) iPOR = 1;
            // ==========================================================
            TLOT tLOT;
            // When the reading needs a lot and tbLOT.Articulo returns false for the article and
            // lot, the lot list is requested and this pass ends without any result event;
            // ComboBoxLOT_Load resumes it with bLote cleared.
            if(bLote && csGLO.csPIS.tPIS.bLOT && csGLO.csPIS.tPIS.sARTCOD != "" && csGLO.tbLOT.Articulo(csGLO.csPIS.tPIS.sARTCOD, csGLO.csPIS.tPIS.sEANLOT) == false) {
                csGLO.IN_LoteART();
            } else {
                // Restored so the next new reading performs the lot check again.
                bLote = true;
                // ==========================================================
                if(comboBoxLOT.Text != csGLO.csPIS.tPIS.sEANLOT || csGLO.tbLOT.Articulo(csGLO.csPIS.tPIS.sARTCOD, csGLO.csPIS.tPIS.sEANLOT) == false) {
                    comboBoxLOT.Items.Clear();
                    comboBoxLOT.Items.Add("");
                    foreach(TLOT tTMP in csGLO.tbLOT.Listado(csGLO.csPIS.tPIS.sARTCOD)) {
                        comboBoxLOT.Items.Add(tTMP.sLOTCOD);
                    }
                }
                // RENDER DE LOTE AUTOMATICO para Articulo
                //
                if(csGLO.iFrmACT != Global.FRM_ETI && csGLO.iFrmACT != Global.FRM_EART && csGLO.csPIS.tPIS.sEANLOT == "" && csGLO.csPIS.tPIS.sLOTTIP != "N" && csGLO.csEMP.tEMP.sLOTTIP == "A" && (csGLO.iFrmACT != Global.FRM_SART || csGLO.FrmSART.toolBarButtonLOT.ImageIndex == ImgLSI)) {
                    if(csGLO.csPIS.tPIS.sARTLOTU != "") csGLO.csPIS.tPIS.sEANLOT = csGLO.csPIS.tPIS.sARTLOTU;
                    else csGLO.csPIS.tPIS.sEANLOT = csGLO.tbART.GetLote(csGLO.csPIS.tPIS.sARTCOD);
                }
                // Asigno Campos Pistola
                AsignoCampos(tPIS);
                // ==========================================================
                if(csGLO.iFrmACT == Global.FRM_SART && (csGLO.csPIS.tPIS.sEANCAD.Length > 0 || csGLO.csPIS.tPIS.sEANMAX.Length > 0)) {
                    tLOT = csGLO.tbLOT.Leer(csGLO.csPIS.tPIS.sARTCOD, csGLO.csPIS.tPIS.sEANLOT);
                    if(tLOT == null) {
                        if(csGLO.csEMP.tEMP.sLOTTIP == "S") {
                            EventLectura(false,true,true,"Lote Sin Alta");
                            return;
                        }
                    } else {
                        if(csGLO.csPIS.tPIS.sEANCAD.Length > 0 && tLOT.sLOTCAD.Length > 0 && tLOT.sLOTCAD != csGLO.csPIS.tPIS.sEANCAD && MessageBox.Show("Fecha Caducidad Distinta del Lote\r\n\r\nDesea Continuar?","ATENCION",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.No) {
                            EventLectura(false,true,false,"");
                            return;
                        }
                        if(csGLO.csPIS.tPIS.sEANMAX.Length > 0 && tLOT.sLOTMAX.Length > 0 && tLOT.sLOTMAX != csGLO.csPIS.tPIS.sEANMAX && MessageBox.Show("Fecha Maxima Distinta del Lote\r\n\r\nDesea Continuar?","ATENCION",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.No) {
                            EventLectura(false,true,false,"");
                            return;
                        }
                    }
                }
                // ==========================================================
                if(bPOR && csGLO.iFrmACT != Global.FRM_ETI) {
                    EventLectura(false,true,true,"Parada Forzada");
                    return;
                }
                // ==========================================================
                if(csGLO.iFrmACT == Global.FRM_UBI) {
                    EventLectura(true,true,true,"");
                    return;
                }
                // ==========================================================
                // Articulo NO Pedido
                //
                if(csGLO.iFrmACT == Global.FRM_ETI) {
                    if(VerCompleto(tPIS)) EventLectura(true,true,true,"");
                    else EventLectura(false,true,true,csINF.Informacion);
                    return;
                }
                // ==========================================================
                // Seleccionado articulo para eliminar
                //
                if(csGLO.csART.iAccART == 1 && csGLO.csART.iSelART == -1) {
                    EventLectura(false,false,true,"Seleccione Articulo Para BORRAR");
                    return;
                }
                // ==========================================================
                // Pistola STOCK
                //
                if(csGLO.iFrmACT == Global.FRM_STK) {
                    if(VerCompleto(tPIS) && csGLO.csART.GuardarStock(tPIS)) {
                        Clear();
                        EventLectura(true,true,true,"");
                    } else {
                        csINF.Informacion = "Falta Informacion";
                        EventLectura(false,true,true,csINF.Informacion);
                    }
                    return;
                }
                // ==========================================================
                // Solo si est en el pedido, esta permitido el CLICK
                //
                if(csGLO.csART.VerLista(tPIS,csGLO.csEMP.tEMP.sMODFAB,csGLO.csEMP.tEMP.sPEDCAR) == false) {
                    labelPEN.Text = tPIS.iUniPEN.ToString();
                    switch(csGLO.csART.iAccART) {
                        case 0: // ADD
                            // bMSG keeps the same reading from asking twice, for example when
                            // ComboBoxLOT_Load reruns it.
                            if(tPIS.bMSG == false) {
                                // bEXI false: the user must accept adding the article; No clears
                                // the panel and fails silently, Yes sets bAdd on the current
                                // order.
                                if(tPIS.bEXI == false) {
                                    tPIS.bMSG = true;
                                    if(MessageBox.Show(tPIS.sARTCOD + "\r\n" + tPIS.sARTDES + "\r\n" + tPIS.iEANUNI + " U - " + tPIS.fEANKIL 
                                          + " K\r\n\r\nArticulo NO Pedido\r\n\r\nDesea Añadirlo?",
                                          "ATENCION", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) {
                                        csGLO.OUT_Error("Articulo Rechazado");
                                        Clear();
                                        EventLectura(false,false,false,"");
                                        return;
                                    } else {
                                        csGLO.csPED.tPED.bAdd = true;
                                        csGLO.OUT_Error("Articulo Aceptado");
                                    }
                                } else {
                                    // Readings with bENC or bREP set go on without a question.
                                    if(tPIS.bENC || tPIS.bREP) {	// Está encargado o Reparto
                                    } else {
                                        // An increase needs bAUM or FRM_EART. The question shows
                                        // the excess, in kilos for bGRA lines (fEANKIL minus
                                        // fKilPEN) and otherwise in units: 10 units read against 6
                                        // pending asks about 4.
                                        if(tPIS.bAUM || csGLO.iFrmACT == Global.FRM_EART) {
                                            tPIS.bMSG = true;
                                            if(tPIS.bGRA) { // REGALO
                                                if(MessageBox.Show(tPIS.sARTCOD + "\r\n" + tPIS.sARTDES + "\r\n" + tPIS.iEANUNI + " U - " + tPIS.fEANKIL 
                                                    + " K\r\n\r\nDesea Aumentarlo?\r\n"+Convert.ToString(tPIS.fEANKIL - tPIS.fKilPEN)+" Kilos",
                                                    "ATENCION",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.No) {
                                                    Clear();
                                                    EventLectura(false,false,false,"");
                                                    return; 
                                                }
                                            } else {    // INDIVIDUAL
                                                if(MessageBox.Show(tPIS.sARTCOD + "\r\n" + tPIS.sARTDES + "\r\n" + tPIS.iEANUNI + " U - " + tPIS.fEANKIL 
                                                    + " K\r\n\r\nDesea Aumentarlo?\r\n"+Convert.ToString(tPIS.iEANUNI - tPIS.iUniPEN) + " Unidades",
                                                    "ATENCION",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.No) {
                                                    Clear();
                                                    EventLectura(false,false,false,"");
                                                    return; 
                                                }
                                            }
                                        } else {
                                            // Increase is refused when the line does not allow it
                                            // and the screen is not FRM_EART.
                                            EventLectura(false,false,true, "Regalo: Imposible Aumentar");
                                            return;
                                        }
                                    }
                                }
                            }
                            break;
                        case 1: // DEL
                            // In delete mode this outcome is always rejected with the unit count.
                            EventLectura(false,true,true,"NO se puede ELIMINAR "+tPIS.iEANUNI+" Pzas");
                            return;
                    }
                }
                // Shown again because AsignoCampos reset it to 0.
                labelPEN.Text = tPIS.iUniPEN.ToString();
                
                // Final outcome: incomplete data fails with VerCompleto's message, a manual
                // reading (bMAN) waits for confirmation, otherwise csART.Guardar decides between
                // success and failure.
                if(VerCompleto(tPIS) == false) {
                    EventLectura(false,true,true,csINF.Informacion);
                } else if(tPIS.bMAN) {
                    // MANUAL CONFIRMAR
                    EventLectura(false,true,true,"Confirmar Articulo");
                } else if(csGLO.csART.Guardar(csGLO.iFrmACT,tPIS,csGLO.csEMP.tEMP.sMODFAB) == true) {
                    // After a successful save a lot not yet in tbLOT is inserted with the
                    // consume-by, expiry and packing dates on screen.
                    if(comboBoxLOT.Text != "") {
                        tLOT = csGLO.tbLOT.Leer(csGLO.csPIS.tPIS.sARTCOD,comboBoxLOT.Text);
                        if(tLOT == null) {
                            csGLO.tbLOT.Insertar(csGLO.csPIS.tPIS.sARTCOD,comboBoxLOT.Text, textBoxMAX.Text, textBoxCAD.Text, textBoxFAB.Text);
                        }
                    }
                    // The message buffer is emptied before the success event, so leftover
                    // validation text is not passed on.
                    csINF.Clear();
                    Clear();
                    EventLectura(true,true,true,csINF.Informacion);
                } else {
                    EventLectura(false,true,true,"Falta Informacion");
                }
            }
        }

        // ===================================================================================================================
        private void AsignoCampos(TPistola tPIS) {

            // Any exception while filling the display is shown and the remaining fields keep their
            // old values.
            try {
                // Reset here; Pistola_Load writes the pending quantity after the order lookup.
                labelPEN.Text = "0";
                labelARTDES.Text = tPIS.sARTDES;
                labelARTCOD.Text = tPIS.sARTCOD;
                labelUK.Text = tPIS.sARTUK;
                labelUNI.Text = tPIS.iARTUCJ.ToString();
                labelPMED.Text = tPIS.fARTPESO.ToString();
                // Weight bounds shown for the whole reading: per-unit min 0.4 and max 0.6 with 10
                // units display 4 and 6.
                labelMINP.Text = Convert.ToString(tPIS.fARTMINP*tPIS.iEANUNI);
                labelMAXP.Text = Convert.ToString(tPIS.fARTMAXP*tPIS.iEANUNI);
                textBoxCAJAS.Text = tPIS.iEANBUL.ToString();
                textBoxPIEZAS.Text = tPIS.iEANUNI.ToString();
                textBoxKILOS.Text = tPIS.fEANKIL.ToString();
                textBoxFAB.Text = tPIS.sEANFAB;
                textBoxCAD.Text = tPIS.sEANCAD;
                textBoxMAX.Text = tPIS.sEANMAX;
                labelARTREF.Text = tPIS.sARTREF;
                labelPRODES.Text = tPIS.sPRODES;
                // LOT
                if(comboBoxLOT.Items.IndexOf(tPIS.sEANLOT) < 0) comboBoxLOT.Items.Insert(0,tPIS.sEANLOT);
                // When this changes the text, comboBoxLOT_TextChanged runs; for a lot found in
                // tbLOT it replaces the three dates just shown, and those of the shared reading,
                // with the lot's stored dates.
                comboBoxLOT.Text = tPIS.sEANLOT;
                // The EAN code is inserted the same way so the combo can show it.
                if(comboBoxEAN.Items.IndexOf(tPIS.sEANCOD) < 0) comboBoxEAN.Items.Insert(0,tPIS.sEANCOD);
                comboBoxEAN.Text = tPIS.sEANCOD;
                checkBoxCAD.Checked = tPIS.bCAD;
                checkBoxLOT.Checked = tPIS.bLOT;
                checkBoxKIL.Checked = tPIS.bKIL;
                textBoxKILOS.Enabled = true;
                // Articles not sold by weight show 0 kilos and the field is locked.
                if(tPIS.sARTUK != "K") {
                    textBoxKILOS.Text = "0";
                    textBoxKILOS.Enabled = false;
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        // ===================================================================================================================
        private bool VerCompleto(TPistola tPIS) {
            // Returns false when any rule fails and colours the labels involved: green for a value
            // the reading marked obligatory, red for a wrong or missing one. csINF keeps the last
            // message set. It starts from all-black labels and a blue lot link.
            bool bVOK = true;
            linkLabelLOT.ForeColor = System.Drawing.Color.Blue;
            labelCAJAS.ForeColor = System.Drawing.Color.Black;
            labelPIEZAS.ForeColor = System.Drawing.Color.Black;
            labelKILOS.ForeColor = System.Drawing.Color.Black;
            labelMAX.ForeColor = System.Drawing.Color.Black;
            labelCAD.ForeColor = System.Drawing.Color.Black;
            labelFAB.ForeColor = System.Drawing.Color.Black;

            // The four obligation flags are one-shot: each is reset, its field emptied or zeroed
            // and the reading refused, so the operator must enter the value by hand.
            if(tPIS.bLOTOBL) {
                tPIS.bLOTOBL = false;
                linkLabelLOT.ForeColor = System.Drawing.Color.Green;
                comboBoxLOT.Text = "";
                bVOK = false;
            }
            if(tPIS.bBULOBL) {
                tPIS.bBULOBL = false;
                labelCAJAS.ForeColor = System.Drawing.Color.Green;
                textBoxCAJAS.Text = "0";
                bVOK = false;
            }
            if(tPIS.bUNIOBL) {
                tPIS.bUNIOBL = false;
                labelPIEZAS.ForeColor = System.Drawing.Color.Green;
                textBoxPIEZAS.Text = "0";
                bVOK = false;
            }
            if(tPIS.bKILOBL) {
                tPIS.bKILOBL = false;
                labelKILOS.ForeColor = System.Drawing.Color.Green;
                textBoxKILOS.Text = "0";
                bVOK = false;
            }
            // Zero units is accepted only for bGRA lines.
            if(tPIS.bGRA == false && tPIS.iEANUNI == 0) {
                labelPIEZAS.ForeColor = System.Drawing.Color.Red;
                bVOK = false;
            }
            // Validar fecha pistola
            if(tPIS.sEANFAB.Length > 0) {
                // FechaOkAMD normalises the date; an empty result marks it invalid, and the bad
                // value is also removed from the reading.
                textBoxFAB.Text = csGLO.csFOR.FechaOkAMD(tPIS.sEANFAB);
                if(textBoxFAB.Text == "") {
                    tPIS.sEANFAB = "";
                    csINF.Informacion = "Fecha Erronea";
                    labelFAB.ForeColor = System.Drawing.Color.Red;
                    bVOK = false;
                }
            }
            if(tPIS.sEANMAX.Length > 0) {
                textBoxMAX.Text = csGLO.csFOR.FechaOkAMD(tPIS.sEANMAX);
                if(textBoxMAX.Text == "") {
                    tPIS.sEANMAX = "";
                    csINF.Informacion = "Fecha Erronea";
                    labelMAX.ForeColor = System.Drawing.Color.Red;
                    bVOK = false;
                }
            }
            if(tPIS.sEANCAD.Length > 0) {
                textBoxCAD.Text = csGLO.csFOR.FechaOkAMD(tPIS.sEANCAD);
                if(textBoxCAD.Text == "") {
                    tPIS.sEANCAD = "";
                    csINF.Informacion = "Fecha Erronea";
                    labelCAD.ForeColor = System.Drawing.Color.Red;
                    bVOK = false;
                }
            }
            // Articulo - lotes obligatorios
            if(csGLO.csEMP.tEMP.sLOTTIP == "N") {
                tPIS.bLOT = false;
            } else {
                if(tPIS.bOBL) tPIS.bLOT = true;
                else if(tPIS.sLOTTIP == "N") tPIS.bLOT = false;
                else if(csGLO.iFrmACT == Global.FRM_SART && tPIS.sLOTTIP == "F") tPIS.bLOT = false;
                else if(csGLO.iFrmACT == Global.FRM_SART && csGLO.csEMP.tEMP.sLOTTIP == "F") tPIS.bLOT = false;
            }

            // With a lot required, sFEC adds a date rule: "C" needs an expiry or consume-by date,
            // "F" needs a packing date.
            if(tPIS.bLOT) {
                if(tPIS.sEANLOT == "") {
                    csINF.Informacion = "Falta Lote";
                    linkLabelLOT.ForeColor = System.Drawing.Color.Red;
                    bVOK = false;
                } else {
                    switch(tPIS.sFEC) {
                        case "C": // DEBE CADUCADO O MAXIMO
                            if(tPIS.sEANCAD == "" && tPIS.sEANMAX == "") {
                                csINF.Informacion = "Fecha Caducidad/Maxima";
                                labelCAD.ForeColor = System.Drawing.Color.Red;
                                labelMAX.ForeColor = System.Drawing.Color.Red;
                                bVOK = false;
                            }
                            break;
                        case "F": // DEBE FABRICACION
                            if(tPIS.sEANFAB == "") {
                                csINF.Informacion = "Fecha Fabricacion";
                                labelFAB.ForeColor = System.Drawing.Color.Red;
                                bVOK = false;
                            }
                            break;
                    }
                }
            }
            // VALIDACION PROVEEDOR determina Pedido a un Solo Proveedor
            if(csGLO.csART.sPRODES != "" && tPIS.sPRODES != "" && tPIS.sPRODES != csGLO.csART.sPRODES) {
                csINF.Informacion = "Proveedor Distinto";
                bVOK = false;
            }
            
            // Expiry is only checked when the check box is on and a date exists.
            if(tPIS.bCAD && (tPIS.sEANCAD != "" || tPIS.sEANMAX != "")) {
                DateTime dtHOY = DateTime.Now.Date;
                // tsDIF starts as a zero span; only 6-character dates are parsed, and the expiry
                // date overrides the consume-by date when both are present. A date 5 days past
                // gives -5 and the article counts as expired.
                TimeSpan tsDIF = DateTime.Now.Date - dtHOY;
                if(tPIS.sEANMAX.Length == 6) {
                    DateTime dtMAX = csGLO.csFOR.Fecha(tPIS.sEANMAX);
                    tsDIF = dtMAX - dtHOY;
                }
                if(tPIS.sEANCAD.Length == 6) {
                    DateTime dtCAD = csGLO.csFOR.Fecha(tPIS.sEANCAD);
                    tsDIF = dtCAD - dtHOY;
                }
                if(tsDIF.TotalDays < 0) {
                    labelCAD.ForeColor = System.Drawing.Color.Red;
                    labelMAX.ForeColor = System.Drawing.Color.Red;
                    csINF.Informacion = "Articulo CADUCADO";
                    bVOK = false;
                } else {
                    // The minimum remaining days come from the article record; without a record in
                    // tbART the check is skipped.
                    TART tART = csGLO.tbART.Leer(tPIS.sARTCOD);
                    if(tART != null) {
                        if(csGLO.iFrmACT == Global.FRM_ETI || csGLO.iFrmACT == Global.FRM_SART) {
                            // Remaining days must reach the article's minimum: iDIAMAXV on FRM_ETI
                            // and FRM_SART, iDIAMAXC on FRM_EART. For example, 10 days left with a minimum
                            // of 15 fails.
                            if(tsDIF.TotalDays - tART.iDIAMAXV < 0) {
                                csINF.Informacion = "Caducidad Inferior a: "+tART.iDIAMAXV;
                                if(textBoxCAD.Text != "") {
                                    labelCAD.ForeColor = System.Drawing.Color.Red;
                                }
                                if(textBoxMAX.Text != "") {
                                    labelMAX.ForeColor = System.Drawing.Color.Red;
                                }
                                bVOK = false;
                            }
                        }
                        if(csGLO.iFrmACT == Global.FRM_EART) {    // PISTOLA VENTA
                            if(tsDIF.TotalDays - tART.iDIAMAXC < 0) {
                                csINF.Informacion = "Caducidad Inferior a: "+tART.iDIAMAXC;
                                if(textBoxCAD.Text != "") {
                                    labelCAD.ForeColor = System.Drawing.Color.Red;
                                }
                                if(textBoxMAX.Text != "") {
                                    labelMAX.ForeColor = System.Drawing.Color.Red;
                                }
                                bVOK = false;
                            }
                        }
                    }
                }
            }
            // Control peso x Unidad
            if(tPIS.sARTUK == "K" && tPIS.fEANKIL.Equals(0f)) {
                csINF.Informacion = "Falta Informacion";
                labelKILOS.ForeColor = System.Drawing.Color.Red;
                bVOK = false;
            } else {
                if(tPIS.bKIL == false && tPIS.bGRA == false && tPIS.fARTMAXP > 0 && tPIS.fARTMINP > 0 && tPIS.iEANUNI > 0 && tPIS.fEANKIL > 0) {
                    float fMAX = tPIS.iEANUNI * tPIS.fARTMAXP;
                    float fMIN = tPIS.iEANUNI * tPIS.fARTMINP;
                    if(tPIS.fEANKIL > fMAX * 5) {
                        csINF.Informacion = "Peso Excesivo";
                        labelPIEZAS.ForeColor = System.Drawing.Color.Red;
                        labelKILOS.ForeColor = System.Drawing.Color.Red;
                        bVOK = false;
                    } else if(tPIS.fEANKIL > fMAX || tPIS.fEANKIL < fMIN) {
                        csINF.Informacion = "Peso Medio Fuera de Rango";
                        labelPIEZAS.ForeColor = System.Drawing.Color.Red;
                        labelKILOS.ForeColor = System.Drawing.Color.Red;
                        bVOK = false;
                    }
                }
            }
            // Control U.Caja x Formato
            if(bVOK && tPIS.bGRA == false && tPIS.bUCJ && tPIS.iEANBUL != 0 && tPIS.iARTUCJ != 0 && tPIS.iEANUNI != tPIS.iEANBUL * tPIS.iARTUCJ) {
                if(MessageBox.Show("Incongruencia en Unidades\r\n\r\nDesea Continuar?","ATENCION",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.No) {
                    labelUNI.ForeColor = System.Drawing.Color.Red;
                    bVOK = false;
                } else {
                    tPIS.bUCJ = false;
                }
            }
            return bVOK;
        }

        // ===================================================================================================================
        private void comboBoxFOR_TextChanged(object sender, System.EventArgs e) {
            // Only after Pistola_Load has finished loading the list, and only with non-zero boxes
            // and pack size: units become boxes times pack size, 3 times 12 giving 36. A result of
            // more than 7 digits resets boxes and units to 0.
            if(bFormato && textBoxCAJAS.Text != "" && textBoxCAJAS.Text != "0" && comboBoxFOR.Text != "" && comboBoxFOR.Text != "0") {
                textBoxPIEZAS.Text = Convert.ToString(Convert.ToInt32(textBoxCAJAS.Text) * Convert.ToInt32(comboBoxFOR.Text));
                if(textBoxPIEZAS.Text.Length > 7) {
                    textBoxCAJAS.Text = "0";
                    textBoxPIEZAS.Text = "0";
                    MessageBox.Show("Maximo Permitido 7 Digitos en Unidades");
                }
                // The shared reading takes the new pack size and units; with bPESUNI the kilos
                // follow from the average weight, and the weight bounds are redrawn for the new
                // units.
                csGLO.csPIS.tPIS.iEANUCJ = Convert.ToInt32(comboBoxFOR.Text); 
                csGLO.csPIS.tPIS.iEANUNI = Convert.ToInt32(textBoxPIEZAS.Text); 
                if(csGLO.csPIS.tPIS.bPESUNI) {
                    csGLO.csPIS.tPIS.fEANKIL = csGLO.csPIS.tPIS.fARTPESO * csGLO.csPIS.tPIS.iEANUNI;
                    textBoxKILOS.Text = Convert.ToString(csGLO.csPIS.tPIS.fEANKIL);
                }
                labelMINP.Text = Convert.ToString(csGLO.csPIS.tPIS.fARTMINP * Convert.ToInt32(textBoxPIEZAS.Text));
                labelMAXP.Text = Convert.ToString(csGLO.csPIS.tPIS.fARTMAXP * Convert.ToInt32(textBoxPIEZAS.Text));
            }
            // Runs even when no recomputation happened, so picking a size always returns the
            // scanner focus.
            textBoxEAN.Focus();
        }

        // ===================================================================================================================
        private void textBoxCAJAS_GotFocus(object sender, System.EventArgs e) {
            // The first focus opens the keypad for up to 4 digits. The refocus on return
            // recomputes units; without a pack size the units stay as they are. A pack size that
            // is not numeric throws and leaves the reading unchanged.
            if(bFoco == false) {
                // The keypad edits this box directly; closing it gives focus back here, which
                // lands in the other branch.
                csGLO.FrmKEY.Entrada(textBoxCAJAS,"Cajas",true, 4,0);
                csGLO.FrmKEY.Show();
            } else {
                try {
                    if(textBoxCAJAS.Text.Length > 4) {
                        textBoxCAJAS.Text = "0";
                        textBoxPIEZAS.Text = "0";
                        MessageBox.Show("Maximo Permitido 4 Digitos en Cajas");
                    } else if(comboBoxFOR.Text != "") {
                        textBoxPIEZAS.Text = Convert.ToString(Convert.ToInt32(textBoxCAJAS.Text) * Convert.ToInt32(comboBoxFOR.Text));
                    }
                    // Boxes and units are written to the shared reading even when the pack size
                    // was empty, keeping its units in line with the field.
                    csGLO.csPIS.tPIS.iEANBUL = Convert.ToInt32(textBoxCAJAS.Text);
                    csGLO.csPIS.tPIS.iEANUNI = Convert.ToInt32(textBoxPIEZAS.Text);
                    if(csGLO.csPIS.tPIS.bPESUNI) {
                        csGLO.csPIS.tPIS.fEANKIL = csGLO.csPIS.tPIS.fARTPESO * csGLO.csPIS.tPIS.iEANUNI;
                        textBoxKILOS.Text = Convert.ToString(csGLO.csPIS.tPIS.fEANKIL);
                    }
                    labelMINP.Text = Convert.ToString(csGLO.csPIS.tPIS.fARTMINP * Convert.ToInt32(textBoxPIEZAS.Text));
                    labelMAXP.Text = Convert.ToString(csGLO.csPIS.tPIS.fARTMAXP * Convert.ToInt32(textBoxPIEZAS.Text));
                } catch {}
                textBoxEAN.Focus();
            }
            // Flipped on both paths so opening and returning alternate; the toggle is shared with
            // the other keypad fields.
            bFoco = !bFoco;
        }

        // ===================================================================================================================
        private void textBoxPIEZAS_GotFocus(object sender, System.EventArgs e) {
            if(bFoco == false) {
                // Units are limited to 6 digits on the keypad.
                csGLO.FrmKEY.Entrada(textBoxPIEZAS,"Piezas",true, 6,0);
                csGLO.FrmKEY.Show();
            } else {
                try {
                    // Over 6 digits both fields are reset to 0 and the warning is shown.
                    if(textBoxPIEZAS.Text.Length > 6) {
                        textBoxCAJAS.Text = "0";
                        textBoxPIEZAS.Text = "0";
                        MessageBox.Show("Maximo Permitido 6 Digitos en Unidades");
                    }
                    // Boxes are derived only when units divide exactly by the pack size, otherwise
                    // 0. Without a pack size the boxes stay as they are. A pack size that is not
                    // numeric throws here and leaves the reading unchanged.
                    if(comboBoxFOR.Text != "" && Convert.ToInt32(comboBoxFOR.Text) > 0) {
                        if(Convert.ToInt32(textBoxPIEZAS.Text) % Convert.ToInt32(comboBoxFOR.Text) == 0) {
                            textBoxCAJAS.Text = Convert.ToString(Convert.ToInt32(textBoxPIEZAS.Text) / Convert.ToInt32(comboBoxFOR.Text));
                            if(textBoxCAJAS.Text.Length > 4) {
                                textBoxCAJAS.Text = "0";
                                textBoxPIEZAS.Text = "0";
                                MessageBox.Show("Maximo Permitido 4 Digitos en Cajas");
                            }
                        } else {
                            textBoxCAJAS.Text = "0";
                        }
                    }
                    // Whatever the derivation gave is written to the shared reading, with kilos
                    // recomputed when bPESUNI is set and the weight bounds redrawn.
                    csGLO.csPIS.tPIS.iEANBUL = Convert.ToInt32(textBoxCAJAS.Text);
                    csGLO.csPIS.tPIS.iEANUNI = Convert.ToInt32(textBoxPIEZAS.Text);
                    if(csGLO.csPIS.tPIS.bPESUNI) {
                        csGLO.csPIS.tPIS.fEANKIL = csGLO.csPIS.tPIS.fARTPESO * csGLO.csPIS.tPIS.iEANUNI;
                        textBoxKILOS.Text = Convert.ToString(csGLO.csPIS.tPIS.fEANKIL);
                    }
                    labelMINP.Text = Convert.ToString(csGLO.csPIS.tPIS.fARTMINP * Convert.ToInt32(textBoxPIEZAS.Text));
                    labelMAXP.Text = Convert.ToString(csGLO.csPIS.tPIS.fARTMAXP * Convert.ToInt32(textBoxPIEZAS.Text));
                } catch {}
                textBoxEAN.Focus();
            }
            bFoco = !bFoco;
        }

        // ===================================================================================================================
        private void textBoxKILOS_GotFocus(object sender, System.EventArgs e) {
            if(bFoco == false) {
                // The toggle is flipped inside each branch here rather than once at the end.
                csGLO.FrmKEY.Entrada(textBoxKILOS,"Kilos",true,7,3);
                csGLO.FrmKEY.Show();
                bFoco = !bFoco;
            } else {
                textBoxEAN.Focus();
                bFoco = !bFoco;
                try {
                    // Text that does not parse is stored as 0 kilos.
                    csGLO.csPIS.tPIS.fEANKIL = (float)Double.Parse(textBoxKILOS.Text);
                } catch {
                    csGLO.csPIS.tPIS.fEANKIL = 0;
                }
                // Listeners hear only non-zero entries; the shared reading was updated in either
                // case.
                if(textBoxKILOS.Text != "0") EventKilos();
            }
        }

        // ===================================================================================================================
        private void textBoxFEC_GotFocus(object sender, EventArgs e) {
            // Shared by the three date boxes; the Tag set in InitializeComponent picks the keypad
            // title, and dates are typed as 6 digits in year-month-day order.
            TextBox tbox = (TextBox)sender;

            if(bFoco == false) {
                string sTit = "";
                switch ((string)tbox.Tag) {
                    case "ENV": 
                        sTit = "F.Envasado";
                        break;
                    case "MAX": 
                        sTit = "F.Consumo";
                        break;
                    case "CAD": 
                        sTit = "F.Caducidad";
                        break;
                }
                // The message buffer is emptied before a date is entered.
                csINF.Clear();
                csGLO.FrmKEY.Entrada(tbox,sTit+" AAMMDD",false,6,0);
                csGLO.FrmKEY.Show();
            } else {
                // All three boxes are copied back, not only the one edited.
                csGLO.csPIS.tPIS.sEANCAD = textBoxCAD.Text;
                csGLO.csPIS.tPIS.sEANMAX = textBoxMAX.Text;
                csGLO.csPIS.tPIS.sEANFAB = textBoxFAB.Text;
                // BD FECHA DEL LOTE
                if(comboBoxLOT.Text != "") {
                    // The TLOT record returned for the shown lot is given the same three dates, so
                    // a later lot pick shows them.
                    TLOT tLOT = csGLO.tbLOT.Leer(csGLO.csPIS.tPIS.sARTCOD,comboBoxLOT.Text);
                    if(tLOT != null) {
                        tLOT.sLOTCAD = textBoxCAD.Text;
                        tLOT.sLOTMAX = textBoxMAX.Text;
                        tLOT.sLOTFAB = textBoxFAB.Text;
                    }
                }
                textBoxEAN.Focus();
            }
            bFoco = !bFoco;
        }

        // ===================================================================================================================
        private void linkLabelLOT_Click(object sender, System.EventArgs e) {
            // Only typed lot combos can be edited through the keypad, limited to 12 characters; in
            // list-only mode the click does nothing.
            if(comboBoxLOT.DropDownStyle == ComboBoxStyle.DropDown) {
                csGLO.FrmKEY.Entrada(comboBoxLOT,"Lote",false,12,0);
                csGLO.FrmKEY.Show();
            }
        }

        // ===================================================================================================================
        private void comboBoxLOT_TextChanged(object sender, System.EventArgs e) {
            // Also runs on SelectedIndexChanged. For a lot found in tbLOT its three dates replace
            // those on screen and in the shared reading; unknown lots leave the dates untouched.
            if(comboBoxLOT.Text != "") {
                TLOT tLOT = csGLO.tbLOT.Leer(csGLO.csPIS.tPIS.sARTCOD,comboBoxLOT.Text);
                if(tLOT != null) {
                    textBoxMAX.Text = tLOT.sLOTMAX;
                    textBoxCAD.Text = tLOT.sLOTCAD;
                    textBoxFAB.Text = tLOT.sLOTFAB;
                    csGLO.csPIS.tPIS.sEANCAD = textBoxCAD.Text;
                    csGLO.csPIS.tPIS.sEANMAX = textBoxMAX.Text;
                    csGLO.csPIS.tPIS.sEANFAB = textBoxFAB.Text;
                }
            }
            textBoxEAN.Focus();
        }

        // ===================================================================================================================
        private void comboBoxEAN_GotFocus(object sender, System.EventArgs e) {
            // Rebuilt on every focus from the EAN codes listed in tbEAN for the current article.
            comboBoxEAN.Items.Clear();
            foreach(string sEAN in csGLO.tbEAN.Listado(csGLO.csPIS.tPIS.sARTCOD)) {
                comboBoxEAN.Items.Add(sEAN);
            }
        }

        // ===================================================================================================================
        private void comboBoxEAN_TextChanged(object sender, System.EventArgs e) {
            // Any change of the EAN combo returns focus to the scanner box.
            textBoxEAN.Focus();
        }

        // ===================================================================================================================
        private void panel3_Click(object sender, System.EventArgs e) {
            // A click on the empty panel area also returns focus to the scanner box.
            textBoxEAN.Focus();
        }

        // ===================================================================================================================
        private void pictureBoxLOT_Click(object sender, System.EventArgs e) {
            // Asks for the article's lot list, the same request Pistola_Load makes when a lot is
            // missing.
            csGLO.IN_LoteART();
        }

        /// <summary>
        /// Releases the designer container, if any, before the base control.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if(disposing && (components != null))
            {
                components.Dispose();
            }


            base.Dispose(disposing);
        }
    }
}
