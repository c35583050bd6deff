using System;
using System.IO;
using System.Windows.Forms;
using Stockman;
using Stockman.Datos;
using Xunit;

namespace StockmanMobile.Tests
{
	/// <summary>
	/// Goods in: suppliers (FEntPRO), their orders (FEntPED) and receiving (FEntART), tapped
	/// through from the main window against the server replacement.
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
			Tocar(h, h.G.FrmEPRO, "listViewPRO", "00101");
			Assert.True(h.Esperar(() => h.G.FrmEPED.Visible && h.G.csPRO.tPRO.sPROCOD == "00101"));
			Tocar(h, h.G.FrmEPED, "listViewPED", sPED);
			Assert.True(h.Esperar(() => h.G.FrmEART.Visible && h.G.csART.bFIN));
			return h;
		}

		/// <summary>Taps the row whose first column is sCOD once the list holds it.</summary>
		private static void Tocar(AppHost h, Form f, string sLST, string sCOD)
		{
			ListView lv = AppHost.Get<ListView>(f, sLST);
			Assert.True(h.Esperar(() => f.Visible && lv.Items.Count > 0 && lv.Items[0].Text != "" && Fila(lv, sCOD) >= 0));
			h.Ui(() => lv.Items[Fila(lv, sCOD)].Selected = true);
		}

		private static int Fila(ListView lv, string sCOD)
		{
			foreach (ListViewItem l in lv.Items) if (l.Text == sCOD) return l.Index;
			return -1;
		}

		private static string Texto(AppHost h, string sNOM)
		{
			return h.Ui(() => AppHost.Get<Control>(h.G.FrmEART, sNOM).Text);
		}

		[Fact]
		public void AnOrdersLinesAndItsSupplierTabLoad()
		{
			using (AppHost h = Abrir("800001"))
			{
				Assert.Equal(2, h.G.csART.LstART.Count);
				Assert.Equal(3, h.Ui(() => AppHost.Get<ListView>(h.G.FrmEART, "listViewART").Items.Count));
				h.Ui(() => AppHost.Get<TabControl>(h.G.FrmEART, "tabControlPRI").SelectedIndex = 1);
				Assert.Equal("800001", Texto(h, "labelPEDNUM"));
				Assert.Equal("Lacteos del Norte SA", Texto(h, "labelPRO"));
				Assert.Equal("10", Texto(h, "textBoxPORIMP"));
				Assert.Equal("30", Texto(h, "textBoxPEDBUL"));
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

		/// <summary>An order of supplier 00101 without service date, one line of article 10001.</summary>
		private static void Entrada(AppHost h)
		{
			File.AppendAllText(Path.Combine(h.DataDir, "01", "entradas.txt"), "00101#800003#20261211#00000000#V#0##0#0#S\n");
			File.AppendAllText(Path.Combine(h.DataDir, "01", "entradalineas.txt"),
				"800003#001#10001#Leche entera 1L#2#0#1200#0#0#0##620#0#0#0#U#N#00000000##N#FR\n");
		}
	}
}
