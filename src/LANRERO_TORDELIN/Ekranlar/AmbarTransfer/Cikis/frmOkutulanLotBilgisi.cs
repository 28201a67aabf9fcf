/*
 * Shows a scanned lot read from _sevkiyatLotu: code, description, lot number, stock with its unit,
 * and customer order / item. It records in _islemYapildi whether the user confirmed the lot with
 * EKLE before the form closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LANRERO_TORDELIN.Ekranlar.AmbarTransfer.Cikis.Model;

namespace LANRERO_TORDELIN.Ekranlar.AmbarTransfer.Cikis
{
    /// <summary>
    /// Shows the scanned lot; EKLE confirms it for the exit list (_islemYapildi).
    /// </summary>
    public class frmOkutulanLotBilgisi : Form
    {
        private MainMenu mainMenu1;
        private MenuItem mnEkle;
        private MenuItem mnIptal;
        private Label lblBilgi;

        /// <summary>
        /// Must be set before the form loads, because the Load handler reads every field from it.
        /// </summary>
        public clsSevkiyatLotlari _sevkiyatLotu;
        /// <summary>
        /// Only EKLE sets this to true. ControlBox is off, so İPTAL is the other way out and leaves
        /// it false.
        /// </summary>
        public bool _islemYapildi;

        public frmOkutulanLotBilgisi()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            mainMenu1 = new MainMenu();
            mnEkle = new MenuItem();
            mnIptal = new MenuItem();
            lblBilgi = new Label();
            SuspendLayout();
            mainMenu1.MenuItems.Add(mnEkle);
            mainMenu1.MenuItems.Add(mnIptal);
            mnEkle.Text = "EKLE";
            mnEkle.Click += new EventHandler(mnEkle_Click);
            mnIptal.Text = "İPTAL";
            mnIptal.Click += new EventHandler(mnIptal_Click);
            lblBilgi.Dock = DockStyle.Fill;
            lblBilgi.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            lblBilgi.Name = "lblBilgi";
            lblBilgi.TextAlign = ContentAlignment.TopCenter;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(240, 268);
            ControlBox = false;
            Controls.Add(lblBilgi);
            Menu = mainMenu1;
            Name = "frmOkutulanLotBilgisi";
            Text = "LOT BİLGİSİ";
            Load += new EventHandler(frmOkutulanLotBilgisi_Load);
            ResumeLayout(false);
        }

        private void frmOkutulanLotBilgisi_Load(object sender, EventArgs e)
        {
            // {3:N2} shows the stock with two decimal places, so 12.5 appears as 12.50 with the
            // current culture's separators.
            lblBilgi.Text = string.Format("KODU\r\n{0}\r\n\r\nAÇIKLAMASI\r\n{1}\r\n\r\nLOT NO\r\n{2}\r\n\r\nMİKTAR\r\n{3:N2} {4}\r\n\r\nMÜŞTERİ SİP NO / KALEM\r\n{5} / {6}",
                _sevkiyatLotu.Kodu, _sevkiyatLotu.Aciklamasi, _sevkiyatLotu.LotNo, _sevkiyatLotu.Miktar, _sevkiyatLotu.AnaBirim, _sevkiyatLotu.DocumentNo, _sevkiyatLotu.RowID);
        }

        private void mnEkle_Click(object sender, EventArgs e)
        {
            _islemYapildi = true;
            Close();
        }

        private void mnIptal_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
