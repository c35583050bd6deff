/*
 * Drives the goods-out screens end to end through AppHost against the server replacement. Each
 * test loads a company and opens the routes, orders or loading-sheet screen. Pedido builds on
 * Rutas and then Picking, and each helper asserts the screen it expects before the next step runs.
 * Scans go through Leer, which also answers the lot prompt, and Reparto fills in the sequence and
 * box counts that sending needs. After OK, Registro and Log read back what the server replacement
 * wrote, so each assertion covers both the UI and the stored files.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Stockman;
using Xunit;

namespace StockmanMobile.Tests
{
    /// <summary>
    /// Goods out (routes, orders, picking, loading sheets, delivery labels) as the program joins
    /// them, against the server replacement on loopback.
    /// </summary>
    public class GoodsOutTests
    {
        /// <summary>
        /// Shorthand for AppHost.Get. Every use here fetches a form's control by its field name,
        /// typed as T.
        /// </summary>
        private static T F<T>(object o, string s) { return AppHost.Get<T>(o, s); }

        /// <summary>Company 01, then the routes with orders to serve from 10 to 13/12/2026.</summary>
        private static AppHost Rutas()
        {
            // The company is loaded before any screen opens, because the routes and their orders
            // come from company 01's tables.
            AppHost h = AppHost.Start();
            h.Cargar("01");
            h.Ui(() =>
            {
                // Both date bounds are set before Buscar runs, so the search covers the whole
                // range from 10 to 13/12/2026.
                h.G.FSalRUTShow();
                h.G.FrmSRUT.dateTimePickerD.Value = new DateTime(2026, 12, 10);
                h.G.FrmSRUT.dateTimePickerH.Value = new DateTime(2026, 12, 13);
                // AppHost.Call runs Buscar by its method name.
                AppHost.Call(h.G.FrmSRUT, "Buscar");
            });
            // The sample data give exactly two routes for this range. The tests rely on that when
            // they read Items[0] and tap R01 or R02.
            Assert.True(h.Esperar(() => F<ListView>(h.G.FrmSRUT, "listViewRUT").Items.Count == 2));
            return h;
        }

        /// <summary>The route's orders, then one of them opened for picking with its lines loaded.</summary>
        private static AppHost Pedido(string sRUT, string sPED)
        {
            AppHost h = Rutas();
            // Tapping the route row swaps the routes screen for its orders. The wait asks for more
            // than one row because the list ends with an end-of-list row.
            h.Tocar(h.G.FrmSRUT, "listViewRUT", sRUT);
            Assert.True(h.Esperar(() => h.G.FrmSPED.Visible && F<ListView>(h.G.FrmSPED, "listViewPED").Items.Count > 1));
            h.Tocar(h.G.FrmSPED, "listViewPED", sPED);
            Picking(h);
            return h;
        }

        /// <summary>
        /// Waits for the picking screen's lines. Without a window manager the screen is never
        /// activated, so its activation (which hosts the reading panel) is run as the device's
        /// window system would.
        /// </summary>
        private static void Picking(AppHost h)
        {
            // Both the screen and csART.bFIN must be ready, so LstART is filled before any scan or
            // index into it.
            Assert.True(h.Esperar(() => h.G.FrmSART.Visible && h.G.csART.bFIN));
            // Activar runs only while the reading panel EntPIS has no parent yet, so a screen that
            // is already activated is not activated again.
            if (h.Ui(() => h.G.EntPIS.Parent == null)) h.Activar(h.G.FrmSART);
        }

        /// <summary>
        /// Writes the order sequence (numericUpDownORD) and the box count (numericUpDownBTS) on the
        /// UI thread. On an order, a sequence of 0 makes OK answer Falta Información Requerida. A
        /// loading sheet sends with a sequence of 0.
        /// </summary>
        private static void Reparto(AppHost h, int iORD, int iBTS)
        {
            h.Ui(() =>
            {
                F<NumericUpDown>(h.G.FrmSART, "numericUpDownORD").Value = iORD;
                F<NumericUpDown>(h.G.FrmSART, "numericUpDownBTS").Value = iBTS;
            });
        }

        /// <summary>
        /// A scan typed into the picking screen's code box, then, when the reading asks for it,
        /// its lot picked from the list (expiry check off: the sample lots are short-dated) and OK.
        /// </summary>
        private static void Leer(AppHost h, string sEAN, string sLOT)
        {
            // A null sLOT means no lot prompt is awaited, as for an article that is not on the
            // order.
            h.Leer(h.G.FrmSART, sEAN);
            if (sLOT == null) return;
            // The wait needs the panel visible and sLOT offered in comboBoxLOT, or selecting it
            // would not take.
            Assert.True(h.Esperar(() => h.G.EntPIS.Visible && F<ComboBox>(h.G.EntPIS, "comboBoxLOT").Items.Contains(sLOT)));
            h.Ui(() =>
            {
                F<ComboBox>(h.G.EntPIS, "comboBoxLOT").SelectedItem = sLOT;
                F<CheckBox>(h.G.EntPIS, "checkBoxCAD").Checked = false;
            });
            // OK confirms the reading. Waiting for EntPIS to hide makes sure the booking is done
            // before the caller checks the units.
            h.Boton(h.G.FrmSART, "toolBarButtonOKI");
            Assert.True(h.Esperar(() => !h.G.EntPIS.Visible));
        }

        /// <summary>
        /// Reads a company 01 file of '#'-separated records and returns the first record whose
        /// field iCAM equals sNUM, or null when none does. A record with fewer than iCAM+1 fields
        /// throws IndexOutOfRangeException.
        /// </summary>
        private static string[] Registro(AppHost h, string sFIL, int iCAM, string sNUM)
        {
            foreach (string s in h.Datos(Path.Combine("01", sFIL)))
            {
                string[] v = s.Split('#');
                if (v[iCAM] == sNUM) return v;
            }
            return null;
        }

        private static string Log(AppHost h)
        {
            // When the log has not been written yet, the result is an empty string, so Contains
            // checks fail or keep waiting instead of throwing.
            string s = Path.Combine(h.OutDir, "log.txt");
            return File.Exists(s) ? File.ReadAllText(s) : "";
        }

        [Fact]
        public void RoutesOfADateRangeOpenTheirOrdersFilteredBySectionAndState()
        {
            using (AppHost h = Rutas())
            {
                // The first route's subitems 2 and 3 are compared as the text the list shows, "3"
                // and "2".
                Assert.Equal("3", F<ListView>(h.G.FrmSRUT, "listViewRUT").Items[0].SubItems[2].Text);
                Assert.Equal("2", F<ListView>(h.G.FrmSRUT, "listViewRUT").Items[0].SubItems[3].Text);
                h.Tocar(h.G.FrmSRUT, "listViewRUT", "R01");
                ListView lv = F<ListView>(h.G.FrmSPED, "listViewPED");
                // Two orders to serve and the end-of-list row; the completed one shows on the toggle.
                Assert.True(h.Esperar(() => h.G.FrmSPED.Visible && lv.Items.Count == 3));
                // Opening the orders hides the routes screen; closing the orders at the end brings
                // it back.
                Assert.False(h.G.FrmSRUT.Visible);
                h.Boton(h.G.FrmSPED, "toolBarButtonFIL");
                // The filter button adds the completed order, so the list grows from 3 rows to 4.
                Assert.Equal(4, h.Ui(() => lv.Items.Count));
                // Choosing section SE-Secos filters the list at once: order 500002 heads a list of
                // 2 rows.
                h.Ui(() => h.G.FrmSPED.comboBoxSEC.Text = "SE-Secos");
                Assert.Equal("500002", h.Ui(() => lv.Items[0].SubItems[2].Text));
                Assert.Equal(2, h.Ui(() => lv.Items.Count));
                // Closing the orders goes back to the routes.
                h.Ui(() => h.G.FrmSPED.Close());
                Assert.True(h.Esperar(() => h.G.FrmSRUT.Visible && !h.G.FrmSPED.Visible));
            }
        }

        [Fact]
        public void ACollectionOrderOpensLocked()
        {
            // Order 500004 of route R02 is a collection. Its scan panel stays disabled and the
            // info line reads RECOGIDA.
            using (AppHost h = Pedido("R02", "500004"))
            {
                Assert.False(h.Ui(() => F<Panel>(h.G.FrmSART, "panelEAN").Enabled));
                Assert.Equal("RECOGIDA", h.Texto(h.G.FrmSART, "labelINF"));
            }
        }

        [Fact]
        public void ScanningBooksTheLineAndSendingNeedsSequenceAndBoxesThenTheServerAppliesIt()
        {
            using (AppHost h = Pedido("R01", "500001"))
            {
                Stockman.Datos.TArticulo t = (Stockman.Datos.TArticulo)h.G.csART.LstART[0];
                Assert.Equal(0, h.G.csART.VerEstado(t));
                Leer(h, "18412345000017", "L26345");
                Assert.Equal(6, t.iUNISER);
                Assert.Equal(0, h.G.csART.VerEstado(t));
                Leer(h, "18412345000017", "L26345");
                Assert.Equal(12, t.iUNISER);
                Assert.Equal(1, h.G.csART.VerEstado(t));
                // Line 003 unticked: it goes to the server's log instead of the order.
                h.Ui(() => h.G.csART.iSelART = 2);
                h.Boton(h.G.FrmSART, "toolBarButtonDEL");
                // The first send, with sequence 0, is refused and the picking screen stays open.
                Reparto(h, 0, 2);
                h.Boton(h.G.FrmSART, "toolBarButtonOKI");
                Assert.Equal("Falta Información Requerida", h.Texto(h.G.FrmSART, "labelINF"));

                // With sequence 4 and 2 boxes the send goes through and the orders screen returns.
                Reparto(h, 4, 2);
                h.Boton(h.G.FrmSART, "toolBarButtonOKI");
                Assert.True(h.Esperar(() => h.G.FrmSPED.Visible && !h.G.FrmSART.Visible));
                // Field 8 of pedidos.txt is the order number. The 4 and 2 from Reparto land in
                // fields 14 and 15, and field 11 holds A, the state checked again at the end.
                string[] v = Registro(h, "pedidos.txt", 8, "500001");
                Assert.Equal(new[] { "A", "01", "4", "2" }, new[] { v[11], v[12], v[14], v[15] });
                Assert.Contains("LOG 01#ANA#500001#003#30001#", Log(h));
                // The line for article 10001, matched on field 2, carries 2, 1200 and lot L26345
                // in fields 6, 8 and 12.
                v = Registro(h, "lineas.txt", 2, "10001");
                Assert.Equal(new[] { "2", "1200", "L26345" }, new[] { v[6], v[8], v[12] });
                // The orders come back from the server with the order's new state.
                Assert.True(h.Esperar(() => h.G.csPED.Selected("500001") && h.G.csPED.tPED.sPEDEST == "A"));
            }
        }

        [Fact]
        public void TheRepTabPrintsTheDeliveryLabelOnTheSettingsPrinter()
        {
            using (AppHost h = Pedido("R01", "500001"))
            {
                // Only the box count and sequence are set before printing; with 2 boxes, two files
                // are expected in ETIQUETAS1.
                Reparto(h, 4, 2);
                // The click handler is invoked directly with a null sender and empty event args.
                h.Ui(() => AppHost.Call(h.G.FrmSART, "pictureBoxIMP_Click", null, EventArgs.Empty));
                Assert.Equal("Etiquetas Enviadas a Impresora", h.Texto(h.G.FrmSART, "labelINF"));
                string sDIR = Path.Combine(h.OutDir, "ETIQUETAS1");
                Assert.True(h.Esperar(() => Directory.Exists(sDIR) && Directory.GetFiles(sDIR).Length == 2));
                string sSVG = File.ReadAllText(Directory.GetFiles(sDIR)[0]);
                Assert.Contains("500001", sSVG);
                Assert.Contains("Bar Pepe", sSVG);
                Assert.DoesNotContain("#%", sSVG);
            }
        }

        [Fact]
        public void ALoadingSheetIsPickedAndSentUnderItsOwnNumber()
        {
            // No route search is needed here: setting the service date on the loading-sheet screen
            // is enough to list sheet 700001.
            using (AppHost h = AppHost.Start())
            {
                h.Cargar("01");
                h.Ui(() =>
                {
                    h.G.FSalCARShow();
                    h.G.FrmSCAR.dateTimePickerSER.Value = new DateTime(2026, 12, 14);
                });
                Assert.True(h.Esperar(() => F<ListView>(h.G.FrmSCAR, "listViewCAR").Items.Count == 1));
                Assert.Equal("C", h.G.csEMP.tEMP.sPEDCAR);
                h.Tocar(h.G.FrmSCAR, "listViewCAR", "700001");
                Picking(h);
                // The sheet has three lines. Index 1 is the second, 002 with article 40001, which
                // is unticked before sending.
                Assert.Equal(3, h.G.csART.LstART.Count);
                h.Ui(() => h.G.csART.iSelART = 1);
                h.Boton(h.G.FrmSART, "toolBarButtonDEL");
                // Unlike on an order, a sequence of 0 with 7 boxes is accepted for a loading
                // sheet.
                Reparto(h, 0, 7);
                h.Boton(h.G.FrmSART, "toolBarButtonOKI");
                Assert.True(h.Esperar(() => h.G.FrmSCAR.Visible && !h.G.FrmSART.Visible));
                // The cargas.txt record is compared whole, all five fields, with state A last.
                Assert.Equal(new[] { "700001", "20261212", "20261214", "01", "A" }, Registro(h, "cargas.txt", 0, "700001"));
                // The left-out line is logged under the sheet, not under an order.
                Assert.Contains("LOG 01#ANA#700001#002#40001#", Log(h));
            }
        }

        [Fact]
        public void WithAutomaticLotsSwitchedOffABoxScanGetsNoLot()
        {
            // Fiscal year 2025 and company 02, whose sample sheet is dated 13/12/2025.
            using (AppHost h = AppHost.Start(sEJE: "2025"))
            {
                h.Cargar("02");
                h.Ui(() =>
                {
                    h.G.FSalCARShow();
                    h.G.FrmSCAR.dateTimePickerSER.Value = new DateTime(2025, 12, 13);
                });
                Assert.True(h.Esperar(() => F<ListView>(h.G.FrmSCAR, "listViewCAR").Items.Count == 1));
                h.Tocar(h.G.FrmSCAR, "listViewCAR", "700101");
                Picking(h);
                // A GS1 box with its lot makes L26345 the article's automatic lot.
                Leer(h, "(01)18412345000017(10)L26345", "L26345");
                Assert.Equal("L26345", h.G.tbART.GetLote("10001"));
                // With automatic lots switched off, a plain EAN-14 read of the same article must
                // open the panel with an empty lot. The read goes through h.Leer directly because
                // no lot is picked.
                h.Boton(h.G.FrmSART, "toolBarButtonLOT");
                Assert.Equal("Lote Automatico OFF", h.Texto(h.G.FrmSART, "labelINF"));
                h.Leer(h.G.FrmSART, "18412345000017");
                Assert.True(h.Esperar(() => h.G.EntPIS.Visible && h.G.csPIS.tPIS.sARTCOD == "10001"));
                Assert.Equal("", h.G.csPIS.tPIS.sEANLOT);
            }
        }

        [Fact]
        public void RepLabelsGoToTheMailboxAndTheNextRangeStartsAfterTheLastPrinted()
        {
            using (AppHost h = AppHost.Start())
            {
                h.Cargar("01");
                h.Ui(() => h.G.FEtiIMPShow());
                Form f = h.G.FrmIMP;
                h.Ui(() =>
                {
                    // Driver 02, date 11/12/2026 and labels 001 to 004. The mailbox is taken from
                    // the settings, ETIQUETAS1.
                    F<ComboBox>(f, "comboBoxREP").SelectedItem = "02-Luis Martin";
                    F<DateTimePicker>(f, "dateTimePickerFEC").Value = new DateTime(2026, 12, 11);
                    F<TextBox>(f, "textBoxDES").Text = "001";
                    F<TextBox>(f, "textBoxHAS").Text = "004";
                });
                Assert.Equal("ETIQUETAS1", h.Ui(() => h.G.FrmIMP.comboBoxBUZ.Text));
                // Another driver and "to" picked while the send is pending change nothing of it.
                h.Ui(() =>
                {
                    // OK goes through the toolbar handler. The driver and the "to" field change in
                    // the same UI call, before the send has finished.
                    AppHost.Call(f, "toolBarMNU_ButtonClick", null, new ToolBarButtonClickEventArgs(F<ToolBarButton>(f, "toolBarButtonOKI")));
                    F<ComboBox>(f, "comboBoxREP").SelectedItem = "01-Pedro Gomez";
                    F<TextBox>(f, "textBoxHAS").Text = "050";
                });
                Assert.True(h.Esperar(() => F<Label>(f, "labelINF").Text == "Etiquetas Enviadas al Buzon: ETIQUETAS1"));
                // The label file for order 500003 is expected in the mailbox as 01-500003.svg.
                Assert.True(File.Exists(Path.Combine(h.OutDir, "ETIQUETAS1", "01-500003.svg")));
                // The text-changed handler is invoked explicitly after each change of driver.
                h.Ui(() => AppHost.Call(f, "comboBoxREP_TextChanged", null, EventArgs.Empty));
                // Driver 01 has nothing printed and starts at 001. Driver 02 printed up to 004, so
                // its next range starts at 005.
                Assert.Equal("001", h.Texto(f, "textBoxDES"));
                h.Ui(() => F<ComboBox>(f, "comboBoxREP").SelectedItem = "02-Luis Martin");
                h.Ui(() => AppHost.Call(f, "comboBoxREP_TextChanged", null, EventArgs.Empty));
                Assert.Equal("005", h.Texto(f, "textBoxDES"));
            }
        }

        [Fact]
        public void RepLabelsOfflineStartWithOkDisabled()
        {
            using (AppHost h = AppHost.Start())
            {
                h.Cargar("01");
                // Desconectar runs on the main form. Once SckCLI reports disconnected, the labels
                // screen opens with OK disabled.
                h.Ui(() => AppHost.Call(h.Frm, "Desconectar"));
                Assert.True(h.Esperar(() => !h.G.SckCLI.Conectado));
                h.Ui(() => h.G.FEtiIMPShow());
                Assert.False(h.Ui(() => h.G.FrmIMP.toolBarButtonOKI.Enabled));
            }
        }

        [Fact]
        public void AnArticleNotOrderedIsAskedForAndASecondLotSplitsTheLine()
        {
            using (AppHost h = Pedido("R01", "500001"))
            {
                // Article 40001 is not on order 500001, so its reading has no lot prompt and is
                // answered with a question.
                Leer(h, "8412345000041", null);
                Assert.True(h.Esperar(() => h.Visto("Articulo NO Pedido")));
                // Refusing it sends a note (STM000) and the order stays open.
                Assert.True(h.Esperar(() => Log(h).Contains("STM000 01 ANA 500001 40001")));
                // A later request's answer comes after any answer to the note.
                h.Ui(() => h.G.IN_ArtPRO("40001"));
                Assert.True(h.Esperar(() => h.G.csAPR.LstAPR.Count > 0));
                Assert.True(h.Ui(() => h.G.FrmSART.Visible));
                Leer(h, "18412345000017", "L26345");
                // A second lot, L26340, of the same article must give a second line for 10001.
                Leer(h, "18412345000017", "L26340");
                int n = 0;
                foreach (Stockman.Datos.TArticulo t in h.G.csART.LstART) if (t.sARTCOD == "10001") n++;
                Assert.Equal(2, n);
            }
        }

        [Fact]
        public void TheServedFilterDeleteLocationsAndMultiplierWorkOnTheLines()
        {
            using (AppHost h = Pedido("R01", "500001"))
            {
                ListView lv = F<ListView>(h.G.FrmSART, "listViewART");
                // The multiplier 2 doubles each booking, so one read of the 6-unit box gives 12.
                h.Ui(() => F<TextBox>(h.G.FrmSART, "textBoxPOR").Text = "2");
                Leer(h, "18412345000017", "L26345");
                Stockman.Datos.TArticulo t = (Stockman.Datos.TArticulo)h.G.csART.LstART[0];
                Assert.Equal(12, t.iUNISER);
                // The served view shows only the booked line; delete there clears it.
                h.Boton(h.G.FrmSART, "toolBarButtonFIL");
                Assert.Equal(2, h.Ui(() => lv.Items.Count));
                h.Ui(() => lv.Items[0].Selected = true);
                h.Boton(h.G.FrmSART, "toolBarButtonDEL");
                // DEL in the served view clears both the units and the lot of the line.
                Assert.Equal(0, t.iUNISER);
                Assert.Equal("", t.sARTLOT);
                h.Boton(h.G.FrmSART, "toolBarButtonFIL");
                // By location: a grey caption row before each location, A-01-01 first.
                h.Boton(h.G.FrmSART, "toolBarButtonUBI");
                Assert.Equal("A-01-01", h.Ui(() => lv.Items[0].SubItems[1].Text));
                Assert.Equal("B-01-02", h.Ui(() => lv.Items[2].SubItems[1].Text));
                // Arrows select the row's article (30001 is the fourth row), never a caption.
                ToolBarButton del = F<ToolBarButton>(h.G.FrmSART, "toolBarButtonDEL");
                // After three Down keys DEL is disabled. The fourth selects LstART index 2.
                for (int i = 0; i < 3; i++) h.Tecla(h.G.FrmSART, Keys.Down);
                Assert.False(h.Ui(() => del.Enabled));
                h.Tecla(h.G.FrmSART, Keys.Down);
                Assert.Equal(2, h.G.csART.iSelART);
                Stockman.Datos.TArticulo g = (Stockman.Datos.TArticulo)h.G.csART.LstART[2];
                bool bOKI = g.bARTOKI;
                h.Boton(h.G.FrmSART, "toolBarButtonDEL");
                // DEL on a ticked or unticked line toggles bARTOKI, checked against the value read
                // before.
                Assert.Equal(!bOKI, g.bARTOKI);
                // A read in the served view takes the box off again; the list comes back pending.
                Leer(h, "18412345000017", "L26345");
                h.Boton(h.G.FrmSART, "toolBarButtonFIL");
                h.Tocar(h.G.FrmSART, "listViewART", "10001");
                // The multiplier is still 2, so this read in the served view takes off the 12
                // units just booked and leaves 0.
                Leer(h, "18412345000017", "L26345");
                Assert.Equal(0, t.iUNISER);
                // SubItems[5] is checked for 10001, so the article is back in the pending list.
                Assert.True(h.Ui(() => lv.Items.Cast<ListViewItem>().Any(i => i.SubItems.Count > 5 && i.SubItems[5].Text == "10001")));
            }
        }

        [Fact]
        public void TheCustomerCardShowsTheOrdersCustomerAndGoesBack()
        {
            using (AppHost h = Pedido("R01", "500001"))
            {
                // The customer card opens from the picking screen, and closing it returns there.
                h.Boton(h.G.FrmSART, "toolBarButtonCLI");
                Assert.True(h.Esperar(() => h.G.FrmSCLI.Visible));
                Assert.Equal("Bar Pepe SL", h.Texto(h.G.FrmSCLI, "labelCLICOM"));
                Assert.Equal("HOSTELERIA  BARES", h.Texto(h.G.FrmSCLI, "labelCLIGRU"));
                h.Ui(() => h.G.FrmSCLI.Close());
                Assert.True(h.Esperar(() => !h.G.FrmSCLI.Visible && h.G.FrmSART.Visible));
            }
        }
    }
}
