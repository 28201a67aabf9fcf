/*
 * Creates an active count with one lot line and drives the count screen through a save, a lot
 * missing from the list, and a scan made after the count was closed in the database. It then
 * checks that no barcode readers are left open and that the counted quantity was stored. The
 * fixture is shared, so the constructor resets the global settings before each test.
 */
using System.Collections;
using System.Reflection;
using Intermec.DataCollection;
using LANRERO_TORDELIN.Ekranlar.SayimIslemi;
using Xunit;

namespace LANRERO_TORDELIN.Tests
{
    public class SayimTests : IClassFixture<Sunucu>
    {
        public SayimTests(Sunucu sunucu)
        {
            // Puts back the connection, the test-device flag and the depot 1 user, which another
            // test may have changed.
            sunucu.Hazirla();
        }

        [Fact]
        public void SayilanMiktarKaydedilirVeKapananSayimEkraniKapatir()
        {
            // The SELECT runs last, so Yaz returns the new count's ID.
            int sayimID = Sunucu.Yaz("INSERT INTO LANRERO_{0}_SAYIM_B (AMBAR_ID, TARIH, AKTIF) VALUES (1, GETDATE(), 1); SELECT SCOPE_IDENTITY()");
            Sunucu.Yaz("INSERT INTO LANRERO_{0}_SAYIM_S (SAYIM_ID, ITEM_ID, LOT_NO) VALUES (@ID, 1, 'LOT-S1')", new { ID = sayimID });
            // With the scanner in use, so that the readers the screen opens can be counted; each
            // test's Hazirla sets the test device back.
            clsTools.TestCihazi = false;
            Ekran.Ac(new frmSayimIslemi(sayimID),
                Ekran.LotAra("LOT-S1"),
                s =>
                {
                    Assert.IsType<frmSayilan>(s);
                    Assert.Contains("URN-1", Ekran.Metin(s, "lblBilgi"));
                    Ekran.Yaz(s, "txtMiktar", "7");
                    Ekran.Menu(s, "KAYDET");
                },
                Ekran.Mesaj("kaydedilmiştir"),
                Ekran.LotAra("LOT-YOK"),
                Ekran.Mesaj("sayım listesinde bulunmadı"),
                f =>
                {
                    // The count is closed between scans, so the next scan of a lot that is on the
                    // list must be refused.
                    Sunucu.Yaz("UPDATE LANRERO_{0}_SAYIM_B SET AKTIF = 0 WHERE ID = @ID", new { ID = sayimID });
                    Ekran.LotAra("LOT-S1")(f);
                },
                Ekran.Mesaj("Sayım kapatılmış"));
            // Reads BarcodeReader's private static "acik" collection; an empty collection means
            // every reader the screen opened was closed again.
            Assert.Empty((ICollection)typeof(BarcodeReader).GetField("acik", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            // Yaz is used here only for its first-value result, the stored counted quantity.
            Assert.Equal(7, Sunucu.Yaz("SELECT SAYILAN_MIKTAR FROM LANRERO_{0}_SAYIM_S WHERE SAYIM_ID = @ID", new { ID = sayimID }));
        }
    }
}
