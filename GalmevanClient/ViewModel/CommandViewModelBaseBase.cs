using GalmevanClient.Model;
using GalmevanClient.Model.Interfaces;
using BrideTix.ClientModel;

namespace GalmevanClient.ViewModel
{
    /// <summary>
    /// базовый класс для moduleView имеющая в своём создании команды выполнения серверных команд
    /// </summary>
    public class CommandViewModelBaseBase : NotifyViewModelBase
    {
        #region Fields
        /// <summary>
        /// службы выполнения команд
        /// </summary>
        protected IExecuterCommand _executerCommand;

        /// <summary>
        /// родительская модель представления
        /// </summary>
        protected readonly ViewModel _parentViewModel;

        #endregion



        /// <summary>
        /// Создаёт экземпляр класса,базового класса для moduleView имеющая в своём создании команды выполнения серверных команд
        /// </summary>
        /// <param name="executerCommand">службы выполнения команд</param>
        public CommandViewModelBaseBase(IExecuterCommand executerCommand, ViewModel parentViewModel)
        {
            // Derived view models run server commands through _executerCommand and write results
            // to _parentViewModel. Neither is checked for null here.
            _executerCommand = executerCommand;
            _parentViewModel = parentViewModel;
        }

    }
}
