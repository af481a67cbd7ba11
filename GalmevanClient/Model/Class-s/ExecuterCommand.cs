/*
 * Runs user commands against the server for a single complex. Each command raises
 * SignalStartCommand before the call and SignalEndCommand after it, in finally and so even on
 * failure; DataService uses these signals to pause and resume its polling. A WebException sets the
 * connection flag to false and surfaces as an ErrorMessage, while success sets it to true.
 * ResetCamera rethrows server-side errors as ErrorMessage, but OnScreenWiper shows them through a
 * ResultView message.
 */
using System;
using System.Collections.Generic;

using GalmevanClient.Model.Interfaces;
using BrideTix;
using GalmevanClient.BindingClass_s;
using GalmevanClient.CustomClass_s;

using GalaSoft.MvvmLight.Messaging;

namespace GalmevanClient.Model.Class_s
{
    public class ExecuterCommand : IExecuterCommand
    {
        private ServerInteractionGalmevan _serverInteraction;
        private IConverterComplexInfo _converterComplexInfo;
        private IConverterObjectObservation _converterObjectObservation;

        public ExecuterCommand(ServerInteractionGalmevan serverInteractionGalmevan)
        {
            // Starts false; each command then sets it from its own outcome.
            IsConnect = new PointBool(false);
            _serverInteraction = serverInteractionGalmevan;
        }

        public PointBool IsConnect { get; set; }

        public event Action SignalStartCommand;
        public event Action SignalEndCommand;
   
        public void ResetCamera(VideoComplexInfo complexInfo)
        {
            if (SignalStartCommand != null)
                SignalStartCommand();

            try
            {
                _serverInteraction.ResetCamera(complexInfo.Id);
                IsConnect.Value = true;
            }
            catch (System.Net.WebException)
            {
                IsConnect.Value = false;
                throw new ErrorMessage(new List<string>() { "Операция не может быть выполнена! Отсуствует связь с сервером!" }, true);
            }
            catch (ServerException serverExc)
            {
                // Server errors keep their message list and propagate to the caller.
                throw new ErrorMessage(serverExc.ErrorList, true);
            }
            finally
            {
                if (SignalEndCommand != null)
                    SignalEndCommand();
            }
        }
        public void OnScreenWiper(VideoComplexInfo complexInfo)
        {
            if (SignalStartCommand != null)
                SignalStartCommand();

            try
            {
                _serverInteraction.OnScreenWiper(complexInfo.Id);
                IsConnect.Value = true;
            }
            catch (System.Net.WebException)
            {
                IsConnect.Value = false;
                throw new ErrorMessage(new List<string>() { "Операция не может быть выполнена! Отсуствует связь с сервером!" }, true);
            }
            catch (ServerException serverExc)
            {
                ErrorMessage errorMessage = new ErrorMessage(serverExc.ErrorList, true);
                // Not rethrown: the error is sent through Messenger to open a result view, so the
                // caller sees normal completion.
                Messenger.Default.Send(new NinjectModules.MessengeMVVM.CreateChildViewMessange(null, NinjectModules.MessengeMVVM.ViewKinds.ResultView, errorMessage));
            }
            finally
            {
                // Also runs after any throw above, so polling resumes whatever the outcome.
                if (SignalEndCommand != null)
                    SignalEndCommand();
            }
        }
    }
}
