/*
 * Tests device helpers in clsTerminal and the creation of the local database. Wireless strength is
 * read from a file in /proc/net/wireless layout that the tests write and point
 * NetworkInterface.WirelessPath at. The device id is checked against /etc/machine-id, and
 * clsVeriTabani must rebuild the database with an empty PARAM table.
 */
using System;
using System.Data;
using System.IO;
using OpenNETCF.Net.NetworkInformation;
using Xunit;

namespace LANRERO_TORDELIN.Tests
{
    public class CihazTests
    {
        const string Baslik = "Inter-| sta-|   Quality        |   Discarded packets\n face | tus | link level noise |  nwid  crypt   frag\n";

        /// <summary>
        /// Writes a temporary file holding the header and the given interface lines. With no lines,
        /// the file holds only the header.
        /// </summary>
        static void Kablosuz(params string[] satirlar)
        {
            string dosya = Path.GetTempFileName();
            File.WriteAllText(dosya, Baslik + string.Join("\n", satirlar) + "\n");
            NetworkInterface.WirelessPath = dosya;
        }

        [Fact]
        public void KablosuzSinyalDegerlendirilir()
        {
            try
            {
                // Levels -45 and -85 are rated Excellent and VeryLow. With that pair, both checks
                // are false. With -65 and -55, CheckWirelessStrength is true. With -55 and a
                // quality-0 link at -95, AslaIzinVerme is true.
                Kablosuz(" wlan0: 0000   60.  -45.  -256        0      0      0", " wlan1: 0000   20.  -85.  -256        0      0      0");
                Assert.Equal(new[] { "Excellent (-45)", "VeryLow (-85)" }, clsTerminal.GetWirelessStrength());
                Assert.False(clsTerminal.CheckWirelessStrength());
                Assert.False(clsTerminal.AslaIzinVerme());

                Kablosuz(" wlan0: 0000   50.  -65.  -256        0      0      0", " wlan1: 0000   60.  -55.  -256        0      0      0");
                Assert.True(clsTerminal.CheckWirelessStrength());

                Kablosuz(" wlan0: 0000   50.  -55.  -256        0      0      0", " wlan1: 0000    0.  -95.  -256        0      0      0");
                Assert.True(clsTerminal.AslaIzinVerme());

                Kablosuz();
                Assert.Empty(clsTerminal.GetWirelessStrength());
                Assert.False(clsTerminal.CheckWirelessStrength());
                Assert.False(clsTerminal.AslaIzinVerme());
            }
            finally
            {
                // Restores the default path so later code reads the real file.
                NetworkInterface.WirelessPath = "/proc/net/wireless";
            }
        }

        [Fact]
        public void CihazKimligiVeAdiOkunur()
        {
            // The first 20-byte buffer is too small for the id, so the call is retried with the
            // size the kernel asks for.
            string kimlik = File.ReadAllText("/etc/machine-id").Trim().ToUpperInvariant();
            // The expected id is the first 32 characters of the machine id in upper case, split
            // into two halves of 16 by a dash.
            Assert.Equal(kimlik.Substring(0, 16) + "-" + kimlik.Substring(16, 16), clsTerminal.DeviceID());
            Assert.Equal(System.Net.Dns.GetHostName(), clsTerminal.DeviceName());
        }

        [Fact]
        public void VeriTabaniBosParamTablosuylaKurulur()
        {
            clsVeriTabani.Ornekle.DataBaseOlustur();
            MyConnect.Instance.CeExecuteNonQuery(clsTools.MyConnect, "INSERT INTO PARAM (CNN, Test) VALUES (@CNN, @Test)", CommandType.Text,
                MyConnect.Argumanlar(new { CNN = "Data Source=x", Test = true }));
            Assert.Equal(1, MyConnect.Instance.CeExecuteReader(clsTools.MyConnect, "SELECT CNN, Test FROM PARAM").Rows.Count);

            // A second DataBaseOlustur returns true and leaves PARAM empty again, so the row
            // inserted above is gone.
            Assert.True(clsVeriTabani.Ornekle.DataBaseOlustur());
            Assert.Equal(0, MyConnect.Instance.CeExecuteReader(clsTools.MyConnect, "SELECT CNN, Test FROM PARAM").Rows.Count);
        }
    }
}
