using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Stockman;
using Stockman.Datos;
using Xunit;

namespace StockmanMobile.Tests
{
	/// <summary>
	/// Warehouse: stock count (FAlmSTK), locations (FAlmUBI) and new barcodes (FEanADD), opened
	/// from the main window against the server replacement. Without a window manager no form is
	/// activated, so the tests call the Activated handlers a window manager would raise.
	/// </summary>
	public class WarehouseTests
	{
		private const string AGUA = "8412345000041";		// 40001, no lots, 1 unit
		private const string AGUA6 = "18412345000048";		// 40001, a box of 6 (added below)
		private const string LECHE = "8412345000010";		// 10001, lot and date required

		/// <summary>Company 01 with a box code for 40001, then the main window's stock icon.</summary>
		private static AppHost Stock()
		{
			AppHost h = AppHost.Start(fDATOS: d => File.AppendAllText(Path.Combine(d, "01", "eans.txt"), "40001#" + AGUA6 + "#1#600#0#0#0#0\n"));
			h.Cargar("01");
			h.Ui(() => AppHost.Call(h.Frm, "pictureBoxSTK_Click", null, EventArgs.Empty));
			Assert.True(h.Esperar(() => h.G.tbART.bSTK));
			h.Activar(h.G.FrmSTK);
			return h;
		}

		/// <summary>A reading that is counted at once (no lot), awaited as the user waits for it.</summary>
		private static void Contar(AppHost h, string sCOD)
		{
			Func<int> fTOT = () => { int n = 0; foreach (TArticulo t in h.G.csART.LstART) n += t.iUNISER; return n; };
			int iTOT = h.Ui(fTOT);
			h.Leer(h.G.FrmSTK, sCOD);
			Assert.True(h.Esperar(() => fTOT() > iTOT));
		}

		private static ListView Lista(AppHost h)
		{
			return AppHost.Get<ListView>(h.G.FrmSTK, "listViewART");
		}

		/// <summary>A reading of LECHE left waiting for its lot, completed with lot sLOT.</summary>
		private static void LecheConLote(AppHost h, string sLOT)
		{
			int iCNT = h.G.csART.LstART.Count;
			h.Leer(h.G.FrmSTK, LECHE);
			Assert.True(h.Esperar(() => h.G.EntPIS.Visible && h.Texto(h.G.FrmSTK, "labelINF") == "Falta Lote"));
			h.Ui(() =>
			{
				AppHost.Get<ComboBox>(h.G.EntPIS, "comboBoxLOT").Text = sLOT;
				AppHost.Get<TextBox>(h.G.EntPIS, "textBoxCAD").Text = "301231";
			});
			h.Boton(h.G.FrmSTK, "toolBarButtonOKI");
			Assert.True(h.Esperar(() => h.G.csART.LstART.Count > iCNT || !h.G.EntPIS.Visible));
		}

		[Fact]
		public void OpeningLoadsTheHostStockOncePerSession()
		{
			using (AppHost h = Stock())
			{
				Assert.Equal(90, h.G.tbART.Leer("40001").iUNICOM);
				File.WriteAllText(Path.Combine(h.DataDir, "01", "stock.txt"), "40001#999#0#0#0\n");
				h.Ui(() => h.G.FrmSTK.Close());
				h.Ui(() => AppHost.Call(h.Frm, "pictureBoxSTK_Click", null, EventArgs.Empty));
				// An answer asked after the reopening comes after any stock the reopening asked for.
				h.Ui(() => h.G.IN_ArtPRO("40001"));
				Assert.True(h.Esperar(() => h.G.csAPR.LstAPR.Count > 0));
				Assert.Equal(90, h.G.tbART.Leer("40001").iUNICOM);
			}
		}

		[Fact]
		public void ScansAreCountedPerBarcodeAndLot()
		{
			using (AppHost h = Stock())
			{
				Contar(h, AGUA);
				Contar(h, AGUA);
				Assert.True(h.Esperar(() => h.G.csART.LstART.Count == 1 && ((TArticulo)h.G.csART.LstART[0]).iUNISER == 2));
				LecheConLote(h, "L26345");
				LecheConLote(h, "L26340");
				LecheConLote(h, "L26345");
				ArrayList l = h.G.csART.LstART;
				Assert.Equal(3, l.Count);
				Assert.Equal("L26345", ((TArticulo)l[1]).sARTLOT);
				Assert.Equal(2, ((TArticulo)l[1]).iUNISER);
				Assert.Equal("L26340", ((TArticulo)l[2]).sARTLOT);
				Assert.Equal(1, ((TArticulo)l[2]).iUNISER);
			}
		}

