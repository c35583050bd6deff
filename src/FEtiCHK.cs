/*
 * Screen for checking scanned codes and printing EAN or pallet labels from them. Keystrokes in
 * textBoxEAN are buffered until Enter and handed to the shared csGLO.EntPIS control, which this
 * form hosts in panelENT and which reports back through OnLectura and OnKilos. The image index of
 * toolBarButtonIMP doubles as the print mode: 4 is off, 2 prints the whole count at once, and 3
 * prints per reading and counts down. toolBarButtonCPL's index, 8 or 9, mirrors
 * csGLO.csPIS.tPIS.bCPL, and textBoxPOR holds the label count passed to every reading.
 */
using Stockman.Datos;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Stockman
{
  public class FEtiCHK : System.Windows.Forms.Form
  {
    /// <summary>
    /// These are positions in toolBarMNU.Buttons, and they match only because InitializeComponent
    /// adds EXI, OKI, IMP, EAN and CPL in that order.
    /// </summary>
    private const int btnEXI = 0;
    private const int btnOKI = 1;
    private const int btnIMP = 2;
    private const int btnEAN = 3;
    private const int btnCPL = 4;

    private System.Windows.Forms.ToolBar toolBarMNU;
    private System.Windows.Forms.ToolBarButton toolBarButtonEXI;
    private System.Windows.Forms.ToolBarButton toolBarButtonOKI;
    private System.Windows.Forms.Panel panelINF;
    private System.Windows.Forms.Label labelINF;
    private System.Windows.Forms.Panel panelEAN;
    private System.Windows.Forms.TextBox textBoxEAN;
    private System.Windows.Forms.ToolBarButton toolBarButtonIMP;
    private System.Windows.Forms.TextBox textBoxPOR;
    private System.Windows.Forms.ToolBarButton toolBarButtonEAN;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ToolBarButton toolBarButtonCPL;
    private System.Windows.Forms.ImageList imageListMNU;
    private System.Windows.Forms.Panel panelENT;
    private System.Windows.Forms.CheckBox checkBoxPAL;

    private Global csGLO;
    /// <summary>
    /// Flips on every focus of textBoxPOR, so alternate focus events either open the entry form or
    /// send focus back to the scan box.
    /// </summary>
    private bool bFoco = false;
    private int ibEAN = 0;
    private byte[] btEAN = new byte[250];
    
    public FEtiCHK(Global csGLO)
    {

      this.csGLO = csGLO;

      // Necesario para Admitir el Diseñador de Windows Forms
      InitializeComponent();
      // Must run after InitializeComponent: on screens wider than Global.SCRW, the same ten images
      // are reloaded at 40x40 instead of 20x20.
      if (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width > Global.SCRW)
      {
        // Cargar recursos dependiendo de la Resolución Utilizada
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FEtiCHK));
        this.imageListMNU.ImageSize = new System.Drawing.Size(40, 40);
        this.imageListMNU.Images.Clear();
        this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
        this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
        this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
        this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
        this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
        this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
        this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
        this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
        this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource8"))));
        this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource9"))));
      }
    }

    /// <summary>
    /// Resets the form for a new session with count 1, pallet off and print mode 4. Resetting bFoco
    /// makes the next focus of textBoxPOR open the entry form. A warning appears when either
    /// csCFG.sIMPCOD or sIMPPAL is empty.
    /// </summary>
    public void Inicio()
    {
      bFoco = false;
      labelINF.Text = "";
      textBoxPOR.Text = "1";
      checkBoxPAL.Checked = false;
      textBoxEAN.Focus();
      toolBarButtonIMP.ImageIndex = 4;

      if (csGLO.csCFG.sIMPCOD == "" || csGLO.csCFG.sIMPPAL == "")
        MessageBox.Show("NO Tiene Seleccionada una Impresora");
    }

    void EntPIS_OnKilos()
    {
      // Only in per-reading mode (3) does a new weight trigger another reading, using the current
      // count and the current csPIS.tPIS record.
      if (toolBarButtonIMP.ImageIndex == 3)
      {
        textBoxEAN.Focus();
        csGLO.EntPIS.Lectura(int.Parse(textBoxPOR.Text), csGLO.csPIS.tPIS);
      }
    }

    void EntPIS_OnLectura(bool bOKI, bool bLEC, string sTXT)
    {
      textBoxEAN.Focus();

      // Outside per-reading mode, every reported reading clears the complement flag and resets its
      // button.
      if (toolBarButtonIMP.ImageIndex != 3)
      {
        toolBarButtonCPL.ImageIndex = 8;
        csGLO.csPIS.tPIS.bCPL = false;
      }

      // On a failed reading, only sTXT is shown and nothing is printed.
      if (bOKI)
      {
        int iETI = 1;
        try
        {
          iETI = int.Parse(textBoxPOR.Text);
        }
        catch
        {
        }

        int iNUM = iETI;
        // Redraws the CPL button from bCPL as it stands after the reading.
        toolBarButtonCPL.ImageIndex = csGLO.csPIS.tPIS.bCPL ? 9 : 8;

        // Batch mode prints all iNUM labels in one call and, on success, returns to mode 4 with a
        // count of 1. A pallet label whose iEANBUL is 0 is refused without printing.
        if (toolBarButtonIMP.ImageIndex == 2)
        {
          if (checkBoxPAL.Checked && csGLO.csPIS.tPIS.iEANBUL == 0)
            labelINF.Text = "Etiqueta Pale Bultos 0";
          else
          {
            bool bIMP = false;
            if (checkBoxPAL.Checked)
              bIMP = csGLO.ImpETI.Imprimir(iNUM, csGLO.csCFG.sETIPAL, "PAL");
            else
              bIMP = csGLO.ImpETI.Imprimir(iNUM, csGLO.csCFG.sETIEAN, "EAN");

            if (bIMP)
            {
              textBoxPOR.Text = "1";
              labelINF.Text = "Etiquetas Impresas";
              toolBarButtonIMP.ImageIndex = 4;
              csGLO.csPIS.tPIS.bCPL = false;
            }
            else
              labelINF.Text = "ERROR al Imprimir";
          }
        }
        else if (toolBarButtonIMP.ImageIndex == 3)
        {
          // For sARTUK "K", each reading prints one label; otherwise it prints the whole count.
          // Example with count 3: a K article prints 1, leaves "2" in textBoxPOR and focuses the
          // kilos box, while a non-K article prints 3, reaches 0 and resets to count 1 and mode 4.
          if (csGLO.csPIS.tPIS.sARTUK == "K") iNUM = 1;

          bool bIMP = false;
          if (checkBoxPAL.Checked)
            bIMP = csGLO.ImpETI.Imprimir(iNUM, csGLO.csCFG.sETIPAL, "PAL");
          else
            bIMP = csGLO.ImpETI.Imprimir(iNUM, csGLO.csCFG.sETIEAN, "EAN");

          if (bIMP)
          {
            iETI -= iNUM;
            labelINF.Text = "Etiqueta Impresa";
            if (csGLO.csPIS.tPIS.sARTUK == "K" && iETI > 0)
              csGLO.EntPIS.textBoxKILOS.Focus();
            if (iETI <= 0)
            {
              iETI = 1;
              toolBarButtonIMP.ImageIndex = 4;
            }
            textBoxPOR.Text = iETI.ToString();
          }
          else
            labelINF.Text = "ERROR al Imprimir";
        }
      }
      else
        labelINF.Text = sTXT;
    }

    /// <summary>
    /// Acts only while the button is enabled. Switching on also needs a non-empty sARTCOD, and any
    /// other state, including a missing article, switches the complement off.
    /// </summary>
    private void ActivarComplemento()
    {
      if (toolBarButtonCPL.Enabled)
      {
        if (toolBarButtonCPL.ImageIndex == 8 && csGLO.csPIS.tPIS.sARTCOD != "")
        {
          toolBarButtonCPL.ImageIndex = 9;
          csGLO.csPIS.tPIS.bCPL = true;
          labelINF.Text = "Complementar Lectura";
        }
        else
        {
          toolBarButtonCPL.ImageIndex = 8;
          csGLO.csPIS.tPIS.bCPL = false;
          labelINF.Text = "";
        }
      }
    }

    private void toolBarMNU_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
    {
      switch (toolBarMNU.Buttons.IndexOf(e.Button))
      {
        case btnEXI:
          Close();
          break;
        case btnOKI:
          labelINF.Text = "";
          csGLO.EntPIS.Lectura(int.Parse(textBoxPOR.Text), csGLO.csPIS.tPIS);
          break;
        // Each press cycles the print mode from 4 to 2 to 3 and back to 4. Entering mode 3 turns
        // the complement on, and every other step leaves it off.
        case btnIMP:
          toolBarButtonCPL.ImageIndex = 8;
          if (toolBarButtonIMP.ImageIndex == 4)
          {
            toolBarButtonIMP.ImageIndex = 2;
            csGLO.csPIS.tPIS.bCPL = false;
          }
          else if (toolBarButtonIMP.ImageIndex == 2)
          {
            toolBarButtonIMP.ImageIndex = 3;
            toolBarButtonCPL.ImageIndex = 9;
            csGLO.csPIS.tPIS.bCPL = true;
          }
          else
          {
            toolBarButtonIMP.ImageIndex = 4;
            csGLO.csPIS.tPIS.bCPL = false;
          }
          textBoxEAN.Focus();
          break;
        case btnEAN:
          csGLO.FEanADDShow(Global.FRM_ETI);
          break;
        case btnCPL:
          ActivarComplemento();
          textBoxEAN.Focus();
          break;
      }
    }

    private void textBoxEAN_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      bool bEVENTO = true;

      // At the start of a read, codes 27, 38, 40 and 133 are dropped instead of buffered, while 39
      // is buffered like any other key.
      if (ibEAN == 0)
        switch ((byte)e.KeyChar)
        {
          case 27:
          case 38: // Cursor arriba
          case 40: // Cursor abajo
          case 133: // SET
            bEVENTO = false;
            break;
          case 39:
            break;
        }

      if (bEVENTO)
      {
        // Keystrokes are buffered as single bytes, so a character above 255 is truncated. The
        // 250-byte buffer starts over when a read fills it before Enter.
        if (ibEAN == btEAN.Length) ibEAN = 0;
        btEAN[ibEAN++] = (byte)e.KeyChar;

        // Enter ends the read. Example: typing 123 then Enter leaves ibEAN at 4, and bytes 0 to 2
        // decode to "123"; Enter alone (ibEAN 1) sends nothing.
        if (e.KeyChar == '\r')
        {
          labelINF.Text = "";
          textBoxEAN.Text = "";
          if (ibEAN > 1)
          {
            string sEAN = "";
            // A read that begins with byte 22, the character Ctrl+V produces, takes the code from
            // the clipboard text instead of the buffer.
            if (btEAN[0] == 22)
            {
              IDataObject iData = Clipboard.GetDataObject();
              sEAN = (string)iData.GetData(DataFormats.Text);
            }
            else
              sEAN = System.Text.Encoding.UTF8.GetString(btEAN, 0, ibEAN - 1);

            csGLO.EntPIS.Lectura(int.Parse(textBoxPOR.Text), sEAN);
          }
          ibEAN = 0;
        }
      }
    }

    /// <summary>
    /// Cancels the close and hides the form so the instance is reused, and detaches the shared
    /// EntPIS from panelENT; Activated puts it back.
    /// </summary>
    private void FEtiqueta_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      panelENT.Controls.Remove(csGLO.EntPIS);
      e.Cancel = true; this.Hide();
    }

    private void textBoxPOR_GotFocus(object sender, System.EventArgs e)
    {
      if (!bFoco)
      {
        csGLO.FrmKEY.Entrada(textBoxPOR, "Etiquetas a Imprimir", true, 3, 0);
        csGLO.FrmKEY.Show();
      }
      else
      {
        // On the return pass, a count of "0" becomes "1" before focus goes back to the scan box.
        if (textBoxPOR.Text == "0")
          textBoxPOR.Text = "1";
        textBoxEAN.Focus();
      }
      bFoco = !bFoco;
    }

    private void FEtiCHK_Activated(object sender, System.EventArgs e)
    {
      textBoxEAN.Focus();
      // Handlers are added on each activation and removed on each deactivation, so the two must
      // stay matched or each reading would be handled more than once.
      csGLO.EntPIS.OnLectura += EntPIS_OnLectura;
      csGLO.EntPIS.OnKilos += EntPIS_OnKilos;
      csGLO.EntPIS.Palet = checkBoxPAL.Checked;
      // EntPIS is initialised against textBoxEAN and added only when the panel lacks it, as after
      // the form was closed and hidden.
      if (!panelENT.Controls.Contains(csGLO.EntPIS))
      {
        csGLO.EntPIS.Visible = true;
        csGLO.EntPIS.Inicio(textBoxEAN, true);
        panelENT.Controls.Add(csGLO.EntPIS);
      }
    }

    private void FEtiCHK_Deactivate(object sender, System.EventArgs e)
    {
      csGLO.EntPIS.OnLectura -= EntPIS_OnLectura;
      csGLO.EntPIS.OnKilos -= EntPIS_OnKilos;
      csGLO.EntPIS.Palet = false;
    }

    private void textBoxEAN_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // Key code 27 sets the count to "0" and reports it in labelINF, and key 133 toggles the
      // complement like the CPL button.
      switch (e.KeyValue)
      {
        case 27:
          textBoxPOR.Text = "0";
          labelINF.Text = "Multiplicador 0";
          break;
        case 133: //SET
          ActivarComplemento();
          break;
      }
    }

    private void checkBoxPAL_CheckStateChanged(object sender, System.EventArgs e)
    {
      csGLO.EntPIS.Palet = checkBoxPAL.Checked;
    }

    #region Código generado por el Diseñador de Windows Forms

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary> 
    /// Variable del diseñador requerida.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Método necesario para admitir el Diseñador. No se puede modificar
    /// el contenido del método con el editor de código.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FEtiCHK));
      this.toolBarMNU = new System.Windows.Forms.ToolBar();
      this.toolBarButtonEXI = new System.Windows.Forms.ToolBarButton();
      this.toolBarButtonOKI = new System.Windows.Forms.ToolBarButton();
      this.toolBarButtonIMP = new System.Windows.Forms.ToolBarButton();
      this.toolBarButtonEAN = new System.Windows.Forms.ToolBarButton();
      this.toolBarButtonCPL = new System.Windows.Forms.ToolBarButton();
      this.imageListMNU = new System.Windows.Forms.ImageList();
      this.panelINF = new System.Windows.Forms.Panel();
      this.label1 = new System.Windows.Forms.Label();
      this.labelINF = new System.Windows.Forms.Label();
      this.panelEAN = new System.Windows.Forms.Panel();
      this.checkBoxPAL = new System.Windows.Forms.CheckBox();
      this.textBoxPOR = new System.Windows.Forms.TextBox();
      this.textBoxEAN = new System.Windows.Forms.TextBox();
      this.panelENT = new System.Windows.Forms.Panel();
      this.panelINF.SuspendLayout();
      this.panelEAN.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolBarMNU
      // 
      this.toolBarMNU.Buttons.Add(this.toolBarButtonEXI);
      this.toolBarMNU.Buttons.Add(this.toolBarButtonOKI);
      this.toolBarMNU.Buttons.Add(this.toolBarButtonIMP);
      this.toolBarMNU.Buttons.Add(this.toolBarButtonEAN);
      this.toolBarMNU.Buttons.Add(this.toolBarButtonCPL);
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
      // toolBarButtonIMP
      // 
      this.toolBarButtonIMP.ImageIndex = 4;
      // 
      // toolBarButtonEAN
      // 
      this.toolBarButtonEAN.ImageIndex = 6;
      // 
      // toolBarButtonCPL
      // 
      this.toolBarButtonCPL.ImageIndex = 8;
      // 
      // imageListMNU
      // 
      this.imageListMNU.ImageSize = new System.Drawing.Size(20, 20);
      this.imageListMNU.Images.Clear();
      this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
      this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
      this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
      this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
      this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
      this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
      this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
      this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
      this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource8"))));
      this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource9"))));
      // 
      // panelINF
      // 
      this.panelINF.BackColor = System.Drawing.Color.Yellow;
      this.panelINF.Controls.Add(this.label1);
      this.panelINF.Controls.Add(this.labelINF);
      this.panelINF.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panelINF.Location = new System.Drawing.Point(0, 244);
      this.panelINF.Name = "panelINF";
      this.panelINF.Size = new System.Drawing.Size(240, 24);
      // 
      // label1
      // 
      this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.label1.ForeColor = System.Drawing.Color.Blue;
      this.label1.Location = new System.Drawing.Point(157, 3);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(76, 14);
      this.label1.Text = "CHECK CODE";
      this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // labelINF
      // 
      this.labelINF.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.labelINF.Location = new System.Drawing.Point(2, 3);
      this.labelINF.Name = "labelINF";
      this.labelINF.Size = new System.Drawing.Size(240, 15);
      this.labelINF.Text = "INF";
      // 
      // panelEAN
      // 
      this.panelEAN.BackColor = System.Drawing.Color.Aquamarine;
      this.panelEAN.Controls.Add(this.checkBoxPAL);
      this.panelEAN.Controls.Add(this.textBoxPOR);
      this.panelEAN.Controls.Add(this.textBoxEAN);
      this.panelEAN.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelEAN.Location = new System.Drawing.Point(0, 0);
      this.panelEAN.Name = "panelEAN";
      this.panelEAN.Size = new System.Drawing.Size(240, 30);
      // 
      // checkBoxPAL
      // 
      this.checkBoxPAL.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.checkBoxPAL.Location = new System.Drawing.Point(190, 6);
      this.checkBoxPAL.Name = "checkBoxPAL";
      this.checkBoxPAL.Size = new System.Drawing.Size(48, 20);
      this.checkBoxPAL.TabIndex = 3;
      this.checkBoxPAL.Text = "Palé";
      this.checkBoxPAL.CheckStateChanged += new System.EventHandler(this.checkBoxPAL_CheckStateChanged);
      // 
      // textBoxPOR
      // 
      this.textBoxPOR.AcceptsReturn = true;
      this.textBoxPOR.AcceptsTab = true;
      this.textBoxPOR.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.textBoxPOR.ForeColor = System.Drawing.Color.Red;
      this.textBoxPOR.Location = new System.Drawing.Point(3, 6);
      this.textBoxPOR.Name = "textBoxPOR";
      this.textBoxPOR.Size = new System.Drawing.Size(30, 19);
      this.textBoxPOR.TabIndex = 1;
      this.textBoxPOR.Text = "1";
      this.textBoxPOR.GotFocus += new System.EventHandler(this.textBoxPOR_GotFocus);
      // 
      // textBoxEAN
      // 
      this.textBoxEAN.AcceptsReturn = true;
      this.textBoxEAN.AcceptsTab = true;
      this.textBoxEAN.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.textBoxEAN.Location = new System.Drawing.Point(35, 6);
      this.textBoxEAN.Name = "textBoxEAN";
      this.textBoxEAN.Size = new System.Drawing.Size(155, 19);
      this.textBoxEAN.TabIndex = 0;
      this.textBoxEAN.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxEAN_KeyDown);
      this.textBoxEAN.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxEAN_KeyPress);
      // 
      // panelENT
      // 
      this.panelENT.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelENT.Location = new System.Drawing.Point(0, 30);
      this.panelENT.Name = "panelENT";
      this.panelENT.Size = new System.Drawing.Size(240, 214);
      // 
      // FEtiCHK
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.BackColor = System.Drawing.Color.Firebrick;
      this.ClientSize = new System.Drawing.Size(240, 268);
      this.ControlBox = false;
      this.Controls.Add(this.panelENT);
      this.Controls.Add(this.panelEAN);
      this.Controls.Add(this.panelINF);
      this.Controls.Add(this.toolBarMNU);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "FEtiCHK";
      this.Text = "Etiqueta";
      this.Deactivate += new System.EventHandler(this.FEtiCHK_Deactivate);
      this.Activated += new System.EventHandler(this.FEtiCHK_Activated);
      this.Closing += new System.ComponentModel.CancelEventHandler(this.FEtiqueta_Closing);
      this.panelINF.ResumeLayout(false);
      this.panelEAN.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
