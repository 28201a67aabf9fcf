using System.Data;

namespace LANRERO_TORDELIN.Ekranlar.SayimIslemi
{
    /// <summary>
    /// Stock counts: a header (SAYIM_B, AKTIF while the count is open) and its lot lines (SAYIM_S).
    /// </summary>
    public sealed class clsSayimIslemi
    {
        public static readonly clsSayimIslemi Instance = new clsSayimIslemi();

        public bool SayimAktifMi(int sayimID)
        {
            return MyConnect.Instance.ExecuteScalar_Int(clsTools.YouConnect, string.Format("SELECT COUNT(*) FROM LANRERO_{0}_SAYIM_B WHERE ID = @ID AND AKTIF = 1", clsTools.User.firmaBilgileri.FirmaKodu),
                CommandType.Text, 60, MyConnect.Argumanlar(new { ID = sayimID })) > 0;
        }

        /// <summary>
        /// The count's lines for the lot: ID, KODU, ACIKLAMASI, LOT_NO, SAYILAN_MIKTAR.
        /// </summary>
        public DataTable SayimSatir(int sayimID, string lotNo)
        {
            return MyConnect.Instance.ExecuteReader(clsTools.YouConnect, string.Format("SELECT SS.ID, MZ.KODU, MZ.ACIKLAMASI, SS.LOT_NO, SS.SAYILAN_MIKTAR FROM LANRERO_{0}_SAYIM_S AS SS " +
                "LEFT OUTER JOIN LANRERO_{0}_MALZEME AS MZ ON MZ.ID = SS.ITEM_ID WHERE SS.SAYIM_ID = @SAYIM_ID AND SS.LOT_NO = @LOT_NO", clsTools.User.firmaBilgileri.FirmaKodu),
                CommandType.Text, MyConnect.Argumanlar(new { SAYIM_ID = sayimID, LOT_NO = lotNo }));
        }
    }
}
