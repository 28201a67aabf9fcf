using System;
using System.Collections.Generic;
using System.Data;
using LANRERO_TORDELIN.Ekranlar.AmbarTransfer.Cikis.Model;

namespace LANRERO_TORDELIN.Ekranlar.AmbarTransfer.Cikis
{
    public sealed class clsAmbarTransferCikis
    {
        public static readonly clsAmbarTransferCikis Instance = new clsAmbarTransferCikis();

        /// <summary>
        /// The lot in the user's depot; null when the lot has no record at all.
        /// </summary>
        public clsSevkiyatLotlari LotBilgisiGetir(string lotNo)
        {
            return LotBul(lotNo, clsTools.User.ambarBilgileri.DEPO_ID);
        }

        /// <summary>
        /// The lot in the given depot; an empty lot (UrunID 0) when the lot has no record at all.
        /// </summary>
        public clsSevkiyatLotlari LotBilgisiGetir(string lotNo, int ambarID)
        {
            return LotBul(lotNo, ambarID) ?? new clsSevkiyatLotlari();
        }

        /// <summary>
        /// Product and unit come from the lot's records; Miktar is its stock in the depot, entries
        /// (G_C 0) less exits (G_C 1); DocumentNo and RowID are the first customer order and item
        /// the lot belongs to, "" and 0 when none.
        /// </summary>
        clsSevkiyatLotlari LotBul(string lotNo, int ambarID)
        {
            DataTable dt = MyConnect.Instance.ExecuteReader(clsTools.YouConnect, string.Format("SELECT ST.ITEM_ID, ST.BIRIM_ID, MZ.KODU, MZ.ACIKLAMASI, MB.KODU, " +
                "SUM(CASE WHEN ST.AMBAR_ID = @AMBAR_ID THEN (CASE ST.G_C WHEN 0 THEN ST.MIKTAR ELSE -ST.MIKTAR END) ELSE 0 END) FROM LANRERO_{0}_SERILOT AS ST " +
                "LEFT OUTER JOIN LANRERO_{0}_MALZEME AS MZ ON MZ.ID = ST.ITEM_ID LEFT OUTER JOIN LANRERO_{0}_MALZEME_BIRIMI AS MB ON MB.ID = ST.BIRIM_ID " +
                "WHERE ST.LOT_NO = @LOT_NO GROUP BY ST.ITEM_ID, ST.BIRIM_ID, MZ.KODU, MZ.ACIKLAMASI, MB.KODU", clsTools.User.firmaBilgileri.FirmaKodu),
                CommandType.Text, MyConnect.Argumanlar(new { AMBAR_ID = ambarID, LOT_NO = lotNo }));
            if (dt.Rows.Count == 0) return null;
            DataRow dr = dt.Rows[0];
            DataTable belgeler = Belgeler(lotNo);
            return new clsSevkiyatLotlari
            {
                UrunID = dr[0]._ToIntegerR(), AnaBirimID = dr[1]._ToIntegerR(), Kodu = dr[2]._ToString(), Aciklamasi = dr[3]._ToString(), AnaBirim = dr[4]._ToString(),
                LotNo = lotNo, Miktar = dr[5]._ToDecimalR(), Gui = Guid.NewGuid().ToString(), Carpan1 = 1, Carpan2 = 1,
                DocumentNo = belgeler.Rows.Count > 0 ? belgeler.Rows[0][0]._ToString() : string.Empty,
                RowID = belgeler.Rows.Count > 0 ? belgeler.Rows[0][1]._ToIntegerR() : 0
            };
        }

        /// <summary>
        /// The customer order numbers and items (SAP_DocumentNo, SAP_RowID) of the lot's lines.
        /// </summary>
        internal DataTable Belgeler(string lotNo)
        {
            return MyConnect.Instance.ExecuteReader(clsTools.YouConnect, string.Format("SELECT DISTINCT FS.SAP_DocumentNo, FS.SAP_RowID FROM LANRERO_{0}_SERILOT AS ST " +
                "INNER JOIN LANRERO_{0}_FSATIR AS FS ON FS.ID = ST.SATIR_ID WHERE ST.LOT_NO = @LOT_NO AND FS.SAP_DocumentNo <> ''", clsTools.User.firmaBilgileri.FirmaKodu),
                CommandType.Text, MyConnect.Argumanlar(new { LOT_NO = lotNo }));
        }

