/*
 * Connects to a BrideTix server at the host and port taken from the command line and runs one pass
 * through its operations, printing each result. It creates an observable object, then a video
 * complex under that object's id, renames both and sets the controller's network parameters. It
 * then reads states and logs, resets the camera and turns on the wiper. It deletes the complex and
 * then the object, and finally shows how a server refusal surfaces.
 */
using System;
using System.Linq;
using BrideTix;
using BrideTix.ClientModel;

namespace BrideTixExample
{
    /// <summary>
    /// Пример работы с BrideTix: вызывает каждую операцию сервера и печатает ответ.
    /// Аргументы: адрес сервера (по умолчанию 127.0.0.1) и порт (по умолчанию 7070)
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // A second argument that is not an integer makes int.Parse throw FormatException
            // before any server call is made.
            var server = new ServerInteractionGalmevan(args.Length > 0 ? args[0] : "127.0.0.1", args.Length > 1 ? int.Parse(args[1]) : 7070);

            server.CreateObject("Пример");
            // The new object is taken as the last one in the returned list, so the code relies on
            // the server listing it at the end; an empty list makes Last throw.
            var created = server.GetAllObject().Last();
            server.UpdateObjectSetting(new ObservableObjectInfo { Id = created.Id, Name = "Пример (переименован)" });
            foreach (var item in server.GetAllObject())
                Console.WriteLine("Объект " + item.Id + ": " + item.Name);

            server.CreateComplex(new VideoComplexInfo { Name = "Новый", CameraIp = "10.0.0.11", ControllerIp = "10.0.0.21", ParentId = created.Id });
            // As with the object above, the new complex is taken as the last entry; its
            // ComplexInfo supplies the Id used by every later complex call.
            var complex = server.GetAllComplex().Last().ComplexInfo;
            server.UpdateComplexSetting(complex.Id, "Новый (переименован)");
            server.SetNetParams(complex.Id, new NetworkParam("10.0.0.22", "255.255.255.0", "10.0.0.1"));
            foreach (var item in server.GetAllComplex().Select(c => c.ComplexInfo))
                Console.WriteLine("Комплекс " + item.Id + ": " + item.Name + ", модель " + item.ModelId + ", контроллер " + item.ControllerIp + " / " + item.ControllerMask + " / " + item.ControllerGateway);

            foreach (var state in server.GetAllState())
                Console.WriteLine("Состояние " + state.Id + ": камера " + state.CameraConnection + ", контроллер " + state.ControllerConnection + ", " + state.Temperature + " °C");
            Console.WriteLine("Состояние комплекса " + complex.Id + ": камера " + server.GetStateById(complex.Id).CameraConnection);

            server.ResetCamera(complex.Id);
            server.OnScreenWiper(complex.Id);
            foreach (var log in server.LogRequest(complex.Id, DateTime.Today))
                Console.WriteLine("Журнал за сегодня: " + log.Date + " " + log.ObjectName + " / " + log.ComplexName + ": " + log.LogData);
            // The two-date overload asks for a range, here the past seven days up to today, and
            // only the count of returned entries is printed.
            Console.WriteLine("Записей за неделю: " + server.LogRequest(complex.Id, DateTime.Today.AddDays(-7), DateTime.Today).Count);

            // The complex is deleted before the object whose id it was created under as ParentId.
            server.DeleteComplexByID(complex.Id);
            server.DeleteObjectByID(created.Id);
            Console.WriteLine("Удалены комплекс " + complex.Id + " и объект " + created.Id);

            try
            {
                // An id of -1 is used to show a refusal; only ServerException is caught, and its
                // ErrorList is joined with "; ", so any other exception still ends the program.
                server.ResetCamera(-1);
            }
            catch (ServerException refusal)
            {
                Console.WriteLine("Отказ сервера: " + string.Join("; ", refusal.ErrorList));
            }
        }
    }
}
