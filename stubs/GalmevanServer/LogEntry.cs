// Заглушка сервера мониторинга: не настоящий сервер, только замена для запуска и проверки клиента.
using BrideTix.ServerModel;

namespace GalmevanServer
{
    /// <summary>
    /// Запись журнала с id видеокомплекса, к которому она относится
    /// </summary>
    public class LogEntry : ServerLog
    {
        public int videoComplexId { get; set; }
    }
}
