/*
 * Drives the delivery screen: it lists the depot's open customer orders and their lines, and looks
 * up scanned lots through clsAmbarTransferCikis. Lots added on the screen are kept in SEVKIYAT_LOG
 * under the delivery's id until the shipment is written. Every query is a format string whose {0}
 * becomes the firm code, run through Oku for tables and TekDeger for single integers.
 * SevkiyatiKaydetV2 reuses clsAmbarTransferCikis.SatirEkle and FisSil with TURU 7, so each
 * shipment line also writes the lot's exit (G_C 1) from the user's depot.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LANRERO_TORDELIN.Ekranlar.AmbarTransfer.Cikis;
using LANRERO_TORDELIN.Ekranlar.AmbarTransfer.Cikis.Model;
using LANRERO_TORDELIN.Ekranlar.TeslimatIslemi.Model;

namespace LANRERO_TORDELIN.Ekranlar.TeslimatIslemi
{
    /// <summary>
    /// Deliveries are the depot's open customer orders (SIPARIS_B / SIPARIS_S). Lots added on the
    /// screen are stored on the server (SEVKIYAT_LOG) until the shipment is written.
    /// </summary>
    public sealed class clsTeslimatIslemleri
    {
        public static readonly clsTeslimatIslemleri Instance = new clsTeslimatIslemleri();

        /// <summary>
        /// sql goes through string.Format, so {0} is the firm code and any literal brace would have
        /// to be doubled. degerler supplies the @ parameters through MyConnect.Argumanlar.
        /// </summary>
        DataTable Oku(string sql, object degerler)
        {
            return MyConnect.Instance.ExecuteReader(clsTools.YouConnect, string.Format(sql, clsTools.User.firmaBilgileri.FirmaKodu), CommandType.Text, MyConnect.Argumanlar(degerler));
        }

        /// <summary>
        /// Used for COUNT(*) checks and for INSERTs ending in SELECT SCOPE_IDENTITY(), with a
        /// timeout of 60. Callers whose statement returns no value ignore the result.
        /// </summary>
        int TekDeger(string sql, object degerler)
        {
            return MyConnect.Instance.ExecuteScalar_Int(clsTools.YouConnect, string.Format(sql, clsTools.User.firmaBilgileri.FirmaKodu), CommandType.Text, 60, MyConnect.Argumanlar(degerler));
        }

        public List<clsTeslimatB> TeslimatBilgisi()
        {
            // The CASE column becomes TekrarYukle. It is 1 when any line of the order matches a
            // TURU 7 FSATIR line by customer order number and item, which are the SAP_DocumentNo
            // and SAP_FicheNoItem that SevkiyatiKaydetV2 writes through SatirEkle. Only orders of
            // the user's depot with MANUEL_KAPAT 0 are listed, by date and then ID.
            return Oku("SELECT SB.ID, SB.CARI_ID, SB.FIS_NO, SB.TARIH, CR.KODU, CR.UNVANI, CASE WHEN EXISTS (SELECT SS.ID FROM LANRERO_{0}_SIPARIS_S AS SS " +
                "INNER JOIN LANRERO_{0}_FSATIR AS FS ON FS.SAP_DocumentNo = SS.MUSTERI_SIP_NO AND FS.SAP_FicheNoItem = SS.MUSTERI_SIP_KALEMI WHERE SS.SIPARIS_ID = SB.ID AND FS.TURU = 7) " +
                "THEN 1 ELSE 0 END FROM LANRERO_{0}_SIPARIS_B AS SB LEFT OUTER JOIN LANRERO_{0}_CARI AS CR ON CR.ID = SB.CARI_ID " +
                "WHERE SB.AMBAR_ID = @AMBAR_ID AND SB.MANUEL_KAPAT = 0 ORDER BY SB.TARIH, SB.ID", new { AMBAR_ID = clsTools.User.ambarBilgileri.DEPO_ID })
                .Rows.Cast<DataRow>().Select(dr => new clsTeslimatB
                {
                    ID = dr[0]._ToIntegerR(), CariID = dr[1]._ToIntegerR(), TeslimatNo = dr[2]._ToString(), Tarih = dr[3]._ToDateTimeR(),
                    CariKodu = dr[4]._ToString(), Cari = dr[5]._ToString(), TekrarYukle = dr[6]._ToIntegerR()
                }).ToList();
        }

        /// <summary>
        /// False when the delivery was closed (loaded) meanwhile.
        /// </summary>
        public bool TeslimatKontrol(int id)
        {
            // Checks MANUEL_KAPAT by id at the moment of the call, apart from the list
            // TeslimatBilgisi read earlier.
            return TekDeger("SELECT COUNT(*) FROM LANRERO_{0}_SIPARIS_B WHERE ID = @ID AND MANUEL_KAPAT = 0", new { ID = id }) > 0;
        }

        public List<clsTeslimatS> TeslimatSatirlari(int id)
        {
            // Columns 0 to 14 map by position onto clsTeslimatS, and lines come in SIRA_NO order.
            // The left joins keep lines whose product or unit row is missing.
            return Oku("SELECT SS.ID, SS.SIPARIS_ID, SS.ITEM_ID, SS.BIRIM_ID, SS.CARPAN1, SS.CARPAN2, SS.SIRA_NO, MZ.KODU, MZ.ACIKLAMASI, SS.MUSTERI_STOK_KODU, SS.MIKTAR, MB.KODU, " +
                "SS.HAZIR_TARIHI, SS.MUSTERI_SIP_NO, SS.MUSTERI_SIP_KALEMI FROM LANRERO_{0}_SIPARIS_S AS SS LEFT OUTER JOIN LANRERO_{0}_MALZEME AS MZ ON MZ.ID = SS.ITEM_ID " +
                "LEFT OUTER JOIN LANRERO_{0}_MALZEME_BIRIMI AS MB ON MB.ID = SS.BIRIM_ID WHERE SS.SIPARIS_ID = @ID ORDER BY SS.SIRA_NO", new { ID = id })
                .Rows.Cast<DataRow>().Select(dr => new clsTeslimatS
                {
                    ID = dr[0]._ToIntegerR(), SiparisID = dr[1]._ToIntegerR(), UrunID = dr[2]._ToIntegerR(), BirimID = dr[3]._ToIntegerR(), Carpan1 = dr[4]._ToDecimalR(),
                    Carpan2 = dr[5]._ToDecimalR(), SiraNo = dr[6]._ToIntegerR(), Kodu = dr[7]._ToString(), Aciklamasi = dr[8]._ToString(), MusteriStokKodu = dr[9]._ToString(),
                    Miktar = dr[10]._ToDecimalR(), Birim = dr[11]._ToString(), HazirTarihi = dr[12]._ToDateTimeR(), MusteriSipNo = dr[13]._ToString(), MusteriSipKalemi = dr[14]._ToIntegerR()
                }).ToList();
        }

        /// <summary>
        /// The lot in the user's depot with all its customer order / item pairs; null when unknown.
        /// </summary>
        public clsLotBilgisi LotBilgisiGetir2(string lotNo)
        {
            // The one-argument LotBilgisiGetir returns null when the lot number has no SERILOT
            // record, and this check relies on that. A lot that exists but has no stock in the
            // depot still comes back, with AnaMiktar 0 or below.
            clsSevkiyatLotlari lot = clsAmbarTransferCikis.Instance.LotBilgisiGetir(lotNo);
            if (lot == null) return null;
            return new clsLotBilgisi
            {
                UrunID = lot.UrunID, LotNo = lot.LotNo, AnaMiktar = lot.Miktar, SAP_DocumentNo = lot.DocumentNo, SAP_RowID = lot.RowID,
                documentVeRowId = clsAmbarTransferCikis.Instance.Belgeler(lotNo).Rows.Cast<DataRow>()
                    .Select(dr => new clsLotBilgisi { SAP_DocumentNo = dr[0]._ToString(), SAP_RowID = dr[1]._ToIntegerR() }).ToList()
            };
        }

        public bool HafizadaVarmi(int teslimatID)
        {
            // True when at least one SEVKIYAT_LOG row exists for the delivery id.
            return TekDeger("SELECT COUNT(*) FROM LANRERO_{0}_SEVKIYAT_LOG WHERE TESLIMAT_ID = @ID", new { ID = teslimatID }) > 0;
        }

        public List<clsSevkiyatLotu> AradanGetir(int teslimatID)
        {
            // Rows come back in insertion order (by ID). SiraNo is not stored, so it stays 0 on
            // the returned lots.
            return Oku("SELECT SatirGui, SiparisSatirID, SiparisSiraNo, Kodu, LotNo, Miktar FROM LANRERO_{0}_SEVKIYAT_LOG WHERE TESLIMAT_ID = @ID ORDER BY ID", new { ID = teslimatID })
                .Rows.Cast<DataRow>().Select(dr => new clsSevkiyatLotu
                {
                    Gui = dr[0]._ToString(), SiparisSatirID = dr[1]._ToIntegerR(), SiparisSiraNo = dr[2]._ToIntegerR(), Kodu = dr[3]._ToString(), LotNo = dr[4]._ToString(), Miktar = dr[5]._ToDecimalR()
                }).ToList();
        }

        public void ArayaKaydet(clsSevkiyatLotu lot, int teslimatID)
        {
            // The lot's Gui is stored as SatirGui, the key AradanSil deletes by. TekDeger's result
            // is ignored because the INSERT returns no value.
            TekDeger("INSERT INTO LANRERO_{0}_SEVKIYAT_LOG (TESLIMAT_ID, SatirGui, SiparisSatirID, SiparisSiraNo, Kodu, LotNo, Miktar) " +
                "VALUES (@TESLIMAT_ID, @SatirGui, @SiparisSatirID, @SiparisSiraNo, @Kodu, @LotNo, @Miktar)",
                new { TESLIMAT_ID = teslimatID, SatirGui = lot.Gui, lot.SiparisSatirID, lot.SiparisSiraNo, lot.Kodu, lot.LotNo, lot.Miktar });
        }

        public void AradanSil(string satirGui)
        {
            // Removes every log row with that Gui; a Gui with no row deletes nothing.
            TekDeger("DELETE FROM LANRERO_{0}_SEVKIYAT_LOG WHERE SatirGui = @SatirGui", new { SatirGui = satirGui });
        }

        /// <summary>
        /// False, with the reason in eksikler, when the delivery is no longer open.
        /// </summary>
        public bool SevkiyatKontrol(string teslimatNo, out string eksikler)
        {
            // An out parameter must be assigned on every path, so it starts empty for the success
            // case.
            eksikler = string.Empty;
            // Matches by FIS_NO (the delivery's TeslimatNo), not by id, so any open order with
            // that number passes.
            if (TekDeger("SELECT COUNT(*) FROM LANRERO_{0}_SIPARIS_B WHERE FIS_NO = @FIS_NO AND MANUEL_KAPAT = 0", new { FIS_NO = teslimatNo }) > 0) return true;
            eksikler = string.Format("{0} nolu teslimat açık değildir.\nSevkiyat kaydedilemez.", teslimatNo);
            return false;
        }

        /// <summary>
        /// Writes the shipment: a TURU 7 header and, per lot, a line carrying its order line's
        /// customer order number and item and the lot's exit from the depot. Returns the header's
        /// id, 0 when anything failed (and nothing is kept).
        /// </summary>
        public int SevkiyatiKaydetV2(clsTeslimatB fisBaslik, List<clsTeslimatS> satirlar, List<clsSevkiyatLotu> lotlar)
        {
            int ambarID = clsTools.User.ambarBilgileri.DEPO_ID;
            // FIS_NO is the delivery number and CARI_ID is the order's customer. fisID is the new
            // header's identity.
            int fisID = TekDeger("INSERT INTO LANRERO_{0}_FBASLIK (TURU, FIS_NO, TARIH, AMBAR_ID, CARI_ID, PERSONEL) VALUES (7, @FIS_NO, GETDATE(), @AMBAR_ID, @CARI_ID, @PERSONEL); SELECT SCOPE_IDENTITY()",
                new { FIS_NO = fisBaslik.TeslimatNo, AMBAR_ID = ambarID, CARI_ID = fisBaslik.CariID, PERSONEL = clsTools.User.ID });
            // On the first failed line, FisSil deletes the header with every line and lot exit
            // already written and sets fisID to 0. For example, with three lots, a failure on the
            // second also removes the first lot's line and exit.
            foreach (clsSevkiyatLotu lot in lotlar)
            {
                // Each lot must name a line of satirlar by SiparisSatirID, or First throws
                // InvalidOperationException. This lookup still runs after a failure, while the
                // fisID > 0 test skips any further writes.
                clsTeslimatS satir = satirlar.First(x => x.ID == lot.SiparisSatirID);
                // Product, unit, multipliers and customer order / item come from the order line;
                // lot number, quantity and Gui come from the lot. The line's SATIR_NO is
                // lot.SiraNo.
                if (fisID > 0 && clsAmbarTransferCikis.Instance.SatirEkle(7, fisID, lot.SiraNo, ambarID, new clsSevkiyatLotlari
                {
                    UrunID = satir.UrunID, AnaBirimID = satir.BirimID, LotNo = lot.LotNo, Miktar = lot.Miktar, DocumentNo = satir.MusteriSipNo,
                    RowID = satir.MusteriSipKalemi, Gui = lot.Gui, Carpan1 = satir.Carpan1, Carpan2 = satir.Carpan2
                }) == 0)
                    fisID = clsAmbarTransferCikis.Instance.FisSil(fisID);
            }
            // An empty lotlar still leaves a header with no lines and returns its id.
            return fisID;
        }
    }
}
