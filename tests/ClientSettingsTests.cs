/*
 * Drives the connection-settings view model and the restart dialog against a throwaway XML
 * settings file in the current directory. Every CreateChildViewMessange sent through the default
 * messenger is collected, so tests can check which child view was requested. Dispose removes the
 * settings file and any restart.bat.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GalaSoft.MvvmLight.Messaging;
using GalmevanClient.DI;
using GalmevanClient.NinjectModules.MessengeMVVM;
using GalmevanClient.ViewModel;
using Xunit;

namespace GalriTor.Tests
{
    /// <summary>
    /// Смена настроек подключения и перезапуск
    /// </summary>
    public class ClientSettingsTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID name per test instance keeps tests from reading each other's settings.
        /// </summary>
        private readonly string _fileName = Guid.NewGuid() + ".xml";

        // LoaderConfiguration складывает путь через "\\", как на Windows
        private string FilePath => Directory.GetCurrentDirectory() + "\\" + _fileName;
        private readonly FakeWindow _window = new FakeWindow();
        private readonly List<CreateChildViewMessange> _messages = new List<CreateChildViewMessange>();

        /// <summary>
        /// The default messenger is process-wide, so this list catches such messages from any
        /// sender.
        /// </summary>
        public ClientSettingsTests()
        {
            Messenger.Default.Register<CreateChildViewMessange>(this, _messages.Add);
        }

        public void Dispose()
        {
            // File.Delete does not throw when the file is absent, so tests that never create it
            // still clean up quietly.
            File.Delete(FilePath);
            File.Delete("restart.bat");
        }

        private AdddingParamCofigurationViewModel Settings(string url, string port, string timeOut)
        {
            return new AdddingParamCofigurationViewModel(null, null, new LoaderConfiguration(_fileName)) { URL = url, Port = port, TimeOut = timeOut };
        }

        [Fact]
        public void LoaderWithoutFileWritesDefaults()
        {
            var data = new LoaderConfiguration(_fileName).DataConnection;

            Assert.Equal(new object[] { "127.0.0.1", 7070, 5000 }, new object[] { data.IP, data.Port, data.TimeOut });
            Assert.True(File.Exists(FilePath));
        }

        [Fact]
        public void WriteDataSavesSettingsAndAsksForRestart()
        {
            // The window goes in as the command parameter; valid input is saved, the window closed
            // and a restart confirmation requested.
            Settings("127.0.0.1", "7171", "3000").WriteDataCommand.Execute(_window);

            var data = new LoaderConfiguration(_fileName).DataConnection;
            Assert.Equal(new object[] { "127.0.0.1", 7171, 3000 }, new object[] { data.IP, data.Port, data.TimeOut });
            Assert.True(_window.Closed);
            Assert.Equal(ViewKinds.RestartConfirmationView, Assert.Single(_messages).TypeView);
        }

        [Fact]
        public void WriteDataWithBadIpShowsResult()
        {
            // An octet of 300 fails IP validation: the result view carries the error and the
            // window stays open.
            Settings("127.0.0.300", "7171", "3000").WriteDataCommand.Execute(_window);

            var message = Assert.Single(_messages);
            Assert.Equal(ViewKinds.ResultView, message.TypeView);
            Assert.Equal(new[] { "Неверно введён IP!" }, message.ErrorMessage.ErrorList);
            Assert.False(_window.Closed);
        }

        [Fact]
        public void WriteDataWithBadPortOrTimeoutWritesNothing()
        {
            var settings = Settings("127.0.0.1", "порт", "3000");
            settings.WriteDataCommand.Execute(_window);
            Assert.Equal(new[] { "Некорректно введенны параметры!" }, settings.Errors.ErrorList);

            // A zero timeout is rejected like a non-numeric port; both errors stay in the view
            // model and no message is sent.
            settings = Settings("127.0.0.1", "7171", "0");
            settings.WriteDataCommand.Execute(_window);
            Assert.Equal(new[] { "Некорректно введенны параметры!" }, settings.Errors.ErrorList);

            // Port still reads the default 7070, so neither bad attempt wrote the file.
            Assert.Equal(7070, new LoaderConfiguration(_fileName).DataConnection.Port);
            Assert.Empty(_messages);
        }

        [Fact]
        public void RestartWritesBatchAndClosesWindow()
        {
            var restart = new RestartConfirmationViewModel(null, null, null);

            restart.RestartCommand.Execute(_window);

            // The batch waits five seconds, then starts GalriTor.exe; its lines are joined with a
            // bare newline.
            Assert.Equal("timeout /t 5 /nobreak\nstart \"\" \"GalriTor.exe\"", File.ReadAllText("restart.bat"));
            Assert.True(restart.Close);
            Assert.True(_window.Closed);
        }
    }
}
