/*
 * Holds application-wide state and small helpers as static members of clsTools: the application
 * folder, the connection string for the local database file, a server connection string and a
 * test-device flag set at run time, and the active user. The same class adds date helpers, packing
 * of times and dates into integers, copying a list into a DataTable, reading cells of a bound
 * DataGrid, and centring a form. Two sealed classes carry a command's text, its command type and
 * its named parameter values.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.IO;
using LANRERO_TORDELIN;
using LANRERO_TORDELIN.Kullanici;

namespace LANRERO_TORDELIN
{
    public static class clsTools
    {
        #region aktif bilgisayar bilgileri

        /// <summary>
        /// Uygulama yolu
        /// </summary>
        public static string Path
        {
            get
            {
                // CodeBase is a file URI of the executing assembly; LocalPath turns it into a path
                // and GetDirectoryName drops the file name and keeps the folder.
                return System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            }
        }

        /// <summary>
        /// Uygulamanın bütün datalarını deposladığı dosyanın bağlantı cümleciği
        /// </summary>
        public static string MyConnect
        {
            get
            {
                // Local encrypted SQL Server Compact file data\LANRERO.sdf under the application
                // folder, opened in shared read mode.
                return string.Format("Data Source={0}; Encrypt DataBase=True; Password=YOUR_DB_PASSWORD; File Mode=Shared read; Persist Security Info = False;", Path + "\\data\\LANRERO.sdf");
            }
        }

        /// <summary>
        /// Şirket sunucusunun bağlantı cümleciği (PARAM tablosundaki CNN)
        /// </summary>
        private static string _YouConnect;
        public static string YouConnect { get { return _YouConnect; } set { _YouConnect = value; } }

        /// <summary>
        /// When true, the counting screen skips opening and releasing the barcode reader, so only
        /// typed lookups work.
        /// </summary>
        private static bool _TestCihazi;
        public static bool TestCihazi { get { return _TestCihazi; } set { _TestCihazi = value; } }

        #endregion 

        #region veri tabanı ayarı

        /// <summary>
        /// Hangi sunucuya bağlanacağını ifade eder
        /// </summary>
        public static string DbConfig { get { return "LANRERO_lanrero"; } }
        /// <summary>
        /// Kimin ile bağlanacağını ifade eder
        /// </summary>
        public static string DbUser { get { return "Usr4551"; } }
        /// <summary>
        /// Aktif kullanıcı
        /// </summary>
        private static clsUser _User;
        public static clsUser User { get { return _User; } set { _User = value; } }
        #endregion

        #region Extension

        /// <summary>
        /// Monday of the current week, with Sunday counted as the last day. On a Wednesday (3) it
        /// adds 1 - 3 = -2 days; on a Sunday (0) it goes back 6 days to the preceding Monday.
        /// </summary>
        public static DateTime FirstWeekDay
        {
            get
            {
                int day = (int)DateTime.Now.DayOfWeek; // Sunday = 0, Saturday=6
                if (day == 0) return DateTime.Now.AddDays(-6)._ToDateTimeOnly();
                return DateTime.Now.AddDays(1 - day)._ToDateTimeOnly();
            }
        }
        /// <summary>
        /// Sunday of the same week, six days after FirstWeekDay.
        /// </summary>
        public static DateTime LastWeekDay
        {
            get
            {
                return FirstWeekDay.AddDays(6)._ToDateTimeOnly();
            }
        }
        /// <summary>
        /// Decimal separator of the current culture; YanChar is whichever of '.' and ',' is not
        /// that separator.
        /// </summary>
        public static char AnaChar = Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        public static char YanChar = AnaChar == '.' ? ',' : '.';
        /// <summary>
        /// Makes one column per property of T, typed by the property's type with any Nullable
        /// wrapper removed. Each item becomes a row, and null property values are stored as DBNull.
        /// An empty list gives a table with columns but no rows.
        /// </summary>
        public static DataTable ToDataTable<T>(this IList<T> data)
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(T));
            DataTable table = new DataTable();
            foreach (PropertyDescriptor prop in properties)
                table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
            foreach (T item in data)
            {
                DataRow row = table.NewRow();
                foreach (PropertyDescriptor prop in properties)
                    row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;
                table.Rows.Add(row);
            }
            return table;
        }
        /// <summary>
        /// Packs a time into one int: hour above bit 24, minute in bits 16–23, second in bits 8–15,
        /// low byte zero. For example, 10:30:15 gives 167772160 + 1966080 + 3840 = 169742080.
        /// </summary>
        public static int SaatiSayiya(int saat, int dakika, int saniye)
        {
            return ((saat * 256 * 256 * 256) + (dakika * 256 * 256) + (saniye * 256));
        }
        /// <summary>
        /// Reverses SaatiSayiya. With 169742080, the part above 65536 is 2590, which gives hour
        /// 2590 / 256 = 10 and minute 2590 - 2560 = 30. The low 16 bits are 3840, which gives
        /// second 15. Each part is padded to two digits, so the result is "10:30:15".
        /// </summary>
        public static string SayiyiSaate(int sayi)
        {
            int iSaat = 0;
            int iDakika = 0;
            int iSaniye = 0;

            iSaat = (sayi - (sayi % 65536)) / 65536 / 256;
            iDakika = ((sayi - (sayi % 65536)) / 65536) -
                      (((sayi - (sayi % 65536)) / 65536) / 256 * 256);
            iSaniye = ((sayi % 65536) - ((sayi % 65536) % 256)) / 256;
            return (string.Format("{0}:{1}:{2}",iSaat.ToString().PadLeft(2,'0'),iDakika.ToString().PadLeft(2,'0'),iSaniye.ToString().PadLeft(2,'0')));
        }
        /// <summary>
        /// Packs year, month and day into the high bits, second byte and low byte. Because of this,
        /// a later date always gives a larger number.
        /// </summary>
        public static int TarihiSayiya(DateTime dt)
        {
            return ((dt.Year * 256 * 256) + (dt.Month * 256) + dt.Day);
        }
        /// <summary>
        /// True only when the grid is bound and its binding has at least one row.
        /// </summary>
        public static bool GridKontrol(DataGrid grid)
        {
            if (grid.DataSource != null)
                if (grid.BindingContext[grid.DataSource].Count > 0)
                    return true;
            return false;
        }
        /// <summary>
        /// Reads column ID_Kolon of the current row as an int. It returns 0 when the grid is
        /// unbound or empty.
        /// </summary>
        public static int Veri_Getir_Int(this DataGrid grid, int ID_Kolon)
        {
            int ID = 0;
            if (grid.DataSource != null)
                if (grid.BindingContext[grid.DataSource].Count > 0)
                    ID = grid[grid.CurrentCell.RowNumber, ID_Kolon]._ToIntegerR();
            return ID;
        }
        /// <summary>
        /// Same as the current-row version, but it reads row siraNo instead.
        /// </summary>
        public static int Veri_Getir_Int(DataGrid grid, int ID_Kolon, int siraNo)
        {
            int ID = 0;
            if (grid.DataSource != null)
                if (grid.BindingContext[grid.DataSource].Count > 0)
                    ID = grid[siraNo, ID_Kolon]._ToIntegerR();
            return ID;
        }
        /// <summary>
        /// Returns an empty string when the grid is unbound or has no rows.
        /// </summary>
        public static string Veri_Getir_String(this DataGrid grid, int ID_Kolon)
        {
            string ID = string.Empty;
            if (grid.DataSource != null)
                if (grid.BindingContext[grid.DataSource].Count > 0)
                    ID = grid[grid.CurrentCell.RowNumber, ID_Kolon]._ToString();
            return ID;
        }
        /// <summary>
        /// Returns 0 when the grid is unbound or has no rows.
        /// </summary>
        public static double Veri_Getir_Double(DataGrid grid, int ID_Kolon)
        {
            double ID = 0;
            if (grid.DataSource != null)
                if (grid.BindingContext[grid.DataSource].Count > 0)
                    ID = grid[grid.CurrentCell.RowNumber, ID_Kolon]._ToDoubleR();
            return ID;
        }
        /// <summary>
        /// Returns DateTime.MinValue when the grid is unbound or has no rows.
        /// </summary>
        public static DateTime Veri_Getir_DateTime(DataGrid grid, int ID_Kolon)
        {
            DateTime ID = DateTime.MinValue;
            if (grid.DataSource != null)
                if (grid.BindingContext[grid.DataSource].Count > 0)
                    ID = grid[grid.CurrentCell.RowNumber, ID_Kolon]._ToDateTimeR();
            return ID;
        }
        /// <summary>
        /// Centres the form on the primary screen, using the screen's full bounds.
        /// </summary>
        public static void Ortala(Form frm)
        {
            frm.Top = (Screen.PrimaryScreen.Bounds.Height - frm.Height) / 2;
            frm.Left = (Screen.PrimaryScreen.Bounds.Width - frm.Width) / 2;
        }

        #endregion
    }//class

    /// <summary>
    /// One named value to pass to a command.
    /// </summary>
    public sealed class KomutArgumanlari_ // Table,StoreProcedure ve Function'a dışardan yollanacak parametre tanım class'ı
    {
        /// <summary>
        /// Parametro adı
        /// </summary>
        public string ParametreAdi { get; set; }
        /// <summary>
        /// Parametronun aktarılan değeri
        /// </summary>
        public object Parametre { get; set; }
    }

    /// <summary>
    /// Describes one command to run: its text, its parameters and whether it is text, a stored
    /// procedure or a table.
    /// </summary>
    public sealed class TransacsionArgumanlari_ // Table,StoreProcedure ve Function'a dışardan yollanacak parametre tanım class'ı
    {
        /// <summary>
        /// Calistirilacak
        /// </summary>
        public string Komut { get; set; }
        public KomutArgumanlari_[] KomutArgumanDizisi { get; set; }
        public System.Data.CommandType KomtTipi { get; set; }
    }
}//namespace
