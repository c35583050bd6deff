using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Stockman;
using Stockman.Datos;
using Xunit;

namespace StockmanMobile.Tests
{
	/// <summary>
	/// Goods in: suppliers (FEntPRO), their orders (FEntPED) and receiving (FEntART), tapped
	/// through from the main window against the server replacement. Order 800001 (supplier 00101)
	/// asks 120 units of 10001 (lot and expiry required, 30 days at least) and 60 of 40001 (no lot).
	/// </summary>
	public class GoodsInTests
	{
		/// <summary>Main window's goods-in icon, then the supplier's row, then the order's row.</summary>
		private static AppHost Abrir(string sPED, Action<AppHost> aDAT = null)
		{
			AppHost h = AppHost.Start();
			if (aDAT != null) aDAT(h);
			h.Cargar("01");
			h.Ui(() => AppHost.Call(h.Frm, "pictureBoxENT_Click", null, EventArgs.Empty));
			h.Tocar(h.G.FrmEPRO, "listViewPRO", "00101");
			Assert.True(h.Esperar(() => h.G.FrmEPED.Visible && h.G.csPRO.tPRO.sPROCOD == "00101"));
			h.Tocar(h.G.FrmEPED, "listViewPED", sPED);
			Assert.True(h.Esperar(() => h.G.FrmEART.Visible && h.G.csART.bFIN));
			h.Activar(h.G.FrmEART);
			return h;
		}

		/// <summary>
		/// Types sCOD and Enter into the scan box as the scanner does, and waits for the reading's
		/// outcome; returns the screen's info line.
		/// </summary>
		private static string Leer(AppHost h, string sCOD)
		{
			return h.Lectura(h.G.FrmEART, () => h.Leer(h.G.FrmEART, sCOD));
		}

		private static TArticulo Linea(AppHost h, int i)
		{
			return (TArticulo)h.G.csART.LstART[i];
		}

		/// <summary>A GS1-128 box of 6 of article 10001 with expiry in iDIA days and lot sLOT.</summary>
		private static string Caja(int iDIA, string sLOT)
		{
			return "(01)18412345000017(17)" + DateTime.Now.AddDays(iDIA).ToString("yyMMdd") + "(10)" + sLOT;
		}

		[Fact]
		public void AnOrdersLinesAndItsSupplierTabLoad()
		{
			using (AppHost h = Abrir("800001"))
			{
				Assert.Equal(2, h.G.csART.LstART.Count);
				Assert.Equal(3, h.Ui(() => AppHost.Get<ListView>(h.G.FrmEART, "listViewART").Items.Count));
				h.Ui(() => AppHost.Get<TabControl>(h.G.FrmEART, "tabControlPRI").SelectedIndex = 1);
				Assert.Equal("800001", h.Texto(h.G.FrmEART, "labelPEDNUM"));
				Assert.Equal("Lacteos del Norte SA", h.Texto(h.G.FrmEART, "labelPRO"));
				Assert.Equal("10", h.Texto(h.G.FrmEART, "textBoxPORIMP"));
				Assert.Equal("30", h.Texto(h.G.FrmEART, "textBoxPEDBUL"));
				Assert.Equal(new DateTime(2026, 12, 13), h.Ui(() => h.G.FrmEART.dateTimePickerSER.Value.Date));
			}
		}

		[Fact]
		public void AnOrderWithoutDateTakesTheSuppliersDefaultAndAPickedDateBecomesIt()
		{
			using (AppHost h = Abrir("800003", Entrada))
			{
				Assert.Equal(h.Ui(() => h.G.csFOR.dtTRA.Date), h.Ui(() => h.G.FrmEART.dateTimePickerSER.Value.Date));
				h.Ui(() => h.G.FrmEART.dateTimePickerSER.Value = new DateTime(2026, 12, 20));
				Assert.Equal("20261220", h.G.csPRO.sFECSER);
			}
		}

		[Fact]
		public void ScanningAnOrderedArticleBooksItWithItsLotAndDates()
		{
			using (AppHost h = Abrir("800001"))
			{
				Assert.Equal("", Leer(h, Caja(200, "L27001")));
				TArticulo tART = Linea(h, 0);
				Assert.Equal(6, tART.iUNISER);
				Assert.Equal("L27001", tART.sARTLOT);
				Assert.Equal(DateTime.Now.AddDays(200).ToString("yyMMdd"), tART.sLOTCAD);
				Assert.Equal("114", h.Ui(() => AppHost.Get<ListView>(h.G.FrmEART, "listViewART").Items[0].SubItems[3].Text));
				// In the received view the same box is taken off; the list comes back pending.
				h.Boton(h.G.FrmEART, "toolBarButtonFIL");
				h.Tocar(h.G.FrmEART, "listViewART", "10001");
				Assert.Equal("", Leer(h, Caja(200, "L27001")));
				Assert.Equal(0, tART.iUNISER);
				Assert.Equal("120", h.Ui(() => AppHost.Get<ListView>(h.G.FrmEART, "listViewART").Items[0].SubItems[3].Text));
			}
		}

