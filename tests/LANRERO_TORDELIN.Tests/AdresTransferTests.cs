/*
 * Tests the screen that moves a lot from one warehouse address to another. Each test seeds
 * addresses and lot rows through Sunucu, drives frmAdreslerarasiTransfer with Ekran steps and then
 * reads the address rows table. An entry row (G_C 0) adds its MIKTAR to the balance and any other
 * row subtracts it. Table names keep a {0} placeholder and are passed to Sunucu as written.
 */
using System.Data;
using LANRERO_TORDELIN.AdreslerarasiSevkiyat;
using Xunit;

namespace LANRERO_TORDELIN.Tests
{
    /// <summary>
    /// xUnit builds one Sunucu for the whole class and a new test object for each test, so Hazirla
    /// runs before every test while rows left by earlier tests remain.
    /// </summary>
    public class AdresTransferTests : IClassFixture<Sunucu>
    {
        public AdresTransferTests(Sunucu sunucu)
        {
            sunucu.Hazirla();
        }

        [Fact]
        public void LotBirAdrestenDigerineTasinir()
        {
            Sunucu.Yaz("INSERT INTO ADRESLER (KODU, AÇIKLAMASI) VALUES ('A-01', 'RAF A 01'); INSERT INTO ADRESLER (KODU, AÇIKLAMASI) VALUES ('B-02', 'RAF B 02')");
            Sunucu.Lot("LOT-A1", 10);
            // INSERT ... SELECT takes the BOLUM_ID generated for A-01, so the 10 units of LOT-A1
            // are entered on that address.
            Sunucu.Yaz("INSERT INTO LANRERO_{0}_ADRES_SATIRLARI (ADRESID, MIKTAR, ITEM_ID, BIRIM_ID, AMBAR_ID, G_C, TIP, CARPAN_1, CARPAN_2, LOT_NO) " +
                "SELECT BOLUM_ID, 10, 1, 1, 1, 0, 1, 1, 1, 'LOT-A1' FROM ADRESLER WHERE KODU = 'A-01'");

            // The first step scans the lot and the entry address, then saves. The success message
            // box follows, and afterwards the screen is back at its lot prompt.
            Ekran.Ac(new frmAdreslerarasiTransfer(),
                f =>
                {
                    Ekran.Yaz(f, "txtLotBarkod", "LOT-A1");
                    Ekran.Tikla(f, "btnLotAra");
                    Assert.Equal("RAF A 01", Ekran.Metin(f, "lblCikilanAdres"));
                    Assert.Equal("URN-1\r\nÜRÜN BİR\r\nADRES MİKTARI\r\n10", Ekran.Metin(f, "lblMiktar"));
                    Ekran.Yaz(f, "txtGirisAdres", "B-02");
                    Ekran.Tikla(f, "btnAdresBarkoduAra");
                    Assert.Equal("RAF B 02", Ekran.Metin(f, "lblGirisAdres"));
                    Ekran.Menu(f, "KAYDET");
                },
                Ekran.Mesaj("İşlem Başarıyla"),
                f =>
                {
                    Assert.Equal("LOT BARKODUNU\r\nOKUTUNUZ", Ekran.Metin(f, "lblBilgi"));
                    Ekran.Menu(f, "KAPAT");
                });

            // Sums entries minus exits per address code in code order. A-01 has 10 in and 10 out,
            // giving 0, and B-02 has 10 in, giving 10.
            DataTable bakiye = Sunucu.Oku("SELECT AD.KODU, SUM(CASE G_C WHEN 0 THEN MIKTAR ELSE -MIKTAR END) FROM LANRERO_{0}_ADRES_SATIRLARI AS FB " +
                "INNER JOIN ADRESLER AS AD ON AD.BOLUM_ID = FB.ADRESID WHERE LOT_NO = 'LOT-A1' GROUP BY AD.KODU ORDER BY AD.KODU");
            // Row 0 is A-01 because the query orders by address code.
            Assert.Equal(0, bakiye.Rows[0][1]._ToIntegerR());
            Assert.Equal("B-02", bakiye.Rows[1][0]);
            Assert.Equal(10, bakiye.Rows[1][1]._ToIntegerR());
        }

