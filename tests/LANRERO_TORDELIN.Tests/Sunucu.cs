using System;
using System.Data;
using System.IO;
using LANRERO_TORDELIN.Kullanici;
using SqlServer;
using Xunit;

namespace LANRERO_TORDELIN.Tests
{
    /// <summary>
    /// The SQL Server stand-in on a free loopback port with a fresh database from sql/schema.sql,
    /// two products and a unit; the program is pointed at it as a test device of depot 1.
    /// </summary>
    public class Sunucu : IDisposable
    {
        readonly TdsServer sunucu;
        readonly string dosya = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        public readonly string Baglanti;

        public Sunucu()
        {
            DirectoryInfo klasor = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(klasor.FullName, "sql", "schema.sql"))) klasor = klasor.Parent;
            sunucu = new TdsServer(dosya, Path.Combine(klasor.FullName, "sql", "schema.sql"));
            Baglanti = string.Format("Data Source=127.0.0.1,{0};Initial Catalog=LANRERO;User ID=sa;Password=x;", sunucu.Start(0));
            Hazirla();
            Yaz("INSERT INTO LANRERO_{0}_MALZEME (KODU, ACIKLAMASI) VALUES ('URN-1', 'ÜRÜN BİR'); INSERT INTO LANRERO_{0}_MALZEME (KODU, ACIKLAMASI) VALUES ('URN-2', 'ÜRÜN İKİ'); " +
                "INSERT INTO LANRERO_{0}_MALZEME_BIRIMI (KODU) VALUES ('ADET')");
        }

        public void Hazirla()
        {
            clsTools.YouConnect = Baglanti;
            clsTools.TestCihazi = true;
            Kullanici(1);
        }

        public static void Kullanici(int depo)
        {
            clsTools.User = new clsUser { ID = 1 };
            clsTools.User.firmaBilgileri.FirmaKodu = "001";
            clsTools.User.firmaBilgileri.FirmaID = 1;
            clsTools.User.ambarBilgileri.DEPO_ID = depo;
        }

        public static DataTable Oku(string sql, object degerler = null)
        {
            MyConnect.Instance._hata = null;
            DataTable dt = MyConnect.Instance.ExecuteReader(clsTools.YouConnect, string.Format(sql, "001"), CommandType.Text, MyConnect.Argumanlar(degerler ?? new { }));
            Assert.Null(MyConnect.Instance._hata);
            return dt;
        }

        /// <summary>
        /// Runs the statements and gives the first value of the last one's result, if any.
        /// </summary>
        public static int Yaz(string sql, object degerler = null)
        {
            DataTable dt = Oku(sql, degerler);
            return dt.Rows.Count == 0 ? 0 : dt.Rows[0][0]._ToIntegerR();
        }

        /// <summary>
        /// A lot's entry into the depot (an exit when the quantity is negative), on a line of the
        /// customer order and item it belongs to.
        /// </summary>
        public static void Lot(string lotNo, decimal miktar, int depo = 1, string siparisNo = "", int kalem = 0, int urun = 1)
        {
            Yaz("INSERT INTO LANRERO_{0}_FSATIR (TURU, ITEM_ID, BIRIM_ID, MIKTAR, AMBAR_ID, SAP_DocumentNo, SAP_RowID, SAP_FicheNoItem) VALUES (1, @URUN, 1, @MIKTAR, @DEPO, @SIPARIS, @KALEM, @KALEM); " +
                "INSERT INTO LANRERO_{0}_SERILOT (TURU, SATIR_ID, ITEM_ID, BIRIM_ID, MIKTAR, LOT_NO, AMBAR_ID, G_C) VALUES (1, SCOPE_IDENTITY(), @URUN, 1, @MIKTAR, @LOT, @DEPO, @CIKIS)",
                new { URUN = urun, MIKTAR = Math.Abs(miktar), DEPO = depo, SIPARIS = siparisNo, KALEM = kalem, LOT = lotNo, CIKIS = miktar < 0 });
        }

        public static decimal Stok(string lotNo, int depo)
        {
            return Oku("SELECT SUM(CASE G_C WHEN 0 THEN MIKTAR ELSE -MIKTAR END) FROM LANRERO_{0}_SERILOT WHERE LOT_NO = @LOT AND AMBAR_ID = @DEPO", new { LOT = lotNo, DEPO = depo }).Rows[0][0]._ToDecimalR();
        }

        public void Dispose()
        {
            sunucu.Dispose();
            File.Delete(dosya);
        }
    }
}
