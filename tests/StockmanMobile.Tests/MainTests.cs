/*
 * Runs the main window against the server replacement. Loading a company fills its route, rep and
 * section tables. A company whose fiscal year differs from the setting is refused, and so is an
 * unknown user, with the server's text. A working date in a month closed to invoicing leaves dtTRA
 * unchanged. Files seeded into the data directory's act and env folders must reach the program's
 * act folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace StockmanMobile.Tests
{
    /// <summary>The main window against the server replacement.</summary>
    public class MainTests
    {
        [Fact]
        public void PickingACompanyLoadsItsTables()
        {
            using (AppHost h = AppHost.Start())
            {
                h.Cargar("01");
                Assert.Equal("01", h.G.csEMP.tEMP.sEMPCOD);
                Assert.True(h.G.csRUT.LstRUT.Count > 0);
                Assert.True(h.G.csREP.LstREP.Count > 0);
                Assert.True(h.G.tbSEC.LstSEC.Count > 0);
                Assert.True(AppHost.Get<PictureBox>(h.Frm, "pictureBoxSAL").Enabled);
            }
        }

        [Fact]
        public void AFiscalYearOtherThanTheSettingIsRefused()
        {
            using (AppHost h = AppHost.Start())
            {
                // Empresa picks company 02 whose fiscal year is not the configured 2026; after the
                // refusal no company code is set.
                h.Empresa("02");
                Assert.True(h.Esperar(() => h.Visto("Ejercicio Configurado")));
                Assert.Equal("", h.G.csEMP.tEMP.sEMPCOD);
            }
        }

        [Fact]
        public void AnUnknownUserIsRefusedWithTheServersReason()
        {
            // The user nadie is refused and SckCLI stays unvalidated.
            using (AppHost h = AppHost.Start("nadie"))
            {
                Assert.True(h.Esperar(() => h.Visto("desconocido")));
                Assert.False(h.G.SckCLI.Validado);
            }
        }

        [Fact]
        public void AWorkingDateInAMonthClosedToInvoicingIsRefused()
        {
            using (AppHost h = AppHost.Start("ANA", "2025"))
            {
                h.Empresa("02");
                Assert.True(h.Esperar(() => h.G.csEMP.tEMP.sEMPCOD == "02"));
                // dtTRA is read before the date change so the refusal can be shown to leave it as
                // it was.
                DateTime dTRA = h.G.csFOR.dtTRA;
                h.Ui(() => AppHost.Get<DateTimePicker>(h.Frm, "dateTimePickerSYS").Value = new DateTime(2025, 11, 20));
                Assert.True(h.Visto("Fecha Cerrada para Facturar"));
                Assert.Equal(dTRA, h.G.csFOR.dtTRA);
            }
        }

        [Fact]
        public void FilesTheServerSendsLandWhereTheProgramKeepsThem()
        {
            // The callback seeds directory d with act/Stockback.exe and env/tarifas.txt before the
            // program starts.
            using (AppHost h = AppHost.Start("ANA", "2026", d =>
            {
                Directory.CreateDirectory(Path.Combine(d, "act"));
                File.WriteAllText(Path.Combine(d, "act", "Stockback.exe"), "nueva version");
                Directory.CreateDirectory(Path.Combine(d, "env"));
                File.WriteAllText(Path.Combine(d, "env", "tarifas.txt"), "tarifas");
            }))
            {
                // Received files are looked for beside the Stockman assembly: both seeded files in
                // act, and eti/articulo.svg as well.
                string sDir = Path.GetDirectoryName(typeof(Stockman.FMain).Assembly.Location);
                Assert.True(h.Esperar(() => File.Exists(Path.Combine(sDir, "act", "tarifas.txt"))
                                            && File.Exists(Path.Combine(sDir, "act", "Stockback.exe"))));
                Assert.True(h.Esperar(() => File.Exists(Path.Combine(sDir, "eti", "articulo.svg"))));
                Assert.True(h.Esperar(() => h.Visto("Recibida Actualizacion")));
                // The content check shows the received executable is the one seeded.
                Assert.Equal("nueva version", File.ReadAllText(Path.Combine(sDir, "act", "Stockback.exe")));
            }
        }
    }
}
