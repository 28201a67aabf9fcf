using System;

namespace LANRERO_TORDELIN.Ekranlar.TeslimatIslemi.Model
{
    /// <summary>
    /// A delivery line. The lines grid shows the properties from SiraNo (index 6) on by position.
    /// </summary>
    public class clsTeslimatS
    {
        public int ID { get; set; }
        public int SiparisID { get; set; }
        public int UrunID { get; set; }
        public int BirimID { get; set; }
        public decimal Carpan1 { get; set; }
        public decimal Carpan2 { get; set; }
        public int SiraNo { get; set; }
        public string Kodu { get; set; }
        public string Aciklamasi { get; set; }
        public string MusteriStokKodu { get; set; }
        public decimal Miktar { get; set; }
        public string Birim { get; set; }
        public DateTime HazirTarihi { get; set; }
        public string MusteriSipNo { get; set; }
        public int MusteriSipKalemi { get; set; }
    }
}
