/*
 * Creates the application's local SQL Server Compact database through one shared instance: it
 * makes the data folder if needed, removes an old database file, creates an empty one, then adds
 * the PARAM table. Callers go through Ornekle and call DataBaseOlustur.
 */
using System.Data;
using System.CodeDom;
using System.Data.Common;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.IO;

namespace LANRERO_TORDELIN
{
	public sealed class clsVeriTabani
	{
		public static clsVeriTabani Ornekle
		{
			get
			{
                // Locking keeps two threads that arrive together from each building their own
                // instance.
                lock (__kilit)
                {
                    if (__ornek == null)
                        __ornek = new clsVeriTabani();

                    return __ornek;
                }
			}
		}

		private static clsVeriTabani __ornek;
		private static object __kilit = new object();

		public bool DataBaseOlustur()
		{
			DirectoryInfo _klasor = new DirectoryInfo(clsTools.Path + "\\data");
            if (!_klasor.Exists) _klasor.Create();

            // Deletes any existing LANRERO.sdf, so each call starts from an empty database and earlier
            // PARAM settings are lost.
            if (File.Exists(clsTools.Path + "\\data\\LANRERO.sdf"))
                File.Delete(clsTools.Path + "\\data\\LANRERO.sdf");

			// SqlCeEngine.CreateDatabase fails when the file already exists, so the delete above
			// must run first.
			using (var _engine = new SqlCeEngine(clsTools.MyConnect))
				_engine.CreateDatabase();

			return TablolariOlustur();
		}

		bool TablolariOlustur()
		{
			MyConnect.Instance.CeExecuteNonQuery(clsTools.MyConnect, "CREATE TABLE PARAM (ID int IDENTITY PRIMARY KEY, CNN nvarchar(1000), SAP_Sistem nvarchar(1000), SAP_SistemSira int, Test bit)", CommandType.Text, new KomutArgumanlari_[0]);

			return true;
		}
	}
}
