/*
 * Serves the receiving side of depot transfers. It lists TURU 51 headers addressed to the user's
 * depot (AMBAR_ID2) that are not yet accepted, and reads their lines together with the lot record
 * that left the sending depot. Acceptance copies each exit lot record (G_C 1) as an entry (G_C 0)
 * into AMBAR_ID2 and then sets TERMINAL_ALINDI to 1. That flag drops the header from
 * GelenTransferler. Lines are found through an inner join to SERILOT exit records, so a line with
 * no such record is not returned.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LANRERO_TORDELIN.Ekranlar.AmbarTransfer.Giris
{
    public sealed class clsAmbarTransferGiris
    {
        public static readonly clsAmbarTransferGiris Instance = new clsAmbarTransferGiris();

        /// <summary>
        /// Transfers sent to the user's depot and not yet accepted. Columns: 0 ID, 1 fiche no,
        /// 2 sending depot, 3 sending staff, 4 date, 5 receiving depot id, 6 sending depot id.
        /// </summary>
        public DataTable GelenTransferler()
        {
            // The left joins keep a header whose sending depot or staff row is missing, with those
            // columns null. Headers come oldest first, by ID.
            return MyConnect.Instance.ExecuteReader(clsTools.YouConnect, string.Format("SELECT FB.ID, FB.FIS_NO AS [FİŞ NO], AM.ACIKLAMASI AS [GÖND. DEPO], KL.ADI AS [GÖND. PER.], " +
                "FB.TARIH AS [TARİH], FB.AMBAR_ID2, FB.AMBAR_ID FROM LANRERO_{0}_FBASLIK AS FB LEFT OUTER JOIN LANRERO_AMBARLAR AS AM ON AM.ID = FB.AMBAR_ID " +
                "LEFT OUTER JOIN LANRERO_KULLANICILAR AS KL ON KL.ID = FB.PERSONEL WHERE FB.TURU = 51 AND FB.AMBAR_ID2 = @AMBAR_ID2 AND FB.TERMINAL_ALINDI = 0 ORDER BY FB.ID",
                clsTools.User.firmaBilgileri.FirmaKodu), CommandType.Text, MyConnect.Argumanlar(new { AMBAR_ID2 = clsTools.User.ambarBilgileri.DEPO_ID }));
        }

        public List<clsGirisModal> GelenTransferSatirlari(int baslikID)
        {
            // All lines of one header in SATIR_NO order; the list is empty when none match.
            return Satirlar("BASLIK_ID", baslikID);
        }

        public clsGirisModal GelenTransferSatiri(int satirID)
        {
            // Looks up one line by its own ID; returns null when no TURU 51 line with an exit lot
            // record has that ID.
            return Satirlar("ID", satirID).FirstOrDefault();
        }

        /// <summary>
        /// The transfer's lines (TURU 51) with the lot that leaves the sending depot on each.
        /// </summary>
        List<clsGirisModal> Satirlar(string kolon, int id)
        {
            // kolon is written into the SQL text as a column name, and the two callers pass only
            // BASLIK_ID or ID. A line with several exit records yields one item per record.
            return MyConnect.Instance.ExecuteReader(clsTools.YouConnect, string.Format("SELECT MZ.KODU, MZ.ACIKLAMASI, ST.LOT_NO, ST.MIKTAR, MB.KODU, FS.SAP_DocumentNo, FS.SAP_FicheNoItem, FS.ID " +
                "FROM LANRERO_{0}_FSATIR AS FS INNER JOIN LANRERO_{0}_SERILOT AS ST ON ST.SATIR_ID = FS.ID AND ST.G_C = 1 LEFT OUTER JOIN LANRERO_{0}_MALZEME AS MZ ON MZ.ID = FS.ITEM_ID " +
                "LEFT OUTER JOIN LANRERO_{0}_MALZEME_BIRIMI AS MB ON MB.ID = FS.BIRIM_ID WHERE FS.TURU = 51 AND FS.{1} = @ID ORDER BY FS.SATIR_NO", clsTools.User.firmaBilgileri.FirmaKodu, kolon),
                CommandType.Text, MyConnect.Argumanlar(new { ID = id })).Rows.Cast<DataRow>().Select(dr => new clsGirisModal
                {
                    KODU = dr[0]._ToString(), ACIKLAMASI = dr[1]._ToString(), LOTNO = dr[2]._ToString(), MIKTAR = dr[3]._ToIntegerR(), BIRIM = dr[4]._ToString(),
                    SIPARIS_NO = dr[5]._ToString(), SIPARIS_KALEM = dr[6]._ToIntegerR(), SatirID = dr[7]._ToIntegerR()
                }).ToList();
        }

        /// <summary>
        /// Accepts the transfer: every lot that left the sending depot enters the receiving depot
        /// (G_C 0), and the transfer leaves the list.
        /// </summary>
        public void TransferOnay(int baslikID)
        {
            // Each entry copies the exit record's SATIR_ID, item, unit, quantity and lot, so stock
            // moves from AMBAR_ID to AMBAR_ID2 in LotBul's sum. The TERMINAL_ALINDI = 0 filter
            // runs before the UPDATE sets it to 1, so calling this again for the same header
            // inserts nothing more.
            MyConnect.Instance.ExecuteNonQuery(clsTools.YouConnect, string.Format("INSERT INTO LANRERO_{0}_SERILOT (TURU, SATIR_ID, ITEM_ID, BIRIM_ID, MIKTAR, LOT_NO, ACIKLAMA, AMBAR_ID, FIS_KILIT, G_C) " +
                "SELECT ST.TURU, ST.SATIR_ID, ST.ITEM_ID, ST.BIRIM_ID, ST.MIKTAR, ST.LOT_NO, ST.ACIKLAMA, FB.AMBAR_ID2, 0, 0 FROM LANRERO_{0}_SERILOT AS ST " +
                "INNER JOIN LANRERO_{0}_FSATIR AS FS ON FS.ID = ST.SATIR_ID INNER JOIN LANRERO_{0}_FBASLIK AS FB ON FB.ID = FS.BASLIK_ID " +
                "WHERE FB.ID = @ID AND FB.TERMINAL_ALINDI = 0 AND FS.TURU = 51 AND ST.G_C = 1; UPDATE LANRERO_{0}_FBASLIK SET TERMINAL_ALINDI = 1 WHERE ID = @ID",
                clsTools.User.firmaBilgileri.FirmaKodu), CommandType.Text, MyConnect.Argumanlar(new { ID = baslikID }));
        }
    }
}
