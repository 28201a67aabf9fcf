using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using LANRERO_TORDELIN.OrtakClasslar;

namespace LANRERO_TORDELIN
{
    static class Program
    {
        /// <summary>
        /// First setup: run with the server connection string, and "true" as a second argument for
        /// a test device without a scanner; this creates the local file and its PARAM row. Every
        /// start reads PARAM, asks for the login and opens the main menu.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                clsVeriTabani.Ornekle.DataBaseOlustur();
                MyConnect.Instance.CeExecuteNonQuery(clsTools.MyConnect, "INSERT INTO PARAM (CNN, Test) VALUES (@CNN, @Test)", CommandType.Text,
                    MyConnect.Argumanlar(new { CNN = args[0], Test = args.Length > 1 && args[1]._ToBooleanR() }));
            }
            DataTable param = File.Exists(clsTools.Path + "\\data\\LANRERO.sdf") ? MyConnect.Instance.CeExecuteReader(clsTools.MyConnect, "SELECT CNN, Test FROM PARAM") : new DataTable();
            if (param.Rows.Count == 0)
            {
                new frmMessagaBox(frmMessagaBox.gelisTipi.Hata, "Cihaz ayarları bulunamadı.\nProgramı sunucu bağlantı cümlesi ile başlatınız.").ShowDialog();
                return;
            }
            clsTools.YouConnect = param.Rows[0][0]._ToString();
            clsTools.TestCihazi = param.Rows[0][1]._ToBooleanR();
            if (new frmGiris().ShowDialog() == DialogResult.OK)
                Application.Run(new frmAnaMenu());
        }
    }
}
