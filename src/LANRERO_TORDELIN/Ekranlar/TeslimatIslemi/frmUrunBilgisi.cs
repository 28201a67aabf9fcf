/*
 * Dialog that shows one delivery line and the chosen lot, and takes how much of that lot to ship.
 * The caller sets _lotBilgisi and _teslimatSatirBilgisi before ShowDialog, and Load reads both to
 * fill the label and propose the whole lot quantity. TAMAM stores the accepted quantity in
 * _sevkiyatMiktar and sets _islemYapildi. İPTAL only closes, so on a new form _islemYapildi stays
 * false, and the caller checks it after the dialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LANRERO_TORDELIN.Ekranlar.TeslimatIslemi.Model;
using LANRERO_TORDELIN.OrtakClasslar;

namespace LANRERO_TORDELIN.Ekranlar.TeslimatIslemi
{
    /// <summary>
    /// Shows the scanned lot with its delivery line and takes the quantity to ship, at most the
    /// lot's stock, into _sevkiyatMiktar.
    /// </summary>
    public class frmUrunBilgisi : Form
    {
        private MainMenu mainMenu1;
        private MenuItem mnTamam;
        private MenuItem mnIptal;
        private Label lblBilgi;
        private Label label1;
        private TextBox txtMiktar;

        /// <summary>
        /// Must be set before the form loads, together with _teslimatSatirBilgisi; Load
        /// dereferences both.
        /// </summary>
        public clsLotBilgisi _lotBilgisi;
        public clsTeslimatS _teslimatSatirBilgisi;
        public decimal _sevkiyatMiktar;
        public bool _islemYapildi;

        public frmUrunBilgisi()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            mainMenu1 = new MainMenu();
            mnTamam = new MenuItem();
            mnIptal = new MenuItem();
            lblBilgi = new Label();
            label1 = new Label();
            txtMiktar = new TextBox();
            SuspendLayout();
            mainMenu1.MenuItems.Add(mnTamam);
            mainMenu1.MenuItems.Add(mnIptal);
            mnTamam.Text = "TAMAM";
            mnTamam.Click += new EventHandler(mnTamam_Click);
            mnIptal.Text = "İPTAL";
            mnIptal.Click += new EventHandler(mnIptal_Click);
            lblBilgi.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            lblBilgi.Location = new Point(3, 3);
            lblBilgi.Name = "lblBilgi";
            lblBilgi.Size = new Size(234, 200);
            lblBilgi.TextAlign = ContentAlignment.TopCenter;
            label1.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            label1.Location = new Point(3, 213);
            label1.Name = "label1";
            label1.Size = new Size(120, 14);
            label1.Text = "SEVK MİKTARI";
            txtMiktar.Location = new Point(3, 230);
            txtMiktar.Name = "txtMiktar";
            txtMiktar.Size = new Size(234, 21);
            txtMiktar.TabIndex = 0;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(240, 268);
            ControlBox = false;
            Controls.Add(txtMiktar);
            Controls.Add(label1);
            Controls.Add(lblBilgi);
            Menu = mainMenu1;
            Name = "frmUrunBilgisi";
            Text = "ÜRÜN BİLGİSİ";
            Load += new EventHandler(frmUrunBilgisi_Load);
            ResumeLayout(false);
        }

        private void frmUrunBilgisi_Load(object sender, EventArgs e)
        {
            lblBilgi.Text = string.Format("SIRA {0}\r\n{1}\r\n{2}\r\n\r\nLOT NO\r\n{3}\r\n\r\nSİPARİŞ MİKTARI\r\n{4:N2} {5}\r\n\r\nLOT MİKTARI\r\n{6:N2} {5}",
                _teslimatSatirBilgisi.SiraNo, _teslimatSatirBilgisi.Kodu, _teslimatSatirBilgisi.Aciklamasi, _lotBilgisi.LotNo, _teslimatSatirBilgisi.Miktar,
                _teslimatSatirBilgisi.Birim, _lotBilgisi.AnaMiktar);
            txtMiktar.Text = _lotBilgisi.AnaMiktar.ToString();
            txtMiktar.Focus();
        }

        private void mnTamam_Click(object sender, EventArgs e)
        {
            decimal miktar;
            // Rejects text that does not parse, zero or less, and more than the lot holds. With
            // AnaMiktar 12.5, "0" and "13" are refused and "12.5" is accepted. TryParse uses the
            // device's current culture.
            if (!decimal.TryParse(txtMiktar.Text, out miktar) || miktar <= 0 || miktar > _lotBilgisi.AnaMiktar)
            {
                new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, string.Format("Sevk miktarı 0 ile lot miktarı ({0:N2}) arasında olmalıdır.", _lotBilgisi.AnaMiktar)).ShowDialog();
                return;
            }
            _sevkiyatMiktar = miktar;
            _islemYapildi = true;
            Close();
        }

        private void mnIptal_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
