/*
 * Shows scanned warehouse stock: articles held in csGLO.csART.LstART are listed on the first tab,
 * and one article's totals appear on the second tab next to the figures read from csGLO.tbART. Key
 * presses in textBoxEAN are gathered into a byte buffer until carriage return, then passed with
 * the multiplier from textBoxPOR to the shared csGLO.EntPIS control. Its result comes back through
 * the OnLectura event, which rebuilds the list and resets the toolbar state. The form subscribes
 * to that event only while active, and closing only hides it, so one instance is reused. Other
 * code calls the form through the three public delegates.
 */
using System;
using System.Collections;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Stockman.Datos;
using Stockman.Tablas;

namespace Stockman
{
    public class FAlmSTK : System.Windows.Forms.Form
	{
		/// <summary>
		/// Positions of the buttons in toolBarMNU.Buttons, in the order InitializeComponent adds
		/// them; toolBarMNU_ButtonClick switches on IndexOf, so reordering the buttons means
		/// changing these values.
		/// </summary>
		private const int btnEXI=0;
		private const int btnOKI=1;
		private const int btnFIL=2;
		private const int btnDEL=3;
		private const int btnEAN=4;
		private const int btnCPL=5;
		private const int btnCNX=6;

		/// <summary>
		/// Page indexes of tabControlPRI: 0 is the stock list, 1 is the single-article detail page.
		/// </summary>
		private const int ALMACEN=0;
		private const int ARTICULO=1;

		/// <summary>
		/// Flips on each focus of textBoxPOR: one focus opens the on-screen keypad, the next sends
		/// focus straight back to textBoxEAN.
		/// </summary>
		private bool bFoco=false;
		/// <summary>
		/// ibEAN counts the bytes held in btEAN; iFIL is the list row highlighted with the arrow
		/// keys, or -1 for none.
		/// </summary>
		private int ibEAN=0;
		private int iFIL=-1;
		private byte[] btEAN = new byte[250];

		private Global csGLO;
		
		/// <summary>
		/// Wrappers around private handlers, built in the constructor so code outside the form can
		/// call them.
		/// </summary>
		public DelegateArrayList ListViewARTLoad;
		public DelegateUnix EnvioUnix;
		public DelegateButton ButtonStock;


		private System.Windows.Forms.ToolBar toolBarMNU;
		private System.Windows.Forms.ToolBarButton toolBarButtonEXI;
		private System.Windows.Forms.ToolBarButton toolBarButtonDEL;
		private System.Windows.Forms.ToolBarButton toolBarButtonCPL;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBoxPOR;
		private System.Windows.Forms.TextBox textBoxEAN;
		private System.Windows.Forms.Panel panelINF;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelINF;
		private System.Windows.Forms.TabControl tabControlPRI;
		private System.Windows.Forms.TabPage tabPageALM;
		private System.Windows.Forms.ListView listViewART;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ImageList imageListMNU;
		private System.Windows.Forms.ToolBarButton toolBarButtonFIL;
		private System.Windows.Forms.ImageList imageListEST;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.TabPage tabPageART;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label labelARTCOD;
		private System.Windows.Forms.Label labelARTDES;
		private System.Windows.Forms.Label labelUK;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelARTREF;
		private System.Windows.Forms.Label labelPRODES;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxUNXCAJ;
		private System.Windows.Forms.TextBox textBoxUNXPIE;
		public System.Windows.Forms.TextBox textBoxUNXKIL;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxALMCAJ;
		private System.Windows.Forms.Label labelCAJAS;
		private System.Windows.Forms.TextBox textBoxALMPIE;
		public System.Windows.Forms.TextBox textBoxALMKIL;
		private System.Windows.Forms.Label labelKILOS;
		private System.Windows.Forms.Label labelPIEZAS;
		public System.Windows.Forms.ToolBarButton toolBarButtonCNX;
		private System.Windows.Forms.ToolBarButton toolBarButtonEAN;
		public System.Windows.Forms.ToolBarButton toolBarButtonOKI;
		private System.Windows.Forms.Panel panelEAN;
		private System.Windows.Forms.Panel panelENT;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		/// <summary>
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		public FAlmSTK(Global csGLO)
		{
            this.csGLO = csGLO;	
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();

			// On screens wider than Global.SCRW, the same resource keys are reloaded as 32 and 40
			// pixel icons. The order must match the ImageIndex values used in this form, such as
			// toolbar images 0 to 10 and status image 2.
			if (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width > Global.SCRW)
			{
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FAlmSTK));

				imageListEST.ImageSize = new Size(32, 32);
				imageListEST.Images.Clear();
				imageListEST.Images.Add((Image)resources.GetObject("resource11"));
				imageListEST.Images.Add((Image)resources.GetObject("resource12"));
				imageListEST.Images.Add((Image)resources.GetObject("resource13"));
				imageListEST.Images.Add((Image)resources.GetObject("resource14"));
				imageListEST.Images.Add((Image)resources.GetObject("resource15"));

