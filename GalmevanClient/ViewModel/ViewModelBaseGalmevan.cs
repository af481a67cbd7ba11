/*
 * Base view model that presents the data service's observed objects and video complexes as WPF
 * default collection views. The complexes are filtered to those whose parent id equals the Id of
 * the object chosen through ChoiceObjectCommand. The chosen object sits in a shared field that the
 * filter reads, and each choice reapplies the filter and refreshes the view. Until an object is
 * chosen, the filter hides every complex.
 */
using System.ComponentModel;
using System.Windows.Data;


using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

using GalmevanClient.BindingClass_s;
using GalmevanClient.Model;
using GalmevanClient.Model.Interfaces;
using GalmevanClient.View;

namespace GalmevanClient.ViewModel
{
    /// <summary>
    /// Базовый класс для ViewModel
    /// </summary>
    public class ViewModelBaseGalmevan : ViewModelBase
    {
        #region Fields

        protected IDataService _dataService;

        protected ICollectionView _observableObjects;
        protected ICollectionView _videoComplexs;
        protected ObservableObjectInfo _choisedObjectInfo;
        #endregion
        
        /// <summary>
        /// Создаёт новую базовую ViewModel
        /// </summary>
        public ViewModelBaseGalmevan(IDataService dataService)
        {
            _dataService = dataService;

            // GetDefaultView returns the one default view per source collection, so a filter set
            // on it applies to every binding of that collection.
            _observableObjects = CollectionViewSource.GetDefaultView(_dataService.ObservableObjects);
            _videoComplexs = CollectionViewSource.GetDefaultView(_dataService.Complexs);
            // The filter is set only when the service has a complex collection to build a view
            // from.
            if (_dataService.Complexs != null)  _videoComplexs.Filter = FilterComplexs;
            _choiceObjectCommand = new RelayCommand<ObservableObjectInfo>(ChoiceObjectFunction);
            
        }
        #region ViewData Access Property

        /// <summary>
        /// Представление коллекции наблюдаемых объектов
        /// </summary>
        public ICollectionView ObservableObjects
        {
            get => _observableObjects;
            // A view assigned here carries only its own filter until ChoiceObjectFunction sets
            // FilterComplexs on it again.
            set
            {
                _observableObjects = value;
                RaisePropertyChanged("ObservableObjects");
            }
        }


        /// <summary>
        /// Представление коллекции видеокомплексов
        /// </summary>
        public ICollectionView VideoComplexs
        {
            get => _videoComplexs;
            set
            {
                _videoComplexs = value;
                RaisePropertyChanged("VideoComplexs");
            }
        }
        #endregion
        #region Command
        public System.Windows.Input.ICommand ChoiceObjectCommand => _choiceObjectCommand;


        #endregion

        #region CommandFunctions

        private readonly RelayCommand<ObservableObjectInfo> _choiceObjectCommand;
        /// <summary>
        /// Overrides should keep the filter reset and the refresh, or the complex list would not
        /// follow the new choice.
        /// </summary>
        protected virtual void ChoiceObjectFunction(ObservableObjectInfo parametr)
        {
            _choisedObjectInfo = parametr;
            if (VideoComplexs != null) VideoComplexs.Filter = FilterComplexs;
            VideoComplexs?.Refresh();
        }

        /// <summary>
        /// фильтр комплексов по выбраному объекту
        /// </summary>
        public bool FilterComplexs(object elem)
        {
            VideoComplex complex = elem as VideoComplex;
            // With no object chosen, every complex is hidden.
            if (_choisedObjectInfo == null) return false;


            // E.g. a complex with ParentId 7 is shown only while the chosen object's Id is 7.
            return complex.Info.ParentId == _choisedObjectInfo.Id;
        }
        #endregion
    }
}
