namespace LANRERO_TORDELIN.AdreslerarasiSevkiyat
{
    /// <summary>
    /// The move being prepared on the screen: the lot, its source address and the target address.
    /// </summary>
    public class clsAdreslerArasi
    {
        public string Birim { get; set; }
        public int BirimId { get; set; }
        public int carpan_1 { get; set; }
        public int carpan_2 { get; set; }
        public int CikisAdresId { get; set; }
        public string CikisAdresKisa { get; set; }
        public string CikisAdresUzun { get; set; }
        public int GirisAdresId { get; set; }
        public string GirisAdresKisa { get; set; }
        public string GirisAdresUzun { get; set; }
        public int ItemId { get; set; }
        public bool LotMu { get; set; }
        public string LotNo { get; set; }
        public double Miktar { get; set; }
        public string UrunAd { get; set; }
    }
}
