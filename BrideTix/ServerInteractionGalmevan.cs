using Newtonsoft.Json.Linq;
using BrideTix.Controller;
using BrideTix.util.Net;
using System;
using System.Collections.Generic;
using BrideTix.ClientModel;

namespace BrideTix
{
    /// <summary>
    /// Public entry point. Each method forwards to one controller and sends exactly one request.
    /// Besides the documented exceptions, list and state calls throw a Json.NET exception when the
    /// reply cannot be parsed into the expected shape.
    /// </summary>
    public class ServerInteractionGalmevan
    {
        /// <summary>
        /// Controllers hold no connection settings and get a provider from NetworkFactory on each
        /// call. So these initializers can run before the constructor body sets the network values.
        /// </summary>
        private ObjectController     objectController     = new ObjectController();
        private ComplexController    complexController    = new ComplexController();
        private CameraController     cameraController     = new CameraController();
        private LogController        logController        = new LogController();

        public ServerInteractionGalmevan()
        {
            // Defaults are the local host, port 8888 and timeout 5000. The settings go to
            // NetworkFactory through a static call, not to this instance.
            NetworkFactory.SetNetworkParam("http://localhost", 8888, 5000);
        }
        public ServerInteractionGalmevan( string URL, int port)
        {
            // Uses the same timeout as the parameterless constructor.
            NetworkFactory.SetNetworkParam(URL, port, 5000);
        }
        public ServerInteractionGalmevan( string URL, int port, int timeOut)
        {
            // timeOut is passed on as given; zero or negative values are not checked here.
            NetworkFactory.SetNetworkParam(URL, port, timeOut);
        }

        /// <summary>
        /// Добавляет на сервер указанную область наблюдения
        /// </summary>
        /// <param name="name">Имя создаваемой области наблюдения</param>
        /// <exception cref="ServerException">Фиксирует ошибки возникщие при вводных данных и возвращает в списке строк ошибок (ErrorList)</exception>
        /// <exception cref="System.Net.WebException">Фиксирует ошибку в подключении</exception>
        public void CreateObject(string name)
        {
            // Returns nothing; GetAllObject is needed to learn the Id the server assigned.
            objectController.Create(name);
        }

        /// <summary>
        /// Позволяет получить список всех областей наблюдения
        /// </summary>
        /// <returns>Список областей наблюдения</returns>
        /// <exception cref="ServerException">Фиксирует ошибки возникщие при вводных данных и возвращает в списке строк ошибок (ErrorList)</exception>
        /// <exception cref="System.Net.WebException">Фиксирует ошибку в подключении</exception>
        public List<ObservableObjectInfo> GetAllObject()
        {
            return objectController.GetAll();
        }

        /// <summary>
        /// Позволяет изменить методанные у обласи наблюдения (пока только имя)
        /// </summary>
        /// <param name="objectInfo">ObjectInfo (обязательно id)</param>
        /// <exception cref="ServerException">Фиксирует ошибки возникщие при вводных данных и возвращает в списке строк ошибок (ErrorList)</exception>
        /// <exception cref="System.Net.WebException">Фиксирует ошибку в подключении</exception>
        public void UpdateObjectSetting(ObservableObjectInfo objectInfo)
        {
            // Only Id and Name are sent, so other fields of objectInfo have no effect.
            objectController.UpDate(objectInfo);
        }

        /// <summary>
        /// Удаляет область наблюдения по ID
        /// </summary>
        /// <param name="id">id Удаляемого объекта</param>
        /// <exception cref="ServerException">Фиксирует ошибки возникщие при вводных данных и возвращает в списке строк ошибок (ErrorList)</exception>
        /// <exception cref="System.Net.WebException">Фиксирует ошибку в подключении</exception>
        public void DeleteObjectByID(int id) {
            objectController.Delete(id);
        }

        /// <summary>
        /// Создает видеокомплекс под нужной областью наблюдения
        /// </summary>
        /// <param name="complexInfo">ComplexInfo (обязательная информация: Name(имя видеокомплекса), ControllerIp(ip-адресс контроллера), CameraIp(ip-адресс камеры), ParentId(id области наблюдения)) </param>
        /// <exception cref="ServerException">Фиксирует ошибки возникщие при вводных данных и возвращает в списке строк ошибок (ErrorList)</exception>
        /// <exception cref="System.Net.WebException">Фиксирует ошибку в подключении</exception>
        public void CreateComplex(VideoComplexInfo complexInfo)
        {
            // Gateway, mask, ModelId and Id in complexInfo are not sent; network values are set
            // afterwards with SetNetParams.
            complexController.Create(complexInfo);
        }

        /// <summary>
        /// Возвращает список созданных видеокомплексов
        /// </summary>
        /// <returns>Список видеокомплексов</returns>
        /// <exception cref="ServerException">Фиксирует ошибки возникщие при вводных данных и возвращает в списке строк ошибок (ErrorList)</exception>
        /// <exception cref="System.Net.WebException">Фиксирует ошибку в подключении</exception>
        public List<VideoComplex> GetAllComplex()
        {
            // Each returned complex carries a default state, not the real one; GetAllState
            // supplies the states, matched by Id.
            return complexController.GetAll();
        }

