// Stand-in for OpenNETCF's OpenNETCF.Net.NetworkInformation on machines without the Windows CE
// networking stack: the interfaces are this machine's, and the wireless ones, with their signal
// level, are read from the Linux file /proc/net/wireless (WirelessPath may point elsewhere).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace OpenNETCF.Net.NetworkInformation
{
    public enum StrengthType { NotAWirelessAdapter, NoSignal, VeryLow, Low, Good, VeryGood, Excellent }

    public interface INetworkInterface
    {
        string Name { get; }
    }

    public class SignalStrength
    {
        public SignalStrength(int decibels)
        {
            Decibels = decibels;
            // Levels in dBm: -50 and above is excellent, every 10 dB lower one step weaker.
            Strength = decibels >= -50 ? StrengthType.Excellent : decibels >= -60 ? StrengthType.VeryGood :
                decibels >= -70 ? StrengthType.Good : decibels >= -80 ? StrengthType.Low :
                decibels >= -90 ? StrengthType.VeryLow : StrengthType.NoSignal;
        }

        public StrengthType Strength { get; private set; }
        public int Decibels { get; private set; }
    }

    public class NetworkInterface : INetworkInterface
    {
        public static string WirelessPath = "/proc/net/wireless";

        internal NetworkInterface(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public static INetworkInterface[] GetAllNetworkInterfaces()
        {
            List<INetworkInterface> list = new List<INetworkInterface>();
            // After two heading lines each line reads "name: status link level noise ...".
            if (File.Exists(WirelessPath))
                foreach (string line in File.ReadAllLines(WirelessPath).Skip(2))
                {
                    string[] parts = line.Split(':');
                    if (parts.Length < 2) continue;
                    string[] values = parts[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    double level = double.Parse(values[2].TrimEnd('.'), CultureInfo.InvariantCulture);
                    list.Add(new WirelessNetworkInterface(parts[0].Trim(), new SignalStrength((int)level)));
                }
            foreach (System.Net.NetworkInformation.NetworkInterface nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                if (!list.Any(x => x.Name == nic.Name)) list.Add(new NetworkInterface(nic.Name));
            return list.ToArray();
        }
    }

    public class WirelessNetworkInterface : NetworkInterface
    {
        internal WirelessNetworkInterface(string name, SignalStrength signalStrength) : base(name)
        {
            SignalStrength = signalStrength;
        }

        public SignalStrength SignalStrength { get; private set; }
    }
}