		[Fact]
		public void TheArticleTabShowsCountedAgainstHostStock()
		{
			using (AppHost h = Stock())
			{
				Contar(h, AGUA6);
				Contar(h, AGUA);
				Assert.True(h.Esperar(() => h.G.csART.LstART.Count == 2));
				h.Ui(() => Lista(h).Items[0].Selected = true);
				Assert.Equal(1, h.Ui(() => AppHost.Get<TabControl>(h.G.FrmSTK, "tabControlPRI").SelectedIndex));
				Assert.Equal("1", h.Texto(h.G.FrmSTK, "textBoxALMCAJ"));
				Assert.Equal("7", h.Texto(h.G.FrmSTK, "textBoxALMPIE"));
				Assert.Equal("15", h.Texto(h.G.FrmSTK, "textBoxUNXCAJ"));
				Assert.Equal("90", h.Texto(h.G.FrmSTK, "textBoxUNXPIE"));
			}
		}

		[Fact]
		public void AnArticleSplitIntoBoxesAndLooseUnitsShowsItsKilosOnce()
		{
			using (AppHost h = Stock())
			{
				TArticulo t = new TArticulo();
				t.sARTCOD = "20001"; t.sARTDES = "Jamon"; t.sARTUK = "K"; t.iARTUCJ = 2; t.iUNISER = 3; t.fKILSER = 2.5f;
				h.Ui(() => h.G.FrmSTK.ListViewARTLoad(new ArrayList { t }));
				Assert.Equal(3, h.Ui(() => Lista(h).Items.Count));
				h.Ui(() => Lista(h).Items[1].Selected = true);
				Assert.Equal("1", h.Texto(h.G.FrmSTK, "textBoxALMCAJ"));
				Assert.Equal("3", h.Texto(h.G.FrmSTK, "textBoxALMPIE"));
				Assert.Equal(2.5m.ToString(), h.Texto(h.G.FrmSTK, "textBoxALMKIL"));
			}
		}

		[Fact]
		public void TheFilterDeletesTheSelectedLine()
		{
			using (AppHost h = Stock())
			{
				Contar(h, AGUA);
				Contar(h, AGUA6);
				Assert.True(h.Esperar(() => h.G.csART.LstART.Count == 2));
				h.Boton(h.G.FrmSTK, "toolBarButtonFIL");
				h.Ui(() => Lista(h).Items[1].Selected = true);
				Assert.True(h.Ui(() => AppHost.Get<ToolBarButton>(h.G.FrmSTK, "toolBarButtonDEL").Enabled));
				h.Boton(h.G.FrmSTK, "toolBarButtonDEL");
				Assert.Single(h.G.csART.LstART);
				Assert.Equal(AGUA, ((TArticulo)h.G.csART.LstART[0]).sEANCOD);
				Assert.Equal(2, h.Ui(() => Lista(h).Items.Count));
			}
		}

		[Fact]
		public void ArrowKeysSelectTheRowsArticleForDeleteAndStopBeforeTheEndRow()
		{
			using (AppHost h = Stock())
			{
				// An article split into a boxes row and a loose row, then Agua: three rows.
				TArticulo t = new TArticulo();
				t.sARTCOD = "20001"; t.sARTDES = "Jamon"; t.iARTUCJ = 2; t.iUNISER = 3;
				TArticulo a = new TArticulo();
				a.sARTCOD = "40001"; a.sARTDES = "Agua"; a.iUNISER = 1;
				h.Ui(() => { h.G.csART.LstART.Add(t); h.G.csART.LstART.Add(a); h.G.FrmSTK.ListViewARTLoad(h.G.csART.LstART); });
				h.Tecla(h.G.FrmSTK, Keys.Down);
				h.Tecla(h.G.FrmSTK, Keys.Down);
				h.Tecla(h.G.FrmSTK, Keys.Down);
				Assert.Equal(1, h.G.csART.iSelART);
				Assert.Equal(System.Drawing.Color.Blue, h.Ui(() => Lista(h).Items[2].ForeColor));
				Assert.Equal(System.Drawing.Color.Black, h.Ui(() => Lista(h).Items[1].ForeColor));
				h.Boton(h.G.FrmSTK, "toolBarButtonDEL");
				Assert.Same(t, Assert.Single(h.G.csART.LstART));
				h.Tecla(h.G.FrmSTK, Keys.Down);
				h.Tecla(h.G.FrmSTK, Keys.Down);
				Assert.Equal(0, h.G.csART.iSelART);
				h.Tecla(h.G.FrmSTK, Keys.Down);
				Assert.Equal(-1, h.G.csART.iSelART);
				Assert.False(h.Ui(() => AppHost.Get<ToolBarButton>(h.G.FrmSTK, "toolBarButtonDEL").Enabled));
			}
		}

