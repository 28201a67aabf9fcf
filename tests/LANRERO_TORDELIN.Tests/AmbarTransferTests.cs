/*
 * Tests the depot-to-depot transfer. On the sending side, lots are added on frmCikisIslemleri, or
 * through clsAmbarTransferCikis directly, and sent to depot 2. After Sunucu.Kullanici(2) switches
 * the user, the receiving side finds them through clsAmbarTransferGiris, frmGelenTransferler and
 * frmTransferKabul and accepts them. Sunucu.Stok gives a lot's stock in a depot, which is how the
 * tests check what moved. Since the fixture's database is shared, every test uses its own lot
 * names and locates its own slip among others.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LANRERO_TORDELIN.Ekranlar.AmbarTransfer.Cikis;
using LANRERO_TORDELIN.Ekranlar.AmbarTransfer.Cikis.Model;
using LANRERO_TORDELIN.Ekranlar.AmbarTransfer.Giris;
using Xunit;

namespace LANRERO_TORDELIN.Tests
{
    public class AmbarTransferTests : IClassFixture<Sunucu>
    {
        public AmbarTransferTests(Sunucu sunucu)
        {
            sunucu.Hazirla();
        }

        /// <summary>
        /// Creates a transfer slip to depot 2 without the screens by looking up each lot and
        /// passing the list, so the receiving tests start from a sent slip. The out fisID must be
        /// positive.
        /// </summary>
        static int Gonder(params string[] lotlar)
        {
            int fisID;
            clsAmbarTransferCikis.Instance.AmbarTransferFisEkle(lotlar.Select(x => clsAmbarTransferCikis.Instance.LotBilgisiGetir(x)).ToList(), 2, out fisID);
            Assert.True(fisID > 0);
            return fisID;
        }

        [Fact]
        public void SecilenDepoyaLotlarGonderilir()
        {
            // The SIP-C and 1 values passed here show up as "SIP-C / 1" on the info label and as
            // SIPARIS_NO on the received row.
            Sunucu.Lot("LOT-C1", 5, 1, "SIP-C", 1);
            Sunucu.Lot("LOT-C2", 3, 1, "SIP-C", 2);
            Ekran.Ac(new frmCikisIslemleri(),
                f =>
                {
                    // The depot is picked before the first search, because a search without one
                    // only gives the "Ambar Seçimi Yapmadınız" message.
                    Ekran.Kontrol<ComboBox>(f, "cmbAmbar").SelectedValue = 2;
                    Ekran.LotAra("LOT-C1")(f);
                },
                f =>
                {
                    Assert.Contains("LOT-C1", Ekran.Metin(f, "lblBilgi"));
                    Assert.Contains("SIP-C / 1", Ekran.Metin(f, "lblBilgi"));
                    Ekran.Menu(f, "EKLE");
                },
                Ekran.LotAra("LOT-C2"),
                f => Ekran.Menu(f, "EKLE"),
                f =>
                {
                    Assert.Equal("2", Ekran.Metin(f, "lblPaletAdedi"));
                    Ekran.Menu(f, "GÖNDER");
                },
                Ekran.Mesaj("[02] SEVK DEPO", "EVET"),
                Ekran.Mesaj("2 lot gönderilmiştir"));

            // After sending, LOT-C1 has no stock left in depot 1 and no draft log rows remain for
            // either lot.
            Assert.Equal(0, Sunucu.Stok("LOT-C1", 1));
            Assert.Equal(0, Sunucu.Yaz("SELECT COUNT(*) FROM LANRERO_{0}_DD_TRANSFER_LOG WHERE LotNo IN ('LOT-C1', 'LOT-C2')"));
            Sunucu.Kullanici(2);
            // Several slips can be listed, so the test picks the one from MERKEZ DEPO with 1 in
            // column 6 whose rows include LOT-C1.
            DataRow fis = clsAmbarTransferGiris.Instance.GelenTransferler().Rows.Cast<DataRow>().Single(x => x[2]._ToString() == "MERKEZ DEPO" && x[6]._ToIntegerR() == 1
                && clsAmbarTransferGiris.Instance.GelenTransferSatirlari(x[0]._ToIntegerR()).Any(s => s.LOTNO == "LOT-C1"));
            List<clsGirisModal> satirlar = clsAmbarTransferGiris.Instance.GelenTransferSatirlari(fis[0]._ToIntegerR());
            // Rows come back in the order they were added, with quantities 5 and 3.
            Assert.Equal(new[] { "LOT-C1", "LOT-C2" }, satirlar.Select(x => x.LOTNO));
            Assert.Equal(new[] { 5, 3 }, satirlar.Select(x => x.MIKTAR));
            Assert.Equal("SIP-C", satirlar[0].SIPARIS_NO);
        }

        [Fact]
        public void DepoSecilmedenVeyaStoktaOlmayanLotEklenmez()
        {
            Sunucu.Lot("LOT-C3", 2);
            Sunucu.Lot("LOT-C0", 4);
            Sunucu.Lot("LOT-C0", -4);
            // The steps check four rejections: a search with no depot, an unknown lot, an
            // out-of-stock lot and a lot already in the list. Then the test closes the screen and
            // accepts the cancel question.
            Ekran.Ac(new frmCikisIslemleri(),
                Ekran.LotAra("LOT-C3"),
                Ekran.Mesaj("Ambar Seçimi Yapmadınız"),
                f =>
                {
                    Ekran.Kontrol<ComboBox>(f, "cmbAmbar").SelectedValue = 2;
                    Ekran.LotAra("YOK-LOT")(f);
                },
                Ekran.Mesaj("sistemde bulunmamaktadır"),
                Ekran.LotAra("LOT-C0"),
                Ekran.Mesaj("stokta bulunmamaktadır"),
                Ekran.LotAra("LOT-C3"),
                f => Ekran.Menu(f, "EKLE"),
                Ekran.LotAra("LOT-C3"),
                Ekran.Mesaj("sevkiyat listesinde bulunmaktadır"),
                f => Ekran.Menu(f, "KAPAT"),
                Ekran.Mesaj("iptal edilecektir", "EVET"));
            // The cancelled list moved nothing, so LOT-C3 still has its 2 in depot 1.
            Assert.Equal(2, Sunucu.Stok("LOT-C3", 1));
        }

        [Fact]
        public void TaslakSatirSilinirVeKaldigiYerdenGonderilir()
        {
            // Emptying the log first means the draft resumed later holds only this test's lots.
            Sunucu.Yaz("DELETE FROM LANRERO_{0}_DD_TRANSFER_LOG");
            Sunucu.Lot("LOT-D1", 1);
            Sunucu.Lot("LOT-D2", 1);
            Ekran.Ac(new frmCikisIslemleri(),
                f =>
                {
                    Ekran.Kontrol<ComboBox>(f, "cmbAmbar").SelectedValue = 2;
                    Ekran.LotAra("LOT-D1")(f);
                },
                f => Ekran.Menu(f, "EKLE"),
                Ekran.LotAra("LOT-D2"),
                f => Ekran.Menu(f, "EKLE"),
                f =>
                {
                    // Selecting row 0, which holds LOT-D1, and deleting it leaves one pallet.
                    Ekran.Kontrol<DataGrid>(f, "dataGrid1").CurrentCell = new DataGridCell(0, 0);
                    Ekran.Tikla(f, "lblSatirSil");
                    Assert.Equal("1", Ekran.Metin(f, "lblPaletAdedi"));
                    Ekran.Menu(f, "KAPAT");
                },
                Ekran.Mesaj("iptal edilecektir", "EVET"));

            // Opening the leaving screen from the main menu asks about the unsent draft. Answering
            // EVET reloads depot 2 and the remaining LOT-D2, whose lot number sits in grid column
            // 4.
            Ekran.Ac(new frmAnaMenu(),
                m => Ekran.Tikla(m, "btnDepoCikis"),
                Ekran.Mesaj("Gönderilmemiş", "EVET"),
                f =>
                {
                    Assert.Equal(2, Ekran.Kontrol<ComboBox>(f, "cmbAmbar").SelectedValue);
                    Assert.Equal("LOT-D2", Ekran.Kontrol<DataGrid>(f, "dataGrid1")[0, 4]);
                    Assert.Equal("1", Ekran.Metin(f, "lblPaletAdedi"));
                    Ekran.Menu(f, "GÖNDER");
                },
                Ekran.Mesaj("SEVK DEPO", "EVET"),
                Ekran.Mesaj("1 lot gönderilmiştir"),
                m => Ekran.Menu(m, "ÇIKIŞ"));
            // Only LOT-D2 left depot 1. LOT-D1 still has its 1, and the log is empty after the
            // send.
            Assert.Equal(0, Sunucu.Stok("LOT-D2", 1));
            Assert.Equal(1, Sunucu.Stok("LOT-D1", 1));
            Assert.Equal(0, Sunucu.Yaz("SELECT COUNT(*) FROM LANRERO_{0}_DD_TRANSFER_LOG"));
        }

        [Fact]
        public void GelenTransferLotuylaBulunupOnaylanir()
        {
            Sunucu.Lot("LOT-G1", 6);
            Sunucu.Lot("LOT-G2", 4);
            int fisID = Gonder("LOT-G1", "LOT-G2");
            Sunucu.Kullanici(2);
            // Searching LOT-G2 in the incoming list opens frmTransferKabul for its slip. With 2
            // rows, the count goes from "2 / 2" to "2 / 1" after LOT-G1 is scanned. Scanning
            // LOT-G2 asks to put the stock in and confirms the record.
            Ekran.Ac(new frmGelenTransferler(),
                Ekran.LotAra("LOT-G2"),
                k =>
                {
                    Assert.IsType<frmTransferKabul>(k);
                    Assert.Equal("2 / 2", Ekran.Metin(k, "lblAdetKontrol"));
                    Ekran.LotAra("LOT-G1")(k);
                    Assert.Equal("2 / 1", Ekran.Metin(k, "lblAdetKontrol"));
                    Ekran.LotAra("LOT-G2")(k);
                },
                Ekran.Mesaj("stoğa atılacaktır", "EVET"),
                Ekran.Mesaj("TRANSFER KAYDINIZ"),
                f =>
                {
                    // _dt is read through reflection. Once accepted, the slip's ID is no longer in
                    // it.
                    Assert.Empty(Ekran.Alan<DataTable>(f, "_dt").Select("ID = " + fisID));
                    Ekran.Menu(f, "KAPAT");
                });
            Assert.Equal(6, Sunucu.Stok("LOT-G1", 2));
            Assert.Equal(4, Sunucu.Stok("LOT-G2", 2));
            Assert.Equal(0, Sunucu.Stok("LOT-G1", 1));
        }

        [Fact]
        public void GelmeyenSatirCikarilirVeEklenenLotlaOnaylanir()
        {
            Sunucu.Lot("LOT-G3", 2);
            Sunucu.Lot("LOT-G4", 3);
            Sunucu.Lot("LOT-G5", 5);
            // The sending depot tracks addresses, and LOT-G5 lies on two of them.
            Sunucu.Yaz("UPDATE LANRERO_AMBARLAR SET ADRESLEMELI_TAKIP = 1 WHERE ID = 1; INSERT INTO LANRERO_{0}_ADRES_SATIRLARI (ADRESID, MIKTAR, ITEM_ID, BIRIM_ID, AMBAR_ID, G_C, TIP, CARPAN_1, CARPAN_2, LOT_NO) " +
                "VALUES (101, 3, 1, 1, 1, 0, 1, 1, 1, 'LOT-G5'); INSERT INTO LANRERO_{0}_ADRES_SATIRLARI (ADRESID, MIKTAR, ITEM_ID, BIRIM_ID, AMBAR_ID, G_C, TIP, CARPAN_1, CARPAN_2, LOT_NO) VALUES (102, 2, 1, 1, 1, 0, 1, 1, 1, 'LOT-G5')");
            int fisID = Gonder("LOT-G3", "LOT-G4");
            Sunucu.Kullanici(2);
            Ekran.Ac(new frmGelenTransferler(),
                f =>
                {
                    DataTable dt = Ekran.Alan<DataTable>(f, "_dt");
                    // The slip's row is looked up in _dt and made current before BAŞLA, because
                    // other slips may be listed above it.
                    Ekran.Kontrol<DataGrid>(f, "dataGrid1").CurrentCell = new DataGridCell(dt.Rows.IndexOf(dt.Select("ID = " + fisID)[0]), 0);
                    Ekran.Menu(f, "BAŞLA");
                },
                k =>
                {
                    // Row 1 is LOT-G4, the second lot sent. Marking it as not arrived takes two
                    // confirmations and leaves "1 / 1".
                    Ekran.Kontrol<DataGrid>(k, "dataGrid1").CurrentCell = new DataGridCell(1, 0);
                    Ekran.Tikla(k, "lblSecilenSatirGelmemistir");
                },
                Ekran.Mesaj("gelmemiştir", "EVET"),
                Ekran.Mesaj("silinecektir", "EVET"),
                k =>
                {
                    Assert.Equal("1 / 1", Ekran.Metin(k, "lblAdetKontrol"));
                    // LOT-G5 is not on the slip. Accepting the add question confirms it and raises
                    // the count to "2 / 1".
                    Ekran.LotAra("LOT-G5")(k);
                },
                Ekran.Mesaj("eklemek ister misiniz", "EVET"),
                Ekran.Mesaj("transfer kabulü onaylanmıştır"),
                k =>
                {
                    Assert.Equal("2 / 1", Ekran.Metin(k, "lblAdetKontrol"));
                    Ekran.LotAra("LOT-G3")(k);
                },
                Ekran.Mesaj("stoğa atılacaktır", "EVET"),
                Ekran.Mesaj("TRANSFER KAYDINIZ"),
                f => Ekran.Menu(f, "KAPAT"));
            // LOT-G4's 3 stays in depot 1 and all 5 of LOT-G5 reach depot 2. Both address rows of
            // LOT-G5, 3 on 101 and 2 on 102, net to zero.
            Assert.Equal(2, Sunucu.Stok("LOT-G3", 2));
            Assert.Equal(0, Sunucu.Stok("LOT-G4", 2));
            Assert.Equal(3, Sunucu.Stok("LOT-G4", 1));
            Assert.Equal(5, Sunucu.Stok("LOT-G5", 2));
            Assert.Equal(0, Sunucu.Stok("LOT-G5", 1));
            Assert.Empty(Sunucu.Oku("SELECT ADRESID FROM LANRERO_{0}_ADRES_SATIRLARI WHERE LOT_NO = 'LOT-G5' GROUP BY ADRESID HAVING SUM(CASE G_C WHEN 0 THEN MIKTAR ELSE -MIKTAR END) <> 0").Rows);
        }
    }
}
