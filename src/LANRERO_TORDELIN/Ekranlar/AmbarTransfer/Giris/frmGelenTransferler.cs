/*
 * Lists incoming transfers for the user's warehouse and opens the acceptance form for one of them.
 * A transfer is picked either from the grid or by reading a lot barcode that belongs to it. The
 * list is loaded into _dt on load and on refresh, and again after each acceptance dialog closes.
 * The barcode reader is released while that dialog is open and set up again afterwards.
 */
using Intermec.DataCollection;
using LANRERO_TORDELIN.OrtakClasslar;
using System;
using System.Data;
using System.Windows.Forms;
namespace LANRERO_TORDELIN.Ekranlar.AmbarTransfer.Giris
{
    public partial class frmGelenTransferler : Form
    {
        public frmGelenTransferler()
        {
            InitializeComponent();
            BarkodReferanslari();
        }
        void BarkodReferanslari()
        {
            if (clsTools.TestCihazi) return;
            clsIntermec.Instance.barkodAyarlayici(out bcr);
            bcr.BarcodeRead += new BarcodeReadEventHandler(bcr_BarcodeRead);
        }

        /// <summary>
        /// The handler stays attached while KayitGetir runs its query; the reader is released only
        /// just before the dialog opens.
        /// </summary>
        void bcr_BarcodeRead(object sender, BarcodeReadEventArgs bre)
        {
            string data = bre.strDataBuffer.Replace('\r', ' ').Trim();
            KayitGetir(data);
        }

        void BarkodKapatici()
        {
            if (clsTools.TestCihazi) return;
            bcr.BarcodeRead -= new BarcodeReadEventHandler(bcr_BarcodeRead);
            clsIntermec.Instance.barkodKapatici(bcr);
        }
        private void frmGelenTransferler_Load(object sender, EventArgs e)
        {
            VeriGetir();
        }

        private void btnYenile_Click(object sender, EventArgs e)
        {
            VeriGetir();
        }
        DataTable _dt;
        void VeriGetir()
        {
            // _dt is kept because both ways of opening a transfer take the header row from it by
            // ID.
            _dt = clsAmbarTransferGiris.Instance.GelenTransferler();
            dataGrid1.DataSource = _dt;
            dataGrid1.TableStyles.Clear();
            DataGridTableStyle dgts = new DataGridTableStyle();
            dgts.MappingName = _dt.TableName;
            int cnt = 0;
            foreach (DataColumn dc in _dt.Columns)
            {
                DataGridTextBoxColumn dgtbc = new DataGridTextBoxColumn();
                // Widths go by column position, not by name. Columns 1 and 2 get 80, column 3 gets
                // 100, column 4 gets 70 with a date format, and column 0 and any column past 4 get
                // -1.
                if (cnt == 1) { dgtbc.Width = 80; }
                else if (cnt == 2) { dgtbc.Width = 80; }
                else if (cnt == 3) { dgtbc.Width = 100; }
                else if (cnt == 4) { dgtbc.Width = 70; dgtbc.Format = "dd/MM/yyy"; }
                else dgtbc.Width = -1;
                dgtbc.MappingName = dc.ColumnName;
                dgtbc.HeaderText = dc.ColumnName;
                dgts.GridColumnStyles.Add(dgtbc);
                cnt++;
            }
            dataGrid1.TableStyles.Add(dgts);
        }
        private void mnTransferKabuleBasla_Click(object sender, EventArgs e)
        {
            // The ID comes from column 0 of the selected grid row, and only a positive value opens
            // the acceptance form.
            int id = clsTools.Veri_Getir_Int(dataGrid1, 0);
            if (id > 0)
            {
                BarkodKapatici();
                new frmTransferKabul() { _kayitBaslik = _dt.Select("ID = " + id)[0] }.ShowDialog();
                VeriGetir();
                BarkodReferanslari();
            }
        }
        private void mnKapat_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnAra_Click(object sender, EventArgs e)
        {
            KayitGetir(txtLotNo.Text);
        }

        void KayitGetir(string lotNo)
        {
            // Finds the transfer header that has a lot record of type 51 matching the read lot,
            // has the user's warehouse as AMBAR_ID2, and is not yet taken at the terminal. A
            // result of 0 means no such header exists.
            int id = MyConnect.Instance.ExecuteScalar_Int(clsTools.YouConnect, string.Format("SELECT FB.ID FROM LANRERO_{0}_SERILOT AS ST LEFT OUTER JOIN LANRERO_{0}_FSATIR AS FS ON FS.ID = ST.SATIR_ID LEFT OUTER JOIN LANRERO_{0}_FBASLIK AS FB ON FB.ID = FS.BASLIK_ID WHERE ST.TURU = 51 AND ST.LOT_NO = '{2}' AND FB.AMBAR_ID2 = {1} AND FB.TERMINAL_ALINDI = 0", clsTools.User.firmaBilgileri.FirmaKodu, clsTools.User.ambarBilgileri.DEPO_ID, (lotNo ?? String.Empty).Replace("'", "''")));
            if (id == 0) { new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "Okutulan Lot Transfer Listesinde Bulunmamaktadır.").ShowDialog(); return; }
            // The header must also be in the loaded list, matched through column 0 of each grid
            // row. A transfer added since the last refresh is reported as missing until EKRANI
            // YENİLE is pressed.
            for (int i = 0; i < _dt.Rows.Count; i++)
            {
                int id_ = clsTools.Veri_Getir_Int(dataGrid1, 0, i);
                if (id_ == id)
                {
                    BarkodKapatici();
                    new frmTransferKabul() { _kayitBaslik = _dt.Select("ID = " + id_)[0] }.ShowDialog();
                    VeriGetir();
                    BarkodReferanslari();
                    return;
                }
            }
            new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "Okutulan Lot Transfer Listesinde Bulunmamaktadır.").ShowDialog();
        }

        private void frmGelenTransferler_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Releases the reader; on a test device nothing happens.
            BarkodKapatici();
        }

    }
}
