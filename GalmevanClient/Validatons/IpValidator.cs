/*
 * Extension method that accepts only four dot-separated decimal octets of 0–255 with a nonzero
 * first octet.
 */
using System;
using System.Net.Sockets;

namespace GalmevanClient.Validatons
{
    public static class IpValidator
    {
        public static bool ValidateIp(this string ipAddress)
        {
            if (string.IsNullOrEmpty(ipAddress))
                return false;

            string[] splitOctet = ipAddress.Split('.');

            if (splitOctet.Length != 4)
                return false;

            foreach (string item in splitOctet)
            {
                if (!byte.TryParse(item, out byte numOctet))
                    return false;
            }
           
            if (byte.Parse(splitOctet[0]) == 0)
                return false;

            return true;
        }
    }
}
