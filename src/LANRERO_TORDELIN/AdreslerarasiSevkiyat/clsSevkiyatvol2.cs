using System;

namespace LANRERO_TORDELIN.AdreslerarasiSevkiyat
{
    /// <summary>
    /// One LANRERO_{firm}_ADRES_SATIRLARI row; each property is the column of the same name.
    /// </summary>
    public class clsSevkiyatvol2
    {
        public int ADRESID { get; set; }
        public string KISA_ACIKLAMA { get; set; }
        public string UZUN_ACIKLAMA { get; set; }
        public double MIKTAR { get; set; }
        public int ITEM_ID { get; set; }
        public int BIRIM_ID { get; set; }
        public int AMBAR_ID { get; set; }
        /// <summary>
        /// true for an exit from the address, false for an entry.
        /// </summary>
        public bool G_C { get; set; }
        public int TIP { get; set; }
        public int CARPAN_1 { get; set; }
        public int CARPAN_2 { get; set; }
        public int PERSONEL { get; set; }
        public DateTime TARIH { get; set; }
        public int FSATIR_ID { get; set; }
        public int SIPARIS_SID { get; set; }
        public int LOT_ID { get; set; }
        public string LOT_NO { get; set; }
        public int TALEP_ID { get; set; }
        public int SAYIM_ID { get; set; }
    }
}
