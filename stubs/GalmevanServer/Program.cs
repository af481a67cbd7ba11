// Заглушка сервера мониторинга: не настоящий сервер, только замена для запуска и проверки клиента.
using System;
using System.Threading;

namespace GalmevanServer
{
    class Program
    {
        /// <summary>
        /// Аргументы: порт (по умолчанию 7070) и файл данных (по умолчанию data.json); остановка - Ctrl+C
        /// </summary>
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 7070;
            string dataFile = args.Length > 1 ? args[1] : "data.json";

            new MonitoringServer(port, dataFile).Start();
            Console.WriteLine("Заглушка сервера слушает порт " + port + ", данные в " + dataFile);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
