/*
 * Data layer the screens reach through the single Instance. Server calls go through Calistir,
 * which opens a fresh SqlConnection each time, binds the named arguments and runs a delegate that
 * reads the result. Argumanlar turns an anonymous object into those arguments. A server failure is
 * recorded in _hata instead of being thrown, and _hata keeps it through later successful calls, so
 * an empty result looks the same as a failure unless _hata is checked. Local calls share CeKomut
 * for binding and opening, and let their exceptions reach the caller.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Data.SqlServerCe;

namespace LANRERO_TORDELIN
{
    /// <summary>
    /// Runs commands on the company's SQL Server (System.Data.SqlClient) and on the device's local
    /// SQL Server Compact file. A failed server call keeps its exception in _hata and returns 0, null
    /// or an empty table; a failed local call throws.
    /// </summary>
    public sealed class MyConnect
    {
        public static readonly MyConnect Instance = new MyConnect();

        /// <summary>
        /// The last server call's failure.
        /// </summary>
        public Exception _hata;

        /// <summary>
        /// Connection and command are disposed however islem ends, and any exception from opening,
        /// binding or islem becomes hataDegeri. Null argument values are sent as DBNull, because
        /// SqlClient treats a parameter whose Value is null as not supplied.
        /// </summary>
        T Calistir<T>(string cnn, string sql, CommandType tip, int sure, KomutArgumanlari_[] argumanlar, Func<SqlCommand, T> islem, T hataDegeri)
        {
            try
            {
                using (SqlConnection baglanti = new SqlConnection(cnn))
                using (SqlCommand komut = new SqlCommand(sql, baglanti) { CommandType = tip, CommandTimeout = sure })
                {
                    foreach (KomutArgumanlari_ arguman in argumanlar)
                        komut.Parameters.AddWithValue(arguman.ParametreAdi, arguman.Parametre ?? DBNull.Value);
                    baglanti.Open();
                    return islem(komut);
                }
            }
            catch (Exception ex)
            {
                _hata = ex;
                return hataDegeri;
            }
        }

        /// <summary>
        /// One parameter per public property of the object, named @ and the property's name.
        /// </summary>
        public static KomutArgumanlari_[] Argumanlar(object degerler)
        {
            // Example: new { KODU = "a", SIFRE = "b" } gives @KODU = "a" and @SIFRE = "b". The
            // property order from reflection does not matter, because parameters are bound by
            // name.
            return degerler.GetType().GetProperties().Select(p => new KomutArgumanlari_ { ParametreAdi = "@" + p.Name, Parametre = p.GetValue(degerler, null) }).ToArray();
        }

        public DataTable ExecuteReader(string cnn, string sql)
        {
            return ExecuteReader(cnn, sql, CommandType.Text);
        }
        public DataTable ExecuteReader(string cnn, string sql, CommandType tip, params KomutArgumanlari_[] argumanlar)
        {
            DataTable dt = new DataTable();
            // The table is filled inside the delegate while the connection is still open. On
            // failure a separate empty table is returned, so a partly loaded dt is never handed
            // back.
            return Calistir(cnn, sql, tip, 30, argumanlar, komut => { using (IDataReader okuyucu = komut.ExecuteReader()) dt.Load(okuyucu); return dt; }, new DataTable());
        }

        public object ExecuteScalar(string cnn, string sql)
        {
            return Calistir(cnn, sql, CommandType.Text, 30, new KomutArgumanlari_[0], komut => komut.ExecuteScalar(), null);
        }
        public int ExecuteScalar_Int(string cnn, string sql)
        {
            return ExecuteScalar_Int(cnn, sql, CommandType.Text, 30);
        }
        public int ExecuteScalar_Int(string cnn, string sql, CommandType tip, int sure, params KomutArgumanlari_[] argumanlar)
        {
            // A NULL result, such as MAX over no rows, or a value that does not convert also gives
            // 0, the same as a failure.
            return Calistir(cnn, sql, tip, sure, argumanlar, komut => komut.ExecuteScalar()._ToIntegerR(), 0);
        }

        public int ExecuteNonQuery(string cnn, string sql)
        {
            return ExecuteNonQuery(cnn, sql, CommandType.Text);
        }
        public int ExecuteNonQuery(string cnn, string sql, CommandType tip, params KomutArgumanlari_[] argumanlar)
        {
            return Calistir(cnn, sql, tip, 30, argumanlar, komut => komut.ExecuteNonQuery(), 0);
        }

        /// <summary>
        /// Opens the connection before returning the command, so the caller must dispose both. No
        /// CommandTimeout is set here, unlike the 30 seconds the server methods pass.
        /// </summary>
        SqlCeCommand CeKomut(SqlCeConnection baglanti, string sql, CommandType tip, KomutArgumanlari_[] argumanlar)
        {
            SqlCeCommand komut = new SqlCeCommand(sql, baglanti) { CommandType = tip };
            foreach (KomutArgumanlari_ arguman in argumanlar)
                komut.Parameters.AddWithValue(arguman.ParametreAdi, arguman.Parametre ?? DBNull.Value);
            baglanti.Open();
            return komut;
        }

        public int CeExecuteNonQuery(string cnn, string sql, CommandType tip, KomutArgumanlari_[] argumanlar)
        {
            using (SqlCeConnection baglanti = new SqlCeConnection(cnn))
            using (SqlCeCommand komut = CeKomut(baglanti, sql, tip, argumanlar))
                return komut.ExecuteNonQuery();
        }
        /// <summary>
        /// Runs without arguments; a failure throws from here and is not stored in _hata.
        /// </summary>
        public DataTable CeExecuteReader(string cnn, string sql)
        {
            DataTable dt = new DataTable();
            using (SqlCeConnection baglanti = new SqlCeConnection(cnn))
            using (SqlCeCommand komut = CeKomut(baglanti, sql, CommandType.Text, new KomutArgumanlari_[0]))
            using (IDataReader okuyucu = komut.ExecuteReader())
                dt.Load(okuyucu);
            return dt;
        }
    }
}
