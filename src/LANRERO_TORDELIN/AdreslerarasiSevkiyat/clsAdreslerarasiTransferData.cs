/*
 * Reads an address by its code and writes or deletes rows of the firm's address movement table,
 * all through one shared Instance. SevkiyatKaydet builds its INSERT from the parameters
 * MyConnect.Argumanlar produces for a clsSevkiyatvol2, so the inserted columns follow that class's
 * properties, and the row's new id comes back from SCOPE_IDENTITY.
 */
using System.Data;
using System.Linq;

namespace LANRERO_TORDELIN.AdreslerarasiSevkiyat
{
    public sealed class clsAdreslerarasiTransferData
    {
        public static readonly clsAdreslerarasiTransferData Instance = new clsAdreslerarasiTransferData();

        /// <summary>
        /// The address whose code is the barcode: its id, short code and long text.
        /// </summary>
        public DataTable AdresVarMi_(string barkod)
        {
            return MyConnect.Instance.ExecuteReader(clsTools.YouConnect, "SELECT BOLUM_ID, KODU, AÇIKLAMASI FROM ADRESLER WHERE KODU = @KODU",
                CommandType.Text, MyConnect.Argumanlar(new { KODU = barkod }));
        }

        /// <summary>
        /// Writes the address movement and returns its id, 0 when the write fails.
        /// </summary>
        public int SevkiyatKaydet(clsSevkiyatvol2 satir)
        {
            KomutArgumanlari_[] argumanlar = MyConnect.Argumanlar(satir);
            // Each parameter name minus its first character is used as the column name, so a name
            // such as @MIKTAR gives MIKTAR. Both lists come from the same array in the same order,
            // so each column lines up with its value.
            return MyConnect.Instance.ExecuteScalar_Int(clsTools.YouConnect, string.Format("INSERT INTO LANRERO_{0}_ADRES_SATIRLARI ({1}) VALUES ({2}); SELECT SCOPE_IDENTITY()",
                clsTools.User.firmaBilgileri.FirmaKodu, string.Join(", ", argumanlar.Select(x => x.ParametreAdi.Substring(1))), string.Join(", ", argumanlar.Select(x => x.ParametreAdi))),
                CommandType.Text, 60, argumanlar);
        }

        public void SevkiyatSil(int id)
        {
            // Deletes by ID in the current firm's table; an id with no row deletes nothing.
            MyConnect.Instance.ExecuteNonQuery(clsTools.YouConnect, string.Format("DELETE FROM LANRERO_{0}_ADRES_SATIRLARI WHERE ID = @ID", clsTools.User.firmaBilgileri.FirmaKodu),
                CommandType.Text, MyConnect.Argumanlar(new { ID = id }));
        }
    }
}