        /// <summary>
        /// Позволяет изменить метаданные видеокомплекса (id, name)
        /// </summary>
        /// <param name="id">id видеокомплекса</param>
        /// <param name="name">Новое имя видеокомплекса</param>
        /// <exception cref="ServerException">Фиксирует ошибки возникщие при вводных данных и возвращает в списке строк ошибок (ErrorList)</exception>
        /// <exception cref="System.Net.WebException">Фиксирует ошибку в подключении</exception>
        public void UpdateComplexSetting(int id,string name)
        {
            complexController.UpDate(id, name);
        }

        /// <summary>
        /// Позволяет удалить видеокомплекс по id
        /// </summary>
        /// <param name="id">id видеокомплекса</param>
        /// <exception cref="ServerException">Фиксирует ошибки возникщие при вводных данных и возвращает в списке строк ошибок (ErrorList)</exception>
        /// <exception cref="System.Net.WebException">Фиксирует ошибку в подключении</exception>
        public void DeleteComplexByID(int id)
        {
            complexController.Delete(id);
        }

        /// <summary>
        /// возвращает текущие параметров видеокомплекса по id
        /// </summary>
        /// <param name="id">id видеокомплекса</param>
        /// <returns>параметры видеокомплекса</returns>
        /// <exception cref="ServerException">Фиксирует ошибки возникщие при вводных данных и возвращает в списке строк ошибок (ErrorList)</exception>
        /// <exception cref="System.Net.WebException">Фиксирует ошибку в подключении</exception>
        public VideoComplexState GetStateById(int id)
        {
            // Id in the result comes from videoComplexId in the reply.
            return complexController.GetVideoComplexStateByID(id);
        }

        /// <summary>
        /// возвращает текущие параметры всех видеокомплексов
        /// </summary>
        /// <returns>параметры видеокомплексов</returns>
        /// <exception cref="ServerException">Фиксирует ошибки возникщие при вводных данных и возвращает в списке строк ошибок (ErrorList)</exception>
        /// <exception cref="System.Net.WebException">Фиксирует ошибку в подключении</exception>
        public List<VideoComplexState> GetAllState()
        {
            return complexController.GetAllVideoComplexState();
        }

        /// <summary>
        /// Переподключает камеру у видеокомплекса
        /// </summary>
        /// <param name="id">id видеокомплекса</param>
        /// <exception cref="ServerException">Фиксирует ошибки возникщие при вводных данных и возвращает в списке строк ошибок (ErrorList)</exception>
        /// <exception cref="System.Net.WebException">Фиксирует ошибку в подключении</exception>
        public void ResetCamera(int id)
        {
            cameraController.CameraReset(id);
        }

        /// <summary>
        /// Запускает протирку стекла
        /// </summary>
        /// <param name="id">id видеокомплекса</param>
        /// <exception cref="ServerException">Фиксирует ошибки возникщие при вводных данных и возвращает в списке строк ошибок (ErrorList)</exception>
        /// <exception cref="System.Net.WebException">Фиксирует ошибку в подключении</exception>
        public void OnScreenWiper(int id)
        {
            cameraController.OnScreenWiper(id);
        }

        /// <summary>
        /// Задает сетевые параметры видеокомплексу
        /// </summary>
        /// <param name="id">id видеокомплекса</param>
        /// <param name="networkParam">новые сетевые настройки</param>
        /// <exception cref="ServerException">Фиксирует ошибки возникщие при вводных данных и возвращает в списке строк ошибок (ErrorList)</exception>
        /// <exception cref="System.Net.WebException">Фиксирует ошибку в подключении</exception>
        public void SetNetParams(int id, NetworkParam networkParam) {
            // networkParam must not be null; its fields are sent as given.
            complexController.SetNetworkParam(id, networkParam);
        }

        /// <summary>
        /// возвращает список событий по дате
        /// </summary>
        /// <param name="complexId">id видеокомплекса</param>
        /// <param name="date">дата</param>
        /// <returns>список событий</returns>
        /// <exception cref="ServerException">Фиксирует ошибки возникщие при вводных данных и возвращает в списке строк ошибок (ErrorList)</exception>
        /// <exception cref="System.Net.WebException">Фиксирует ошибку в подключении</exception>
        public List<Log> LogRequest(int complexId, DateTime date)
        {
            // Only the day of date is sent.
            return logController.GetLogByDate(complexId, date);
        }

        /// <summary>
        /// возвращает список событий по двум соготвествующим датам
        /// </summary>
        /// <param name="complexId">id видеокомплекса</param>
        /// <param name="dateFrom">дата начала</param>
        /// <param name="dateTo">дата конца</param>
        /// <returns>список событий</returns>
        /// <exception cref="ServerException">Фиксирует ошибки возникщие при вводных данных и возвращает в списке строк ошибок (ErrorList)</exception>
        /// <exception cref="System.Net.WebException">Фиксирует ошибку в подключении</exception>
        public List<Log> LogRequest(int complexId, DateTime dateFrom, DateTime dateTo)
        {
            // Both dates are sent as days only; the time of day is dropped.
            return logController.GetLogBetweenDate(complexId, dateFrom, dateTo);
        }

    }
}
