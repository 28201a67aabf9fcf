/*
 * Moves a lot's balance from the address that holds it to another address in the user's warehouse,
 * using two barcode reads or typed codes sent with ARA. lblBilgi.Tag holds the step: 0 means the
 * next read is a lot and 1 means it is a target address, and LotGetir, AdresGetir and Temizle move
 * it between the two. The lot lookup fills the shared cls holder with the source address and
 * quantity, and the address lookup adds the target. The KAYDET menu then writes both moves through
 * DByeKaydet and clears the form for the next lot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LANRERO_TORDELIN.OrtakClasslar;
using Intermec.DataCollection;
using System.Data;
namespace LANRERO_TORDELIN.AdreslerarasiSevkiyat
{
    public partial class frmAdreslerarasiTransfer : Form
    {
        public frmAdreslerarasiTransfer()
        {
            InitializeComponent();
            // The reader is hooked up here and released in the Closed handler. On a test device
            // both steps are skipped, and only the text boxes with their ARA buttons feed the
            // form.
            BarkodReferanslari();
        }
        void BarkodReferanslari()
        {
            if (clsTools.TestCihazi) return;
            clsIntermec.Instance.barkodAyarlayici(out bcr);
            bcr.BarcodeRead += new BarcodeReadEventHandler(bcr_BarcodeRead);
        }

        void bcr_BarcodeRead(object sender, BarcodeReadEventArgs bre)
        {
            // The handler is detached while a read is handled and attached again at the end.
            BarkodKapatici();
            // Carriage returns become spaces and are trimmed off, so "A12\r" is looked up as
            // "A12".
            string data = bre.strDataBuffer.Replace('\r', ' ').Trim();
            // Tag 0 sends the data to the lot lookup and any other value to the address lookup. A
            // failed lot lookup leaves the Tag at 0, so the next read is again taken as a lot.
            if (lblBilgi.Tag._ToIntegerR() == 0) LotGetir(data); else AdresGetir(data);
            BarkodReferanslari();
        }

        void BarkodKapatici()
        {
            if (clsTools.TestCihazi) return;
            bcr.BarcodeRead -= new BarcodeReadEventHandler(bcr_BarcodeRead);
            clsIntermec.Instance.barkodKapatici(bcr);
        }
        private void frmAdreslerarasiTransfer_Load(object sender, EventArgs e)
        {
            Focuslan();
        }
        private void Focuslan()
        {
            txtLotBarkod.Text = String.Empty;
            txtLotBarkod.Focus();
        }
        private void btnLotAra_Click(object sender, EventArgs e)
        {
            LotGetir(txtLotBarkod.Text);
        }
        void LotGetir(string p)
        {
            // Every lookup starts from a clean holder, so no value of an earlier lot is left behind.
            Temizle();
            // A null result means the lot is unknown, and a zero Miktar means it has no stock.
            // Both cases stop here with the step still at 0, as Temizle left it.
            var v = Ekranlar.AmbarTransfer.Cikis.clsAmbarTransferCikis.Instance.LotBilgisiGetir(p);
            if (v == null) { lblBilgi.Text = "LOT NUMARASI\r\nSİSTEMDE BULUNAMADI"; lblBilgi.ForeColor = Color.Red; return; }
            if(v.Miktar == 0) { lblBilgi.Text = "LOT NUMARASI\r\nSTOKTA BULUNAMADI"; lblBilgi.ForeColor = Color.Red; return; }
            // This is set before the address query, so it has to be put back to 0 below if no
            // address holds the lot.
            lblBilgi.Tag = 1;
            lblBilgi.Text = "ADRES BARKODUNU\r\nOKUTUNUZ"; lblBilgi.ForeColor = Color.Yellow;
            cls.Birim = v.AnaBirim; cls.BirimId = v.AnaBirimID;
            // With both multipliers at 1, the rows that DByeKaydet writes carry the quantity
            // exactly as the query summed it.
            cls.carpan_1 = 1; cls.carpan_2 = 1;
            // The query sums entries minus exits per address for this lot and keeps only addresses
            // with a positive balance. If several rows come back the last one wins; if none do, the
            // lot stops after the loop like the two cases above.
            foreach (DataRow item in MyConnect.Instance.ExecuteReader(clsTools.YouConnect, String.Format("SELECT ADRESID, AD.KODU, AD.AÇIKLAMASI, SUM(CASE G_C WHEN 0 THEN FB.MIKTAR*(CARPAN_2/CARPAN_1) ELSE FB.MIKTAR*(CARPAN_2/CARPAN_1) * -1 END) FROM LANRERO_{0}_ADRES_SATIRLARI AS FB with(nolock) LEFT OUTER JOIN LANRERO_{0}_MALZEME_BIRIMI AS MB with(nolock) ON FB.BIRIM_ID = MB.ID LEFT OUTER JOIN LANRERO_{0}_FSATIR AS FSS1 with(nolock) ON FB.FSATIR_ID=FSS1.ID LEFT OUTER JOIN ADRESLER AS AD ON AD.BOLUM_ID = ADRESID WHERE FB.AMBAR_ID = {1} AND FB.ITEM_ID = {2} AND FB.DURUM = 0 AND FB.LOT_NO = '{3}' GROUP BY ADRESID, AD.KODU, AD.AÇIKLAMASI HAVING SUM(CASE G_C WHEN 0 THEN FB.MIKTAR*(CARPAN_2/CARPAN_1) ELSE FB.MIKTAR*(CARPAN_2/CARPAN_1) * -1 END)> 0", clsTools.User.firmaBilgileri.FirmaKodu, clsTools.User.ambarBilgileri.DEPO_ID, v.UrunID, v.LotNo._ToString().Replace("'", "''"))).Rows)
            {
                cls.CikisAdresId = item[0]._ToIntegerR();
                cls.CikisAdresKisa = item[1]._ToString();
                cls.CikisAdresUzun = item[2]._ToString();
                lblCikilanAdres.Text = item[2]._ToString();
                cls.ItemId = v.UrunID;
                cls.LotMu = true;
                cls.LotNo = v.LotNo;
                // The fourth column is the entries-minus-exits balance at that address, and the
                // save moves all of it.
                cls.Miktar = item[3]._ToDoubleR();
                cls.UrunAd = v.Aciklamasi;
            }
            // After the fresh holder from Temizle, a source ID of 0 means no row came back. The
            // step returns to the lot, so the next read is not taken as an address.
            if (cls.CikisAdresId == 0) { lblBilgi.Tag = 0; lblBilgi.Text = "LOT NUMARASI\r\nADRESTE BULUNAMADI"; lblBilgi.ForeColor = Color.Red; return; }
            // The quantity is shown with no decimals, so 1250.6 appears as 1,251 under comma
            // grouping. The full value stays in cls.Miktar.
            lblMiktar.Text = String.Format("{0}\r\n{1}\r\nADRES MİKTARI\r\n{2}", v.Kodu, v.Aciklamasi, cls.Miktar.ToString("N0"));
        }

        private void btnAdresBarkoduAra_Click(object sender, EventArgs e)
        {
            AdresGetir(txtGirisAdres.Text);
        }

        void AdresGetir(string p)
        {
            DataTable dt = clsAdreslerarasiTransferData.Instance.AdresVarMi_(p);
            // An unknown code is refused; otherwise only the first row is used as the target address.
            if (dt.Rows.Count == 0) { lblBilgi.Text = "ADRES\r\nSİSTEMDE BULUNAMADI"; lblBilgi.ForeColor = Color.Red; return; }
            // The step is neither checked nor changed here. A target can therefore be read before
            // any lot, and a second address read replaces the first. Reading a new lot clears it
            // again through Temizle.
            cls.GirisAdresId = dt.Rows[0][0]._ToIntegerR();
            cls.GirisAdresKisa = dt.Rows[0][1]._ToString();
            cls.GirisAdresUzun = dt.Rows[0][2]._ToString();
            lblGirisAdres.Text = dt.Rows[0][2]._ToString();
            lblBilgi.Text = "KAYIT EDEBİLİRSİNİZ."; lblBilgi.ForeColor = Color.Green;
        }
        private void BtnDbKaydet_Click(object sender, EventArgs e)
        {
            // On failure nothing is cleared, so KAYDET can be pressed again with the same lot and
            // address.
            if (DByeKaydet())
            {
                new frmMessagaBox(frmMessagaBox.gelisTipi.Bilgilendirme, "İşlem Başarıyla gerçekleştirildi.").ShowDialog();
                Temizle();
            }
        }
        void Temizle()
        {
            // Replacing the holder drops both addresses, so a save is refused until a lot and an
            // address are read again.
            cls = new clsAdreslerArasi();
            lblCikilanAdres.Text = lblGirisAdres.Text = lblMiktar.Text = String.Empty;
            lblBilgi.Tag = 0;
            lblBilgi.Text = "LOT BARKODUNU\r\nOKUTUNUZ"; lblBilgi.ForeColor = Color.Red;
        }
        /// <summary>
        /// Writes the exit at the source (G_C true) and then the entry at the target (G_C false)
        /// for the same lot and quantity. Returns false, writing nothing, until both addresses are
        /// read, and false if either write fails.
        /// </summary>
        bool DByeKaydet()
        {
            // Both IDs are checked because AdresGetir works without a lot, and a failed lot lookup
            // leaves the source unset.
            if (cls.CikisAdresId == 0 || cls.GirisAdresId == 0)
            {
                new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, "Lot ve giriş adresi okutulmadan kayıt yapılamaz.").ShowDialog();
                return false;
            }
            // The exit is written first. Its returned ID shows success when above zero and is
            // needed to undo it.
            int id = clsAdreslerarasiTransferData.Instance.SevkiyatKaydet(new clsSevkiyatvol2
            {
                ADRESID = cls.CikisAdresId,
                UZUN_ACIKLAMA = cls.CikisAdresUzun,
                KISA_ACIKLAMA = cls.CikisAdresKisa,
                AMBAR_ID = clsTools.User.ambarBilgileri.DEPO_ID,
                BIRIM_ID = cls.BirimId,
                CARPAN_1 = cls.carpan_1,
                CARPAN_2 = cls.carpan_2,
                FSATIR_ID = 0,
                G_C = true,
                ITEM_ID = cls.ItemId,
                LOT_ID = 0,
                LOT_NO = cls.LotNo._ToString(),
                SAYIM_ID = 0,
                SIPARIS_SID = 0,
                TALEP_ID = 0,
                TARIH = DateTime.Now,
                PERSONEL = clsTools.User.ID,
                MIKTAR = cls.Miktar,
                TIP = -2,
            });
            if (id > 0)
            {
                int id2 = clsAdreslerarasiTransferData.Instance.SevkiyatKaydet(new clsSevkiyatvol2
                {
                    ADRESID = cls.GirisAdresId,
                    UZUN_ACIKLAMA = cls.GirisAdresUzun,
                    KISA_ACIKLAMA = cls.GirisAdresKisa,
                    AMBAR_ID = clsTools.User.ambarBilgileri.DEPO_ID,
                    BIRIM_ID = cls.BirimId,
                    CARPAN_1 = cls.carpan_1,
                    CARPAN_2 = cls.carpan_2,
                    FSATIR_ID = 0,
                    G_C = false,
                    ITEM_ID = cls.ItemId,
                    LOT_ID = 0,
                    LOT_NO = cls.LotNo._ToString(),
                    SAYIM_ID = 0,
                    SIPARIS_SID = 0,
                    TALEP_ID = 0,
                    TARIH = DateTime.Now,
                    PERSONEL = clsTools.User.ID,
                    MIKTAR = cls.Miktar,
                    TIP = -2,
                });
                // When the entry write returns 0, the exit that was already written is deleted by
                // its ID. This keeps the lot from being taken off the source with no matching
                // entry.
                if (id2 == 0)
                {
                    KayıtlarıSil(id);
                    new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, cls.LotNo + "-- Paletinin Giriş Kayıt İşlemi Sırasında Bir Hata Oluştu").ShowDialog();
                    return false;
                }
            }
            else
            {
                // The exit failed, so nothing was written and there is nothing to undo.
                new frmMessagaBox(frmMessagaBox.gelisTipi.Uyari, cls.LotNo + "-- Paletinin Çıkış Kayıt İşlemi Sırasında Bir Hata Oluştu").ShowDialog();
                return false;
            }
            return true;
        }
        void KayıtlarıSil(int kaydedilenler)
        {
            // Deletes the single record whose ID is passed in; it is used only to roll back an
            // exit.
            clsAdreslerarasiTransferData.Instance.SevkiyatSil(kaydedilenler);
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmAdreslerarasiTransfer_Closed(object sender, EventArgs e)
        {
            BarkodKapatici();
        }
    }
}
