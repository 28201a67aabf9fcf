// Stand-in for Intermec's Intermec.DataCollection scanner library, for machines without the
// terminal's scanner: each line typed on the program's standard input is one scan. It is raised,
// on the thread that opened the reader, to the reader opened last and still reading.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Intermec.DataCollection
{
    public delegate void BarcodeReadEventHandler(object sender, BarcodeReadEventArgs bre);

    public class BarcodeReadEventArgs : EventArgs
    {
        public string strDataBuffer;
    }

    public class BarcodeReader : IDisposable
    {
        static readonly List<BarcodeReader> acik = new List<BarcodeReader>();
        static Thread okuyucu;
        SynchronizationContext baglam;

        public event BarcodeReadEventHandler BarcodeRead;

        public void ThreadedRead(bool oku)
        {
            lock (acik)
            {
                acik.Remove(this);
                if (!oku) return;
                baglam = SynchronizationContext.Current ?? new SynchronizationContext();
                acik.Add(this);
                if (okuyucu != null) return;
                okuyucu = new Thread(StandartGirdiyiOku) { IsBackground = true };
                okuyucu.Start();
            }
        }

        static void StandartGirdiyiOku()
        {
            string satir;
            while ((satir = Console.In.ReadLine()) != null)
            {
                BarcodeReader son;
                lock (acik) son = acik.Count == 0 ? null : acik[acik.Count - 1];
                if (son == null) continue;
                string veri = satir;
                son.baglam.Post(_ => son.Okundu(veri), null);
            }
        }

        void Okundu(string veri)
        {
            BarcodeReadEventHandler olay = BarcodeRead;
            if (olay != null) olay(this, new BarcodeReadEventArgs { strDataBuffer = veri + "\r" });
        }

        public void Dispose()
        {
            ThreadedRead(false);
        }
    }
}
