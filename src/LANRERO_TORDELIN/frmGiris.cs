/*
 * Login dialog that Program shows before the main menu. GİRİŞ looks up the code and password and,
 * on a match, stores a new clsUser in clsTools.User and answers OK. ÇIKIŞ answers Cancel, and
 * Program then ends without opening the menu.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LANRERO_TORDELIN.Kullanici;
using LANRERO_TORDELIN.OrtakClasslar;

namespace LANRERO_TORDELIN
{
    /// <summary>
    /// Login: the user code and password are checked on the server's user table, and the user's
    /// firm and depot fill clsTools.User.
    /// </summary>
    public class frmGiris : Form
    {
        private MainMenu mainMenu1;
        private MenuItem mnGiris;
        private MenuItem mnCikis;
        private Label label1;
        private Label label2;
        private TextBox txtKullanici;
        private TextBox txtSifre;

        public frmGiris()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            mainMenu1 = new MainMenu();
            mnGiris = new MenuItem();
            mnCikis = new MenuItem();
            label1 = new Label();
            label2 = new Label();
            txtKullanici = new TextBox();
            txtSifre = new TextBox();
            SuspendLayout();
            mainMenu1.MenuItems.Add(mnGiris);
            mainMenu1.MenuItems.Add(mnCikis);
            mnGiris.Text = "GİRİŞ";
            mnGiris.Click += new EventHandler(mnGiris_Click);
            mnCikis.Text = "ÇIKIŞ";
            mnCikis.Click += new EventHandler(mnCikis_Click);
            label1.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            label1.Location = new Point(20, 60);
            label1.Name = "label1";
            label1.Size = new Size(200, 14);
            label1.Text = "KULLANICI KODU";
            txtKullanici.Location = new Point(20, 77);
            txtKullanici.Name = "txtKullanici";
            txtKullanici.Size = new Size(200, 21);
            txtKullanici.TabIndex = 0;
            label2.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            label2.Location = new Point(20, 110);
            label2.Name = "label2";
            label2.Size = new Size(200, 14);
            label2.Text = "ŞİFRE";
            txtSifre.Location = new Point(20, 127);
            txtSifre.Name = "txtSifre";
            txtSifre.PasswordChar = '*';
            txtSifre.Size = new Size(200, 21);
            txtSifre.TabIndex = 1;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(240, 268);
            ControlBox = false;
            Controls.Add(txtSifre);
            Controls.Add(label2);
            Controls.Add(txtKullanici);
            Controls.Add(label1);
            Menu = mainMenu1;
            Name = "frmGiris";
            Text = "KULLANICI GİRİŞİ";
            ResumeLayout(false);
        }

        private void mnGiris_Click(object sender, EventArgs e)
        {
            // Both texts are sent as parameters and compared as they are stored. A server failure
            // gives an empty table and therefore the same wrong-credentials warning.
            DataTable dt = MyConnect.Instance.ExecuteReader(clsTools.YouConnect, "SELECT K.ID, F.KODU, F.ID, K.AMBAR_ID FROM LANRERO_KULLANICILAR AS K " +
                "INNER JOIN LANRERO_FIRMALAR AS F ON F.ID = K.FIRMA_ID WHERE K.KODU = @KODU AND K.SIFRE = @SIFRE", CommandType.Text,
                MyConnect.Argumanlar(new { KODU = txtKullanici.Text, SIFRE = txtSifre.Text }));
            if (dt.Rows.Count == 0)
            {
                new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "Kullanıcı kodu veya şifre hatalıdır.").ShowDialog();
                return;
            }
            // If several rows match, only the first one is used.
            clsUser user = new clsUser { ID = dt.Rows[0][0]._ToIntegerR() };
            user.firmaBilgileri.FirmaKodu = dt.Rows[0][1]._ToString();
            user.firmaBilgileri.FirmaID = dt.Rows[0][2]._ToIntegerR();
            user.ambarBilgileri.DEPO_ID = dt.Rows[0][3]._ToIntegerR();
            clsTools.User = user;
            DialogResult = DialogResult.OK;
        }

        private void mnCikis_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
