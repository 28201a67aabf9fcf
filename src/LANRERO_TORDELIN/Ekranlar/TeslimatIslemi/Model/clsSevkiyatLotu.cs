namespace LANRERO_TORDELIN.Ekranlar.TeslimatIslemi.Model
{
    /// <summary>
    /// A lot added to the shipment. The lots grid reads Gui at index 0.
    /// </summary>
    public class clsSevkiyatLotu
    {
        public string Gui { get; set; }
        public int SiparisSatirID { get; set; }
        public int SiparisSiraNo { get; set; }
        public int SiraNo { get; set; }
        public string Kodu { get; set; }
        public string LotNo { get; set; }
        public decimal Miktar { get; set; }
    }
}
