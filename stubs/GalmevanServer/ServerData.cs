// Заглушка сервера мониторинга: не настоящий сервер, только замена для запуска и проверки клиента.
using System.Collections.Generic;
using BrideTix.ServerModel;

namespace GalmevanServer
{
    /// <summary>
    /// Содержимое файла данных заглушки сервера
    /// </summary>
    public class ServerData
    {
        public List<ServerObservableObjectInfo> Objects { get; set; } = new List<ServerObservableObjectInfo>();

        public List<ServerVideoComplexInfo> Complexes { get; set; } = new List<ServerVideoComplexInfo>();

        public List<ServerVideoComplexState> States { get; set; } = new List<ServerVideoComplexState>();

        public List<LogEntry> Logs { get; set; } = new List<LogEntry>();
    }
}
