/*
 * Gathers device facts on a Windows CE terminal: Wi-Fi signal state through OpenNETCF network
 * interfaces, form centering on the primary screen, the host name, and a hardware ID read through
 * KernelIoControl. The three wireless methods each enumerate all adapters afresh. They consider
 * only adapters whose runtime type is exactly WirelessNetworkInterface. GetDeviceID is the only
 * user of the P/Invoke and the IOCTL fields, and outside code reaches it only through DeviceID.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;

namespace LANRERO_TORDELIN
{
    class clsTerminal
    {
        #region "Wireless METOTLAR"

        /// <summary>
        /// SetLastError = true lets GetDeviceID read the failure reason with
        /// Marshal.GetLastWin32Error after a false return.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        private static extern bool KernelIoControl(int dwIoControlCode, IntPtr lpInBuf, int nInBufSize, byte[] lpOutBuf, int nOutBufSize, ref int lpBytesReturned);

        private static int METHOD_BUFFERED = 0;
        private static int FILE_ANY_ACCESS = 0;
        private static int FILE_DEVICE_HAL = 0x00000101;
        /// <summary>
        /// Static initializers run in textual order, so the three fields above must stay declared
        /// before this one or it reads them as 0. Result: 0x101 &lt;&lt; 16 = 0x01010000, plus 21
        /// &lt;&lt; 2 = 0x54, gives 0x01010054.
        /// </summary>
        private static int IOCTL_HAL_GET_DEVICEID = (clsTerminal.FILE_DEVICE_HAL << 16) | (clsTerminal.FILE_ANY_ACCESS << 14) | (21 << 2) | clsTerminal.METHOD_BUFFERED;
        /// <summary>
        /// Win32 error codes matched in GetDeviceID's loop: 50 ends in NotSupportedException, while
        /// 122 triggers a larger buffer and another call.
        /// </summary>
        private const int ERROR_NOT_SUPPORTED = 50;
        private const int ERROR_INSUFFICIENT_BUFFER = 122;

        /// <summary>
        /// Each entry pairs the strength category with its decibel reading, so Good at -60 gives
        /// "Good (-60)". The array is empty when no adapter matches.
        /// </summary>
        internal static string[] GetWirelessStrength()
        {
            List<string> list = new List<string>();

            OpenNETCF.Net.NetworkInformation.INetworkInterface[] nic = OpenNETCF.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            foreach (OpenNETCF.Net.NetworkInformation.INetworkInterface item in nic)
            {
                // GetType equality is an exact match, so an adapter of a class derived from
                // WirelessNetworkInterface is skipped here and in the two checks below.
                if (item.GetType() == typeof(OpenNETCF.Net.NetworkInformation.WirelessNetworkInterface))
                {
                    list.Add(String.Format("{0} ({1})", ((OpenNETCF.Net.NetworkInformation.WirelessNetworkInterface)item).SignalStrength.Strength, ((OpenNETCF.Net.NetworkInformation.WirelessNetworkInterface)item).SignalStrength.Decibels));
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// True only when every matching adapter reports Good, VeryGood or Excellent. The first
        /// other value ends the loop with false, and with no matching adapter the initial false
        /// stands. For example, Good then NoSignal gives false.
        /// </summary>
        internal static bool CheckWirelessStrength()
        {
            bool sonuc = false;
            OpenNETCF.Net.NetworkInformation.INetworkInterface[] nic = OpenNETCF.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            foreach (OpenNETCF.Net.NetworkInformation.INetworkInterface item in nic)
            {
                if (item.GetType() == typeof(OpenNETCF.Net.NetworkInformation.WirelessNetworkInterface))
                {
                    if (((OpenNETCF.Net.NetworkInformation.WirelessNetworkInterface)item).SignalStrength.Strength == OpenNETCF.Net.NetworkInformation.StrengthType.Good || ((OpenNETCF.Net.NetworkInformation.WirelessNetworkInterface)item).SignalStrength.Strength == OpenNETCF.Net.NetworkInformation.StrengthType.Excellent || ((OpenNETCF.Net.NetworkInformation.WirelessNetworkInterface)item).SignalStrength.Strength == OpenNETCF.Net.NetworkInformation.StrengthType.VeryGood)
                    {
                        sonuc = true;
                    }
                    else
                    {
                        sonuc = false;
                        break;
                    }
                }
            }

            return sonuc;
        }

        /// <summary>
        /// True as soon as one matching adapter reports NoSignal or NotAWirelessAdapter; otherwise
        /// false, including when no adapter matches.
        /// </summary>
        internal static bool AslaIzinVerme()
        {
            bool sonuc = false;
            OpenNETCF.Net.NetworkInformation.INetworkInterface[] nic = OpenNETCF.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            foreach (OpenNETCF.Net.NetworkInformation.INetworkInterface item in nic)
            {
                if (item.GetType() == typeof(OpenNETCF.Net.NetworkInformation.WirelessNetworkInterface))
                {
                    if (((OpenNETCF.Net.NetworkInformation.WirelessNetworkInterface)item).SignalStrength.Strength == OpenNETCF.Net.NetworkInformation.StrengthType.NoSignal || ((OpenNETCF.Net.NetworkInformation.WirelessNetworkInterface)item).SignalStrength.Strength == OpenNETCF.Net.NetworkInformation.StrengthType.NotAWirelessAdapter)
                    {
                        sonuc = true;
                        break;
                    }
                    else
                    {
                       sonuc = false;
                    }
                }
            }

            return sonuc;
        }
        #endregion

        /// <summary>
        /// Uses integer division of the leftover space: a 240x320 screen and a 240x268 form give
        /// Top (320-268)/2 = 26 and Left 0. A form larger than the screen gets a negative offset.
        /// </summary>
        internal static void FormuOrtala(Form gelenFrm)
        {
            gelenFrm.Top = (Screen.PrimaryScreen.Bounds.Height - gelenFrm.Height) / 2;
            gelenFrm.Left = (Screen.PrimaryScreen.Bounds.Width - gelenFrm.Width) / 2;
        }

        #region "DEVICE NAME ÇÖZÜMÜ"
        private static string GetDeviceID()
        {
            // Twenty bytes hold the five 4-byte header fields read on success: the size at offset
            // 0, then the preset ID offset and size, then the platform ID offset and size.
            byte[] outBuf = new byte[20];
            int bytesReturned;
            bool ret = false;
            int nBuffSize = outBuf.Length;

            // The first field carries the buffer size into the call.
            BitConverter.GetBytes(nBuffSize).CopyTo(outBuf, 0);

            bytesReturned = 0;
            // Repeats until the call succeeds. Every failure either throws or, on error 122,
            // retries with a new buffer, so the loop leaves only by return or throw.
            while (!ret)
            {
                ret = KernelIoControl(
                    clsTerminal.IOCTL_HAL_GET_DEVICEID,
                    IntPtr.Zero,
                    0,
                    outBuf,
                    nBuffSize,
                    ref bytesReturned);
                if (!ret)
                {
                    switch (Marshal.GetLastWin32Error())
                    {
                        case ERROR_NOT_SUPPORTED:
                            throw new NotSupportedException("IOCTL_HAL_GET_DEVICEID is not supported on this device", new Win32Exception(Marshal.GetLastWin32Error()));
                        case ERROR_INSUFFICIENT_BUFFER:
                            // Takes the needed size from the first four bytes the failed call
                            // wrote back, allocates exactly that, and stores it again at offset 0
                            // before retrying.
                            nBuffSize = BitConverter.ToInt32(outBuf, 0);
                            outBuf = new byte[nBuffSize];
                            BitConverter.GetBytes(nBuffSize).CopyTo(outBuf, 0);
                            continue;
                        default:
                            throw new Win32Exception(Marshal.GetLastWin32Error(), "Unexpected error");
                    }
                }
                else
                {
                    // Offsets count from the start of outBuf, so the ID bytes are read straight
                    // from the same buffer.
                    int dwPresetIDOffset = BitConverter.ToInt32(outBuf, 4);
                    int dwPresetIDSize = BitConverter.ToInt32(outBuf, 8);
                    int dwPlatformIDOffset = BitConverter.ToInt32(outBuf, 12);
                    int dwPlatformIDSize = BitConverter.ToInt32(outBuf, 16);

                    // Each byte becomes two uppercase hex digits, so preset bytes 0A FF and
                    // platform byte 01 give "0AFF-01".
                    StringBuilder sb = new StringBuilder();
                    for (int i = dwPresetIDOffset; i < dwPresetIDOffset + dwPresetIDSize; i++)
                        sb.Append(String.Format("{0:X2}", outBuf[i]));
                    sb.Append("-");
                    for (int i = dwPlatformIDOffset; i < dwPlatformIDOffset + dwPlatformIDSize; i++)
                        sb.Append(String.Format("{0:X2}", outBuf[i]));

                    return sb.ToString();
                }
            }

            return "";
        }

        /// <summary>
        /// Returns the network host name. The hardware ID comes from DeviceID.
        /// </summary>
        public static string DeviceName()
        {
            return System.Net.Dns.GetHostName();
        }

        /// <summary>
        /// Returns the hardware ID from GetDeviceID.
        /// </summary>
        public static string DeviceID()
        {
            // Passes on the NotSupportedException or Win32Exception from GetDeviceID; no fallback
            // value is returned.
            return GetDeviceID();
        }

        #endregion
    }
}