        [Fact]
        public void BilinmeyenVeStoktaOlmayanLotReddedilir()
        {
            // LOT-A0 nets to 0, so it exists but is out of stock. LOT-A3 is in stock but sits on
            // no address, and LOT-A4 lies on C-03.
            Sunucu.Lot("LOT-A0", 4);
            Sunucu.Lot("LOT-A0", -4);
            Sunucu.Lot("LOT-A3", 5);
            Sunucu.Lot("LOT-A4", 5);
            Sunucu.Yaz("INSERT INTO ADRESLER (KODU, AÇIKLAMASI) VALUES ('C-03', 'RAF C 03'); INSERT INTO LANRERO_{0}_ADRES_SATIRLARI (ADRESID, MIKTAR, ITEM_ID, BIRIM_ID, AMBAR_ID, G_C, TIP, CARPAN_1, CARPAN_2, LOT_NO) " +
                "SELECT BOLUM_ID, 5, 1, 1, 1, 0, 1, 1, 1, 'LOT-A4' FROM ADRESLER WHERE KODU = 'C-03'");
            Ekran.Ac(new frmAdreslerarasiTransfer(),
                f =>
                {
                    Ekran.Yaz(f, "txtLotBarkod", "YOK");
                    Ekran.Tikla(f, "btnLotAra");
                    Assert.Equal("LOT NUMARASI\r\nSİSTEMDE BULUNAMADI", Ekran.Metin(f, "lblBilgi"));
                    Ekran.Yaz(f, "txtLotBarkod", "LOT-A0");
                    Ekran.Tikla(f, "btnLotAra");
                    Assert.Equal("LOT NUMARASI\r\nSTOKTA BULUNAMADI", Ekran.Metin(f, "lblBilgi"));
                    Ekran.Yaz(f, "txtLotBarkod", "LOT-A4");
                    Ekran.Tikla(f, "btnLotAra");
                    Assert.Equal("RAF C 03", Ekran.Metin(f, "lblCikilanAdres"));
                    // Saving before an entry address is scanned must be refused.
                    Ekran.Menu(f, "KAYDET");
                },
                Ekran.Mesaj("okutulmadan kayıt yapılamaz"),
                f =>
                {
                    Ekran.Yaz(f, "txtGirisAdres", "YOK");
                    Ekran.Tikla(f, "btnAdresBarkoduAra");
                    Assert.Equal("ADRES\r\nSİSTEMDE BULUNAMADI", Ekran.Metin(f, "lblBilgi"));
                    // In stock but on no address, after a lot that was on one.
                    Ekran.Yaz(f, "txtLotBarkod", "LOT-A3");
                    Ekran.Tikla(f, "btnLotAra");
                    // The second save is refused as well, although LOT-A4 was found before the
                    // rejected LOT-A3 scan.
                    Assert.Equal("LOT NUMARASI\r\nADRESTE BULUNAMADI", Ekran.Metin(f, "lblBilgi"));
                    Ekran.Yaz(f, "txtGirisAdres", "C-03");
                    Ekran.Tikla(f, "btnAdresBarkoduAra");
                    Ekran.Menu(f, "KAYDET");
                },
                Ekran.Mesaj("okutulmadan kayıt yapılamaz"),
                f => Ekran.Menu(f, "KAPAT"));
            // Sunucu.Yaz's result must be 0 here, so no TIP -2 row exists for any lot but LOT-A1.
            // LOT-A1 is excluded because the shared fixture may hold its rows from the other test.
            Assert.Equal(0, Sunucu.Yaz("SELECT COUNT(*) FROM LANRERO_{0}_ADRES_SATIRLARI WHERE TIP = -2 AND LOT_NO <> 'LOT-A1'"));
        }
    }
}
