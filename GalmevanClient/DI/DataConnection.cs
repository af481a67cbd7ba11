/*
 * Holds the server connection settings that LoaderConfiguration reads and writes as XML.
 * XmlSerializer relies on the public parameterless constructor and the public settable properties.
 */
using System;

namespace GalmevanClient.DI
{
    /// <summary>
    /// Параметры подключения к серверу
    /// </summary>
    [Serializable]
    public class DataConnection
    {
        public string IP { get; set; }

        public int Port { get; set; }

        public int TimeOut { get; set; }

        public DataConnection()
        {
        }

        public DataConnection(string ip, int port, int timeOut)
        {
            IP = ip;
            Port = port;
            TimeOut = timeOut;
        }
    }
}
