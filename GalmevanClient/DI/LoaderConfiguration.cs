/*
 * Reads the server connection settings from an XML file in the process's current directory. If
 * reading fails for any reason, it writes a default file and uses the defaults. Each read of the
 * DataConnection property reloads the file, so changes on disk are picked up, but every access
 * costs a file read.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace GalmevanClient.DI
{
    /// <summary>
    /// Загрузка и сохранение параметров подключения к серверу
    /// </summary>
    public class LoaderConfiguration
    {
        protected string _pathCurrent;
        private DataConnection _dataConnection;

        public readonly DataConnection DefaultDataConnection = new DataConnection("127.0.0.1", 7070, 5000);
        public readonly string DefaultFileName = "xmlConfigurationModule.xml";
        protected XmlSerializer XmlSerializer = new XmlSerializer(typeof(DataConnection));

        public LoaderConfiguration()
        {
            // The path is built from the working directory at construction time, which may differ
            // from the executable's folder.
            _pathCurrent = Directory.GetCurrentDirectory() + "\\" + DefaultFileName;
        }

        public LoaderConfiguration(string fileName)
        {
            _pathCurrent = Directory.GetCurrentDirectory() + "\\" + fileName;
        }

        public DataConnection DataConnection
        {
            get
            {
                Load();
                return _dataConnection;
            }
        }

        public void Load()
        {
            try
            {
                // FileMode.Open throws when the file is missing, which leads to the default file
                // being written below.
                using (var stream = new FileStream(_pathCurrent, FileMode.Open))
                {
                    // DTD processing is prohibited and no resolver is set, so the document cannot
                    // pull in external entities or files.
                    var settings = new XmlReaderSettings
                    {
                        DtdProcessing = DtdProcessing.Prohibit,
                        XmlResolver = null
                    };
                    using (var reader = XmlReader.Create(stream, settings))
                    {
                        _dataConnection = (DataConnection)XmlSerializer.Deserialize(reader);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, whether the file is missing or malformed, overwrites the file
                // with defaults, so a hand-edited file containing an error is replaced. If this
                // Write fails as well, its exception escapes Load.
                Write(DefaultDataConnection.IP, DefaultDataConnection.Port, DefaultDataConnection.TimeOut);
                // The shared DefaultDataConnection instance itself is returned, so callers must
                // not change its properties or they change this loader's defaults.
                _dataConnection = DefaultDataConnection;
            }
        }

        /// <summary>
        /// The defaults match DefaultDataConnection. FileMode.Create replaces any existing file.
        /// </summary>
        public void Write(string ip = "127.0.0.1", int port = 7070, int timeOut = 5000)
        {
            var data = new DataConnection(ip, port, timeOut);
            using (var stream = new FileStream(_pathCurrent, FileMode.Create))
            {
                XmlSerializer.Serialize(stream, data);
            }
        }
    }
}
