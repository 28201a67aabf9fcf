using System.Collections.Generic;

namespace LANRERO_TORDELIN.Ekranlar.TeslimatIslemi.Model
{
    /// <summary>
    /// A scanned lot: its product, its stock in the depot (AnaMiktar) and the customer order
    /// numbers and items it belongs to.
    /// </summary>
    public class clsLotBilgisi
    {
        public int UrunID { get; set; }
        public string LotNo { get; set; }
        public decimal AnaMiktar { get; set; }
        public string SAP_DocumentNo { get; set; }
        public int SAP_RowID { get; set; }
        /// <summary>
        /// Every SAP_DocumentNo / SAP_RowID pair of the lot.
        /// </summary>
        public List<clsLotBilgisi> documentVeRowId { get; set; }
    }
}
