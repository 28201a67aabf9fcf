/*
 * Main menu shown after a successful login. Five buttons built by Dugme each open one screen as a
 * modal dialog and return here when it closes. Two of them query the server first. DEPO ÇIKIŞ
 * looks for an unsent draft of the user's depot to resume, and SAYIM İŞLEMİ looks for the depot's
 * active count and warns when there is none. Both read clsTools.User and clsTools.YouConnect,
 * which Program and the login must have set first.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LANRERO_TORDELIN.AdreslerarasiSevkiyat;
using LANRERO_TORDELIN.Ekranlar.AmbarTransfer.Cikis;
using LANRERO_TORDELIN.Ekranlar.AmbarTransfer.Giris;
using LANRERO_TORDELIN.Ekranlar.SayimIslemi;
using LANRERO_TORDELIN.Ekranlar.TeslimatIslemi;
using LANRERO_TORDELIN.OrtakClasslar;

namespace LANRERO_TORDELIN
{
    /// <summary>
    /// Opens the screens, and shows the device name and the wireless signal.
    /// </summary>
    public class frmAnaMenu : Form
    {
        private MainMenu mainMenu1;
        private MenuItem mnCikis;
        private Label lblCihaz;
        private Button btnAdresTransfer;
        private Button btnGelenTransferler;
        private Button btnDepoCikis;
        private Button btnTeslimat;
        private Button btnSayim;

        public frmAnaMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Buttons are stacked 40 px apart from y=50, below the device label. For example, sira 4
        /// sits at y=210 and ends at 244, inside the 268 px client height. TabIndex follows the
        /// same order.
        /// </summary>
        private Button Dugme(string ad, string metin, int sira, EventHandler tikla)
        {
            Button btn = new Button();
            btn.Location = new Point(10, 50 + sira * 40);
            btn.Name = ad;
            btn.Size = new Size(220, 34);
            btn.TabIndex = sira;
            btn.Text = metin;
            btn.Click += tikla;
            Controls.Add(btn);
            return btn;
        }

        private void InitializeComponent()
        {
            mainMenu1 = new MainMenu();
            mnCikis = new MenuItem();
            lblCihaz = new Label();
            SuspendLayout();
            mainMenu1.MenuItems.Add(mnCikis);
            mnCikis.Text = "ÇIKIŞ";
            mnCikis.Click += new EventHandler(mnCikis_Click);
            lblCihaz.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            lblCihaz.Location = new Point(3, 3);
            lblCihaz.Name = "lblCihaz";
            lblCihaz.Size = new Size(234, 40);
            lblCihaz.TextAlign = ContentAlignment.MiddleCenter;
            btnAdresTransfer = Dugme("btnAdresTransfer", "ADRESLER ARASI TRANSFER", 0, btnAdresTransfer_Click);
            btnGelenTransferler = Dugme("btnGelenTransferler", "GELEN TRANSFERLER", 1, btnGelenTransferler_Click);
            btnDepoCikis = Dugme("btnDepoCikis", "DEPO ÇIKIŞ", 2, btnDepoCikis_Click);
            btnTeslimat = Dugme("btnTeslimat", "TESLİMAT LİSTESİ", 3, btnTeslimat_Click);
            btnSayim = Dugme("btnSayim", "SAYIM İŞLEMİ", 4, btnSayim_Click);
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(240, 268);
            ControlBox = false;
            Controls.Add(lblCihaz);
            Menu = mainMenu1;
            Name = "frmAnaMenu";
            Text = "ANA MENÜ";
            Load += new EventHandler(frmAnaMenu_Load);
            ResumeLayout(false);
        }

        private void frmAnaMenu_Load(object sender, EventArgs e)
        {
            // The signal readings are joined with commas after the device name on one label.
            lblCihaz.Text = string.Format("{0}\r\nSİNYAL: {1}", clsTerminal.DeviceName(), string.Join(", ", clsTerminal.GetWirelessStrength()));
        }

        private void btnAdresTransfer_Click(object sender, EventArgs e)
        {
            new frmAdreslerarasiTransfer().ShowDialog();
        }

        private void btnGelenTransferler_Click(object sender, EventArgs e)
        {
            new frmGelenTransferler().ShowDialog();
        }

        private void btnDepoCikis_Click(object sender, EventArgs e)
        {
            // A draft of this depot that was never sent can be resumed.
            DataTable taslak = MyConnect.Instance.ExecuteReader(clsTools.YouConnect, string.Format("SELECT GUI, ALICI FROM LANRERO_{0}_DD_TRANSFER_LOG WHERE GONDEREN = @GONDEREN ORDER BY ID DESC",
                clsTools.User.firmaBilgileri.FirmaKodu), CommandType.Text, MyConnect.Argumanlar(new { GONDEREN = clsTools.User.ambarBilgileri.DEPO_ID }));
            frmCikisIslemleri frm = new frmCikisIslemleri();
            // Only the newest draft is offered: ORDER BY ID DESC, then row 0. A failed query
            // returns an empty table, which looks like no draft. Answering HAYIR opens the exit
            // screen without a draft.
            if (taslak.Rows.Count > 0 && new frmMessagaBox(frmMessagaBox.gelisTipi.Soru_YES_NO, "Gönderilmemiş bir depo çıkışı bulunmaktadır.\nKaldığınız yerden devam edilsin mi?").ShowDialog() == DialogResult.Yes)
            {
                frm.IslemGUI = taslak.Rows[0][0]._ToString();
                frm.Alici = taslak.Rows[0][1]._ToIntegerR();
            }
            frm.ShowDialog();
        }

        private void btnTeslimat_Click(object sender, EventArgs e)
        {
            new frmTeslimatListesi().ShowDialog();
        }

        private void btnSayim_Click(object sender, EventArgs e)
        {
            // Takes MAX(ID) over the depot's active counts with a 60 s timeout. No row, NULL and a
            // failed query all give 0, which leads to the warning below.
            int sayimID = MyConnect.Instance.ExecuteScalar_Int(clsTools.YouConnect, string.Format("SELECT MAX(ID) FROM LANRERO_{0}_SAYIM_B WHERE AMBAR_ID = @AMBAR_ID AND AKTIF = 1",
                clsTools.User.firmaBilgileri.FirmaKodu), CommandType.Text, 60, MyConnect.Argumanlar(new { AMBAR_ID = clsTools.User.ambarBilgileri.DEPO_ID }));
            if (sayimID == 0)
                new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "Deponuzda aktif sayım bulunmamaktadır.").ShowDialog();
            else
                new frmSayimIslemi(sayimID).ShowDialog();
        }

        private void mnCikis_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
