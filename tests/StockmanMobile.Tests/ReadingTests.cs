using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Stockman;
using Stockman.Datos;
using Stockman.Pistola;
using Xunit;

namespace StockmanMobile.Tests
{
    /// <summary>
    /// Readings on the check-code screen (FEtiCHK) against the server replacement: codes typed into
    /// its scan box as the scanner does, resolved by Lectura and shown by Entrada.
    /// </summary>
    public class ReadingTests
    {
        private static FEtiCHK Abrir(AppHost h)
        {
            h.Ui(() => h.G.FEtiCHKShow());
            h.Activar(h.G.FrmETI);
            return h.G.FrmETI;
        }

        /// <summary>
        /// Types sCOD and Enter into the scan box and waits for the reading's outcome (OnLectura,
        /// which the screen has shown in its info line by then).
        /// </summary>
        private static string Leer(AppHost h, string sCOD)
        {
            return h.Lectura(h.G.FrmETI, () => h.Leer(h.G.FrmETI, sCOD));
        }

        private static string Ean13(string s12)
        {
            return s12 + Barcode.DigitoEan13(s12);
        }

        [Fact]
        public void AnEan13OfTheTablesShowsItsArticle()
        {
            using (AppHost h = AppHost.Start())
            {
                h.Cargar("01");
                Abrir(h);
                Leer(h, "8412345000034");
                Assert.Equal("30001", h.G.csPIS.tPIS.sARTCOD);
                Assert.Equal("Galletas maria 800g", AppHost.Get<Label>(h.G.EntPIS, "labelARTDES").Text);
                Assert.Equal(1, h.G.csPIS.tPIS.iEANUNI);
                // A full buffer of keys without Enter starts over: the scan after it still reads.
                Leer(h, new string('x', 250) + "8412345000041");
                Assert.Equal("40001", h.G.csPIS.tPIS.sARTCOD);
            }
        }

        [Fact]
        public void AWeightCodeReadsItsKilos()
        {
            using (AppHost h = AppHost.Start())
            {
                h.Cargar("01");
                Abrir(h);
                Leer(h, Ean13("220000101250"));
                Assert.Equal("20001", h.G.csPIS.tPIS.sARTCOD);
                Assert.Equal(12.5f, h.G.csPIS.tPIS.fEANKIL);
            }
        }

        [Fact]
        public void AGs1CodeWithLotAndDatesPrintsItsLabel()
        {
            using (AppHost h = AppHost.Start())
            {
                h.Cargar("01");
                FEtiCHK f = Abrir(h);
                // Print mode: a good reading prints its article label.
                h.Ui(() => AppHost.Call(f, "toolBarMNU_ButtonClick", f, new ToolBarButtonClickEventArgs(f.Controls.OfType<ToolBar>().First().Buttons[2])));
                Assert.Equal("Etiquetas Impresas", Leer(h, "0118412345000017" + "11261201" + "17271231" + "3100001500" + "10L7\u001d" + "3006"));
                Assert.Equal("10001", h.G.csPIS.tPIS.sARTCOD);
                Assert.Equal("L7", h.G.csPIS.tPIS.sEANLOT);
                Assert.Equal("271231", h.G.csPIS.tPIS.sEANCAD);
                Assert.Equal(6, h.G.csPIS.tPIS.iEANUNI);
                // The lot becomes the article's automatic lot.
                Assert.Equal("L7", h.G.tbART.GetLote("10001"));
                string sDIR = Path.Combine(h.OutDir, "ETIQUETAS1");
                Assert.True(h.Esperar(() => Directory.Exists(sDIR) && Directory.GetFiles(sDIR).Length > 0));
                string sSVG = File.ReadAllText(Directory.GetFiles(sDIR)[0]);
                Assert.Contains("Leche entera 1L", sSVG);
                // The production date goes as (11); a whole weight of 1000 or more keeps six digits.
                Assert.Contains("(01)18412345000017(11)261201(17)271231(3102)150000(30)06](10)L7", sSVG);
                // So does a weight with more decimals than its variant holds.
                h.Ui(() => h.G.csPIS.tPIS.fEANKIL = 12.3456f);
                Assert.Contains("(3103)012345(", h.Ui(() => h.G.ImpETI.CodigoEan128(false)));
            }
        }