		[Fact]
		public void AnExpiryBelowTheArticlesMinimumDaysIsRefused()
		{
			using (AppHost h = Abrir("800001"))
			{
				Assert.StartsWith("Caducidad Inferior a", Leer(h, Caja(5, "L26999")));
				Assert.Equal(0, Linea(h, 0).iUNISER);
			}
		}

		[Fact]
		public void AnArticleNotOrderedIsAddedWhenTheUserSaysSo()
		{
			using (AppHost h = Abrir("800003", Entrada))
			{
				h.Respuesta = s => DialogResult.Yes;
				Leer(h, "8412345000041");
				Assert.True(h.Visto("Articulo NO Pedido"));
				TArticulo tART = Linea(h, 1);
				Assert.Equal("40001", tART.sARTCOD);
				Assert.Equal("999", tART.sPEDLIN);
				Assert.Equal(1, tART.iUNISER);
				// The note about the accepted article gets no answer: a later request's answer
				// finds the order still open.
				h.Ui(() => h.G.IN_ArtPRO("40001"));
				Assert.True(h.Esperar(() => h.G.csAPR.LstAPR.Count > 0));
				Assert.True(h.Ui(() => h.G.FrmEART.Visible));
			}
		}

		[Fact]
		public void TheMultiplierScalesAReadingAndEscapeForcesAStop()
		{
			using (AppHost h = Abrir("800001"))
			{
				h.Ui(() => AppHost.Get<TextBox>(h.G.FrmEART, "textBoxPOR").Text = "3");
				Leer(h, "8412345000041");
				Assert.Equal(3, Linea(h, 1).iUNISER);

				h.Tecla(h.G.FrmEART, Keys.Escape);
				Assert.Equal("0", h.Texto(h.G.FrmEART, "textBoxPOR"));
				Assert.Equal("Multiplicador 0", h.Texto(h.G.FrmEART, "labelINF"));
				// 10001 asks its lot list first: the stop must survive that reload.
				Assert.Equal("Parada Forzada", Leer(h, Caja(200, "L27001")));
				Assert.Equal(0, Linea(h, 0).iUNISER);
			}
		}

		[Fact]
		public void AReadingWithoutItsLotWaitsAndTheComplementButtonAddsTheNextReading()
		{
			using (AppHost h = Abrir("800001"))
			{
				Assert.Equal("Falta Lote", Leer(h, "8412345000010"));
				Assert.True(h.G.EntPIS.Visible);
				Assert.Equal(0, Linea(h, 0).iUNISER);
				h.Boton(h.G.FrmEART, "toolBarButtonCPL");
				Assert.Equal("Complementar Lectura", h.Texto(h.G.FrmEART, "labelINF"));
				Assert.True(h.G.csPIS.tPIS.bCPL);
				Leer(h, "(17)" + DateTime.Now.AddDays(200).ToString("yyMMdd") + "(10)L27002");
				Assert.Equal(1, Linea(h, 0).iUNISER);
				Assert.Equal("L27002", Linea(h, 0).sARTLOT);
			}
		}

		[Fact]
		public void TappingAPendingRowStartsAReadingForIt()
		{
			using (AppHost h = Abrir("800001"))
			{
				Assert.Equal("Falta Lote", h.Lectura(h.G.FrmEART, () => h.Tocar(h.G.FrmEART, "listViewART", "10001")));
				Assert.Equal("10001", h.G.csPIS.tPIS.sARTCOD);
				Assert.Equal(120, h.G.csPIS.tPIS.iEANUNI);
				Assert.Equal(20, h.G.csPIS.tPIS.iEANBUL);
			}
		}

		[Fact]
		public void TheFilterAndDeleteMarkUnmarkClearAndDropLines()
		{
			using (AppHost h = Abrir("800003", Entrada))
			{
				h.Respuesta = s => DialogResult.Yes;
				Leer(h, "8412345000041");
				h.Boton(h.G.FrmEART, "toolBarButtonFIL");
				ListView lv = AppHost.Get<ListView>(h.G.FrmEART, "listViewART");
				Assert.Equal(2, h.Ui(() => lv.Items.Count));
				Assert.Equal("40001", h.Ui(() => lv.Items[0].SubItems[5].Text));
				// The line never ordered is cleared and dropped.
				h.Tocar(h.G.FrmEART, "listViewART", "40001");
				h.Boton(h.G.FrmEART, "toolBarButtonDEL");
				Assert.Equal(1, h.G.csART.LstART.Count);
				// Its selection goes with it: back from the order tab, delete stays off.
				TabControl tab = AppHost.Get<TabControl>(h.G.FrmEART, "tabControlPRI");
				h.Ui(() => { tab.SelectedIndex = 1; tab.SelectedIndex = 0; });
				Assert.False(h.Ui(() => AppHost.Get<ToolBarButton>(h.G.FrmEART, "toolBarButtonDEL").Enabled));

				// A pending line: a tap reads it, delete unmarks it, and it shows only in the filter.
				h.Boton(h.G.FrmEART, "toolBarButtonFIL");
				h.Lectura(h.G.FrmEART, () => h.Tocar(h.G.FrmEART, "listViewART", "10001"));
				h.Boton(h.G.FrmEART, "toolBarButtonDEL");
				Assert.False(Linea(h, 0).bARTOKI);
				Assert.True(h.Ui(() => AppHost.Get<ToolBar>(h.G.FrmEART, "toolBarMNU").Buttons[2].Enabled));
				h.Boton(h.G.FrmEART, "toolBarButtonFIL");
				h.Tocar(h.G.FrmEART, "listViewART", "10001");
				h.Boton(h.G.FrmEART, "toolBarButtonDEL");
				Assert.True(Linea(h, 0).bARTOKI);
			}
		}

