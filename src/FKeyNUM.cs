using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Stockman
{
	/// <summary>
	/// On-screen keypad, built once by Global. Entrada opens it on a control's text; OK writes the
	/// value back, and both OK and cancel hide it and give the focus back to that control, whose
	/// GotFocus handler then runs its second half.
	/// </summary>
	public class FKeyNUM : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelTIT;
		private System.Windows.Forms.Label labelVAL;
		private System.Windows.Forms.Label labelDEC;
		private System.Windows.Forms.Label labelDEL;
		private System.Windows.Forms.Label labelESC;
		private System.Windows.Forms.Label labelOKI;
		private System.Windows.Forms.Label[] vLabelNUM = new System.Windows.Forms.Label[10];

		private System.Windows.Forms.Control cTXT = null;
		private bool bNUM = true;
		private int iLEN = 0;
		private int iDEC = 0;
		/// <summary>
		/// True until the first key: the first digit or letter replaces the text shown.
		/// </summary>
		private bool bNUE = true;
		private string sSEP = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

		public FKeyNUM()
		{
			InitializeComponent();
		}

		#region * Public Funciones *
		/// <summary>
		/// Opens the keypad on cTXT's text. Numeric: digits only, at most iLEN before the decimal
		/// separator and iDEC after it (no separator when iDEC is 0). Otherwise letters come from
		/// the keyboard too, at most iLEN characters in all. The caller shows the form.
		/// </summary>
		public void Entrada(System.Windows.Forms.Control cTXT, string sTIT, bool bNUM, int iLEN, int iDEC)
		{
			this.cTXT = cTXT;
			this.bNUM = bNUM;
			this.iLEN = iLEN;
			this.iDEC = iDEC;
			bNUE = true;
			labelTIT.Text = sTIT;
			labelVAL.Text = cTXT.Text;
			labelDEC.Text = sSEP;
			labelDEC.Visible = bNUM && iDEC > 0;
		}
		#endregion

		#region # Private Funciones #
		/// <summary>
		/// Callers show the keypad from inside their control's GotFocus handler. Mono focuses a form
		/// as it shows it, and its Focus then hands the focus straight back to the control, which
		/// would run the handler's second half at once; the keypad is disabled while it shows, so it
		/// takes the focus only once that handler has returned.
		/// </summary>
		protected override void SetVisibleCore(bool value)
		{
			this.Enabled = false;
			base.SetVisibleCore(value);
			this.Enabled = true;
			if (value) this.BeginInvoke((MethodInvoker)delegate { if (this.Visible) this.Focus(); });
		}

		private void Tecla(string sTEC)
		{
			string sVAL = bNUE ? "" : labelVAL.Text;
			bNUE = false;
			if (bNUM)
			{
				int iPOS = sVAL.IndexOf(sSEP);
				if (sTEC == sSEP)
				{
					if (iDEC == 0 || iPOS >= 0) return;
					if (sVAL == "") sVAL = "0";
				}
				else if (iPOS >= 0)
				{
					if (sVAL.Length - iPOS - sSEP.Length >= iDEC) return;
				}
				else if (sVAL.Length >= iLEN) return;
			}
			else if (sVAL.Length >= iLEN) return;
			labelVAL.Text = sVAL + sTEC;
		}

		private void Borrar()
		{
			bNUE = false;
			if (labelVAL.Text.Length > 0) labelVAL.Text = labelVAL.Text.Substring(0, labelVAL.Text.Length - 1);
		}

		/// <summary>
		/// Hides the keypad, re-activates the caller's form and gives the focus back to the control.
		/// </summary>
		private void Cerrar(bool bOKI)
		{
			if (bOKI) cTXT.Text = labelVAL.Text;
			this.Hide();
			Form fPAD = cTXT.FindForm();
			if (fPAD != null) fPAD.Activate();
			cTXT.Focus();
		}

		private void labelNUM_Click(object sender, System.EventArgs e)
		{
			Tecla(((System.Windows.Forms.Label)sender).Text);
		}

		private void labelDEC_Click(object sender, System.EventArgs e)
		{
			Tecla(sSEP);
		}

		private void labelDEL_Click(object sender, System.EventArgs e)
		{
			Borrar();
		}

		private void labelESC_Click(object sender, System.EventArgs e)
		{
			Cerrar(false);
		}

		private void labelOKI_Click(object sender, System.EventArgs e)
		{
			Cerrar(true);
		}

		private void FKeyNUM_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = true;
			switch (e.KeyChar)
			{
				case '\r': Cerrar(true); break;
				case (char)27: Cerrar(false); break;
				case '\b': Borrar(); break;
				default:
					if (Char.IsDigit(e.KeyChar)) Tecla(e.KeyChar.ToString());
					else if (bNUM && (e.KeyChar == '.' || e.KeyChar == ',')) Tecla(sSEP);
					else if (!bNUM && !Char.IsControl(e.KeyChar)) Tecla(e.KeyChar.ToString());
					break;
			}
		}
		#endregion

		#region Código generado por el Diseñador de Windows Forms
		private System.Windows.Forms.Label Boton(string sTXT, int iCOL, int iFIL, int iANC, int iALT)
		{
			System.Windows.Forms.Label lTEC = new System.Windows.Forms.Label();
			lTEC.BackColor = System.Drawing.Color.Gainsboro;
			lTEC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			lTEC.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			lTEC.Location = new System.Drawing.Point(2 + iCOL * 59, 44 + iFIL * 35);
			lTEC.Size = new System.Drawing.Size(iANC * 59 - 3, iALT * 35 - 3);
			lTEC.Text = sTXT;
			lTEC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.Controls.Add(lTEC);
			return lTEC;
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// labelTIT
			// 
			this.labelTIT = new System.Windows.Forms.Label();
			this.labelTIT.BackColor = System.Drawing.Color.Navy;
			this.labelTIT.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelTIT.ForeColor = System.Drawing.Color.White;
			this.labelTIT.Location = new System.Drawing.Point(0, 0);
			this.labelTIT.Size = new System.Drawing.Size(240, 16);
			this.labelTIT.Name = "labelTIT";
			this.Controls.Add(this.labelTIT);
			// 
			// labelVAL
			// 
			this.labelVAL = new System.Windows.Forms.Label();
			this.labelVAL.BackColor = System.Drawing.Color.White;
			this.labelVAL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelVAL.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelVAL.Location = new System.Drawing.Point(2, 19);
			this.labelVAL.Size = new System.Drawing.Size(236, 22);
			this.labelVAL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.labelVAL.Name = "labelVAL";
			this.Controls.Add(this.labelVAL);
			// 
			// Teclas: 7 8 9 / 4 5 6 / 1 2 3 / 0 y decimal; borrar, cancelar y OK a la derecha
			// 
			for (int n = 1; n <= 9; n++)
			{
				vLabelNUM[n] = Boton(n.ToString(), (n - 1) % 3, 2 - (n - 1) / 3, 1, 1);
				vLabelNUM[n].Click += new System.EventHandler(this.labelNUM_Click);
			}
			vLabelNUM[0] = Boton("0", 0, 3, 2, 1);
			vLabelNUM[0].Click += new System.EventHandler(this.labelNUM_Click);
			this.labelDEC = Boton(",", 2, 3, 1, 1);
			this.labelDEC.Click += new System.EventHandler(this.labelDEC_Click);
			this.labelDEL = Boton("DEL", 3, 0, 1, 1);
			this.labelDEL.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelDEL.Click += new System.EventHandler(this.labelDEL_Click);
			this.labelESC = Boton("ESC", 3, 1, 1, 1);
			this.labelESC.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelESC.BackColor = System.Drawing.Color.LightCoral;
			this.labelESC.Click += new System.EventHandler(this.labelESC_Click);
			this.labelOKI = Boton("OK", 3, 2, 1, 2);
			this.labelOKI.BackColor = System.Drawing.Color.LightGreen;
			this.labelOKI.Click += new System.EventHandler(this.labelOKI_Click);
			// 
			// FKeyNUM
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.SteelBlue;
			this.ClientSize = new System.Drawing.Size(240, 184);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "FKeyNUM";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Location = new System.Drawing.Point(0, Screen.PrimaryScreen.WorkingArea.Height - 184);
			this.Text = "Teclado";
			this.TopMost = true;
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FKeyNUM_KeyPress);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