        [Fact]
        public void APalletLabelCarriesAValidSscc()
        {
            using (AppHost h = AppHost.Start())
            {
                h.Cargar("01");
                FEtiCHK f = Abrir(h);
                // A reading of another article before: its pack size (24) must not count here.
                Leer(h, "8412345000034");
                h.Ui(() => AppHost.Get<CheckBox>(f, "checkBoxPAL").Checked = true);
                h.Ui(() => AppHost.Call(f, "toolBarMNU_ButtonClick", f, new ToolBarButtonClickEventArgs(f.Controls.OfType<ToolBar>().First().Buttons[2])));
                Assert.Equal("Etiquetas Impresas", Leer(h, "(02)18412345000017(17)271231(37)05](10)L7"));
                Assert.Equal(5, h.G.csPIS.tPIS.iEANBUL);
                Assert.Equal(30, h.G.csPIS.tPIS.iEANUNI);
                string sDIR = Path.Combine(h.OutDir, "PALETS1");
                Assert.True(h.Esperar(() => Directory.Exists(sDIR) && Directory.GetFiles(sDIR).Length > 0));
                string sSVG = File.ReadAllText(Directory.GetFiles(sDIR)[0]);
                string sSSCC = sSVG.Substring(sSVG.IndexOf("SSCC: ") + 6, 19).TrimEnd('<');
                Assert.Equal(18, sSSCC.Length);
                Assert.Equal(sSSCC.Substring(17), Barcode.DigitoEan8(sSSCC.Substring(0, 17)));
            }
        }

        [Fact]
        public void AnExpiredDateIsRefused()
        {
            using (AppHost h = AppHost.Start())
            {
                h.Cargar("01");
                Abrir(h);
                Assert.Equal("Articulo CADUCADO", Leer(h, "(01)18412345000017(17)200101(10)L7"));
            }
        }

        [Fact]
        public void ATypedGs1LotEndsAtTheNextBracket()
        {
            using (AppHost h = AppHost.Start())
            {
                h.Cargar("01");
                Abrir(h);
                Leer(h, "(01)18412345000017(10)L7(17)271231");
                Assert.Equal("L7", h.G.csPIS.tPIS.sEANLOT);
                Assert.Equal("271231", h.G.csPIS.tPIS.sEANCAD);
            }
        }

        [Fact]
        public void ACodeOnlyTheServerKnowsIsLoadedFromItsAnswer()
        {
            using (AppHost h = AppHost.Start())
            {
                h.Cargar("01");
                Abrir(h);
                string sEAN = Ean13("841234500009");
                File.AppendAllText(Path.Combine(h.DataDir, "01", "eans.txt"), "40001#" + sEAN + "#0#100#0#0#0#0\n");
                Leer(h, sEAN);
                Assert.Equal("40001", h.G.csPIS.tPIS.sARTCOD);
                Assert.Equal(sEAN, h.G.csPIS.tPIS.sEANCOD);
            }
        }

        [Fact]
        public void AnUnknownCodeIsSinAlta()
        {
            using (AppHost h = AppHost.Start())
            {
                h.Cargar("01");
                Abrir(h);
                Leer(h, "8412345000034");
                // Unknown to the tables and to the server: the reading before it is not repeated.
                Assert.Equal("Articulo SIN Alta", Leer(h, Ean13("999999999999")));
                Assert.Equal("", h.G.csPIS.tPIS.sARTCOD);
            }
        }

        [Fact]
        public void WithoutACompanyACodeIsSinAlta()
        {
            using (AppHost h = AppHost.Start())
            {
                Abrir(h);
                Assert.Equal("Articulo SIN Alta", Leer(h, "8412345000034"));
            }
        }

        [Fact]
        public void TheKeypadWritesItsValueAndGivesTheFocusBack()
        {
            using (AppHost h = AppHost.Start())
            {
                FEtiCHK f = Abrir(h);
                TextBox tPOR = AppHost.Get<TextBox>(f, "textBoxPOR");
                TextBox tEAN = AppHost.Get<TextBox>(f, "textBoxEAN");
                int iFOC = 0;
                h.Ui(() => tPOR.GotFocus += (o, e) => iFOC++);
                h.Ui(() => tPOR.Focus());
                Assert.True(h.Esperar(() => h.G.FrmKEY.Visible), "keypad not shown");
                foreach (string sTEC in new[] { "3", "4", "DEL", "5", "OK" })
                    h.Ui(() => AppHost.Call(h.G.FrmKEY.Controls.Cast<System.Windows.Forms.Control>().First(c => c.Name == "" && c.Text == sTEC), "OnClick", EventArgs.Empty));
                System.Threading.Thread.Sleep(500);
                Assert.Equal("35", h.Ui(() => tPOR.Text));
                Assert.False(h.Ui(() => h.G.FrmKEY.Visible));
                // One GotFocus opened the keypad and one, on OK, ran the handler's second half:
                // the flag is back and the focus is on the scan box.
                Assert.Equal(2, iFOC);
                Assert.False(AppHost.Get<bool>(f, "bFoco"));
                Assert.True(h.Ui(() => tEAN.Focused), "focus not on the scan box");
            }
        }
    }
}
