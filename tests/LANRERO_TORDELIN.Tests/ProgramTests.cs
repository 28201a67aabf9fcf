/*
 * Runs the application's own entry point against the fixture's database and plays a scripted
 * session through login, the main menu and the count screen. The steps passed to Ekran.Calistir
 * are used in order, one for each window or message the program shows. Afterwards the test checks
 * the global settings the run set from its arguments and the login. The second test deletes the
 * device's local data file and expects the program to stop with a message.
 */
using System.IO;
using System.Reflection;
using LANRERO_TORDELIN.Ekranlar.SayimIslemi;
using Xunit;

namespace LANRERO_TORDELIN.Tests
{
    public class ProgramTests : IClassFixture<Sunucu>
    {
        readonly Sunucu sunucu;
        /// <summary>
        /// Invoked through reflection, so the real startup code runs with whatever argument array
        /// the test passes.
        /// </summary>
        readonly MethodInfo main = typeof(frmAnaMenu).Assembly.EntryPoint;

        public ProgramTests(Sunucu sunucu)
        {
            this.sunucu = sunucu;
        }

        [Fact]
        public void KurulumGirisVeAnaMenudenEkranAcilir()
        {
            // Cleared first so that the closing asserts prove the program set these values itself,
            // rather than showing what the fixture's Hazirla left behind.
            clsTools.YouConnect = null;
            clsTools.TestCihazi = false;
            clsTools.User = null;
            // The closing asserts expect the connection string to come from the first argument and
            // the test-device flag to end up set.
            Ekran.Calistir(() => main.Invoke(null, new object[] { new[] { sunucu.Baglanti, "true" } }),
                g =>
                {
                    Ekran.Yaz(g, "txtKullanici", "demo");
                    // A wrong password first, so the rejection message is checked before the same
                    // form is given the right one.
                    Ekran.Yaz(g, "txtSifre", "yanlis");
                    Ekran.Menu(g, "GİRİŞ");
                },
                Ekran.Mesaj("hatalıdır"),
                g =>
                {
                    Ekran.Yaz(g, "txtSifre", "1234");
                    Ekran.Menu(g, "GİRİŞ");
                },
                m =>
                {
                    Assert.IsType<frmAnaMenu>(m);
                    Assert.StartsWith(System.Net.Dns.GetHostName(), Ekran.Metin(m, "lblCihaz"));
                    Ekran.Tikla(m, "btnSayim");
                },
                Ekran.Mesaj("aktif sayım bulunmamaktadır"),
                m =>
                {
                    // The first button press found no active count, so one is added for depot 1,
                    // letting the second press open frmSayimIslemi.
                    Sunucu.Yaz("INSERT INTO LANRERO_{0}_SAYIM_B (AMBAR_ID, TARIH, AKTIF) VALUES (1, GETDATE(), 1)");
                    Ekran.Tikla(m, "btnSayim");
                },
                s =>
                {
                    Assert.IsType<frmSayimIslemi>(s);
                    Ekran.Menu(s, "KAPAT");
                },
                m => Ekran.Menu(m, "ÇIKIŞ"));
            Assert.Equal(sunucu.Baglanti, clsTools.YouConnect);
            Assert.True(clsTools.TestCihazi);
            Assert.Equal("001", clsTools.User.firmaBilgileri.FirmaKodu);
            Assert.Equal(1, clsTools.User.ambarBilgileri.DEPO_ID);
        }

        [Fact]
        public void AyarlarYoksaProgramBiter()
        {
            // Without this file the program must not reach login, so the only expected step is the
            // settings message.
            File.Delete(Path.Combine(clsTools.Path, "data", "LANRERO.sdf"));
            Ekran.Calistir(() => main.Invoke(null, new object[] { new string[0] }), Ekran.Mesaj("Cihaz ayarları bulunamadı"));
        }
    }
}
