using Intermec.DataCollection;

namespace LANRERO_TORDELIN.OrtakClasslar
{
    /// <summary>
    /// Opens and releases the terminal's barcode reader for the screens.
    /// </summary>
    public sealed class clsIntermec
    {
        public static readonly clsIntermec Instance = new clsIntermec();

        public void barkodAyarlayici(out BarcodeReader bcr)
        {
            bcr = new BarcodeReader();
            bcr.ThreadedRead(true);
        }

        public void barkodKapatici(BarcodeReader bcr)
        {
            bcr.Dispose();
        }
    }
}
