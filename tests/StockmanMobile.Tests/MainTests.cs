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
                h.Empresa("02");
                Assert.True(h.Esperar(() => h.Visto("Ejercicio Configurado")));
                Assert.Equal("", h.G.csEMP.tEMP.sEMPCOD);
            }
        }

        [Fact]
        public void AnUnknownUserIsRefusedWithTheServersReason()
        {
            using (AppHost h = AppHost.Start("nadie"))
            {
                Assert.True(h.Esperar(() => h.Mensajes.Count > 0));
                Assert.False(h.G.SckCLI.Validado);
            }
        }
    }
}
