/*
 * Edits the counted quantity of one stock count line. The constructor shows the row's KODU,
 * ACIKLAMASI and LOT_NO and prefills SAYILAN_MIKTAR. KAYDET validates the entry and writes it to
 * the firm's SAYIM_S row with the row's ID. The DataRow passed in must carry ID, KODU, ACIKLAMASI,
 * LOT_NO and SAYILAN_MIKTAR, as the rows from clsSayimIslemi.SayimSatir do.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LANRERO_TORDELIN.OrtakClasslar;

namespace LANRERO_TORDELIN.Ekranlar.SayimIslemi
{
    /// <summary>
    /// Shows one count line and saves the counted quantity of its lot.
    /// </summary>
    public class frmSayilan : Form
    {
        private MainMenu mainMenu1;
        private MenuItem mnKaydet;
        private MenuItem mnKapat;
        private Label lblBilgi;
        private Label label1;
        private TextBox txtMiktar;
        private DataRow _satir;

        public frmSayilan(DataRow satir)
        {
            // Runs before the row is read, so lblBilgi and txtMiktar exist when they are filled.
            InitializeComponent();
            _satir = satir;
            lblBilgi.Text = string.Format("KODU\r\n{0}\r\n\r\nAÇIKLAMASI\r\n{1}\r\n\r\nLOT NO\r\n{2}", _satir["KODU"], _satir["ACIKLAMASI"], _satir["LOT_NO"]);
            txtMiktar.Text = _satir["SAYILAN_MIKTAR"]._ToString();
        }

        private void InitializeComponent()
        {
            mainMenu1 = new MainMenu();
            mnKaydet = new MenuItem();
            mnKapat = new MenuItem();
            lblBilgi = new Label();
            label1 = new Label();
            txtMiktar = new TextBox();
            SuspendLayout();
            mainMenu1.MenuItems.Add(mnKaydet);
            mainMenu1.MenuItems.Add(mnKapat);
            mnKaydet.Text = "KAYDET";
            mnKaydet.Click += new EventHandler(mnKaydet_Click);
            mnKapat.Text = "KAPAT";
            mnKapat.Click += new EventHandler(mnKapat_Click);
            lblBilgi.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            lblBilgi.Location = new Point(3, 3);
            lblBilgi.Name = "lblBilgi";
            lblBilgi.Size = new Size(234, 180);
            lblBilgi.TextAlign = ContentAlignment.TopCenter;
            label1.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            label1.Location = new Point(3, 196);
            label1.Name = "label1";
            label1.Size = new Size(150, 14);
            label1.Text = "SAYILAN MİKTAR";
            txtMiktar.Location = new Point(3, 213);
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
            Name = "frmSayilan";
            Text = "SAYILAN";
            ResumeLayout(false);
        }

        private void mnKaydet_Click(object sender, EventArgs e)
        {
            decimal miktar;
            // Rejects text that is not a number in the current culture's format, and rejects
            // negative values; zero is accepted as a count.
            if (!decimal.TryParse(txtMiktar.Text, out miktar) || miktar < 0)
            {
                new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "Sayılan miktarı giriniz.").ShowDialog();
                return;
            }
            // Success is judged by the affected row count. When no row is updated, the form shows
            // MyConnect's _hata message and stays open.
            if (MyConnect.Instance.ExecuteNonQuery(clsTools.YouConnect, string.Format("UPDATE LANRERO_{0}_SAYIM_S SET SAYILAN_MIKTAR = @MIKTAR WHERE ID = @ID", clsTools.User.firmaBilgileri.FirmaKodu),
                CommandType.Text, MyConnect.Argumanlar(new { MIKTAR = miktar, ID = _satir["ID"]._ToIntegerR() })) > 0)
            {
                new frmMessagaBox(frmMessagaBox.gelisTipi.Bilgilendirme, "Sayım miktarı kaydedilmiştir.").ShowDialog();
                Close();
            }
            else
                new frmMessagaBox(frmMessagaBox.gelisTipi.Hata, "Sayım miktarı kaydedilemedi.\n" + MyConnect.Instance._hata.Message).ShowDialog();
        }

        private void mnKapat_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
