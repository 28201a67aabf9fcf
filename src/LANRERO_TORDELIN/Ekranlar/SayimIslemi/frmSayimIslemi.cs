/*
 * Handles a stock count by lot barcode, taken either from the scanner or from the text box with
 * the ARA button. Each lookup first checks that the count is still active. It then finds the count
 * row for the barcode and opens frmSayilan for it, or shows a warning. The reader is released
 * while a lookup runs and attached again afterwards, and it is released when the form closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LANRERO_TORDELIN.OrtakClasslar;
using Intermec.DataCollection;
using LANRERO_TORDELIN.Kullanici;

namespace LANRERO_TORDELIN.Ekranlar.SayimIslemi
{
    public class frmSayimIslemi : Form
    {
        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private MenuItem mnKapat;
        private Label label1;
        private Panel panel1;
        private TextBox txtLotNo;
        private Label label2;
        private Button btnAra;
        private int _SayimID;

        #region BARKOD
        private BarcodeReader bcr; 
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            mainMenu1 = new MainMenu();
            menuItem1 = new MenuItem();
            mnKapat = new MenuItem();
            label1 = new Label();
            panel1 = new Panel();
            btnAra = new Button();
            txtLotNo = new TextBox();
            label2 = new Label();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // mainMenu1
            // 
            mainMenu1.MenuItems.Add(menuItem1);
            mainMenu1.MenuItems.Add(mnKapat);
            // 
            // menuItem1
            // 
            menuItem1.Text = "----";
            // 
            // mnKapat
            // 
            mnKapat.Text = "KAPAT";
            mnKapat.Click += new EventHandler(mnKapat_Click);
            // 
            // label1
            // 
            label1.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            label1.ForeColor = Color.Red;
            label1.Location = new Point(3, 51);
            label1.Name = "label1";
            label1.Size = new Size(234, 44);
            label1.Text = "LOT BARKODUNU\r\nOKUTUNUZ";
            label1.TextAlign = ContentAlignment.MiddleCenter;
            //
            // panel1
            //   
            panel1.BackColor = SystemColors.GrayText;
            panel1.Controls.Add(btnAra);
            panel1.Controls.Add(txtLotNo);
            panel1.Controls.Add(label2);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 215);
            panel1.Name = "panel1";
            panel1.Size = new Size(240, 53);
            // 
            // btnAra
            // 
            btnAra.Location = new Point(165, 24);
            btnAra.Name = "btnAra";
            btnAra.Size = new Size(72, 20);
            btnAra.TabIndex = 4;
            btnAra.Text = "ARA";
            btnAra.Click += new EventHandler(btnAra_Click);
            // 
            // txtLotNo
            // 
            txtLotNo.Location = new Point(3, 23);
            txtLotNo.Name = "txtLotNo";
            txtLotNo.Size = new Size(156, 21);
            txtLotNo.TabIndex = 3;
            // 
            // label2
            // 
            label2.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            label2.Location = new Point(3, 8);
            label2.Name = "label2";
            label2.Size = new Size(100, 12);
            label2.Text = "LOT BARKODU";
            // 
            // frmSayimIslemi
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoScroll = true;
            ClientSize = new Size(240, 268);
            ControlBox = false;
            Controls.Add(panel1);
            Controls.Add(label1);
            Menu = mainMenu1;
            Name = "frmSayimIslemi";
            Text = "SAYIM İŞLEMİ";
            Closing += new CancelEventHandler(frmSayimIslemi_Closing);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The count id is stored before the reader is attached, so any scan looks up rows of this
        /// count.
        /// </summary>
        public frmSayimIslemi(int SayimID)
        {
            InitializeComponent();
            _SayimID = SayimID;
            BarkodReferanslari();
        }
        private void BarkodReferanslari()
        {
            if (clsTools.TestCihazi)
                return;

            clsIntermec.Instance.barkodAyarlayici(out bcr);
            bcr.BarcodeRead += new BarcodeReadEventHandler(bcr_BarcodeRead);
        }
        private void bcr_BarcodeRead(object sender, BarcodeReadEventArgs bre)
        {
            // Scanned data can end in a carriage return, so it is turned into a space and trimmed
            // away.
            string barkod = bre.strDataBuffer.Replace('\r', ' ').Trim();
            UrunGetir(barkod);
        }
        private void BarkodKapatici()
        {
            if (clsTools.TestCihazi)
                return;
            
            // The handler is detached before the reader is handed back, so that attaching again
            // later does not fire it twice.
            bcr.BarcodeRead -= new BarcodeReadEventHandler(bcr_BarcodeRead);
            clsIntermec.Instance.barkodKapatici(bcr);
        }
        /// <summary>
        /// The reader is released first, so no further scan is handled while a dialog from this
        /// lookup is open.
        /// </summary>
        private void UrunGetir(string barkod)
        {
            BarkodKapatici();

            if (clsSayimIslemi.Instance.SayimAktifMi(_SayimID))
            {
                // Only the first matching row is opened when several rows match.
                DataTable dtSatir = clsSayimIslemi.Instance.SayimSatir(_SayimID, barkod);
                if (dtSatir.Rows.Count == 0)
                    new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, string.Format("{0} nolu barkod sayım listesinde bulunmadı", barkod)).ShowDialog();
                else
                    new frmSayilan(dtSatir.Rows[0]).ShowDialog();
            }
            else
            {
                new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari,
                    "Sayım kapatılmış veya bağlantınız kopmuştur.\nİşleme devam edemezsiniz.").ShowDialog();
                // The reader stays released: the screen is closing.
                Close();
                return;
            }
            // The reader is attached again only after the dialog closes and the count was active.
            BarkodReferanslari();
        }

        private void frmSayimIslemi_Closing(object sender, CancelEventArgs e)
        {
            BarkodKapatici();
        }

        private void btnAra_Click(object sender, EventArgs e)
        {
            UrunGetir(txtLotNo.Text);
            // The box is cleared after every lookup, found or not, so the next lot starts empty.
            txtLotNo.Text = string.Empty;
        }

        private void mnKapat_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
