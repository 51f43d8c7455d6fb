/*
 * Looks up the MAC address for an IPv4 address through Windows SendARP and formats it as text.
 */
using System;
using System.Net;
using System.Text;
using System.Runtime.InteropServices;
namespace IPScanner
{
    class ExternCall
    {
        [DllImport("iphlpapi.dll", ExactSpelling = true)]
        public static extern uint SendARP(uint DestIP, uint SrcIP, ref ulong pMacAddr, ref uint PhyAddrlen);
    }

    class GetMac
    {
        public string getMac(IPAddress IP)
        {
            // Keeps the address bytes in network order in memory, which is the order SendARP
            // expects.
            uint ip = BitConverter.ToUInt32(IP.GetAddressBytes(), 0);
            ulong mac = 0;
            uint len = 6;
            ExternCall.SendARP(ip, 0, ref mac, ref len);
            // Only the first six of the eight bytes hold the address, printed as colon-separated
            // hex pairs.
            var mac_str = BitConverter.ToString(BitConverter.GetBytes(mac), 0, 6).Replace('-', ':');
            return mac_str;
        }
    }
}