        /// <summary>
        /// Writes a transfer to the receiving depot, which frmGelenTransferler there lists until it
        /// is accepted: a TURU 51 header and, per lot, a line and the lot's exit from this depot.
        /// fisID is the header's id, 0 when anything failed (and nothing is kept).
        /// </summary>
        public string AmbarTransferFisEkle(List<clsSevkiyatLotlari> lotlar, int aliciAmbarID, out int fisID)
        {
            int ambarID = clsTools.User.ambarBilgileri.DEPO_ID;
            string fisNo = DateTime.Now.ToString("yyyyMMddHHmmss");
            fisID = MyConnect.Instance.ExecuteScalar_Int(clsTools.YouConnect, string.Format("INSERT INTO LANRERO_{0}_FBASLIK (TURU, FIS_NO, TARIH, AMBAR_ID, AMBAR_ID2, PERSONEL, TERMINAL_ALINDI) " +
                "VALUES (51, @FIS_NO, GETDATE(), @AMBAR_ID, @AMBAR_ID2, @PERSONEL, 0); SELECT SCOPE_IDENTITY()", clsTools.User.firmaBilgileri.FirmaKodu),
                CommandType.Text, 60, MyConnect.Argumanlar(new { FIS_NO = fisNo, AMBAR_ID = ambarID, AMBAR_ID2 = aliciAmbarID, PERSONEL = clsTools.User.ID }));
            for (int i = 0; fisID > 0 && i < lotlar.Count; i++)
                if (SatirEkle(51, fisID, i + 1, ambarID, lotlar[i]) == 0)
                    fisID = FisSil(fisID);
            if (fisID == 0) return "Transfer fişi kaydedilemedi.\n" + MyConnect.Instance._hata.Message;
            return string.Format("{0} nolu transfer fişi ile {1} lot gönderilmiştir.", fisNo, lotlar.Count);
        }

        /// <summary>
        /// Writes one line of the header and the lot's exit (G_C 1) from the depot; returns the line's
        /// id, 0 when a write failed.
        /// </summary>
        internal int SatirEkle(int turu, int baslikID, int satirNo, int ambarID, clsSevkiyatLotlari lot)
        {
            int satirID = MyConnect.Instance.ExecuteScalar_Int(clsTools.YouConnect, string.Format("INSERT INTO LANRERO_{0}_FSATIR (BASLIK_ID, TURU, ITEM_ID, BIRIM_ID, MIKTAR, TESLIM_TARIHI, AMBAR_ID, " +
                "SERI_LOT, SATIR_NO, CARPAN1, CARPAN2, GUI_ID, SATIR_TIP, SAP_RowID, SAP_DocumentNo, SAP_FicheNoItem) VALUES (@BASLIK_ID, @TURU, @ITEM_ID, @BIRIM_ID, @MIKTAR, " +
                "CONVERT(DATE, GETDATE()), @AMBAR_ID, 1, @SATIR_NO, @CARPAN1, @CARPAN2, @GUI_ID, 0, @SAP_RowID, @SAP_DocumentNo, @SAP_RowID); SELECT SCOPE_IDENTITY()", clsTools.User.firmaBilgileri.FirmaKodu),
                CommandType.Text, 60, MyConnect.Argumanlar(new { BASLIK_ID = baslikID, TURU = turu, ITEM_ID = lot.UrunID, BIRIM_ID = lot.AnaBirimID, MIKTAR = lot.Miktar, AMBAR_ID = ambarID,
                    SATIR_NO = satirNo, CARPAN1 = lot.Carpan1, CARPAN2 = lot.Carpan2, GUI_ID = lot.Gui, SAP_RowID = lot.RowID, SAP_DocumentNo = lot.DocumentNo }));
            if (satirID == 0) return 0;
            return MyConnect.Instance.ExecuteScalar_Int(clsTools.YouConnect, string.Format("INSERT INTO LANRERO_{0}_SERILOT (TURU, SATIR_ID, ITEM_ID, BIRIM_ID, MIKTAR, LOT_NO, ACIKLAMA, AMBAR_ID, FIS_KILIT, G_C) " +
                "VALUES (@TURU, @SATIR_ID, @ITEM_ID, @BIRIM_ID, @MIKTAR, @LOT_NO, @SATIR_NO, @AMBAR_ID, 0, 1); SELECT SCOPE_IDENTITY()", clsTools.User.firmaBilgileri.FirmaKodu),
                CommandType.Text, 60, MyConnect.Argumanlar(new { TURU = turu, SATIR_ID = satirID, ITEM_ID = lot.UrunID, BIRIM_ID = lot.AnaBirimID, MIKTAR = lot.Miktar, LOT_NO = lot.LotNo,
                    SATIR_NO = satirNo, AMBAR_ID = ambarID })) > 0 ? satirID : 0;
        }

        /// <summary>
        /// Deletes a header with its lines and lot records; returns 0 as the header's new id.
        /// </summary>
        internal int FisSil(int fisID)
        {
            MyConnect.Instance.ExecuteNonQuery(clsTools.YouConnect, string.Format("DELETE FROM LANRERO_{0}_SERILOT WHERE SATIR_ID IN (SELECT ID FROM LANRERO_{0}_FSATIR WHERE BASLIK_ID = @ID); " +
                "DELETE FROM LANRERO_{0}_FSATIR WHERE BASLIK_ID = @ID; DELETE FROM LANRERO_{0}_FBASLIK WHERE ID = @ID", clsTools.User.firmaBilgileri.FirmaKodu),
                CommandType.Text, MyConnect.Argumanlar(new { ID = fisID }));
            return 0;
        }
    }
}
