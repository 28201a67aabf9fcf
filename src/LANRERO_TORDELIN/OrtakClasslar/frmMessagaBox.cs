/*
 * Small modal message form built in code. The kind chooses the menu answers, the text colour and
 * the caption, and each menu item sets DialogResult, which closes a dialog opened with ShowDialog.
 * StartPosition is Manual so the position set by clsTerminal.FormuOrtala after layout is kept.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANRERO_TORDELIN.OrtakClasslar
{
    /// <summary>
    /// The terminal's message box. The two *_YES_NO kinds answer DialogResult.Yes or No from the
    /// menu, the others OK.
    /// </summary>
    public class frmMessagaBox : Form
    {
        public enum gelisTipi { Bilgilendirme, Uyari, Hata, Soru_YES_NO, Uyari_YES_NO }

        private MainMenu mainMenu1;
        private Label lblMesaj;

        public frmMessagaBox(gelisTipi tip, string mesaj)
        {
            bool soru = tip == gelisTipi.Soru_YES_NO || tip == gelisTipi.Uyari_YES_NO;
            mainMenu1 = new MainMenu();
            lblMesaj = new Label();
            SuspendLayout();
            mainMenu1.MenuItems.Add(soru ? Cevap("EVET", DialogResult.Yes) : Cevap("TAMAM", DialogResult.OK));
            if (soru) mainMenu1.MenuItems.Add(Cevap("HAYIR", DialogResult.No));
            lblMesaj.Dock = DockStyle.Fill;
            lblMesaj.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            // Hata is red and Bilgilendirme green; every other kind, including both question
            // kinds, is dark orange.
            lblMesaj.ForeColor = tip == gelisTipi.Hata ? Color.Red : tip == gelisTipi.Bilgilendirme ? Color.Green : Color.DarkOrange;
            lblMesaj.Name = "lblMesaj";
            lblMesaj.Text = mesaj;
            lblMesaj.TextAlign = ContentAlignment.MiddleCenter;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(240, 160);
            ControlBox = false;
            Controls.Add(lblMesaj);
            Menu = mainMenu1;
            Name = "frmMessagaBox";
            // Uyari_YES_NO gets the caption SORU, not UYARI, because soru is tested before the
            // warning default.
            Text = tip == gelisTipi.Hata ? "HATA" : tip == gelisTipi.Bilgilendirme ? "BİLGİ" : soru ? "SORU" : "UYARI";
            StartPosition = FormStartPosition.Manual;
            ResumeLayout(false);
            clsTerminal.FormuOrtala(this);
        }

        MenuItem Cevap(string metin, DialogResult sonuc)
        {
            MenuItem mn = new MenuItem(metin);
            // Setting DialogResult on a modal form closes it and becomes ShowDialog's return
            // value.
            mn.Click += delegate { DialogResult = sonuc; };
            return mn;
        }
    }
}
