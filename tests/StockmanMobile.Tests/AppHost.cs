extern alias server;

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Stockman;
using Stockman.Datos;
using Servidor = server::StockmanServer.Servidor;

// The program keeps its settings and templates beside its assembly: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace StockmanMobile.Tests
{
    /// <summary>
    /// Runs the program as Main runs it (FMain on its own UI thread) against the server replacement,
    /// hosted in-process on a free loopback port with a temporary copy of its data. Message boxes
    /// are answered by Respuesta and their texts kept in Mensajes.
    /// </summary>
    public sealed class AppHost : IDisposable
    {
        public Servidor Srv;
        public FMain Frm;
        public Global G;
        public string DataDir, OutDir;
        public readonly List<string> Mensajes = new List<string>();
        public Func<string, DialogResult> Respuesta = s => DialogResult.No;

        private string sTmp;
        private Thread hUI;
        private readonly Dictionary<Form, DialogResult> lVIS = new Dictionary<Form, DialogResult>();

        /// <summary>The settings the configuration screen would write, for user sUSU.</summary>
        public static AppHost Start(string sUSU = "ANA", string sEJE = "2026", Action<string> fDATOS = null)
        {
            AppHost h = new AppHost();
            h.sTmp = Path.Combine(Path.GetTempPath(), "stk" + Guid.NewGuid().ToString("N"));
            h.DataDir = Path.Combine(h.sTmp, "data");
            h.OutDir = Path.Combine(h.sTmp, "out");
            Copiar(BuscarDatos(), h.DataDir);
            if (fDATOS != null) fDATOS(h.DataDir);
            h.Srv = new Servidor(0, h.DataDir, h.OutDir);
            h.Srv.Start();

            string sDir = Path.GetDirectoryName(typeof(FMain).Assembly.Location);
            Directory.CreateDirectory(Path.Combine(sDir, "cfg"));
            Directory.CreateDirectory(Path.Combine(sDir, "eti"));
            Directory.CreateDirectory(Path.Combine(sDir, "act"));
            foreach (string f in Directory.GetFiles(Path.Combine(sDir, "act"))) File.Delete(f);
            Stockman.Control.CCfg cfg = new Stockman.Control.CCfg();
            cfg.sSERIPE = "127.0.0.1"; cfg.sSERPOR = h.Srv.Port.ToString(); cfg.sUSUCOD = sUSU; cfg.sEJETRA = sEJE;
            cfg.sETIREP = cfg.sETIASO = "reparto.svg"; cfg.sETIEAN = "articulo.svg"; cfg.sETIPAL = "palet.svg";
            cfg.sIMPCOD = "ETIQUETAS1"; cfg.sIMPPAL = "PALETS1"; cfg.sSEGDIR = Path.Combine(h.sTmp, "seg") + "/";
            cfg.Save();

            ManualResetEvent evINI = new ManualResetEvent(false);
            Exception eINI = null;
            h.hUI = new Thread(() =>
            {
                try
                {
                System.Windows.Forms.Timer tmr = new System.Windows.Forms.Timer();
                tmr.Interval = 50;
                tmr.Tick += (o, e) => h.Contestar();
                tmr.Start();
                h.Frm = new FMain();
                h.G = Get<Global>(h.Frm, "csGLO");
                h.Frm.Shown += (o, e) => evINI.Set();
                }
                catch (Exception e) { eINI = e; evINI.Set(); }
                if (eINI == null) Application.Run(h.Frm);
            });
            h.hUI.SetApartmentState(ApartmentState.STA);
            h.hUI.IsBackground = true;
            h.hUI.Start();
            if (!evINI.WaitOne(20000)) throw new TimeoutException("FMain did not start: " + string.Join("|", h.Mensajes));
            if (eINI != null) throw eINI;
            return h;
        }

        /// <summary>Closes every message box the program shows, answering it with Respuesta.</summary>
        private void Contestar()
        {
            List<Form> lFRM = new List<Form>();
            foreach (Form f in Application.OpenForms) lFRM.Add(f);
            foreach (Form f in lFRM)
            {
                if (f.GetType().Name != "MessageBoxForm") continue;
                if (!lVIS.ContainsKey(f))
                {
                    string sTXT = Get<string>(f, "msgbox_text");
                    lock (Mensajes) Mensajes.Add(sTXT);
                    lVIS[f] = Respuesta(sTXT);
                }
                // Answered once it shows (ShowDialog clears an earlier answer), until it closes.
                DialogResult r = lVIS[f];
                if (f.Visible) f.BeginInvoke((MethodInvoker)(() => f.DialogResult = r));
            }
        }

        /// <summary>True when a message box with that text was shown.</summary>
        public bool Visto(string sTXT)
        {
            lock (Mensajes) return Mensajes.Exists(m => m != null && m.Contains(sTXT));
        }

        /// <summary>True while a form of that type is open (call on the UI thread).</summary>
        private static bool Abierto(string sTIP)
        {
            foreach (Form f in Application.OpenForms) if (f.GetType().Name == sTIP) return true;
            return false;
        }

        /// <summary>Runs a on the UI thread, as the user's tap would.</summary>
        public void Ui(Action a)
        {
            if (!Frm.InvokeRequired) { a(); return; }
            // A stuck window fails the test instead of hanging the run.
            IAsyncResult r = Frm.BeginInvoke((MethodInvoker)(() => a()));
            if (!r.AsyncWaitHandle.WaitOne(60000)) throw new TimeoutException("UI thread busy");
            Frm.EndInvoke(r);
        }

        public T Ui<T>(Func<T> f)
        {
            T r = default(T);
            Ui(() => { r = f(); });
            return r;
        }

        /// <summary>The scanner's keys into screen f's barcode box, ending in a carriage return.</summary>
        public void Leer(Form f, string sCOD)
        {
            Ui(() => { foreach (char c in sCOD + "\r") Call(f, "textBoxEAN_KeyPress", f, new KeyPressEventArgs(c)); });
        }

        /// <summary>Does a on the UI thread, waits for the reading's outcome (OnLectura) and returns f's info line.</summary>
        public string Lectura(Form f, Action a)
        {
            int iLEC = 0;
            DelegateLectura dLEC = (bOKI, bLEC, sTXT) => iLEC++;
            Ui(() => { G.EntPIS.OnLectura += dLEC; a(); });
            Xunit.Assert.True(Esperar(() => iLEC > 0), "no reading");
            Ui(() => G.EntPIS.OnLectura -= dLEC);
            return Texto(f, "labelINF");
        }

        /// <summary>Key k (arrows, Escape) pressed in screen f's barcode box.</summary>
        public void Tecla(Form f, Keys k)
        {
            Ui(() => Call(f, "textBoxEAN_KeyDown", null, new KeyEventArgs(k)));
        }

        /// <summary>Taps the toolbar button named sBTN of screen f.</summary>
        public void Boton(Form f, string sBTN)
        {
            Ui(() => Call(f, "toolBarMNU_ButtonClick", null, new ToolBarButtonClickEventArgs(Get<ToolBarButton>(f, sBTN))));
        }

        /// <summary>
        /// As a window manager would (Xvfb has none): raises f's Activated, which hooks up the
        /// reading panel, or its Deactivate.
        /// </summary>
        public void Activar(Form f, bool bACT = true)
        {
            Ui(() => Call(f, bACT ? "OnActivated" : "OnDeactivate", EventArgs.Empty));
        }

        /// <summary>Taps the row of f's list sLST that shows sTXT in a column, once the list holds it.</summary>
        public void Tocar(Form f, string sLST, string sTXT)
        {
            ListView lv = Get<ListView>(f, sLST);
            Func<ListViewItem> fFIL = () =>
            {
                foreach (ListViewItem i in lv.Items)
                    foreach (ListViewItem.ListViewSubItem s in i.SubItems)
                        if (s.Text == sTXT) return i;
                return null;
            };
            Xunit.Assert.True(Esperar(() => f.Visible && fFIL() != null), sTXT + " not in " + sLST);
            Ui(() => fFIL().Selected = true);
        }

        public string Texto(Form f, string sNOM)
        {
            return Ui(() => Get<Control>(f, sNOM).Text);
        }

        /// <summary>Waits until the condition holds on the UI thread.</summary>
        public bool Esperar(Func<bool> fCND, int iMS = 15000)
        {
            DateTime dFIN = DateTime.Now.AddMilliseconds(iMS);
            while (DateTime.Now < dFIN)
            {
                if (Ui(fCND)) return true;
                Thread.Sleep(50);
            }
            return false;
        }

        /// <summary>Connected and logged in, then picks company sEMP in the main window.</summary>
        public void Empresa(string sEMP)
        {
            if (!Esperar(() => G.SckCLI.Validado && Get<ComboBox>(Frm, "comboBoxEMP").Items.Count > 0))
                throw new Exception("no company list");
            Ui(() =>
            {
                ComboBox cb = Get<ComboBox>(Frm, "comboBoxEMP");
                foreach (string s in cb.Items) if (s.StartsWith(sEMP + "-")) cb.Text = s;
            });
        }

        /// <summary>Picks a company and waits for its tables (articles are the last to load).</summary>
        public void Cargar(string sEMP)
        {
            Empresa(sEMP);
            if (!Esperar(() => G.tbART.Count > 0 && Get<ProgressBar>(Frm, "progressBarTB").Value == 15000))
                throw new Exception("tables not loaded");
        }

        public static T Get<T>(object o, string sNOM)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(sNOM, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, sNOM);
        }

        /// <summary>Calls a handler of a screen (a tap or a key) by its name.</summary>
        public static object Call(object o, string sNOM, params object[] vARG)
        {
            return o.GetType().GetMethod(sNOM, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(o, vARG);
        }

        /// <summary>The lines of a data file of the server replacement.</summary>
        public string[] Datos(string sFIL)
        {
            return File.ReadAllLines(Path.Combine(DataDir, sFIL));
        }

        public void Dispose()
        {
            try
            {
                // As the exit button, but ending only this window's thread (FMain_Closing ends the
                // whole program). A message box still open would take the exit for its own loop.
                if (Frm != null) Esperar(() => !Abierto("MessageBoxForm"), 5000);
                if (Frm != null) Ui(() =>
                {
                    Frm.GetType().GetField("bSalir", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Frm, true);
                    Frm.Desconectar();
                    Application.ExitThread();
                });
                hUI.Join(10000);
            }
            catch { }
            Srv.Stop();
            try { Directory.Delete(sTmp, true); } catch { }
        }

        /// <summary>The data folder of the server replacement in this checkout.</summary>
        public static string BuscarDatos()
        {
            DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            for (; d != null; d = d.Parent)
            {
                string s = Path.Combine(d.FullName, "stubs", "StockmanServer", "data");
                if (Directory.Exists(s)) return s;
            }
            throw new DirectoryNotFoundException("stubs/StockmanServer/data");
        }

        public static void Copiar(string sORI, string sDES)
        {
            Directory.CreateDirectory(sDES);
            foreach (string f in Directory.GetFiles(sORI)) File.Copy(f, Path.Combine(sDES, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(sORI)) Copiar(d, Path.Combine(sDES, Path.GetFileName(d)));
        }
    }
}