		[Fact]
		public void SendingMakesTheCountTheHostStockAndStartsAgain()
		{
			using (AppHost h = Stock())
			{
				Contar(h, AGUA);
				Contar(h, AGUA6);
				LecheConLote(h, "L26345");
				Assert.True(h.Esperar(() => h.G.csART.LstART.Count == 3));
				h.Respuesta = s => DialogResult.OK;
				h.Boton(h.G.FrmSTK, "toolBarButtonOKI");
				Assert.True(h.Esperar(() => h.Texto(h.G.FrmSTK, "labelINF") == "Articulos Enviados"));
				Assert.Empty(h.G.csART.LstART);
				Assert.Contains("40001#7#0#0#0", h.Datos(Path.Combine("01", "stock.txt")));
				Assert.Contains("10001#1#0#0#0", h.Datos(Path.Combine("01", "stock.txt")));
			}
		}

		[Fact]
		public void ALocationKeyedForAReadArticleReachesTheServerAndTheTable()
		{
			using (AppHost h = AppHost.Start())
			{
				h.Cargar("01");
				h.Ui(() => AppHost.Call(h.Frm, "pictureBoxUBI_Click", null, EventArgs.Empty));
				Form f = h.G.FrmUBI;
				h.Activar(f);
				h.Leer(f, "8412345000027");
				Assert.True(h.Esperar(() => h.Texto(f, "labelARTCOD") == "10002"));
				Assert.Equal("A-02-03", h.Texto(f, "labelUBIFIJ"));
				// The location box opens the keypad; the location is typed on the device's keys.
				h.Ui(() => AppHost.Get<TextBox>(f, "textBoxUBI").Focus());
				Assert.True(h.Esperar(() => h.G.FrmKEY.Visible), "keypad not shown");
				h.Ui(() => { foreach (char c in "B-07-01\r") AppHost.Call(h.G.FrmKEY, "OnKeyPress", new KeyPressEventArgs(c)); });
				Assert.True(h.Esperar(() => !h.G.FrmKEY.Visible));
				h.Ui(() => AppHost.Get<RadioButton>(f, "radioButtonSEG").Checked = true);
				h.Boton(f, "toolBarButtonOKI");
				Assert.True(h.Esperar(() => h.Texto(f, "labelINF") == "Ubicacion Asignada"));
				Assert.Equal("B-07-01", h.G.tbART.Leer("10002").vARTUBI[1]);
				Assert.Equal("B-07-01", h.Texto(f, "labelUBISEG"));
				Assert.Contains(h.Datos(Path.Combine("01", "articulos.txt")), s => s.StartsWith("10002#") && s.Split('#')[18] == "B-07-01");
			}
		}

		[Fact]
		public void ANewBarcodeIsRefusedWithoutKindThenAddedAndReadLocally()
		{
			const string NUEVO = "8499999000016";
			using (AppHost h = Stock())
			{
				// A reading waiting for its lot is the one the new-barcode screen starts from.
				h.Leer(h.G.FrmSTK, "8412345000027");
				Assert.True(h.Esperar(() => h.G.EntPIS.Visible));
				h.Boton(h.G.FrmSTK, "toolBarButtonEAN");
				Form f = h.G.FrmEAN;
				h.Activar(h.G.FrmSTK, false);
				h.Activar(f);
				Assert.Equal("8412345000027", h.Texto(f, "textBoxEANCOD"));
				Assert.Equal("10002", h.Texto(f, "textBoxARTCOD"));

				// A code read only fills the code field: no reading runs on the screen below.
				h.Leer(f, NUEVO);
				Assert.Equal(NUEVO, h.Texto(f, "textBoxEANCOD"));
				h.Leer(f, "8412345000041");
				Assert.Equal("8412345000041", h.Texto(f, "textBoxEANCOD"));
				Assert.Equal("10002", h.G.csPIS.tPIS.sARTCOD);
				h.Leer(f, NUEVO);
				Assert.True(h.Esperar(() => AppHost.Get<ComboBox>(f, "comboBoxPRO").Items.Count > 0));

				h.Boton(f, "toolBarButtonOKI");
				Assert.True(h.Visto("Falta el Tipo de Codigo"));
				h.Ui(() => AppHost.Get<ComboBox>(f, "comboBoxTIP").SelectedItem = "PIEZA");
				h.Boton(f, "toolBarButtonOKI");
				Assert.True(h.Esperar(() => !f.Visible));
				Assert.Equal(Global.FRM_STK, h.G.iFrmACT);
				Assert.Contains("10002#" + NUEVO + "#0#0#0#0#0#0", h.Datos(Path.Combine("01", "eans.txt")));

				// The next reading resolves from the local table, without asking the server.
				h.Activar(h.G.FrmSTK);
				h.Leer(h.G.FrmSTK, NUEVO);
				Assert.Equal("10002", h.G.csPIS.tPIS.sARTCOD);
			}
		}
	}
}
