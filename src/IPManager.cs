using UnityEngine;
using System.Net;
using System.Net.Sockets;

public class IPManager
{
    public static string GetIpv4()
    {
        return GetIpv4Mobile();
    }

    static string GetIpv4Mobile()
    {
        IPAddress[] hostAddresses = Dns.GetHostAddresses(Dns.GetHostName());

        foreach (IPAddress address in hostAddresses)
        {
            if (address.AddressFamily == AddressFamily.InterNetwork)
            {
                return address.ToString();
            }
        }

        return null;
    }
}