		[Fact]
		public void ArrowKeysSelectTheRowsArticleForDelete()
		{
			using (AppHost h = Abrir("800001"))
			{
				// 121 units of Leche in boxes of 6 show as a boxes row and a loose row, then Agua.
				h.Ui(() => { Linea(h, 0).iUNIPED = 121; Linea(h, 0).iARTUCJ = 6; h.G.FrmEART.ListViewARTLoad(h.G.csART.LstART); });
				for (int i = 0; i < 3; i++) h.Tecla(h.G.FrmEART, Keys.Down);
				Assert.Equal(1, h.G.csART.iSelART);
				h.Boton(h.G.FrmEART, "toolBarButtonDEL");
				Assert.False(Linea(h, 1).bARTOKI);
				Assert.True(Linea(h, 0).bARTOKI);
			}
		}

		[Fact]
		public void TheLabelButtonOpensTheCheckCodeScreenAndComesBack()
		{
			using (AppHost h = Abrir("800001"))
			{
				h.Boton(h.G.FrmEART, "toolBarButtonIMP");
				Assert.True(h.Esperar(() => h.G.FrmETI.Visible && h.G.iFrmACT == Global.FRM_ETI));
				h.Ui(() => h.G.FrmETI.Close());
				h.Activar(h.G.FrmEART);
				Assert.True(h.Esperar(() => !h.G.FrmETI.Visible && h.G.iFrmACT == Global.FRM_EART
					&& h.G.EntPIS.Parent == AppHost.Get<Panel>(h.G.FrmEART, "panelENT")));
			}
		}

		[Fact]
		public void SendingIsRefusedWithoutDeliveryNoteOrFreight()
		{
			using (AppHost h = Abrir("800001"))
			{
				h.Ui(() => AppHost.Get<TextBox>(h.G.FrmEART, "textBoxPORIMP").Text = "");
				h.Boton(h.G.FrmEART, "toolBarButtonOKI");
				Assert.Equal("Falta Información Requerida", h.Texto(h.G.FrmEART, "labelINF"));
				Assert.Equal(Color.Red, h.Ui(() => AppHost.Get<Label>(h.G.FrmEART, "labelALB").ForeColor));
				Assert.Equal(Color.Red, h.Ui(() => AppHost.Get<Label>(h.G.FrmEART, "labelPOR").ForeColor));
				Assert.Equal(1, h.Ui(() => AppHost.Get<TabControl>(h.G.FrmEART, "tabControlPRI").SelectedIndex));
			}
		}

		[Fact]
		public void SendingAppliesTheReceivedLinesAndNoteAndGoesBackToTheOrders()
		{
			using (AppHost h = Abrir("800001"))
			{
				Leer(h, "8412345000041");
				h.Ui(() => AppHost.Get<TextBox>(h.G.FrmEART, "textBoxALBNUM").Text = "4711");
				h.Respuesta = s => s.Contains("Resto Pendiente") ? DialogResult.No : DialogResult.Yes;
				h.Boton(h.G.FrmEART, "toolBarButtonOKI");
				Assert.True(h.Visto("Resto Pendiente"));
				Assert.Equal("N", h.G.csPED.tPED.sRESSN);
				Assert.True(h.Esperar(() => h.G.FrmEPED.Visible && !h.G.FrmEART.Visible && h.G.csPED.LstPED.Count == 0));
				string[] v = Array.Find(h.Datos(Path.Combine("01", "entradas.txt")), s => s.Contains("#800001#")).Split('#');
				Assert.Equal("R", v[4]);
				Assert.Equal("4711", v[7]);
				v = Array.Find(h.Datos(Path.Combine("01", "entradalineas.txt")), s => s.StartsWith("800001#002#")).Split('#');
				Assert.Equal("100", v[7]);
			}
		}

		/// <summary>An order of supplier 00101 without service date, one line of article 10001.</summary>
		private static void Entrada(AppHost h)
		{
			File.AppendAllText(Path.Combine(h.DataDir, "01", "entradas.txt"), "00101#800003#20261211#00000000#V#0##0#0#S\n");
			File.AppendAllText(Path.Combine(h.DataDir, "01", "entradalineas.txt"),
				"800003#001#10001#Leche entera 1L#2#0#1200#0#0#0##620#0#0#0#U#N#00000000##N#FR\n");
		}
	}
}