				imageListMNU.ImageSize = new Size(40,40);
				imageListMNU.Images.Clear();
				imageListMNU.Images.Add((Image)resources.GetObject("resource"));
				imageListMNU.Images.Add((Image)resources.GetObject("resource1"));
				imageListMNU.Images.Add((Image)resources.GetObject("resource2"));
				imageListMNU.Images.Add((Image)resources.GetObject("resource3"));
				imageListMNU.Images.Add((Image)resources.GetObject("resource4"));
				imageListMNU.Images.Add((Image)resources.GetObject("resource5"));
				imageListMNU.Images.Add((Image)resources.GetObject("resource6"));
				imageListMNU.Images.Add((Image)resources.GetObject("resource7"));
				imageListMNU.Images.Add((Image)resources.GetObject("resource8"));
				imageListMNU.Images.Add((Image)resources.GetObject("resource9"));
				imageListMNU.Images.Add((Image)resources.GetObject("resource10"));
			}

			ListViewARTLoad = new DelegateArrayList(ListViewART_Load);
			EnvioUnix = new DelegateUnix(Envio_Unix);
			ButtonStock = new DelegateButton(Button_Stock);
		}

		/// <summary>
		/// Clears the shared article buffer and the reading selection for the working date, then
		/// puts the filter, icons and buttons back to their starting state; the send button is
		/// enabled only while csGLO.SckCLI reports a connection.
		/// </summary>
		public void Inicio()
		{
			csGLO.csART.Clear();
			csGLO.csART.Inicio();
			csGLO.csPRO.ClearSel(csGLO.csFOR.FechaTrabajo());

			panelEAN.BackColor = Color.NavajoWhite;
			toolBarButtonFIL.ImageIndex=2;
			
			this.Text="Stock";
			bFoco=false;
			labelINF.Text="";
			textBoxPOR.Text="1";
			
			tabControlPRI.SelectedIndex=0;

			toolBarButtonFIL.Enabled=true;
			toolBarButtonDEL.Enabled=false;
			toolBarButtonCPL.Enabled=false;
			toolBarButtonOKI.Enabled=false;

			if (csGLO.SckCLI.Conectado)
            {
                toolBarButtonOKI.Enabled = csGLO.SckCLI.Conectado;
            }

			listViewART.Items.Clear();

			textBoxEAN.Focus();
			BorrarArticulo();
		}

		/// <summary>
		/// Handler for EntPIS.OnLectura. When bOKI is set, the list is rebuilt from LstART, filter
		/// and complement mode are turned off, and the selection is cleared. If the reading left an
		/// article code, the form opens that article's detail page.
		/// </summary>
		private void EntPIS_OnLectura(bool bOKI,bool bLEC,string sTXT)
		{
			if (bOKI)
			{
				ListViewART_Load(csGLO.csART.LstART);
				panelEAN.BackColor = Color.NavajoWhite;
				toolBarButtonFIL.ImageIndex=2;
				toolBarButtonCPL.ImageIndex=8;
				toolBarButtonDEL.Enabled=false;
				csGLO.csART.iAccART=0;
				csGLO.csART.iSelART=-1;
				if (csGLO.csART.sARTCOD!="")
				{
					tabControlPRI.SelectedIndex=ARTICULO;
					VisualizarArticulo(csGLO.csART.sARTCOD);
				}
			}

			// With bLEC set, the reading control stays visible and complement mode stays available
			// only when the reading failed; otherwise the form always returns to the tab view.
			if (bLEC)
			{
				tabControlPRI.Visible=bOKI;
				toolBarButtonFIL.Enabled=bOKI;
				toolBarButtonCPL.Enabled=!bOKI;
				csGLO.EntPIS.Visible=!bOKI;
			}
			else
			{
				tabControlPRI.Visible=true;
				toolBarButtonFIL.Enabled=true;
				toolBarButtonCPL.Enabled=false;
				toolBarButtonDEL.Enabled=false;
				csGLO.EntPIS.Visible=false;
			}

			// While the reading control is visible, the OK button confirms a reading; otherwise it
			// sends the list and follows the connection state.
			if (csGLO.EntPIS.Visible) 
				toolBarButtonOKI.Enabled=true;
			else if (csGLO.SckCLI.Conectado) 
                toolBarButtonOKI.Enabled = csGLO.SckCLI.Conectado;
			else
				toolBarButtonOKI.Enabled=false;

			labelINF.Text=sTXT;
			textBoxPOR.Text="1";
			textBoxEAN.Focus();
		}

		private void Button_Stock(bool bOK)
		{
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Runs when a send finishes. It re-enables the button disabled when the send started; on
		/// success, Inicio clears everything.
		/// </summary>
		private void Envio_Unix(bool bOK)
		{
			toolBarButtonOKI.Enabled = true;

			if (bOK)
			{
				Inicio();
				labelINF.Text="Articulos Enviados";
			}
		}

		/// <summary>
		/// Rebuilds the list from scratch. iFIL is reset because row positions change. Column 0
		/// holds each article's position iNUM in LstART, later parsed into iSelART, so iNUM
		/// advances for every article, even one that adds no row.
		/// </summary>
		private void ListViewART_Load(System.Collections.ArrayList LstART)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				listViewART.Items.Clear();
				iFIL=-1;
				listViewART.BeginUpdate();

				int iNUM=0;
				ListViewItem LVI=null;
				int bul,uni,unu,bux,uux,kux;
				int img;
				float fkg;

				foreach (TArticulo rART in LstART)
				{
					img=0;
					
					bul=rART.iBULSER;
					uni=rART.iUNISER;
					fkg=rART.fKILSER;

					// Splits units by units per box, e.g. iARTUCJ=6, uni=20: bux=3, uux=2, kux=18,
					// giving rows (3 boxes, 18 units, kilos) and (0, 2, 0). With uni=18, uux=0, so
					// one row of 3 boxes and 18 units; with uni=4, bux=0, so one row of 0 boxes
					// and 4 units.
					if (rART.iARTUCJ>0)
					{
						bux=uni/rART.iARTUCJ;
						uux=uni%rART.iARTUCJ;
						kux=bux*rART.iARTUCJ;

						// Whole boxes plus a remainder produce two rows for the same article:
						// first the boxes row (bux boxes, kux units, the kilos), then a second row
						// below with bul=0, only the loose units and no kilos, so that adding the
						// rows up gives the article's kilos once.
						if (bux>0 && uux!=0)
						{
							if (kux<0) img=2;
							LVI=new ListViewItem(iNUM.ToString());
							LVI.ImageIndex=img;
							LVI.SubItems.Add(rART.sARTDES);
							LVI.SubItems.Add(bux.ToString());
							LVI.SubItems.Add(kux.ToString());
							LVI.SubItems.Add(Convert.ToString(fkg));
							LVI.SubItems.Add(rART.sARTCOD);
							LVI.SubItems.Add(rART.iARTUCJ.ToString());
							LVI.SubItems.Add(rART.sEANCOD);
							LVI.SubItems.Add(rART.sARTLOT);
                            LVI.SubItems.Add(csGLO.csFOR.FechaDMA(rART.sLOTMAX));
							LVI.SubItems.Add(csGLO.csFOR.FechaDMA(rART.sLOTCAD));

							listViewART.Items.Add(LVI);

							bul=0;
							uni=uux;
							fkg=0;
						}
						else
						{
							bul=bux;
							uni=(bul==0?uux:kux);
						}
					}
					// An article with zero units gets no row, whatever its kilos. When iARTUCJ is
					// 0 or less, the stored boxes and units are shown as they are. Status image 2
					// marks negative units.
					if (uni!=0)
					{
						if (uni<0) img=2;
						LVI=new ListViewItem(iNUM.ToString());
						LVI.ImageIndex=img;
						LVI.SubItems.Add(rART.sARTDES);
						LVI.SubItems.Add(bul.ToString());
						LVI.SubItems.Add(uni.ToString());
						LVI.SubItems.Add(Convert.ToString(fkg));
						LVI.SubItems.Add(rART.sARTCOD);
						LVI.SubItems.Add(rART.iARTUCJ.ToString());
						LVI.SubItems.Add(rART.sEANCOD);
						LVI.SubItems.Add(rART.sARTLOT);
                        LVI.SubItems.Add(csGLO.csFOR.FechaDMA(rART.sLOTMAX));
						LVI.SubItems.Add(csGLO.csFOR.FechaDMA(rART.sLOTCAD));

						listViewART.Items.Add(LVI);
					}

					iNUM++;

				}

				// Closing row with empty Text: the selection handler skips it, and arrow
				// navigation stops one row before it.
				LVI=new ListViewItem("");
				LVI.SubItems.Add("Fin de Lista");
				LVI.SubItems.Add("");
				LVI.SubItems.Add("");
				LVI.SubItems.Add("");
				LVI.SubItems.Add("");
				LVI.SubItems.Add("");
				LVI.SubItems.Add("");
				LVI.SubItems.Add("");
				LVI.SubItems.Add("");
				LVI.SubItems.Add("");

				listViewART.Items.Add(LVI);
			}
			catch(Exception ex)
			{
				// Any failure while filling the list is shown in the info label; finally always
				// ends the update and restores the cursor.
				labelINF.Text=ex.Message;
			}
			finally
			{
				listViewART.EndUpdate();
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Toggles complement mode on the current reading, with toolbar image 8 for off and 9 for
		/// on. It switches on only when csPIS.tPIS already has an article code, and any other press
		/// switches it off.
		/// </summary>
		private void ActivarComplemento()
		{
			if (toolBarButtonCPL.Enabled)
			{
				if (toolBarButtonCPL.ImageIndex == 8 && csGLO.csPIS.tPIS.sARTCOD != "")
				{
					toolBarButtonCPL.ImageIndex=9;
					csGLO.csPIS.tPIS.bCPL=true;
					labelINF.Text="Complementar Lectura";
				}
				else
				{
					toolBarButtonCPL.ImageIndex=8;
					csGLO.csPIS.tPIS.bCPL=false;
					labelINF.Text="";
				}
			}
		}

		/// <summary>
		/// Toggles csART.iAccART between 0 and 1, with image 2 and a beige panel for 0 and image 4
		/// and a red panel for 1. It then returns to the list and reloads it. iAccART also decides
		/// whether selecting a row enables delete.
		/// </summary>
		private void AplicarFiltro()
		{
			if (toolBarButtonFIL.Enabled)
			{
				if (csGLO.csART.iAccART == 0)
				{
					csGLO.csART.iAccART=1;
					toolBarButtonFIL.ImageIndex=4;
					panelEAN.BackColor = Color.Red;
				}
				else
				{
					csGLO.csART.iAccART=0;
					toolBarButtonFIL.ImageIndex=2;
					panelEAN.BackColor = Color.NavajoWhite;
				}

				tabControlPRI.SelectedIndex=ALMACEN;
				ListViewART_Load(csGLO.csART.LstART);
			}
		}

		private void BorrarArticulo()
		{
			labelARTCOD.Text="";
			labelARTDES.Text="";
			labelARTREF.Text="";
			labelPRODES.Text="";
			textBoxUNXCAJ.Text="0";
			textBoxUNXPIE.Text="0";
			textBoxUNXKIL.Text="0";
			textBoxALMCAJ.Text="0";
			textBoxALMPIE.Text="0";
			textBoxALMKIL.Text="0";
		}

		/// <summary>
		/// The Unix column comes from the tbART record: boxes = (iUNICOM + iUNIDEP) / iARTUCJ in
		/// integer division, e.g. 25 units and 6 per box give 4. When no record is found, those
		/// fields keep their previous text.
		/// </summary>
		private void VisualizarArticulo(string sCOD)
		{
			tabControlPRI.SelectedIndex=ARTICULO;

			TART tART = csGLO.tbART.Leer(sCOD);
			if (tART != null)
			{
				labelARTCOD.Text=tART.sARTCOD;
				labelARTDES.Text=tART.sARTDES;
				labelARTREF.Text=tART.sARTREF;
				labelPRODES.Text=tART.sPRODES;
			
				textBoxUNXCAJ.Text="0";

				if (tART.iARTUCJ!=0)
				{
					textBoxUNXCAJ.Text=((tART.iUNICOM + tART.iUNIDEP) / tART.iARTUCJ).ToString();
				}

				textBoxUNXPIE.Text=Convert.ToString(tART.iUNICOM + tART.iUNIDEP);
				textBoxUNXKIL.Text=Convert.ToString(tART.dKILCOM + tART.dKILDEP);
			}

			// The warehouse column adds every list row whose code column (index 5) matches, so the
			// boxes row and the loose-units row of a split article count together.
			int iBUL=0;
			int iUNI=0;
			decimal fKIL=0;
			foreach(ListViewItem LVI in listViewART.Items)
			{
				if (sCOD==LVI.SubItems[5].Text)   
				{
					iBUL+=Convert.ToInt32(LVI.SubItems[2].Text);
					iUNI+=Convert.ToInt32(LVI.SubItems[3].Text);
					fKIL+=Convert.ToDecimal(LVI.SubItems[4].Text);
				}
			}
			textBoxALMCAJ.Text=iBUL.ToString();
			textBoxALMPIE.Text=iUNI.ToString();
			textBoxALMKIL.Text=fKIL.ToString();

		}

		private void toolBarMNU_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			labelINF.Text="";
			textBoxEAN.Focus();

			// Buttons are matched by position, using the constants at the top of the class.
			switch (toolBarMNU.Buttons.IndexOf(e.Button))
			{
				case btnEXI:
					// With the reading control open, Exit cancels the reading and restores the
					// list view; otherwise it asks before closing the form.
					if (csGLO.EntPIS.Visible)
					{
						csGLO.csPIS.Clear();
						csGLO.EntPIS.Visible=false;
						tabControlPRI.Visible=true;
						toolBarButtonFIL.Enabled=true;
						toolBarButtonDEL.Enabled=false;
						toolBarButtonCPL.Enabled=false;
						toolBarButtonCPL.ImageIndex=8;
						csGLO.csPIS.tPIS.bCPL=false;
					}
					else
					{
						if (MessageBox.Show("¿Desea abandonar el Stock?","ATENCION",MessageBoxButtons.OKCancel,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)==DialogResult.OK)
						{
							this.Close();
						}
					}
					break;
				case btnOKI:
					// With the reading control open, OK confirms the reading using the multiplier;
					// otherwise it asks, then sends the list. A successful start disables the
					// button until Envio_Unix runs.
					if (csGLO.EntPIS.Visible)
					{
						csGLO.EntPIS.Lectura(int.Parse(textBoxPOR.Text),csGLO.csPIS.tPIS);
					}
					else if (MessageBox.Show("Desea Enviar los Articulos?","ATENCION",MessageBoxButtons.OKCancel,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)==DialogResult.OK)
					{
						if (csGLO.OUT_AlmSTK("L",csGLO.csFOR.Codigo()))
						{
							toolBarButtonOKI.Enabled=false;
						}
						else
						{
							labelINF.Text="Registro NO Enviado";
						}
					}
                    break;
				case btnFIL:
					AplicarFiltro();
					break;
				case btnDEL:
					// Deletes the article chosen in iSelART from the shared buffer, then rebuilds
					// the list, because row indexes in column 0 shift.
					if (csGLO.csART.iSelART>=0)
					{
						csGLO.csART.Del(csGLO.csART.iSelART);
						ListViewART_Load(csGLO.csART.LstART);
						tabControlPRI.SelectedIndex=ALMACEN;
						tabControlPRI.Visible=true;
						csGLO.EntPIS.Visible=false;
					}
					toolBarButtonDEL.Enabled=false;
					break;
				case btnEAN:
					csGLO.FEanADDShow(Global.FRM_STK);
					break;
				case btnCPL:
					ActivarComplemento();
					break;
				case btnCNX:
                    csGLO.FrmMAI.Conectar();
					break;
			}
		}

		private void textBoxPOR_GotFocus(object sender, System.EventArgs e)
		{
			if (!bFoco)
			{
				csGLO.FrmKEY.Entrada(textBoxPOR,"Multiplicador",true,5,0);
				csGLO.FrmKEY.Show();
			}
			else textBoxEAN.Focus();

			bFoco=!bFoco;
		}

		private void textBoxEAN_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Escape sets the multiplier to 0; the arrow keys move the highlight described in
			// iFIL.
			if (e.KeyValue==27)
			{
				textBoxPOR.Text="0";
				labelINF.Text="Multiplicador 0";
			}
			else if (e.KeyValue==40 || e.KeyValue==38 || e.KeyValue==133)
			{
				foreach(ListViewItem LVI in listViewART.Items)
				{
					LVI.ForeColor=Color.Black;
				}

				switch(e.KeyValue)
				{
					// The arrows move over list rows; iSelART takes the row's article index from
					// column 0, as selecting with the stylus does.
					case 40:iFIL++; break;
					case 38:iFIL--; break;
					case 133:labelINF.Text="Pedir Lote"; break;
				}

				// Valid rows are 0 up to Count-2, excluding the closing row. Moving out of range
				// resets iFIL to -1, e.g. from row 0 the up arrow gives -1, and the next down
				// arrow returns to row 0.
				if (iFIL > -1 && iFIL < listViewART.Items.Count - 1)
				{
					toolBarButtonDEL.Enabled=true;
					listViewART.Items[iFIL].ForeColor=Color.Blue;
                    labelINF.Text = listViewART.Items[iFIL].SubItems[1].Text;
					csGLO.csART.iSelART=int.Parse(listViewART.Items[iFIL].Text);
				}
				else
				{
					toolBarButtonDEL.Enabled=false;
					iFIL=-1;
					csGLO.csART.iSelART=-1;
				}
			}
		}

		/// <summary>
		/// Builds a scan one key at a time. When the buffer is empty, codes 27, 38, 40 and 133 are
		/// not stored, so navigation keys handled in KeyDown do not start a scan. Each char is cast
		/// to a single byte.
		/// </summary>
		private void textBoxEAN_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			bool bSEND=true;

			if (ibEAN==0)
			{
				switch((byte)e.KeyChar)
				{
					case 27:
					case 38:
					case 40:
					case 133:   bSEND=false; break;
				}
			}
			
			if (bSEND)
			{
				// The buffer holds 250 bytes; it restarts on carriage return or when full.
				if (ibEAN==btEAN.Length) ibEAN=0;
				btEAN[ibEAN++]=(byte)e.KeyChar;

				if (e.KeyChar == '\r')
				{
					textBoxEAN.Text="";
					// ibEAN > 1 means at least one byte came before the carriage return; a lone
					// return only clears the buffer.
					if (ibEAN > 1)
					{
						string sEAN="";
						// A first byte of 22 (Ctrl+V) takes the code from the clipboard text
						// instead of the buffer.
						if (btEAN[0]== 22)
						{
							IDataObject iData = Clipboard.GetDataObject();
							sEAN = (string) iData.GetData(DataFormats.Text);
						}
						else
						{
							// Decodes every buffered byte except the final carriage return.
							sEAN = System.Text.Encoding.UTF8.GetString(btEAN, 0, ibEAN - 1);
						}


						csGLO.EntPIS.Lectura(int.Parse(textBoxPOR.Text), sEAN);
					}
					ibEAN=0;
				}
			}
		}

		private void listViewART_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listViewART.SelectedIndices.Count>0)
			{
				// Only the first selected row is used; rows with empty Text, such as the closing
				// row, are ignored.
				int iNUM=listViewART.SelectedIndices[0];
				if (listViewART.Items[iNUM].Text != "")
				{
					csGLO.csART.iSelART=int.Parse(listViewART.Items[iNUM].Text);
					iFIL=iNUM;
					VisualizarArticulo(listViewART.Items[iNUM].SubItems[5].Text);
					if (csGLO.csART.iAccART == 0) toolBarButtonDEL.Enabled=false; else toolBarButtonDEL.Enabled=true;
				}
			}
			textBoxEAN.Focus();
		}

		private void tabControlPRI_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			textBoxEAN.Focus();
		}

		private void FAlmSTK_Activated(object sender, System.EventArgs e)
		{
			textBoxEAN.Focus();

			// Subscribed on every activation and removed on Deactivate, so only the active form
			// receives readings. The shared EntPIS control is added to panelENT only if it is not
			// already there, starting hidden and bound to textBoxEAN.
			csGLO.EntPIS.OnLectura+=new DelegateLectura(EntPIS_OnLectura);
			if (!panelENT.Controls.Contains(csGLO.EntPIS))
			{
				tabControlPRI.Visible=true;
				csGLO.EntPIS.Visible=false;
				csGLO.EntPIS.Inicio(textBoxEAN, true);
				panelENT.Controls.Add(csGLO.EntPIS);
			}
		}

		private void FAlmSTK_Deactivate(object sender, System.EventArgs e)
		{
			csGLO.EntPIS.OnLectura-=new DelegateLectura(EntPIS_OnLectura);
		}

		/// <summary>
		/// Closing is cancelled and the form is hidden so the same instance can be shown again.
		/// EntPIS is removed first so another form can host it.
		/// </summary>
		private void FAlmSTK_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			panelENT.Controls.Remove(csGLO.EntPIS);
			e.Cancel=true;
			this.Hide();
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
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FAlmSTK));
			this.toolBarMNU = new System.Windows.Forms.ToolBar();
			this.toolBarButtonEXI = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonOKI = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonFIL = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonDEL = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonEAN = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonCPL = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonCNX = new System.Windows.Forms.ToolBarButton();
			this.imageListMNU = new System.Windows.Forms.ImageList();
			this.panelEAN = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.textBoxPOR = new System.Windows.Forms.TextBox();
			this.textBoxEAN = new System.Windows.Forms.TextBox();
			this.panelINF = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.labelINF = new System.Windows.Forms.Label();
			this.tabControlPRI = new System.Windows.Forms.TabControl();
			this.tabPageALM = new System.Windows.Forms.TabPage();
			this.listViewART = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.imageListEST = new System.Windows.Forms.ImageList();
			this.tabPageART = new System.Windows.Forms.TabPage();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxUNXCAJ = new System.Windows.Forms.TextBox();
			this.textBoxUNXPIE = new System.Windows.Forms.TextBox();
			this.textBoxUNXKIL = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxALMCAJ = new System.Windows.Forms.TextBox();
			this.labelCAJAS = new System.Windows.Forms.Label();
			this.textBoxALMPIE = new System.Windows.Forms.TextBox();
			this.textBoxALMKIL = new System.Windows.Forms.TextBox();
			this.labelKILOS = new System.Windows.Forms.Label();
			this.labelPIEZAS = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelARTREF = new System.Windows.Forms.Label();
			this.labelPRODES = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.labelARTCOD = new System.Windows.Forms.Label();
			this.labelARTDES = new System.Windows.Forms.Label();
			this.labelUK = new System.Windows.Forms.Label();
			this.panelENT = new System.Windows.Forms.Panel();
			this.panelEAN.SuspendLayout();
			this.panelINF.SuspendLayout();
			this.tabControlPRI.SuspendLayout();
			this.tabPageALM.SuspendLayout();
			this.tabPageART.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panelENT.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolBarMNU
			// 
			this.toolBarMNU.Buttons.Add(this.toolBarButtonEXI);
			this.toolBarMNU.Buttons.Add(this.toolBarButtonOKI);
			this.toolBarMNU.Buttons.Add(this.toolBarButtonFIL);
			this.toolBarMNU.Buttons.Add(this.toolBarButtonDEL);
			this.toolBarMNU.Buttons.Add(this.toolBarButtonEAN);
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
			// toolBarButtonDEL
			// 
			this.toolBarButtonDEL.ImageIndex = 5;
			// 
			// toolBarButtonEAN
			// 
			this.toolBarButtonEAN.ImageIndex = 6;
			// 
			// toolBarButtonCPL
			// 
			this.toolBarButtonCPL.ImageIndex = 8;
			// 
			// toolBarButtonCNX
			// 
			this.toolBarButtonCNX.ImageIndex = 10;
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
			this.imageListMNU.Images.Add(((System.Drawing.Image)(resources.GetObject("resource10"))));
			// 
			// panelEAN
			// 
			this.panelEAN.BackColor = System.Drawing.Color.NavajoWhite;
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
			this.textBoxPOR.Size = new System.Drawing.Size(45, 19);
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
			// panelINF
			// 
			this.panelINF.BackColor = System.Drawing.Color.PaleGreen;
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
			this.label1.ForeColor = System.Drawing.Color.DarkRed;
			this.label1.Location = new System.Drawing.Point(185, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(50, 14);
			this.label1.Text = "STOCK";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelINF
			// 
			this.labelINF.BackColor = System.Drawing.Color.LightGreen;
			this.labelINF.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelINF.Location = new System.Drawing.Point(2, 3);
			this.labelINF.Name = "labelINF";
			this.labelINF.Size = new System.Drawing.Size(224, 19);
			this.labelINF.Text = "INF";
			// 
			// tabControlPRI
			// 
			this.tabControlPRI.Controls.Add(this.tabPageALM);
			this.tabControlPRI.Controls.Add(this.tabPageART);
			this.tabControlPRI.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPRI.Location = new System.Drawing.Point(0, 0);
			this.tabControlPRI.Name = "tabControlPRI";
			this.tabControlPRI.SelectedIndex = 0;
			this.tabControlPRI.Size = new System.Drawing.Size(240, 214);
			this.tabControlPRI.TabIndex = 7;
			this.tabControlPRI.SelectedIndexChanged += new System.EventHandler(this.tabControlPRI_SelectedIndexChanged);
			// 
			// tabPageALM
			// 
			this.tabPageALM.BackColor = System.Drawing.Color.Blue;
			this.tabPageALM.Controls.Add(this.listViewART);
			this.tabPageALM.Location = new System.Drawing.Point(0, 0);
			this.tabPageALM.Name = "tabPageALM";
			this.tabPageALM.Size = new System.Drawing.Size(240, 191);
			this.tabPageALM.Text = "Almacen";
			// 
			// listViewART
			// 
			this.listViewART.Columns.Add(this.columnHeader1);
			this.listViewART.Columns.Add(this.columnHeader2);
			this.listViewART.Columns.Add(this.columnHeader3);
			this.listViewART.Columns.Add(this.columnHeader4);
			this.listViewART.Columns.Add(this.columnHeader5);
			this.listViewART.Columns.Add(this.columnHeader6);
			this.listViewART.Columns.Add(this.columnHeader11);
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
			// columnHeader11
			// 
			this.columnHeader11.Text = "For";
			this.columnHeader11.Width = 25;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "EAN";
			this.columnHeader10.Width = 60;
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
			// imageListEST
			// 
			this.imageListEST.Images.Clear();
			this.imageListEST.Images.Add(((System.Drawing.Image)(resources.GetObject("resource11"))));
			this.imageListEST.Images.Add(((System.Drawing.Image)(resources.GetObject("resource12"))));
			this.imageListEST.Images.Add(((System.Drawing.Image)(resources.GetObject("resource13"))));
			this.imageListEST.Images.Add(((System.Drawing.Image)(resources.GetObject("resource14"))));
			this.imageListEST.Images.Add(((System.Drawing.Image)(resources.GetObject("resource15"))));
			// 
			// tabPageART
			// 
			this.tabPageART.Controls.Add(this.panel2);
			this.tabPageART.Location = new System.Drawing.Point(0, 0);
			this.tabPageART.Name = "tabPageART";
			this.tabPageART.Size = new System.Drawing.Size(240, 191);
			this.tabPageART.Text = "Articulo";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.LemonChiffon;
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.textBoxUNXCAJ);
			this.panel2.Controls.Add(this.textBoxUNXPIE);
			this.panel2.Controls.Add(this.textBoxUNXKIL);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.textBoxALMCAJ);
			this.panel2.Controls.Add(this.labelCAJAS);
			this.panel2.Controls.Add(this.textBoxALMPIE);
			this.panel2.Controls.Add(this.textBoxALMKIL);
			this.panel2.Controls.Add(this.labelKILOS);
			this.panel2.Controls.Add(this.labelPIEZAS);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.labelARTREF);
			this.panel2.Controls.Add(this.labelPRODES);
			this.panel2.Controls.Add(this.label5);
			this.panel2.Controls.Add(this.labelARTCOD);
			this.panel2.Controls.Add(this.labelARTDES);
			this.panel2.Controls.Add(this.labelUK);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(240, 191);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label4.Location = new System.Drawing.Point(105, 83);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(55, 13);
			this.label4.Text = "Unix";
			// 
			// textBoxUNXCAJ
			// 
			this.textBoxUNXCAJ.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxUNXCAJ.Location = new System.Drawing.Point(105, 99);
			this.textBoxUNXCAJ.Name = "textBoxUNXCAJ";
			this.textBoxUNXCAJ.ReadOnly = true;
			this.textBoxUNXCAJ.Size = new System.Drawing.Size(55, 19);
			this.textBoxUNXCAJ.TabIndex = 80;
			this.textBoxUNXCAJ.Text = "0";
			// 
			// textBoxUNXPIE
			// 
			this.textBoxUNXPIE.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxUNXPIE.Location = new System.Drawing.Point(105, 121);
			this.textBoxUNXPIE.Name = "textBoxUNXPIE";
			this.textBoxUNXPIE.ReadOnly = true;
			this.textBoxUNXPIE.Size = new System.Drawing.Size(55, 19);
			this.textBoxUNXPIE.TabIndex = 79;
			this.textBoxUNXPIE.Text = "0";
			// 
			// textBoxUNXKIL
			// 
			this.textBoxUNXKIL.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxUNXKIL.Location = new System.Drawing.Point(105, 143);
			this.textBoxUNXKIL.Name = "textBoxUNXKIL";
			this.textBoxUNXKIL.ReadOnly = true;
			this.textBoxUNXKIL.Size = new System.Drawing.Size(55, 19);
			this.textBoxUNXKIL.TabIndex = 78;
			this.textBoxUNXKIL.Text = "0";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.Location = new System.Drawing.Point(44, 83);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(55, 13);
			this.label3.Text = "Almacen";
			// 
			// textBoxALMCAJ
			// 
			this.textBoxALMCAJ.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxALMCAJ.Location = new System.Drawing.Point(44, 99);
			this.textBoxALMCAJ.Name = "textBoxALMCAJ";
			this.textBoxALMCAJ.ReadOnly = true;
			this.textBoxALMCAJ.Size = new System.Drawing.Size(55, 19);
			this.textBoxALMCAJ.TabIndex = 71;
			this.textBoxALMCAJ.Text = "0";
			// 
			// labelCAJAS
			// 
			this.labelCAJAS.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelCAJAS.Location = new System.Drawing.Point(5, 99);
			this.labelCAJAS.Name = "labelCAJAS";
			this.labelCAJAS.Size = new System.Drawing.Size(34, 15);
			this.labelCAJAS.Text = "Cajas";
			// 
			// textBoxALMPIE
			// 
			this.textBoxALMPIE.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxALMPIE.Location = new System.Drawing.Point(44, 121);
			this.textBoxALMPIE.Name = "textBoxALMPIE";
			this.textBoxALMPIE.ReadOnly = true;
			this.textBoxALMPIE.Size = new System.Drawing.Size(55, 19);
			this.textBoxALMPIE.TabIndex = 70;
			this.textBoxALMPIE.Text = "0";
			// 
			// textBoxALMKIL
			// 
			this.textBoxALMKIL.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.textBoxALMKIL.Location = new System.Drawing.Point(44, 143);
			this.textBoxALMKIL.Name = "textBoxALMKIL";
			this.textBoxALMKIL.ReadOnly = true;
			this.textBoxALMKIL.Size = new System.Drawing.Size(55, 19);
			this.textBoxALMKIL.TabIndex = 69;
			this.textBoxALMKIL.Text = "0";
			// 
			// labelKILOS
			// 
			this.labelKILOS.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelKILOS.Location = new System.Drawing.Point(5, 145);
			this.labelKILOS.Name = "labelKILOS";
			this.labelKILOS.Size = new System.Drawing.Size(28, 16);
			this.labelKILOS.Text = "Kilos";
			// 
			// labelPIEZAS
			// 
			this.labelPIEZAS.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.labelPIEZAS.Location = new System.Drawing.Point(5, 123);
			this.labelPIEZAS.Name = "labelPIEZAS";
			this.labelPIEZAS.Size = new System.Drawing.Size(34, 13);
			this.labelPIEZAS.Text = "Piezas";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(76, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(63, 13);
			this.label2.Text = "Articulo";
			// 
			// labelARTREF
			// 
			this.labelARTREF.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelARTREF.Location = new System.Drawing.Point(5, 46);
			this.labelARTREF.Name = "labelARTREF";
			this.labelARTREF.Size = new System.Drawing.Size(66, 13);
			this.labelARTREF.Text = "Referencia";
			// 
			// labelPRODES
			// 
			this.labelPRODES.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelPRODES.Location = new System.Drawing.Point(5, 62);
			this.labelPRODES.Name = "labelPRODES";
			this.labelPRODES.Size = new System.Drawing.Size(220, 14);
			this.labelPRODES.Text = "Proveedor";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label5.Location = new System.Drawing.Point(76, 46);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(121, 16);
			this.label5.Text = "Referencia Proveedor";
			// 
			// labelARTCOD
			// 
			this.labelARTCOD.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelARTCOD.ForeColor = System.Drawing.Color.Blue;
			this.labelARTCOD.Location = new System.Drawing.Point(5, 8);
			this.labelARTCOD.Name = "labelARTCOD";
			this.labelARTCOD.Size = new System.Drawing.Size(44, 14);
			this.labelARTCOD.Text = "codigo";
			// 
			// labelARTDES
			// 
			this.labelARTDES.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelARTDES.ForeColor = System.Drawing.Color.Blue;
			this.labelARTDES.Location = new System.Drawing.Point(5, 24);
			this.labelARTDES.Name = "labelARTDES";
			this.labelARTDES.Size = new System.Drawing.Size(220, 14);
			this.labelARTDES.Text = "descripcion_del_articulo";
			// 
			// labelUK
			// 
			this.labelUK.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelUK.ForeColor = System.Drawing.Color.Red;
			this.labelUK.Location = new System.Drawing.Point(54, 8);
			this.labelUK.Name = "labelUK";
			this.labelUK.Size = new System.Drawing.Size(16, 14);
			this.labelUK.Text = "U";
			this.labelUK.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// panelENT
			// 
			this.panelENT.Controls.Add(this.tabControlPRI);
			this.panelENT.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelENT.Location = new System.Drawing.Point(0, 30);
			this.panelENT.Name = "panelENT";
			this.panelENT.Size = new System.Drawing.Size(240, 214);
			// 
			// FAlmSTK
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Firebrick;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.panelENT);
			this.Controls.Add(this.panelINF);
			this.Controls.Add(this.panelEAN);
			this.Controls.Add(this.toolBarMNU);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FAlmSTK";
			this.Text = "Stock Entrada";
			this.Deactivate += new System.EventHandler(this.FAlmSTK_Deactivate);
			this.Activated += new System.EventHandler(this.FAlmSTK_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FAlmSTK_Closing);
			this.panelEAN.ResumeLayout(false);
			this.panelINF.ResumeLayout(false);
			this.tabControlPRI.ResumeLayout(false);
			this.tabPageALM.ResumeLayout(false);
			this.tabPageART.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panelENT.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
