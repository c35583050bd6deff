/*
 * Runs a goods-receiving screen for one order, where scanned codes become readings handed to a
 * shared reader control, csGLO.EntPIS. The form keeps little state of its own: the order record
 * (csGLO.csPED.tPED), the supplier (csGLO.csPRO), the article list (csGLO.csART) and the current
 * reading (csGLO.csPIS) all live on the Global object it is given. Keys typed into textBoxEAN are
 * buffered until Enter and sent to EntPIS.Lectura. EntPIS answers through OnLectura, which
 * rebuilds listViewART from csART.LstART. On OK the supplier-tab fields are checked, copied into
 * the order record and passed to csGLO.OUT_EntART. Closing is cancelled and the form only hidden,
 * so Inicio must reset it before it shows the next order.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Stockman.Datos;

namespace Stockman
{
	/// <summary>
	/// Descripción breve de FEntART.
	/// </summary>
	public class FEntART : System.Windows.Forms.Form
	{
		/// <summary>
		/// Caption that Inicio puts back on the supplier tab page.
		/// </summary>
		private const string TAB_PRO = "Proveedor";

		/// <summary>
		/// Page indices of tabControlPRI: the article list page and the supplier data page.
		/// </summary>
		private const int PEDIDO				= 0;
		private const int PROVEEDOR				= 1;

		/// <summary>
		/// Positions of the buttons in toolBarMNU, in the order InitializeComponent adds them;
		/// toolBarMNU_ButtonClick switches on IndexOf, so these must follow any change to that
		/// order.
		/// </summary>
		private const int btnEXI				= 0;
		private const int btnOKI				= 1;
		private const int btnFIL				= 2;
		private const int btnIMP				= 3;
		private const int btnDEL				= 4;
		private const int btnCPL				= 5;
		private const int btnCNX				= 6;

		private Global       csGLO;
		/// <summary>
		/// Set once csART.bFIN holds and a reading or a supplier field changes; when true, leaving
		/// with Exit asks for confirmation.
		/// </summary>
		public bool          bModificado		= false;
		/// <summary>
		/// Shared by the four keypad-backed boxes: each GotFocus flips it, so one focus event opens
		/// FrmKEY and the next one sends focus back to textBoxEAN instead of opening it again.
		/// </summary>
		private bool         bFoco				= false;
		/// <summary>
		/// Count of bytes stored in btEAN for the code being typed.
		/// </summary>
		private int          ibEAN				= 0;
		/// <summary>
		/// Row of listViewART highlighted by arrow-key navigation; -1 means none.
		/// </summary>
		private int          iFIL				= -1;
		private byte[]       btEAN				= new byte[250];

		/// <summary>
		/// Bound in the constructor to ListViewART_Load and Envio_Unix so code outside the form can
		/// call them through a delegate.
		/// </summary>
		public DelegateArrayList ListViewARTLoad;
		public DelegateUnix EnvioUnix;

		private System.Windows.Forms.ImageList imageListEST;
		private System.Windows.Forms.ImageList imageListMNU;
		private System.Windows.Forms.ToolBar toolBarMNU;
		private System.Windows.Forms.ToolBarButton toolBarButtonEXI;
		private System.Windows.Forms.ToolBarButton toolBarButtonFIL;
		private System.Windows.Forms.Panel panelINF;
		private System.Windows.Forms.Label labelINF;
		private System.Windows.Forms.Panel panelEAN;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBoxPOR;
		private System.Windows.Forms.TextBox textBoxEAN;
		private System.Windows.Forms.TabControl tabControlPRI;
		private System.Windows.Forms.TabPage tabPagePED;
		private System.Windows.Forms.ListView listViewART;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.TabPage tabPagePRO;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label labelBUL;
		private System.Windows.Forms.Label labelPEDNUM;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label labelPOR;
		private System.Windows.Forms.Label labelPRO;
		private System.Windows.Forms.TextBox textBoxALBNUM;
		private System.Windows.Forms.Label labelALB;
		private System.Windows.Forms.TextBox textBoxPORIMP;
		private System.Windows.Forms.ToolBarButton toolBarButtonIMP;
		private System.Windows.Forms.ToolBarButton toolBarButtonDEL;
		private System.Windows.Forms.TextBox textBoxPEDBUL;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		public  System.Windows.Forms.DateTimePicker dateTimePickerSER;
		private System.Windows.Forms.ToolBarButton toolBarButtonCPL;
		public System.Windows.Forms.ToolBarButton toolBarButtonCNX;
		public System.Windows.Forms.ToolBarButton toolBarButtonOKI;
		private System.Windows.Forms.Panel panelENT;
		private System.Windows.Forms.ColumnHeader columnHeader10;

		/// <summary> 
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Wider working areas than Global.SCRW get bigger image sizes; both lists are cleared and
		/// refilled from the same resources in the same order, so every ImageIndex used on the
		/// toolbar and the list rows still names the same picture.
		/// </summary>
		public FEntART(Global csGLO)
		{
			this.csGLO = csGLO;
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();			
			// Mono gives a DateTimePicker an empty Text until its handle exists, and the date is
			// read from Text while this picker may still sit unseen on the supplier tab.
			IntPtr hSER = dateTimePickerSER.Handle;
			if (Screen.PrimaryScreen.WorkingArea.Width > Global.SCRW) {
				System.ComponentModel.ComponentResourceManager rm = new System.ComponentModel.ComponentResourceManager(typeof(FEntART));
				imageListEST.ImageSize = new Size(32,32);
				imageListEST.Images.Clear();
				imageListEST.Images.Add((System.Drawing.Image)(rm.GetObject("resource")));
				imageListEST.Images.Add((System.Drawing.Image)(rm.GetObject("resource1")));
				imageListEST.Images.Add((System.Drawing.Image)(rm.GetObject("resource2")));
				imageListEST.Images.Add((System.Drawing.Image)(rm.GetObject("resource3")));
				imageListEST.Images.Add((System.Drawing.Image)(rm.GetObject("resource4")));
				imageListMNU.ImageSize = new Size(40,40);
				imageListMNU.Images.Clear();
				imageListMNU.Images.Add((System.Drawing.Image)(rm.GetObject("resource5")));
				imageListMNU.Images.Add((System.Drawing.Image)(rm.GetObject("resource6")));
				imageListMNU.Images.Add((System.Drawing.Image)(rm.GetObject("resource7")));
				imageListMNU.Images.Add((System.Drawing.Image)(rm.GetObject("resource8")));
				imageListMNU.Images.Add((System.Drawing.Image)(rm.GetObject("resource9")));
				imageListMNU.Images.Add((System.Drawing.Image)(rm.GetObject("resource10")));
				imageListMNU.Images.Add((System.Drawing.Image)(rm.GetObject("resource11")));
				imageListMNU.Images.Add((System.Drawing.Image)(rm.GetObject("resource12")));
				imageListMNU.Images.Add((System.Drawing.Image)(rm.GetObject("resource13")));
				imageListMNU.Images.Add((System.Drawing.Image)(rm.GetObject("resource14")));
				imageListMNU.Images.Add((System.Drawing.Image)(rm.GetObject("resource15")));
			}
			ListViewARTLoad = new DelegateArrayList(ListViewART_Load);
			EnvioUnix       = new DelegateUnix(Envio_Unix);
		}

		/// <summary>
		/// Resets the form for the order and supplier already loaded in csPED.tPED and csPRO.tPRO:
		/// pending-items filter, list empty, OK/DEL/CPL disabled, supplier fields filled from the
		/// order.
		/// </summary>
		public void Inicio() {
			csGLO.csART.Inicio();
			csGLO.csART.sPRODES = csGLO.csPRO.tPRO.sPRODES;

			toolBarButtonFIL.ImageIndex = 2;
			panelEAN.BackColor          = Color.Aquamarine;

			this.Text = csGLO.csPED.tPED.sPEDNUM;

			bFoco                       = false;
			bModificado                 = false;
			labelINF.Text               = "";
			textBoxPOR.Text             = "1";
			tabControlPRI.SelectedIndex = PEDIDO;
			tabPagePRO.Text             = TAB_PRO;

			toolBarButtonFIL.Enabled    = true;
			toolBarButtonDEL.Enabled    = false;
			toolBarButtonCPL.Enabled    = false;
			toolBarButtonOKI.Enabled    = false;

			listViewART.Items.Clear();

			labelPEDNUM.Text        = csGLO.csPED.tPED.sPEDNUM;
			textBoxALBNUM.Text      = csGLO.csPED.tPED.iALBNUM.ToString();
			textBoxPORIMP.Text      = csGLO.csPED.tPED.fPORIMP.ToString();
			textBoxPEDBUL.Text      = csGLO.csPED.tPED.iPEDBUL.ToString();
			labelPRO.Text           = csGLO.csPRO.tPRO.sPRODES;
			// The order keeps its service date as a stored string; an empty one or "00000000"
			// counts as unset, and then the supplier's csPRO.sFECSER is used.
			if (csGLO.csPED.tPED.sFECSER != "" && csGLO.csPED.tPED.sFECSER != "00000000")
				dateTimePickerSER.Text  = csGLO.csFOR.FechaDMA(csGLO.csPED.tPED.sFECSER);
			else
				dateTimePickerSER.Value = csGLO.csFOR.FechaDtAMD(csGLO.csPRO.sFECSER);
			textBoxEAN.Focus();
		}

		/// <summary>
		/// Callback from EntPIS after each reading. bOKI resets the list to the pending filter with
		/// no selection and reloads it. With bLEC, a failed reading keeps the reader panel shown
		/// over a hidden tab control with complement enabled; a good one brings the list back.
		/// Without bLEC the list view is always restored.
		/// </summary>
		private void EntPIS_OnLectura(bool bOKI, bool bLEC, string sTXT) {
			if (csGLO.csART.bFIN) {
				bModificado = true;

				if (csGLO.SckCLI.Conectado) {
					toolBarButtonOKI.Enabled = csGLO.SckCLI.Conectado;
				}
			}

			if (bOKI) {
				panelEAN.BackColor          = Color.Aquamarine;
				toolBarButtonFIL.ImageIndex = 2;
				toolBarButtonCPL.ImageIndex = 8;
				toolBarButtonDEL.Enabled    = false;
				csGLO.csART.iAccART         = 0;
				csGLO.csART.iSelART         = -1;
				ListViewART_Load(csGLO.csART.LstART);
			}
			if (bLEC) {
				tabControlPRI.Visible       = bOKI;
				toolBarButtonFIL.Enabled    = bOKI;
				toolBarButtonCPL.Enabled    = !bOKI;
				csGLO.EntPIS.Visible        = !bOKI;
				// After a good reading iSelART was just set to -1, so DEL ends up disabled in that
				// case.
				if (csGLO.csART.iSelART >= 0)
					toolBarButtonDEL.Enabled = true;
				else
					toolBarButtonDEL.Enabled = false;
			} else {
				tabControlPRI.Visible       = true;
				toolBarButtonFIL.Enabled    = true;
				toolBarButtonCPL.Enabled    = false;
				toolBarButtonDEL.Enabled    = false;
				csGLO.EntPIS.Visible        = false;
			}
			labelINF.Text               = sTXT;
			textBoxPOR.Text             = "1";
			textBoxEAN.Focus();
		}

		/// <summary>
		/// Result of sending: OK is re-enabled either way; on success control goes back to the
		/// order screen and this form hides.
		/// </summary>
		public void Envio_Unix(bool bOK) {
			toolBarButtonOKI.Enabled = true;
			if (bOK) {
				csGLO.FEntPEDShow();
				this.Hide();
			}
		}

		/// <summary>
		/// Rebuilds the list from LstART, or, if csART flagged an error, shows its message, clears
		/// it and closes (which only hides, see the Closing handler). Each row's Text is the
		/// article's index in LstART, counted over every article including filtered ones, so the
		/// selection handlers can parse it back into iSelART.
		/// </summary>
		public void ListViewART_Load(ArrayList LstART) {
			if (csGLO.csART.bERR) {
				System.Windows.Forms.MessageBox.Show(csGLO.csART.sINF);
				csGLO.csART.sINF = "";
				csGLO.csART.bERR = false;
				this.Close();
			} else {
				try {
					listViewART.Items.Clear();
					iFIL = -1;
					int            i = 0;
					ListViewItem   l = null;
					int            iEST, iBUL, iUNI;
					float          fKIL;

					foreach (TArticulo art in LstART) {
						iEST = csGLO.csART.VerEstado(art);
						// iAccART 1 shows articles with served units or kilos or state 3; iAccART
						// 0 shows states 0 and 4 only.
						if ((csGLO.csART.iAccART == 1 && (art.iUNISER > 0 ||  art.fKILSER > 0 || iEST == 3)) ||
							(csGLO.csART.iAccART == 0 && (iEST == 0 || iEST == 4))) {
							iBUL = 0;
							iUNI = 0;
							fKIL = 0;
							// Quantities per state: state 3 shows ordered amounts, states 1 and 2
							// served amounts, state 0 served amounts in filter 1 or what is still
							// pending (ordered minus served) in filter 0. State 4 shows zeros.
							switch (iEST) {
								case 3:
									iBUL = art.iBULPED;
									iUNI = art.iUNIPED;
									fKIL = art.fKILPED;
									break;
								case 1:
								case 2:
									iBUL = art.iBULSER;
									iUNI = art.iUNISER;
									fKIL = art.fKILSER;
									break;
								case 0:
									if (csGLO.csART.iAccART == 1) {
										iBUL = art.iBULSER;
										iUNI = art.iUNISER;
										fKIL = art.fKILSER;
									} else {
										if (art.fKILPED > 0) fKIL = art.fKILPED - art.fKILSER;
										iUNI = art.iUNIPED - art.iUNISER;
										iBUL = art.iBULPED - art.iBULSER;
										// More boxes served than ordered clamps boxes to 0 and
										// skips the box split below.
										if (iBUL < 0) {
											iBUL = 0;
										} else {
											// Splits the pending units into full boxes of iARTUCJ.
											// Example: 25 units, 12 per box gives lCJS 2, iRES 1,
											// iAUX 24: a row of 2 boxes / 24 units is added here,
											// then the main row shows 0 boxes / 1 unit. With 24
											// units the single row shows 2 / 24; with 5 units it
											// shows 0 / 5.
											if (art.iARTUCJ > 0) {
												int   lCJS = iUNI / art.iARTUCJ;
												int   iRES = iUNI % art.iARTUCJ;
												int   iAUX = lCJS * art.iARTUCJ;

												if (lCJS > 0 && iRES != 0) {
													l = new ListViewItem(i.ToString());
													l.ImageIndex = iEST;
													l.SubItems.Add(art.sARTDES);
													l.SubItems.Add(lCJS.ToString());
													l.SubItems.Add(iAUX.ToString());
													l.SubItems.Add(Convert.ToString(fKIL));
													l.SubItems.Add(art.sARTCOD);
													l.SubItems.Add(art.iARTUCJ.ToString());
													l.SubItems.Add(art.sARTLOT);
													l.SubItems.Add(csGLO.csFOR.FechaDMA(art.sLOTMAX));
													l.SubItems.Add(csGLO.csFOR.FechaDMA(art.sLOTCAD));
			
													if (art.sREFCOD != "") l.ForeColor = System.Drawing.Color.Blue;
													listViewART.Items.Add(l);
						
													iBUL = 0;
													iUNI = iRES;
												} else {
													iBUL = lCJS;
													iUNI  = iBUL == 0 ? iRES : iAUX;
												}
											}
										}
									}
									break;
							}
							// A row is added when units or kilos are non-zero, or for a state-4
							// article when the last row added carries the previous article's
							// index.
							if (iUNI != 0 || !fKIL.Equals(0) || (iEST == 4 && listViewART.Items.Count > 0 && listViewART.Items[listViewART.Items.Count - 1].Text == Convert.ToString(i - 1))) {
								l = new ListViewItem(i.ToString());
								// Colour priority: state 4 blue, then any kilos violet-red, then a
								// non-empty sREFCOD blue.
								if (iEST == 4) l.ForeColor = System.Drawing.Color.Blue; else
									if (fKIL > 0)  l.ForeColor = System.Drawing.Color.MediumVioletRed; else
										if(art.sREFCOD != "") l.ForeColor = System.Drawing.Color.Blue;
								l.ImageIndex = iEST;
								l.SubItems.Add(art.sARTDES);
								l.SubItems.Add(iBUL.ToString());
								l.SubItems.Add(iUNI.ToString());
								l.SubItems.Add(Convert.ToString(fKIL));
								l.SubItems.Add(art.sARTCOD);
								l.SubItems.Add(art.iARTUCJ.ToString());
								l.SubItems.Add(art.sARTLOT);
								l.SubItems.Add(csGLO.csFOR.FechaDMA(art.sLOTMAX));
								l.SubItems.Add(csGLO.csFOR.FechaDMA(art.sLOTCAD));
								listViewART.Items.Add(l);
							}
						}
						i += 1;
					}
					// Closing "Fin de Lista" row with empty Text: selection ignores it, arrow
					// navigation stops before it, and OK treats a count above 1 as articles still
					// listed.
					l = new ListViewItem("");
					l.SubItems.Add("Fin de Lista"); 
					l.SubItems.Add(""); 
					l.SubItems.Add("");
					l.SubItems.Add(""); 
					l.SubItems.Add(""); 
					l.SubItems.Add(""); 
					l.SubItems.Add(""); 
					l.SubItems.Add(""); 
					l.SubItems.Add(""); 
					l.SubItems.Add("");
					listViewART.Items.Add(l);
				} catch(Exception ex) {
					// A failure while filling leaves the rows added so far and shows the message
					// in the info bar.
					labelINF.Text = ex.Message;
				}
			}
		}

		/// <summary>
		/// Toggles complement mode (button image 8/9 and tPIS.bCPL); it only turns on when the
		/// current reading has an article code, otherwise any press turns it off.
		/// </summary>
		private void ActivarComplemento() {
			if (toolBarButtonCPL.Enabled) {
				if (toolBarButtonCPL.ImageIndex == 8 && csGLO.csPIS.tPIS.sARTCOD != "") {
					toolBarButtonCPL.ImageIndex = 9;
					csGLO.csPIS.tPIS.bCPL       = true;
					labelINF.Text               = "Complementar Lectura";
				} else {
					toolBarButtonCPL.ImageIndex = 8;
					csGLO.csPIS.tPIS.bCPL       = false;
					labelINF.Text               = "";
				}
			}
		}

		/// <summary>
		/// Flips between the pending (0) and served (1) filters, changes the button image and the
		/// scan panel colour to match, and reloads the list.
		/// </summary>
		private void AplicarFiltro() {
			if (toolBarButtonFIL.Enabled) {
				if (csGLO.csART.iAccART == 0) {
					csGLO.csART.iAccART         = 1;
					toolBarButtonFIL.ImageIndex = 4;
					panelEAN.BackColor          = Color.Red;
				} else {
					csGLO.csART.iAccART         = 0;
					toolBarButtonFIL.ImageIndex = 2;
					panelEAN.BackColor          = Color.Aquamarine;
				}
				ListViewART_Load(csGLO.csART.LstART);
			}
		}

		private void toolBarMNU_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			labelINF.Text = "";
			textBoxEAN.Focus();
			switch (toolBarMNU.Buttons.IndexOf(e.Button)) {
				case btnEXI:
					// With the reader panel open, Exit discards the reading and returns to the
					// list instead of closing.
					if (csGLO.EntPIS.Visible) {
						csGLO.csPIS.Clear();
						csGLO.EntPIS.Visible     = false;
						tabControlPRI.Visible    = true;
						toolBarButtonFIL.Enabled = true;
						toolBarButtonDEL.Enabled = false;
						toolBarButtonCPL.Enabled = false;
						toolBarButtonCPL.ImageIndex = 8;
						csGLO.csPIS.tPIS.bCPL       = false;
					} else {
						if (!bModificado) {
							this.Close();
						} else if (MessageBox.Show("¿Desea abandonar el Pedido?", "ATENCION", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK) {
							this.Close();
						}
					}
					break;
				case btnOKI:
				{
					labelINF.Text = "";
					if (csGLO.EntPIS.Visible) {
						// While a reading is open, OK confirms it using the multiplier in
						// textBoxPOR.
						csGLO.EntPIS.Lectura(int.Parse(textBoxPOR.Text), csGLO.csPIS.tPIS);
					} else {
						bool bOKI = true;
						labelALB.ForeColor = Color.Black;
						labelPOR.ForeColor = Color.Black;
						// Delivery number must be non-empty and not "0", freight non-empty; the
						// label of each missing field turns red.
						if (textBoxALBNUM.Text == "0" || textBoxALBNUM.Text == "") { labelALB.ForeColor = Color.Red; bOKI = false; }
						if (textBoxPORIMP.Text == "")                              { labelPOR.ForeColor = Color.Red; bOKI = false; }
						if (bOKI) {
							// Any parse failure leaves bOKI false and shows a conversion error
							// instead of the generic message.
							try {
								csGLO.csPED.tPED.iPEDBUL = int.Parse(textBoxPEDBUL.Text);
								csGLO.csPED.tPED.sFECSER = csGLO.csFOR.FechaAMD(dateTimePickerSER.Text);
								csGLO.csPED.tPED.iALBNUM = int.Parse(textBoxALBNUM.Text);
								csGLO.csPED.tPED.fPORIMP = float.Parse(textBoxPORIMP.Text);
								csGLO.csPED.tPED.sRESSN  = "S";
							} catch {
								labelINF.Text = "ERROR en Conversion de Datos";
								bOKI          = false;
							}
						}
						if (bOKI) {
							// Rows beyond the end row mean articles are still listed; answering No
							// marks the order with no pending remainder ("N").
							if (listViewART.Items.Count > 1) {
								if (MessageBox.Show("Resto Pendiente?", "Pregunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No) {
									csGLO.csPED.tPED.sRESSN  = "N";
								}
							}
							// OK stays disabled after a successful hand-off until Envio_Unix
							// re-enables it.
							if (csGLO.OUT_EntART())
								toolBarButtonOKI.Enabled = false;
							else
								labelINF.Text            = "Registro NO Enviado";

							break;
						} else {
							if (labelINF.Text == "") {
								labelINF.Text = "Falta Información Requerida";
							}
							// Switches to the supplier tab so the red labels are visible.
							tabControlPRI.SelectedIndex = PROVEEDOR;
						}
					}
					break;
				}
				case btnFIL:
					AplicarFiltro();
					break;
				case btnIMP:
					// The shared reader control is detached before another screen shows;
					// FEntART_Activated attaches it again on return.
					panelENT.Controls.Remove(csGLO.EntPIS);
					csGLO.FEtiCHKShow();
					break;
				case btnDEL:
				{
					// DEL cycles the selected article: unchecked becomes checked; checked with
					// nothing served becomes unchecked; checked with served amounts has those
					// amounts and lot data cleared, and the article is removed when nothing was
					// ordered either.
					if (csGLO.csART.iSelART >= 0) {
						TArticulo tART = (TArticulo)csGLO.csART.LstART[csGLO.csART.iSelART];
						if (!tART.bARTOKI) {
							tART.bARTOKI = true;
						} else if (tART.iUNISER == 0 && tART.fKILSER.Equals(0)) {
							tART.bARTOKI = false;
						} else {
							tART.iUNISER  = 0;
							tART.iBULSER  = 0;
							tART.fKILSER  = 0;
							tART.sARTLOT  = "";
							tART.sLOTFAB  = "";
							tART.sLOTMAX  = "";
							tART.sLOTCAD  = "";
							if (tART.iUNIPED == 0 && tART.fKILPED.Equals(0)) csGLO.csART.Del(csGLO.csART.iSelART);
						}
						
						ListViewART_Load(csGLO.csART.LstART);
						tabControlPRI.SelectedIndex = PEDIDO;
						tabControlPRI.Visible       = true;
						csGLO.EntPIS.Visible        = false;
						toolBarButtonFIL.Enabled    = true;
					}
					toolBarButtonDEL.Enabled = false;
					break;
				}
				case btnCPL:
					ActivarComplemento();
					break;
				case btnCNX:
					csGLO.FrmMAI.Conectar();
					break;
			}
		}

		/// <summary>
		/// First focus opens the keypad for the multiplier; the following one returns focus to the
		/// scan box.
		/// </summary>
		private void textBoxPOR_GotFocus(object sender, System.EventArgs e)
		{
			if (!bFoco) {
				csGLO.FrmKEY.Entrada(textBoxPOR, "Multiplicador", true, 5, 0);
				csGLO.FrmKEY.Show();
			} else {
				textBoxEAN.Focus();
			}
			bFoco = !bFoco;
		}

		/// <summary>
		/// 27 (Escape) sets the multiplier to 0; 38 and 40 (Up and Down) move the highlight. Every
		/// row is recoloured black first, so state colours stay lost until the next reload.
		/// </summary>
		private void textBoxEAN_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue == 27) {
				textBoxPOR.Text = "0";
				labelINF.Text   = "Multiplicador 0";
			} else if (e.KeyValue == 40 || e.KeyValue == 38 || e.KeyValue == 133) {
				foreach (ListViewItem l in listViewART.Items) {
					l.ForeColor = Color.Black;
				}
				switch (e.KeyValue) {
					case 40:
						iFIL++;
						break;
					case 38:
						iFIL--;
						break;
					case 133:
						labelINF.Text = "Pedir Lote";
						break;
				}
				// The valid range excludes the end row; leaving it resets to -1, so the next Down
				// starts again at row 0.
				if (iFIL > -1 && iFIL < listViewART.Items.Count - 1) {
					toolBarButtonDEL.Enabled = true;
					listViewART.Items[iFIL].ForeColor = Color.Blue;
					labelINF.Text = listViewART.Items[iFIL].SubItems[1].Text;
					csGLO.csART.iSelART = int.Parse(listViewART.Items[iFIL].Text);
				} else {
					toolBarButtonDEL.Enabled = false;
					iFIL = -1;
					csGLO.csART.iSelART      = -1;
				}
			}
		}

		/// <summary>
		/// Buffers typed characters until Enter. When the buffer is empty, 27, 38, 40 and 133 are
		/// not stored, so navigation keys handled in KeyDown do not start a code.
		/// </summary>
		private void textBoxEAN_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			bool bSKK = true;
			if (ibEAN == 0) {
				switch ((byte) e.KeyChar) {
					case 27:
					case 38:
					case 40:
					case 133:
						bSKK = false;
						break;
					case 39:
						break;
				}
			}
			if (bSKK) {
				// btEAN holds 250 bytes. ibEAN returns to 0 when Enter arrives or the buffer is full.
				if (ibEAN == btEAN.Length) ibEAN = 0;
				btEAN[ibEAN++] = (byte) e.KeyChar;
				if(e.KeyChar == '\r') {
					labelINF.Text  = "";
					textBoxEAN.Text= "";
					// More than one byte means something came before Enter; a lone Enter sends
					// nothing.
					if(ibEAN > 1) {
						string sEAN = "";
						// A leading byte 22 (the Ctrl+V control character) makes the code come
						// from the clipboard text instead of the buffer.
						if (btEAN[0] == 22) {
							IDataObject iData = Clipboard.GetDataObject();
							sEAN = (string)iData.GetData(DataFormats.Text);
						} else {
							sEAN        = System.Text.Encoding.UTF8.GetString (btEAN, 0, ibEAN-1);
						}
						csGLO.EntPIS.Lectura(int.Parse(textBoxPOR.Text), sEAN);
					}
					ibEAN = 0;
				}
			}
		}

		/// <summary>
		/// Clicking a row other than the end row selects its article. In the pending filter it
		/// starts a reading from the row's code, box, unit and per-box columns; in the served
		/// filter it only enables DEL.
		/// </summary>
		private void listViewART_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listViewART.SelectedIndices.Count > 0) {
				int n = listViewART.SelectedIndices[0];
				if (listViewART.Items[n].Text != "") {
					csGLO.csART.iSelART = int.Parse(listViewART.Items[n].Text);
					iFIL = n;
					if (csGLO.csART.iAccART == 0) {
						csGLO.csPIS.Clear();
						csGLO.EntPIS.Lectura(int.Parse(textBoxPOR.Text), listViewART.Items[n].SubItems[5].Text, 
							int.Parse(listViewART.Items[n].SubItems[2].Text), 
							int.Parse(listViewART.Items[n].SubItems[3].Text),
							int.Parse(listViewART.Items[n].SubItems[6].Text));
					} else {
						if (csGLO.csART.iAccART == 1) {
							toolBarButtonDEL.Enabled = true;
						}
					}
				}
			}
			textBoxEAN.Focus();
		}

		/// <summary>
		/// Only while the order's date is "00000000" does a picked date go back to the supplier's
		/// csPRO.sFECSER.
		/// </summary>
		private void dateTimePickerSER_ValueChanged(object sender, System.EventArgs e)
		{
			if (csGLO.csPED.tPED.sFECSER != "" && csGLO.csPED.tPED.sFECSER == "00000000") {
				csGLO.csPRO.sFECSER = csGLO.csFOR.FechaAMD(dateTimePickerSER.Text);
			}
		}

		/// <summary>
		/// Like the multiplier box, but the returning focus also marks the order modified and
		/// enables OK when csART.bFIN holds and the socket is connected.
		/// </summary>
		private void textBoxPORIMP_GotFocus(object sender, System.EventArgs e)
		{
			if (!bFoco) {
				csGLO.FrmKEY.Entrada(textBoxPORIMP, "Portes", true, 9, 2);
				csGLO.FrmKEY.Show();
			} else {
				textBoxEAN.Focus();
				if (csGLO.csART.bFIN) {
					bModificado = true;

					if (csGLO.SckCLI.Conectado) {
						toolBarButtonOKI.Enabled = csGLO.SckCLI.Conectado;
					}
				}
			}
			bFoco = !bFoco;
		}

		private void textBoxPEDBUL_GotFocus(object sender, System.EventArgs e)
		{
			if (!bFoco) {
				csGLO.FrmKEY.Entrada(textBoxPEDBUL, "Bultos", true, 3, 0);
				csGLO.FrmKEY.Show();
			} else {
				textBoxEAN.Focus();
				if (csGLO.csART.bFIN) {
					bModificado = true;

					if (csGLO.SckCLI.Conectado) {
						toolBarButtonOKI.Enabled = csGLO.SckCLI.Conectado;
					}
				}
			}
			bFoco = !bFoco;
		}

		/// <summary>
		/// On the supplier tab, proposes a box total: served boxes summed over all articles, or
		/// ordered boxes if none were served. It only replaces a smaller typed number. Example:
		/// nothing served, 3 + 2 ordered, field "0" gives "5"; non-numeric text is left as is.
		/// </summary>
		private void tabControlPRI_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			toolBarButtonDEL.Enabled = false;
			textBoxEAN.Focus();
			
			if (tabControlPRI.SelectedIndex == PROVEEDOR) {
				int serBUL = 0;
				int pedBUL = 0;
				foreach (TArticulo tART in csGLO.csART.LstART) {
					serBUL += tART.iBULSER;
					pedBUL += tART.iBULPED;
				}
				if (serBUL == 0) serBUL = pedBUL;
				try {
					if (serBUL > int.Parse(textBoxPEDBUL.Text)) {
						textBoxPEDBUL.Text = serBUL.ToString();
					}
				} catch {
				}
			} else {
				if (csGLO.csART.iSelART >= 0)
					toolBarButtonDEL.Enabled = true;
				else
					toolBarButtonDEL.Enabled = false;
			}
		}

		/// <summary>
		/// Subscribes to OnLectura on each activation, and Deactivate removes the same handler. The
		/// reader control is shared between screens, so it is added back to panelENT and
		/// reinitialised when another form holds it.
		/// </summary>
		private void FEntART_Activated(object sender, System.EventArgs e)
		{
			textBoxEAN.Focus();
			csGLO.EntPIS.OnLectura += new DelegateLectura(EntPIS_OnLectura);
			if (!panelENT.Controls.Contains(csGLO.EntPIS)) {			
				csGLO.iFrmACT            = Global.FRM_EART;
				tabControlPRI.Visible    = true;
				csGLO.EntPIS.Visible     = false;
				csGLO.EntPIS.Inicio(textBoxEAN, true);
				panelENT.Controls.Add(csGLO.EntPIS);
			}
		}

		private void FEntART_Deactivate(object sender, System.EventArgs e)
		{
			csGLO.EntPIS.OnLectura -= new DelegateLectura(EntPIS_OnLectura);
		}

		/// <summary>
		/// Closing is cancelled: the form is hidden for reuse, the reader control is released, and
		/// the order screen is shown.
		/// </summary>
		private void FEntART_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			panelENT.Controls.Remove(csGLO.EntPIS);
			e.Cancel = true;
			this.Hide();
			csGLO.FEntPEDShow();
		}

		/// <summary>
		/// Same keypad toggle as the freight box, for the delivery number.
		/// </summary>
		private void textBoxALBNUM_GotFocus(object sender, System.EventArgs e)
		{
			if (!bFoco) {
				csGLO.FrmKEY.Entrada(textBoxALBNUM, "Albaran", true, 5, 0);
				csGLO.FrmKEY.Show();
			} else {
				textBoxEAN.Focus();
				if (csGLO.csART.bFIN) {
					bModificado = true;

					if (csGLO.SckCLI.Conectado) {
						toolBarButtonOKI.Enabled = csGLO.SckCLI.Conectado;
					}
				}
			}
			bFoco = !bFoco;
		}

		/// <summary> 
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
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

		#region Código generado por el Diseñador de Windows Forms
		/// <summary> 
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido de este método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FEntART));
			this.imageListEST = new System.Windows.Forms.ImageList();
			this.imageListMNU = new System.Windows.Forms.ImageList();
			this.toolBarMNU = new System.Windows.Forms.ToolBar();
			this.toolBarButtonEXI = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonOKI = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonFIL = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonIMP = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonDEL = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonCPL = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonCNX = new System.Windows.Forms.ToolBarButton();
			this.panelINF = new System.Windows.Forms.Panel();
			this.labelINF = new System.Windows.Forms.Label();
			this.panelEAN = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.textBoxPOR = new System.Windows.Forms.TextBox();
			this.textBoxEAN = new System.Windows.Forms.TextBox();
			this.tabControlPRI = new System.Windows.Forms.TabControl();
			this.tabPagePED = new System.Windows.Forms.TabPage();
			this.listViewART = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.tabPagePRO = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.textBoxPEDBUL = new System.Windows.Forms.TextBox();
			this.textBoxPORIMP = new System.Windows.Forms.TextBox();
			this.textBoxALBNUM = new System.Windows.Forms.TextBox();
			this.labelALB = new System.Windows.Forms.Label();
			this.dateTimePickerSER = new System.Windows.Forms.DateTimePicker();
			this.label8 = new System.Windows.Forms.Label();
			this.labelBUL = new System.Windows.Forms.Label();
			this.labelPEDNUM = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.labelPOR = new System.Windows.Forms.Label();
			this.labelPRO = new System.Windows.Forms.Label();
			this.panelENT = new System.Windows.Forms.Panel();
			this.panelINF.SuspendLayout();
			this.panelEAN.SuspendLayout();
			this.tabControlPRI.SuspendLayout();
			this.tabPagePED.SuspendLayout();
			this.tabPagePRO.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panelENT.SuspendLayout();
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
			this.imageListMNU.Images.Add((System.Drawing.Image)(resources.GetObject("resource8")));
			this.imageListMNU.Images.Add((System.Drawing.Image)(resources.GetObject("resource9")));
			this.imageListMNU.Images.Add((System.Drawing.Image)(resources.GetObject("resource10")));
			this.imageListMNU.Images.Add((System.Drawing.Image)(resources.GetObject("resource11")));
			this.imageListMNU.Images.Add((System.Drawing.Image)(resources.GetObject("resource12")));
			this.imageListMNU.Images.Add((System.Drawing.Image)(resources.GetObject("resource13")));
			this.imageListMNU.Images.Add((System.Drawing.Image)(resources.GetObject("resource14")));
			this.imageListMNU.Images.Add((System.Drawing.Image)(resources.GetObject("resource15")));
			// 
			// toolBarMNU
			// 
			this.toolBarMNU.Buttons.Add(this.toolBarButtonEXI);
			this.toolBarMNU.Buttons.Add(this.toolBarButtonOKI);
			this.toolBarMNU.Buttons.Add(this.toolBarButtonFIL);
			this.toolBarMNU.Buttons.Add(this.toolBarButtonIMP);
			this.toolBarMNU.Buttons.Add(this.toolBarButtonDEL);
			this.toolBarMNU.Buttons.Add(this.toolBarButtonCPL);
			this.toolBarMNU.Buttons.Add(this.toolBarButtonCNX);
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
			// toolBarButtonFIL
			// 
			this.toolBarButtonFIL.ImageIndex = 2;
			// 
			// toolBarButtonIMP
			// 
			this.toolBarButtonIMP.ImageIndex = 7;
			// 
			// toolBarButtonDEL
			// 
			this.toolBarButtonDEL.ImageIndex = 5;
			// 
			// toolBarButtonCPL
			// 
			this.toolBarButtonCPL.ImageIndex = 8;
			// 
			// toolBarButtonCNX
			// 
			this.toolBarButtonCNX.ImageIndex = 10;
			// 
			// panelINF
			// 
			this.panelINF.BackColor = System.Drawing.Color.PaleGreen;
			this.panelINF.Controls.Add(this.labelINF);
			this.panelINF.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelINF.Location = new System.Drawing.Point(0, 244);
			this.panelINF.Name = "panelINF";
			this.panelINF.Size = new System.Drawing.Size(240, 24);
			// 
			// labelINF
			// 
			this.labelINF.BackColor = System.Drawing.Color.LightGreen;
			this.labelINF.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelINF.Location = new System.Drawing.Point(2, 3);
			this.labelINF.Name = "labelINF";
			this.labelINF.Size = new System.Drawing.Size(235, 15);
			this.labelINF.Text = "INF";
			// 
			// panelEAN
			// 
			this.panelEAN.BackColor = System.Drawing.Color.Aquamarine;
			this.panelEAN.Controls.Add(this.label6);
			this.panelEAN.Controls.Add(this.textBoxPOR);
			this.panelEAN.Controls.Add(this.textBoxEAN);
			this.panelEAN.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelEAN.Location = new System.Drawing.Point(0, 0);
			this.panelEAN.Name = "panelEAN";
			this.panelEAN.Size = new System.Drawing.Size(240, 30);
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label6.Location = new System.Drawing.Point(175, 6);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(15, 19);
			this.label6.Text = "X";
			// 
			// textBoxPOR
			// 
			this.textBoxPOR.AcceptsReturn = true;
			this.textBoxPOR.AcceptsTab = true;
			this.textBoxPOR.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.textBoxPOR.ForeColor = System.Drawing.Color.Red;
			this.textBoxPOR.Location = new System.Drawing.Point(190, 6);
			this.textBoxPOR.Name = "textBoxPOR";
			this.textBoxPOR.Size = new System.Drawing.Size(47, 19);
			this.textBoxPOR.TabIndex = 2;
			this.textBoxPOR.Text = "1";
			this.textBoxPOR.GotFocus += new System.EventHandler(this.textBoxPOR_GotFocus);
			// 
			// textBoxEAN
			// 
			this.textBoxEAN.AcceptsReturn = true;
			this.textBoxEAN.AcceptsTab = true;
			this.textBoxEAN.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxEAN.Location = new System.Drawing.Point(4, 6);
			this.textBoxEAN.Name = "textBoxEAN";
			this.textBoxEAN.Size = new System.Drawing.Size(170, 19);
			this.textBoxEAN.TabIndex = 0;
			this.textBoxEAN.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxEAN_KeyDown);
			this.textBoxEAN.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxEAN_KeyPress);
			// 
			// tabControlPRI
			// 
			this.tabControlPRI.Controls.Add(this.tabPagePED);
			this.tabControlPRI.Controls.Add(this.tabPagePRO);
			this.tabControlPRI.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPRI.Location = new System.Drawing.Point(0, 0);
			this.tabControlPRI.Name = "tabControlPRI";
			this.tabControlPRI.SelectedIndex = 0;
			this.tabControlPRI.Size = new System.Drawing.Size(240, 214);
			this.tabControlPRI.TabIndex = 6;
			this.tabControlPRI.SelectedIndexChanged += new System.EventHandler(this.tabControlPRI_SelectedIndexChanged);
			// 
			// tabPagePED
			// 
			this.tabPagePED.BackColor = System.Drawing.Color.Blue;
			this.tabPagePED.Controls.Add(this.listViewART);
			this.tabPagePED.Location = new System.Drawing.Point(0, 0);
			this.tabPagePED.Name = "tabPagePED";
			this.tabPagePED.Size = new System.Drawing.Size(240, 191);
			this.tabPagePED.Text = "Pedido Venta";
			// 
			// listViewART
			// 
			this.listViewART.Columns.Add(this.columnHeader1);
			this.listViewART.Columns.Add(this.columnHeader2);
			this.listViewART.Columns.Add(this.columnHeader3);
			this.listViewART.Columns.Add(this.columnHeader4);
			this.listViewART.Columns.Add(this.columnHeader5);
			this.listViewART.Columns.Add(this.columnHeader6);
			this.listViewART.Columns.Add(this.columnHeader10);
			this.listViewART.Columns.Add(this.columnHeader7);
			this.listViewART.Columns.Add(this.columnHeader8);
			this.listViewART.Columns.Add(this.columnHeader9);
			this.listViewART.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewART.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.listViewART.FullRowSelect = true;
			this.listViewART.Location = new System.Drawing.Point(0, 0);
			this.listViewART.Name = "listViewART";
			this.listViewART.Size = new System.Drawing.Size(240, 191);
			this.listViewART.SmallImageList = this.imageListEST;
			this.listViewART.TabIndex = 4;
			this.listViewART.View = System.Windows.Forms.View.Details;
			this.listViewART.SelectedIndexChanged += new System.EventHandler(this.listViewART_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "St";
			this.columnHeader1.Width = 20;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Descripción";
			this.columnHeader2.Width = 140;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Cjs";
			this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader3.Width = 30;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Uds";
			this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader4.Width = 35;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Kgs";
			this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader5.Width = 50;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Código";
			this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader6.Width = 45;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "For";
			this.columnHeader10.Width = 25;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Nº Lote";
			this.columnHeader7.Width = 60;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "F.Preferente";
			this.columnHeader8.Width = 70;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "F.Caducidad";
			this.columnHeader9.Width = 75;
			// 
			// tabPagePRO
			// 
			this.tabPagePRO.Controls.Add(this.panel1);
			this.tabPagePRO.Location = new System.Drawing.Point(0, 0);
			this.tabPagePRO.Name = "tabPagePRO";
			this.tabPagePRO.Size = new System.Drawing.Size(232, 188);
			this.tabPagePRO.Text = "Proveedor";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.LavenderBlush;
			this.panel1.Controls.Add(this.textBoxPEDBUL);
			this.panel1.Controls.Add(this.textBoxPORIMP);
			this.panel1.Controls.Add(this.textBoxALBNUM);
			this.panel1.Controls.Add(this.labelALB);
			this.panel1.Controls.Add(this.dateTimePickerSER);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.labelBUL);
			this.panel1.Controls.Add(this.labelPEDNUM);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.labelPOR);
			this.panel1.Controls.Add(this.labelPRO);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(232, 188);
			// 
			// textBoxPEDBUL
			// 
			this.textBoxPEDBUL.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxPEDBUL.Location = new System.Drawing.Point(73, 114);
			this.textBoxPEDBUL.Name = "textBoxPEDBUL";
			this.textBoxPEDBUL.Size = new System.Drawing.Size(82, 19);
			this.textBoxPEDBUL.TabIndex = 53;
			this.textBoxPEDBUL.GotFocus += new System.EventHandler(this.textBoxPEDBUL_GotFocus);
			// 
			// textBoxPORIMP
			// 
			this.textBoxPORIMP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxPORIMP.Location = new System.Drawing.Point(73, 89);
			this.textBoxPORIMP.Name = "textBoxPORIMP";
			this.textBoxPORIMP.Size = new System.Drawing.Size(82, 19);
			this.textBoxPORIMP.TabIndex = 45;
			this.textBoxPORIMP.GotFocus += new System.EventHandler(this.textBoxPORIMP_GotFocus);
			// 
			// textBoxALBNUM
			// 
			this.textBoxALBNUM.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxALBNUM.Location = new System.Drawing.Point(73, 63);
			this.textBoxALBNUM.Name = "textBoxALBNUM";
			this.textBoxALBNUM.Size = new System.Drawing.Size(82, 19);
			this.textBoxALBNUM.TabIndex = 44;
			this.textBoxALBNUM.GotFocus += new System.EventHandler(this.textBoxALBNUM_GotFocus);
			// 
			// labelALB
			// 
			this.labelALB.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelALB.Location = new System.Drawing.Point(4, 67);
			this.labelALB.Name = "labelALB";
			this.labelALB.Size = new System.Drawing.Size(63, 15);
			this.labelALB.Text = "Su Albarán";
			// 
			// dateTimePickerSER
			// 
			this.dateTimePickerSER.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.dateTimePickerSER.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerSER.Location = new System.Drawing.Point(73, 140);
			this.dateTimePickerSER.Name = "dateTimePickerSER";
			this.dateTimePickerSER.Size = new System.Drawing.Size(82, 20);
			this.dateTimePickerSER.TabIndex = 33;
			this.dateTimePickerSER.ValueChanged += new System.EventHandler(this.dateTimePickerSER_ValueChanged);
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label8.Location = new System.Drawing.Point(5, 145);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(62, 15);
			this.label8.Text = "Recepción";
			// 
			// labelBUL
			// 
			this.labelBUL.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelBUL.Location = new System.Drawing.Point(5, 119);
			this.labelBUL.Name = "labelBUL";
			this.labelBUL.Size = new System.Drawing.Size(43, 15);
			this.labelBUL.Text = "Bultos";
			// 
			// labelPEDNUM
			// 
			this.labelPEDNUM.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.labelPEDNUM.ForeColor = System.Drawing.Color.Blue;
			this.labelPEDNUM.Location = new System.Drawing.Point(73, 39);
			this.labelPEDNUM.Name = "labelPEDNUM";
			this.labelPEDNUM.Size = new System.Drawing.Size(82, 19);
			this.labelPEDNUM.Text = "0";
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label9.Location = new System.Drawing.Point(5, 39);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(43, 15);
			this.label9.Text = "Pedido";
			// 
			// labelPOR
			// 
			this.labelPOR.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelPOR.Location = new System.Drawing.Point(5, 93);
			this.labelPOR.Name = "labelPOR";
			this.labelPOR.Size = new System.Drawing.Size(43, 15);
			this.labelPOR.Text = "Portes";
			// 
			// labelPRO
			// 
			this.labelPRO.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelPRO.Location = new System.Drawing.Point(5, 9);
			this.labelPRO.Name = "labelPRO";
			this.labelPRO.Size = new System.Drawing.Size(219, 16);
			this.labelPRO.Text = "Proveedor";
			// 
			// panelENT
			// 
			this.panelENT.Controls.Add(this.tabControlPRI);
			this.panelENT.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelENT.Location = new System.Drawing.Point(0, 30);
			this.panelENT.Name = "panelENT";
			this.panelENT.Size = new System.Drawing.Size(240, 214);
			// 
			// FEntART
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
			this.Name = "FEntART";
			this.Text = "Pedido:";
			this.Deactivate += new System.EventHandler(this.FEntART_Deactivate);
			this.Activated += new System.EventHandler(this.FEntART_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FEntART_Closing);
			this.panelINF.ResumeLayout(false);
			this.panelEAN.ResumeLayout(false);
			this.tabControlPRI.ResumeLayout(false);
			this.tabPagePED.ResumeLayout(false);
			this.tabPagePRO.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panelENT.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
