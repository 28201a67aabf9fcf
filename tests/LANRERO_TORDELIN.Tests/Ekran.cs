using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using LANRERO_TORDELIN.OrtakClasslar;
using Xunit;

namespace LANRERO_TORDELIN.Tests
{
    /// <summary>
    /// Drives the screens as a user would: each step runs, on a timer tick, against the top-most
    /// open form. A step that opens a dialog waits there until a later step closes it.
    /// </summary>
    static class Ekran
    {
        public static void Calistir(Action ac, params Action<Form>[] adimlar)
        {
            Queue<Action<Form>> kuyruk = new Queue<Action<Form>>(adimlar);
            Exception hata = null;
            int bekleme = 0;
            bool bekliyor = false;
            Timer timer = new Timer { Interval = 20 };
            // Steps run as posted messages, not inside the tick, so that the timer keeps ticking
            // while a step waits on a dialog.
            timer.Tick += delegate
            {
                Form ust = Ust();
                if (ust == null || bekliyor) return;
                if (hata == null && kuyruk.Count > 0)
                {
                    if (!Durgun()) return;
                    bekleme = 0;
                    bekliyor = true;
                    ust.BeginInvoke((MethodInvoker)delegate
                    {
                        bekliyor = false;
                        if (!Durgun() || Ust() != ust) return;
                        Action<Form> adim = kuyruk.Dequeue();
                        int sira = adimlar.Length - kuyruk.Count;
                        try { adim(ust); }
                        catch (Exception ex) { hata = new Exception(sira + ". adım, " + ust.Name + ": " + ex.Message, ex); }
                    });
                }
                else if (hata != null || ++bekleme > 150)
                {
                    hata = hata ?? new Exception("Açık kalan ekran: " + ust.Name + " " + Metin(ust, "lblMesaj"));
                    ust.Close();
                }
            };
            timer.Start();
            try { ac(); }
            finally { timer.Dispose(); }
            if (hata != null) ExceptionDispatchInfo.Capture(hata).Throw();
            Assert.Empty(kuyruk);
        }

        /// <summary>
        /// True when every dialog loop still running belongs to a dialog still shown, so that no
        /// closed dialog's caller has yet to go on.
        /// </summary>
        static bool Durgun()
        {
            int donguler = new StackTrace().GetFrames().Count(x => x.GetMethod().Name == "ShowDialog" && x.GetMethod().GetParameters().Length == 1);
            return donguler == Application.OpenForms.Cast<Form>().Count(f => f.Modal && f.Visible);
        }

        static Form Ust()
        {
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
        }

        public static void Ac(Form form, params Action<Form>[] adimlar)
        {
            Calistir(() => form.ShowDialog(), adimlar);
        }

        public static T Kontrol<T>(Form f, string ad) where T : Control
        {
            Control[] bulunan = f.Controls.Find(ad, true);
            Assert.True(bulunan.Length == 1, f.Name + " ekranında " + ad + " yok");
            return (T)bulunan[0];
        }

        public static string Metin(Form f, string ad)
        {
            Control[] bulunan = f.Controls.Find(ad, true);
            return bulunan.Length == 0 ? string.Empty : bulunan[0].Text;
        }

        public static void Yaz(Form f, string ad, string metin)
        {
            Kontrol<Control>(f, ad).Text = metin;
        }

        /// <summary>
        /// Raises the control's Click, also for one on a tab page not shown.
        /// </summary>
        public static void Tikla(Form f, string ad)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Kontrol<Control>(f, ad), new object[] { EventArgs.Empty });
        }

        public static void Menu(Form f, string metin)
        {
            f.Menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == metin).PerformClick();
        }

        /// <summary>
        /// A step that types the lot into the screen's lot box and presses ARA.
        /// </summary>
        public static Action<Form> LotAra(string lotNo)
        {
            return f =>
            {
                Yaz(f, "txtLotNo", lotNo);
                Tikla(f, "btnAra");
            };
        }

        /// <summary>
        /// A step that expects a message box holding the text and answers it with the menu item.
        /// </summary>
        public static Action<Form> Mesaj(string beklenen, string cevap = "TAMAM")
        {
            return f =>
            {
                Assert.IsType<frmMessagaBox>(f);
                Assert.Contains(beklenen, Metin(f, "lblMesaj"));
                Menu(f, cevap);
            };
        }

        public static T Alan<T>(object nesne, string ad)
        {
            return (T)nesne.GetType().GetField(ad, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(nesne);
        }
    }
}
