/*
 * Plain property bag for one lot row: product and main-unit ids, code and description, lot number,
 * decimal quantity with its unit name, document number, row id, a Gui string and two decimal
 * multipliers. It has no behaviour.
 */
using LANRERO_TORDELIN;

namespace LANRERO_TORDELIN.Ekranlar.AmbarTransfer.Cikis.Model
{
    public class clsSevkiyatLotlari
    {
        public int UrunID { get; set; }
        public int AnaBirimID { get; set; }
        public string Kodu { get; set; }
        public string Aciklamasi { get; set; }
        public string LotNo { get; set; }
        public decimal Miktar { get; set; }
        public string AnaBirim { get; set; }
        public string DocumentNo { get; set; }
        public int RowID { get; set; }
        public string Gui { get; set; }
        public decimal Carpan1 { get; set; }
        public decimal Carpan2 { get; set; }


    }//class
}//namespace
