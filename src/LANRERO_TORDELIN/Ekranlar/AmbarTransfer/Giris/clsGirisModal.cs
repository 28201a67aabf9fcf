/*
 * A plain data holder with no logic: each value is kept exactly as assigned, and unset strings
 * stay null.
 */
namespace LANRERO_TORDELIN.Ekranlar.AmbarTransfer.Giris
{
    public class clsGirisModal
    {
        public string KODU { get; set; }
        public string ACIKLAMASI { get; set; }
        public string LOTNO { get; set; }
        /// <summary>
        /// MIKTAR is an int, so it holds only whole quantities and defaults to zero.
        /// </summary>
        public int MIKTAR { get; set; }
        public string BIRIM { get; set; }
        public string SIPARIS_NO { get; set; }
        public int SIPARIS_KALEM { get; set; }
        public bool Onay { get; set; }
        public int SatirID { get; set; }
    }
}
