using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace ARCOSClientManagerActiveX
{
    public class IPMACManager
    {
        public string GetLocalHostName()
        {
            return Dns.GetHostName();
        }

        public string GetLocalIPAddress()
        {
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.OperationalStatus != OperationalStatus.Up || nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;
                foreach (UnicastIPAddressInformation ip in nic.GetIPProperties().UnicastAddresses)
                {
                    if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                        return ip.Address.ToString();
                }
            }
            return "";
        }

        public string GetLocalMacAddress()
        {
            return GetMacAddress(GetLocalIPAddress());
        }

        public string GetMacAddress(String pIPAddress)
        {
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (UnicastIPAddressInformation ip in nic.GetIPProperties().UnicastAddresses)
                {
                    if (ip.Address.ToString() == pIPAddress)
                        return nic.GetPhysicalAddress().ToString();
                }
            }
            return "";
        }

        public string GetDomainName()
        {
            return IPGlobalProperties.GetIPGlobalProperties().DomainName;
        }
    }
}
