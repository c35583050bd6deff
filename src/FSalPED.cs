/*
 * Shows the orders of one route in a list and lets the user open one, either by tapping its row or
 * by typing its number. The list is rebuilt from an ArrayList of TPedido, filtered by the section
 * combo and by the bCompletos toggle. Both a tap (through timerOK) and an order in state "X" found
 * during loading end in Seleccionar, which settles the delivery person and the note, then calls
 * csGLO.FSalARTShow(true) and hides the form. All shared state sits in csGLO. Closing only hides
 * the form and calls csGLO.FSalRUTShow, so one instance is reused. The file also holds the entry
 * point, which runs FMain.
 */
namespace Stockman
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Stockman.Datos;

    public class FSalPED : Form
    {
        /// <summary>
        /// Positions of the toolbar buttons, compared with Buttons.IndexOf in
        /// toolBarMNU_ButtonClick. They must match the order in which InitializeComponent adds the
        /// buttons: EXI, FIL, UBI.
        /// </summary>
        private const int btnEXI = 0;
        private const int btnFIL = 1;
        private const int btnUBI = 2;
        /// <summary>
        /// While false, ListViewPED_Load hides orders whose sPEDEST is "R". The FIL button flips
        /// it.
        /// </summary>
        private bool bCompletos = false;
        /// <summary>
        /// Flips on every GotFocus of textBoxPEDCOD. The first focus opens the keypad, and the next
        /// one reads what was typed. Inicio resets it to false so the cycle starts with the keypad.
        /// </summary>
        private bool bFoco = false;
        private IContainer components = null;
        private Global csGLO;
        private ImageList imageListEST;
        private ImageList imageListMNU;
        private Label label1;
        private Label label4;
        private Label labelFEC;
        private Label labelREP;
        private Label labelRUT;
        private Label labelTOT;
        private System.Windows.Forms.Panel panel1;
        private TextBox textBoxPEDCOD;
        private Timer timerOK;
        private ToolBar toolBarMNU;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader10;
        private System.Windows.Forms.ListView listViewPED;
        private ToolBarButton toolBarButtonEXI;
        private ToolBarButton toolBarButtonFIL;
        private ToolBarButton toolBarButtonUBI;
        public ComboBox comboBoxREP;
        public ComboBox comboBoxSEC;
        private ColumnHeader columnHeader11;
        public DateTimePicker dateTimePickerSER;
        /// <summary>
        /// These fields are built in the constructor from the three load methods, so code outside
        /// the form can call them through the DelegateArrayList type.
        /// </summary>
        public DelegateArrayList ListViewPEDLoad;
        public DelegateArrayList ComboBoxREPLoad;
        public DelegateArrayList ComboBoxSECLoad;

        public FSalPED(Global csGLO)
        {
            this.csGLO = csGLO;
            this.InitializeComponent();

            // On screens wider than Global.SCRW, the same resource images are reloaded at 32x32
            // for the state icons and 40x40 for the toolbar. Otherwise the sizes set in
            // InitializeComponent remain, for example 20x20 for the toolbar.
            if (Screen.PrimaryScreen.WorkingArea.Width > Global.SCRW)
            {
                System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(FSalPED));

                this.imageListEST.ImageSize = new Size(32, 32);
                this.imageListEST.Images.Clear();
                this.imageListEST.Images.Add((Image)manager.GetObject("resource"));
                this.imageListEST.Images.Add((Image)manager.GetObject("resource1"));
                this.imageListEST.Images.Add((Image)manager.GetObject("resource2"));
                this.imageListEST.Images.Add((Image)manager.GetObject("resource3"));
                this.imageListEST.Images.Add((Image)manager.GetObject("resource4"));

                this.imageListMNU.ImageSize = new Size(40, 40);
                this.imageListMNU.Images.Clear();
                this.imageListMNU.Images.Add((Image)manager.GetObject("resource5"));
                this.imageListMNU.Images.Add((Image)manager.GetObject("resource6"));
                this.imageListMNU.Images.Add((Image)manager.GetObject("resource7"));
            }

            ListViewPEDLoad = new DelegateArrayList(ListViewPED_Load);
            ComboBoxREPLoad = new DelegateArrayList(ComboBoxREP_Load);
            ComboBoxSECLoad = new DelegateArrayList(ComboBoxSEC_Load);
        }




        #region * Public Funciones *
        /// <summary>
        /// Resets the screen for a new pass. It sets csGLO.csEMP.tEMP.sPEDCAR to "P", clears csART,
        /// the typed number and sRESNUM, and empties the list. It reselects the delivery person
        /// from the current combo text. It warns when csGLO.csCFG.sIMPCOD is empty but goes on
        /// anyway.
        /// </summary>
        public void Inicio()
        {
            bFoco = false;
            csGLO.csEMP.tEMP.sPEDCAR = "P";
            csGLO.csART.Clear();
            labelRUT.Text = csGLO.csRPD.tRPD.sRUTCOD + "-" + csGLO.csRPD.tRPD.sRUTNOM;
            // Combo entries read "code-name", so Split('-')[0] keeps the code: "12-Name" gives
            // "12". Empty text gives "".
            csGLO.csREP.Selected(comboBoxREP.Text.Split('-')[0]);
            labelTOT.Text = "0";
            textBoxPEDCOD.Text = "";
            csGLO.csPED.sRESNUM = "";
            listViewPED.Items.Clear();
            listViewPED.Focus();
            if (csGLO.csCFG.sIMPCOD == "") {
                MessageBox.Show("Seleccione Impresora de Ticket");
            }
        }
        /// <summary>
        /// Fills the section combo with "code-description" entries. SelectedIndex = 0 needs at
        /// least one item, so an empty list throws.
        /// </summary>
        public void ComboBoxSEC_Load(ArrayList LstSEC)
        {
            csGLO.tbSEC.ClearSel();
            comboBoxSEC.Items.Clear();
            foreach (Tablas.TSECCION tSEC in LstSEC)
            {
                comboBoxSEC.Items.Add(tSEC.sSECCOD + '-' + tSEC.sSECDES);
            }
            comboBoxSEC.SelectedIndex = 0;
        }
        /// <summary>
        /// Same as the section load, using "code-name" entries. Text is cleared both before and
        /// after Items.Clear.
        /// </summary>
        public void ComboBoxREP_Load(ArrayList LstREP)
        {
            csGLO.csREP.ClearSel();
            comboBoxREP.Text = "";
            comboBoxREP.Items.Clear();
            comboBoxREP.Text = "";
            foreach (TRepartidor tREP in LstREP)
            {
                comboBoxREP.Items.Add((tREP.sREPCOD + '-') + tREP.sREPNOM);
            }
            comboBoxREP.SelectedIndex = 0;
        }
        /// <summary>
        /// Rebuilds the rows from LstPED. Any exception is caught and shown as a message box.
        /// </summary>
        public void ListViewPED_Load(ArrayList LstPED)
        {
            try
            {
                string sPEDNUM = "";
                ListViewItem pedido = null;
                string[] strSEC = comboBoxSEC.Text.Split(new char[] { '-' });
                this.listViewPED.Items.Clear();
                foreach (Stockman.Datos.TPedido tPED in LstPED)
                {
                    // A row is kept when bCompletos is true or the state is not "R", and the
                    // section code is "all" or equals sPEDSEC. With bCompletos false and section
                    // "all", an order in state "R" is skipped and one in state "V" is shown.
                    if ((((!bCompletos && tPED.sPEDEST != "R") || bCompletos) && ((strSEC[0] == "all") || (strSEC[0] == tPED.sPEDSEC))))
                    {
                        pedido = new ListViewItem(tPED.sRUTORD);
                        // Type "F" is drawn in blue and types "M" and "V" in black. Any other type
                        // keeps the default colour.
                        switch (tPED.sPEDTIP)
                        {
                            case "F":
                                pedido.ForeColor = Color.Blue;
                                break;

                            case "M":
                            case "V":
                                pedido.ForeColor = Color.Black;
                                break;
                        }
                        // Picks an index into imageListEST: V gives 0 (or 4 when sRECOSN is "S"),
                        // A gives 1, R gives 2, and anything else gives 3. For state "X", the
                        // order number is kept in sPEDNUM (the last such order wins) and the typed
                        // number is cleared. Seleccionar then opens that order after the loop.
                        switch (tPED.sPEDEST)
                        {
                            case "V":
                                pedido.ImageIndex = 0;
                                if (tPED.sRECOSN == "S")
                                {
                                    pedido.ImageIndex = 4;
                                }
                                break;

                            case "A":
                                pedido.ImageIndex = 1;
                                break;

                            case "R":
                                pedido.ImageIndex = 2;
                                break;

                            default:
                                pedido.ImageIndex = 3;
                                if (tPED.sPEDEST == "X")
                                {
                                    sPEDNUM = tPED.sPEDNUM;
                                    textBoxPEDCOD.Text = "";
                                    csGLO.csPED.sRESNUM = "";
                                }
                                break;
                        }
                        // Subitems follow the column order from InitializeComponent. Index 2 holds
                        // the order number, which timerOK_Tick reads back.
                        pedido.SubItems.Add(tPED.sCLINOM);
                        pedido.SubItems.Add(tPED.sPEDNUM);
                        pedido.SubItems.Add(tPED.sPEDSEC);
                        pedido.SubItems.Add(tPED.sRUTCOD);
                        pedido.SubItems.Add(tPED.sCLICOM);
                        pedido.SubItems.Add(tPED.sCLIDOM);
                        pedido.SubItems.Add(tPED.sCLIPOB);
                        pedido.SubItems.Add(tPED.sPEDFEC);
                        pedido.SubItems.Add(tPED.sREPCOD);
                        pedido.SubItems.Add(tPED.iPEDORD.ToString());
                        this.listViewPED.Items.Add(pedido);
                    }
                }
                // This trailer row has empty Text, and timerOK_Tick ignores rows with empty Text,
                // so tapping it opens nothing. Its ten subitems fill the remaining columns.
                pedido = new ListViewItem("");
                pedido.SubItems.Add("Fin de Lista");
                pedido.SubItems.Add("");
                pedido.SubItems.Add("");
                pedido.SubItems.Add("");
                pedido.SubItems.Add("");
                pedido.SubItems.Add("");
                pedido.SubItems.Add("");
                pedido.SubItems.Add("");
                pedido.SubItems.Add("");
                pedido.SubItems.Add("");
                this.listViewPED.Items.Add(pedido);
                // The total counts csGLO.csPED.LstPED as a whole, not the rows left after
                // filtering.
                this.labelTOT.Text = csGLO.csPED.LstPED.Count.ToString();
                this.Seleccionar(sPEDNUM);
                // The flag is cleared before the message is shown, so each error is reported once.
                if (csGLO.csPED.bERR)
                {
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

        #region # Private Funciones #

        /// <summary>
        /// Does nothing when sPEDNUM is empty or csPED.Selected returns false. If the order carries
        /// a delivery code other than "" or "0" that differs from the current one, the user may
        /// switch to it; the default answer is No. Without any delivery code the form stays.
        /// Otherwise a "Yes" to deleting the note sets sBOROBS to "S", and the form moves on and
        /// hides.
        /// </summary>
        private void Seleccionar(string sPEDNUM)
        {
            if ((sPEDNUM != "") && csGLO.csPED.Selected(sPEDNUM))
            {
                if ((((csGLO.csPED.tPED.sREPCOD != "") && (csGLO.csPED.tPED.sREPCOD != "0")) && (csGLO.csPED.tPED.sREPCOD != csGLO.csREP.tREP.sREPCOD)) && (MessageBox.Show("Desea Conservar el Repartidor del Pedido?\r\n Repartidor Asignado: " + csGLO.csPED.tPED.sREPCOD, "ATENCION", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes))
                {
                    csGLO.csREP.Selected(csGLO.csPED.tPED.sREPCOD);
                }
                if (csGLO.csREP.tREP.sREPCOD == "")
                {
                    MessageBox.Show("Debe Seleccionar un Repartidor");
                }
                else
                {
                    if ((csGLO.csPED.tPED.sPEDOBS != "") && (MessageBox.Show(csGLO.csPED.tPED.sPEDOBS + "\r\n\r\nDesea ELIMINAR el Mensaje?", "ATENCION", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes))
                    {
                        csGLO.csPED.tPED.sBOROBS = "S";
                    }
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
                    return;

                case btnFIL:
                    // Flips the filter and reloads from csGLO.csPED.LstPED.
                    this.bCompletos = !this.bCompletos;
                    this.ListViewPED_Load(csGLO.csPED.LstPED);
                    return;

                case btnUBI:
                    csGLO.FEtiIMPShow();
                    return;
            }
        }

        /// <summary>
        /// Only starts the 200 ms timer. The row is acted on in timerOK_Tick, after this event has
        /// returned.
        /// </summary>
        private void listViewPED_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listViewPED.SelectedIndices.Count > 0)
            {
                this.timerOK.Enabled = true;
            }
        }

        private void timerOK_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes each selection produce one tick.
            this.timerOK.Enabled = false;
            if (this.listViewPED.SelectedIndices.Count > 0)
            {
                int index = this.listViewPED.SelectedIndices[0];
                if (this.listViewPED.Items[index].Text != "")
                {
                    this.Seleccionar(this.listViewPED.Items[index].SubItems[2].Text);
                }
                // Clearing the selection lets a later tap on the same row raise
                // SelectedIndexChanged again.
                this.listViewPED.Items[index].Selected = false;
            }
        }
        
        /// <summary>
        /// Closing is cancelled, so the form is only hidden and can be shown again.
        /// </summary>
        private void FSPedidos_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            this.Hide();
            csGLO.FSalRUTShow();
        }

        private void listViewPED_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            csGLO.csORD.Ordenar(this.listViewPED, e.Column);
        }

        /// <summary>
        /// The first focus hands textBoxPEDCOD to csGLO.FrmKEY with length 6. The next focus moves
        /// focus back to the list. If text was entered, it goes through csGLO.csFOR.StrToCeros with
        /// 6, is stored in sRESNUM and is passed to csGLO.IN_PED.
        /// </summary>
        private void textBoxPEDCOD_GotFocus(object sender, EventArgs e)
        {
            if (!bFoco)
            {
                csGLO.FrmKEY.Entrada(this.textBoxPEDCOD, "Pedido", false, 6, 0);
                csGLO.FrmKEY.Show();
            }
            else
            {
                this.listViewPED.Focus();
                if (this.textBoxPEDCOD.Text != "")
                {
                    csGLO.csPED.sRESNUM = csGLO.csFOR.StrToCeros(this.textBoxPEDCOD.Text, 6);
                    csGLO.IN_PED(csGLO.csPED.sRESNUM);
                }
            }
            bFoco = !bFoco;
        }

        private void comboBoxREP_TextChanged(object sender, EventArgs e)
        {
            csGLO.csREP.Selected(comboBoxREP.Text.Split('-')[0]);
        }

        /// <summary>
        /// Selects the section by its code and rebuilds the list under the new filter.
        /// </summary>
        private void comboBoxSEC_TextChanged(object sender, EventArgs e)
        {
            string[] strSEC = comboBoxSEC.Text.Split(new char[] { '-' });
            csGLO.tbSEC.Selected(strSEC[0]);
            this.ListViewPED_Load(csGLO.csPED.LstPED);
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
        /// Button order here defines the btn constants, and column order must match the subitems
        /// added in ListViewPED_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FSalPED));
            this.imageListEST = new System.Windows.Forms.ImageList();
            this.imageListMNU = new System.Windows.Forms.ImageList();
            this.toolBarMNU = new System.Windows.Forms.ToolBar();
            this.toolBarButtonEXI = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonFIL = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonUBI = new System.Windows.Forms.ToolBarButton();
            this.timerOK = new System.Windows.Forms.Timer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBoxSEC = new System.Windows.Forms.ComboBox();
            this.labelTOT = new System.Windows.Forms.Label();
            this.dateTimePickerSER = new System.Windows.Forms.DateTimePicker();
            this.labelFEC = new System.Windows.Forms.Label();
            this.comboBoxREP = new System.Windows.Forms.ComboBox();
            this.labelREP = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxPEDCOD = new System.Windows.Forms.TextBox();
            this.labelRUT = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.listViewPED = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListEST
            // 
            this.imageListEST.Images.Clear();
            this.imageListEST.Images.Add((System.Drawing.Image)(resources.GetObject("resource")));
            this.imageListEST.Images.Add((System.Drawing.Image)(resources.GetObject("resource1")));
            this.imageListEST.Images.Add((System.Drawing.Image)(resources.GetObject("resource2")));
            this.imageListEST.Images.Add((System.Drawing.Image)(resources.GetObject("resource3")));
            this.imageListEST.Images.Add((System.Drawing.Image)(resources.GetObject("resource4")));
            // 
            // imageListMNU
            // 
            this.imageListMNU.ImageSize = new System.Drawing.Size(20, 20);
            this.imageListMNU.Images.Clear();
            this.imageListMNU.Images.Add((System.Drawing.Image)(resources.GetObject("resource5")));
            this.imageListMNU.Images.Add((System.Drawing.Image)(resources.GetObject("resource6")));
            this.imageListMNU.Images.Add((System.Drawing.Image)(resources.GetObject("resource7")));
            // 
            // toolBarMNU
            // 
            this.toolBarMNU.Buttons.Add(this.toolBarButtonEXI);
            this.toolBarMNU.Buttons.Add(this.toolBarButtonFIL);
            this.toolBarMNU.Buttons.Add(this.toolBarButtonUBI);
            this.toolBarMNU.ImageList = this.imageListMNU;
            this.toolBarMNU.Name = "toolBarMNU";
            this.toolBarMNU.ButtonClick += new ToolBarButtonClickEventHandler(this.toolBarMNU_ButtonClick);
            // 
            // toolBarButtonEXI
            // 
            this.toolBarButtonEXI.ImageIndex = 0;
            // 
            // toolBarButtonFIL
            // 
            this.toolBarButtonFIL.ImageIndex = 1;
            // 
            // toolBarButtonUBI
            // 
            this.toolBarButtonUBI.ImageIndex = 2;
            // 
            // timerOK
            // 
            this.timerOK.Interval = 200;
            this.timerOK.Tick += new System.EventHandler(this.timerOK_Tick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Moccasin;
            this.panel1.Controls.Add(this.comboBoxSEC);
            this.panel1.Controls.Add(this.labelTOT);
            this.panel1.Controls.Add(this.dateTimePickerSER);
            this.panel1.Controls.Add(this.labelFEC);
            this.panel1.Controls.Add(this.comboBoxREP);
            this.panel1.Controls.Add(this.labelREP);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBoxPEDCOD);
            this.panel1.Controls.Add(this.labelRUT);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 60);
            // 
            // comboBoxSEC
            // 
            this.comboBoxSEC.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboBoxSEC.Location = new System.Drawing.Point(115, 15);
            this.comboBoxSEC.Name = "comboBoxSEC";
            this.comboBoxSEC.Size = new System.Drawing.Size(40, 20);
            this.comboBoxSEC.TabIndex = 10;
            this.comboBoxSEC.TextChanged += new System.EventHandler(this.comboBoxSEC_TextChanged);
            // 
            // labelTOT
            // 
            this.labelTOT.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.labelTOT.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelTOT.Location = new System.Drawing.Point(190, 2);
            this.labelTOT.Name = "labelTOT";
            this.labelTOT.Size = new System.Drawing.Size(45, 10);
            this.labelTOT.Text = "0";
            this.labelTOT.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dateTimePickerSER
            // 
            this.dateTimePickerSER.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.dateTimePickerSER.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerSER.Location = new System.Drawing.Point(30, 15);
            this.dateTimePickerSER.Name = "dateTimePickerSER";
            this.dateTimePickerSER.Size = new System.Drawing.Size(82, 20);
            this.dateTimePickerSER.TabIndex = 2;
            // 
            // labelFEC
            // 
            this.labelFEC.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.labelFEC.Location = new System.Drawing.Point(3, 20);
            this.labelFEC.Name = "labelFEC";
            this.labelFEC.Size = new System.Drawing.Size(43, 12);
            this.labelFEC.Text = "Servir";
            // 
            // comboBoxREP
            // 
            this.comboBoxREP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboBoxREP.Location = new System.Drawing.Point(30, 37);
            this.comboBoxREP.Name = "comboBoxREP";
            this.comboBoxREP.Size = new System.Drawing.Size(205, 20);
            this.comboBoxREP.TabIndex = 1;
            this.comboBoxREP.TextChanged += new System.EventHandler(this.comboBoxREP_TextChanged);
            // 
            // labelREP
            // 
            this.labelREP.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.labelREP.Location = new System.Drawing.Point(3, 40);
            this.labelREP.Name = "labelREP";
            this.labelREP.Size = new System.Drawing.Size(48, 15);
            this.labelREP.Text = "Rep.";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(158, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 12);
            this.label1.Text = "Pedido";
            // 
            // textBoxPEDCOD
            // 
            this.textBoxPEDCOD.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxPEDCOD.Location = new System.Drawing.Point(190, 15);
            this.textBoxPEDCOD.MaxLength = 5;
            this.textBoxPEDCOD.Name = "textBoxPEDCOD";
            this.textBoxPEDCOD.Size = new System.Drawing.Size(45, 19);
            this.textBoxPEDCOD.TabIndex = 6;
            this.textBoxPEDCOD.GotFocus += new System.EventHandler(this.textBoxPEDCOD_GotFocus);
            // 
            // labelRUT
            // 
            this.labelRUT.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.labelRUT.ForeColor = System.Drawing.Color.Blue;
            this.labelRUT.Location = new System.Drawing.Point(30, 2);
            this.labelRUT.Name = "labelRUT";
            this.labelRUT.Size = new System.Drawing.Size(160, 12);
            this.labelRUT.Text = "Nombre de la RUTA";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(3, 2);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 12);
            this.label4.Text = "Ruta:";
            // 
            // listViewPED
            // 
            this.listViewPED.Columns.Add(this.columnHeader1);
            this.listViewPED.Columns.Add(this.columnHeader2);
            this.listViewPED.Columns.Add(this.columnHeader7);
            this.listViewPED.Columns.Add(this.columnHeader11);
            this.listViewPED.Columns.Add(this.columnHeader9);
            this.listViewPED.Columns.Add(this.columnHeader3);
            this.listViewPED.Columns.Add(this.columnHeader4);
            this.listViewPED.Columns.Add(this.columnHeader5);
            this.listViewPED.Columns.Add(this.columnHeader6);
            this.listViewPED.Columns.Add(this.columnHeader8);
            this.listViewPED.Columns.Add(this.columnHeader10);
            this.listViewPED.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewPED.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.listViewPED.FullRowSelect = true;
            this.listViewPED.Location = new System.Drawing.Point(0, 60);
            this.listViewPED.Name = "listViewPED";
            this.listViewPED.Size = new System.Drawing.Size(240, 208);
            this.listViewPED.SmallImageList = this.imageListEST;
            this.listViewPED.TabIndex = 2;
            this.listViewPED.View = System.Windows.Forms.View.Details;
            this.listViewPED.SelectedIndexChanged += new System.EventHandler(this.listViewPED_SelectedIndexChanged);
            this.listViewPED.ColumnClick += new ColumnClickEventHandler(this.listViewPED_ColumnClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Or";
            this.columnHeader1.Width = 20;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Cliente";
            this.columnHeader2.Width = 150;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Pedido";
            this.columnHeader7.Width = 50;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "S";
            this.columnHeader11.Width = 20;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Zona";
            this.columnHeader9.Width = 40;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Contacto";
            this.columnHeader3.Width = 150;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Direccion";
            this.columnHeader4.Width = 150;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Poblacion";
            this.columnHeader5.Width = 150;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Fecha";
            this.columnHeader6.Width = 70;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Rep.";
            this.columnHeader8.Width = 40;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Ord.";
            this.columnHeader10.Width = 40;
            // 
            // FSalPED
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
            this.Name = "FSalPED";
            this.Text = "Lista Pedidos";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FSPedidos_Closing);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// The entry point runs FMain on an MTA thread.
    /// </summary>
    internal static class Program
    {
        [MTAThread]
        private static void Main()
        {
            Application.Run(new FMain());
        }
    }
}
