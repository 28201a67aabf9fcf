namespace LANRERO_TORDELIN.Kullanici
{
    /// <summary>
    /// The logged-in user, with the firm and the depot the user works for.
    /// </summary>
    public class clsUser
    {
        public int ID { get; set; }
        public clsFirmaBilgileri firmaBilgileri = new clsFirmaBilgileri();
        public clsAmbarBilgileri ambarBilgileri = new clsAmbarBilgileri();
    }

    public class clsFirmaBilgileri
    {
        public int FirmaID { get; set; }
        /// <summary>
        /// The {0} in the firm's table names, e.g. "001" in LANRERO_001_FSATIR.
        /// </summary>
        public string FirmaKodu { get; set; }
    }

    public class clsAmbarBilgileri
    {
        public int DEPO_ID { get; set; }
    }
}
