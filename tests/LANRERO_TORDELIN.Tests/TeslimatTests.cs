/*
 * Drives the delivery list and its shipment screens against orders and lots built in the fixture's
 * database. Teslimat creates an order whose lines carry customer order "SIP-" plus the delivery
 * number. Sunucu.Lot ties each lot to such an order and item, and this link decides whether a
 * scanned lot is accepted. Basla selects an order in the list and starts it. The tests check the
 * stock and the order's closed flag after a save, the rejection messages for unsuitable lots, the
 * removal of a chosen lot, and which saved or stored lots come back when an order is reopened.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LANRERO_TORDELIN.Ekranlar.TeslimatIslemi;
using LANRERO_TORDELIN.Ekranlar.TeslimatIslemi.Model;
using Xunit;

namespace LANRERO_TORDELIN.Tests
{
    public class TeslimatTests : IClassFixture<Sunucu>
    {
        public TeslimatTests(Sunucu sunucu)
        {
            sunucu.Hazirla();
        }

        /// <summary>
        /// An open order of depot 1 with a line of product 1 for each item of customer order
        /// "SIP-" + the delivery number.
        /// </summary>
        static int Teslimat(string fisNo, params int[] kalemler)
        {
            // The customer is inserted first, so the header's SCOPE_IDENTITY() is the customer ID,
            // and the final SELECT returns the header ID.
            int id = Sunucu.Yaz("INSERT INTO LANRERO_{0}_CARI (KODU, UNVANI) VALUES ('C-1', 'MÜŞTERİ BİR'); INSERT INTO LANRERO_{0}_SIPARIS_B (FIS_NO, TARIH, CARI_ID, AMBAR_ID) " +
                "VALUES (@FIS_NO, GETDATE(), SCOPE_IDENTITY(), 1); SELECT SCOPE_IDENTITY()", new { FIS_NO = fisNo });
            // One line per item number, each numbered from 1 upward, for 10 units of product 1.
            for (int i = 0; i < kalemler.Length; i++)
                Sunucu.Yaz("INSERT INTO LANRERO_{0}_SIPARIS_S (SIPARIS_ID, SIRA_NO, ITEM_ID, BIRIM_ID, CARPAN1, CARPAN2, MIKTAR, MUSTERI_SIP_NO, MUSTERI_SIP_KALEMI) " +
                    "VALUES (@ID, @SIRA, 1, 1, 1, 1, 10, @SIP, @KALEM)", new { ID = id, SIRA = i + 1, SIP = "SIP-" + fisNo, KALEM = kalemler[i] });
            return id;
        }

        static DataTable Tablo(Form f, string grid)
        {
            // The grid is expected to be bound to a DataTable; the cast fails otherwise.
            return (DataTable)Ekran.Kontrol<DataGrid>(f, grid).DataSource;
        }

        static Action<Form> Basla(int id)
        {
            return f =>
            {
                DataTable dt = Tablo(f, "dataGrid1");
                // Finds the order's position in the bound table and selects that grid row. The [0]
                // index throws if the order is not listed.
                Ekran.Kontrol<DataGrid>(f, "dataGrid1").CurrentCell = new DataGridCell(dt.Rows.IndexOf(dt.Select("ID = " + id)[0]), 0);
                Ekran.Menu(f, "BAŞLA");
            };
        }

        [Fact]
        public void TeslimatLotlariylaKaydedilipListedenDuser()
        {
            int id = Teslimat("TES-1", 10);
            // 8 units of the lot for item 10 of SIP-TES-1, so the scan is accepted.
            Sunucu.Lot("LOT-T1", 8, 1, "SIP-TES-1", 10);
            Ekran.Ac(new frmTeslimatListesi(),
                Basla(id),
                Ekran.LotAra("LOT-T1"),
                u =>
                {
                    Assert.IsType<frmUrunBilgisi>(u);
                    // 6 of the 8 units, so the stock left after saving is 8 - 6 = 2.
                    Ekran.Yaz(u, "txtMiktar", "6");
                    Ekran.Menu(u, "TAMAM");
                },
                t =>
                {
                    Assert.Equal("LOT-T1", Tablo(t, "dataGrid2").Rows[0]["LotNo"]);
                    Ekran.Menu(t, "KAYDET");
                },
                Ekran.Mesaj("sevk edilecektir", "EVET"),
                Ekran.Mesaj("gönderilmiştir"),
                f =>
                {
                    // After a successful save the order is no longer in the list.
                    Assert.Empty(Tablo(f, "dataGrid1").Select("ID = " + id));
                    Ekran.Menu(f, "KAPAT");
                });
            Assert.Equal(2, Sunucu.Stok("LOT-T1", 1));
            // Saving sets the order's manual-close flag to 1.
            Assert.Equal(1, Sunucu.Yaz("SELECT MANUEL_KAPAT FROM LANRERO_{0}_SIPARIS_B WHERE ID = @ID", new { ID = id }));
        }

        [Fact]
        public void UygunOlmayanLotReddedilirVeSecilenLotSilinir()
        {
            // Item 10 gets LOT-R1 and LOT-R0, and item 20 gets LOT-R4. LOT-R0 has an entry and an
            // exit of 3, so its stock is 0. LOT-R2 is product 2, which no line has. LOT-R3 belongs
            // to another customer order.
            int id = Teslimat("TES-2", 10, 20);
            Sunucu.Lot("LOT-R1", 4, 1, "SIP-TES-2", 10);
            Sunucu.Lot("LOT-R4", 3, 1, "SIP-TES-2", 20);
            Sunucu.Lot("LOT-R0", 3, 1, "SIP-TES-2", 10);
            Sunucu.Lot("LOT-R0", -3, 1, "SIP-TES-2", 10);
            Sunucu.Lot("LOT-R2", 5, 1, "SIP-TES-2", 10, 2);
            Sunucu.Lot("LOT-R3", 2, 1, "SIP-X", 5);
            Ekran.Ac(new frmTeslimatListesi(),
                Basla(id),
                Ekran.LotAra("YOK"),
                Ekran.Mesaj("sistemde bulunmamaktadır"),
                Ekran.LotAra("LOT-R0"),
                Ekran.Mesaj("depoda bitmiştir"),
                Ekran.LotAra("LOT-R2"),
                Ekran.Mesaj("ürünü teslimat listesinde bulunmamaktadır"),
                Ekran.LotAra("LOT-R3"),
                Ekran.Mesaj("teslimat için oluşturulan bir ürün değildir"),
                Ekran.LotAra("LOT-R1"),
                u => Ekran.Menu(u, "TAMAM"),
                Ekran.LotAra("LOT-R1"),
                Ekran.Mesaj("sevkiyata eklenmiştir"),
                Ekran.LotAra("LOT-R4"),
                u =>
                {
                    // 9 is more than LOT-R4's stock of 3, so the range message appears and the
                    // form stays open for a valid quantity.
                    Ekran.Yaz(u, "txtMiktar", "9");
                    Ekran.Menu(u, "TAMAM");
                },
                Ekran.Mesaj("arasında olmalıdır"),
                u =>
                {
                    Ekran.Yaz(u, "txtMiktar", "3");
                    Ekran.Menu(u, "TAMAM");
                },
                t =>
                {
                    Assert.Equal(2, Tablo(t, "dataGrid2").Rows.Count);
                    // Selects the first order line on one tab, then shows on the next tab only
                    // that line's shipments, which is LOT-R1. After LOT-R1 is deleted, unticking
                    // the filter shows the only lot left, LOT-R4.
                    Ekran.Kontrol<TabControl>(t, "tabControl1").SelectedIndex = 1;
                    Ekran.Kontrol<DataGrid>(t, "dataGrid1").CurrentCell = new DataGridCell(0, 0);
                    Ekran.Kontrol<TabControl>(t, "tabControl1").SelectedIndex = 2;
                    Ekran.Tikla(t, "chkSecilenSatirinSevkiyatlari");
                    Assert.Equal("LOT-R1", Tablo(t, "dataGrid2").Rows.Cast<DataRow>().Single()["LotNo"]);
                    Ekran.Tikla(t, "lnkSecileniSil");
                    Assert.Equal(0, Tablo(t, "dataGrid2").Rows.Count);
                    Ekran.Tikla(t, "chkSecilenSatirinSevkiyatlari");
                    Assert.Equal("LOT-R4", Tablo(t, "dataGrid2").Rows.Cast<DataRow>().Single()["LotNo"]);
                    Ekran.Menu(t, "KAPAT");
                },
                Ekran.Mesaj("iptal edilecektir", "EVET"),
                f => Ekran.Menu(f, "KAPAT"));
            // After the cancel, the store that AradanGetir reads still holds LOT-R4 but not the
            // deleted LOT-R1, and the order stays open.
            Assert.Equal(new[] { "LOT-R4" }, clsTeslimatIslemleri.Instance.AradanGetir(id).Select(x => x.LotNo));
            Assert.Equal(0, Sunucu.Yaz("SELECT MANUEL_KAPAT FROM LANRERO_{0}_SIPARIS_B WHERE ID = @ID", new { ID = id }));
        }

        [Fact]
        public void KayitliSevkiyatVeHafizadakiLotlarGeriGetirilir()
        {
            int id = Teslimat("TES-3", 1);
            Sunucu.Lot("LOT-Y1", 5, 1, "SIP-TES-3", 1);
            Sunucu.Lot("LOT-Y2", 5, 1, "SIP-TES-3", 1);
            clsTeslimatB fis = clsTeslimatIslemleri.Instance.TeslimatBilgisi().Single(x => x.ID == id);
            List<clsTeslimatS> satirlar = clsTeslimatIslemleri.Instance.TeslimatSatirlari(id);
            // Saves 2 units of LOT-Y1 directly and puts 1 unit of LOT-Y2 only into the ArayaKaydet
            // store. The check that follows shows the save took 2 of LOT-Y1's 5 units.
            Assert.True(clsTeslimatIslemleri.Instance.SevkiyatiKaydetV2(fis, satirlar, new List<clsSevkiyatLotu>
                { new clsSevkiyatLotu { SiparisSatirID = satirlar[0].ID, SiraNo = 1, LotNo = "LOT-Y1", Miktar = 2, Gui = "G1" } }) > 0);
            clsTeslimatIslemleri.Instance.ArayaKaydet(new clsSevkiyatLotu { SiparisSatirID = satirlar[0].ID, LotNo = "LOT-Y2", Miktar = 1, Gui = "G2" }, id);
            Assert.Equal(3, Sunucu.Stok("LOT-Y1", 1));

            Ekran.Ac(new frmTeslimatListesi(),
                f =>
                {
                    // The order is marked for reloading because it has saved lots.
                    Assert.Equal(1, Tablo(f, "dataGrid1").Select("ID = " + id)[0]["TekrarYukle"]);
                    Basla(id)(f);
                },
                Ekran.Mesaj("Kayıtlı lot bilgileri", "EVET"),
                Ekran.Mesaj("Hafızasındaki", "HAYIR"),
                t =>
                {
                    DataRow lot = Tablo(t, "dataGrid2").Rows.Cast<DataRow>().Single();
                    Assert.Equal("LOT-Y1", lot["LotNo"]);
                    Assert.Equal(2m, lot["Miktar"]);
                    Ekran.Menu(t, "KAPAT");
                },
                Ekran.Mesaj("iptal edilecektir", "EVET"),
                Basla(id),
                Ekran.Mesaj("Kayıtlı lot bilgileri", "HAYIR"),
                Ekran.Mesaj("Hafızasındaki", "EVET"),
                t =>
                {
                    Assert.Equal("LOT-Y2", Tablo(t, "dataGrid2").Rows.Cast<DataRow>().Single()["LotNo"]);
                    Ekran.Menu(t, "KAPAT");
                },
                Ekran.Mesaj("iptal edilecektir", "EVET"),
                f => Ekran.Menu(f, "KAPAT"));
        }
    }
}
