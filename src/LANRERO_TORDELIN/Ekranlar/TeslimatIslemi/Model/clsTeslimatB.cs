using System;

namespace LANRERO_TORDELIN.Ekranlar.TeslimatIslemi.Model
{
    /// <summary>
    /// A delivery (open customer order). The list grid reads the properties by position.
    /// </summary>
    public class clsTeslimatB
    {
        public int ID { get; set; }
        public int CariID { get; set; }
        public string TeslimatNo { get; set; }
        public DateTime Tarih { get; set; }
        public string CariKodu { get; set; }
        public string Cari { get; set; }
        /// <summary>
        /// 1 when a shipment (TURU 7) was already written for the delivery's order lines.
        /// </summary>
        public int TekrarYukle { get; set; }
    }
}
