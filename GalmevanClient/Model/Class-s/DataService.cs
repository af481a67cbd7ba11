/*
 * Keeps the client's lists of observed objects and video complexes in step with the server.
 * Initialize loads both lists once and then starts a background thread that, every second,
 * refetches objects and complexes, applies the new per-complex states, recomputes each object's
 * correctness, and raises UI refresh, style and warning signals. ExecuterCommand's start and end
 * signals pause and resume that loop through a reset event, so polling does not run during a user
 * command. A WebException marks the service disconnected, which empties both lists; the next
 * successful round marks it connected again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading;
using Ninject;

using BrideTix;

using GalmevanClient.Model.Interfaces;
using GalmevanClient.BindingClass_s;
using GalmevanClient.CustomClass_s;

namespace GalmevanClient.Model.Class_s
{
    class DataService : IDataService, IInitializable
    {
        private Thread _thread;
        private IConverterComplex _converterComplex;
        private IConverterObjectObservation _converterObjectObservation;
        private IConverterState _converterState;
        private ServerInteractionGalmevan _serverInteraction;

        /// <summary>
        /// Static, so the lists, the connection flag and the warning registry are shared by every
        /// DataService instance.
        /// </summary>
        private static List<ObservableObjectInfo> _observableObjects = null;
        private static List<VideoComplex> _complexs = null;
        private static PointBool _isConnect;

        public List<ObservableObjectInfo> ObservableObjects 
        { 
            get 
            {
                return _observableObjects;
            } 
        }
        public List<VideoComplex> Complexs 
        { 
            get 
            {
                return _complexs;
            } 
        }
        public PointBool IsConnect 
        { 
            get
            {
                return _isConnect;
            }
        }

        /// <summary>
        /// Starts signaled so polling runs at once; StopUpdate resets it, and the loop then blocks
        /// in WaitOne until ResumeUpdate sets it again.
        /// </summary>
        private readonly ManualResetEvent SwitcherThread = new ManualResetEvent(true);

        /// <summary>
        /// Holds every warning currently known, so the same warning is not reported twice;
        /// NewWarnings receives only the warnings to be announced.
        /// </summary>
        private static List<WarningObject> _warningObjects = new List<WarningObject>();
        public event Action SignalGetWarnings;
        public List<WarningObject> NewWarnings { get; set; }
        public event Action OnConnectChanged;
        public event Action<TargetRefresh> SignalRefreshUI;

        private VideoComplexComparer comparerVideoComplex = new VideoComplexComparer();
        private ObservableObjectComparer comparerObservableObject = new ObservableObjectComparer();

        public DataService(
            ServerInteractionGalmevan serverInteraction
            , IConverterComplex converterComplex
            , IConverterObjectObservation converterObjectObservation
            , IConverterState converterState
            , IExecuterCommand executerCommand)
        {
            NewWarnings = new List<WarningObject>();
            _isConnect = executerCommand.IsConnect;
            _serverInteraction = serverInteraction;
            _converterComplex = converterComplex;
            _converterObjectObservation = converterObjectObservation;
            _converterState = converterState;
            // Pauses polling around each user command, so the loop and the command do not
            // interleave server calls.
            executerCommand.SignalStartCommand += StopUpdate;
            executerCommand.SignalEndCommand += ResumeUpdate;
        }

        /// <summary>
        /// Ninject runs this after construction through IInitializable. The finally block starts
        /// the polling thread even when the first load fails, so the service picks up once the
        /// server is reachable.
        /// </summary>
        public void Initialize()
        {
            try
            {
                _complexs = _converterComplex.ConvertFromServerList(_serverInteraction.GetAllComplex());
                _observableObjects = _converterObjectObservation.ConvertFromServerList(_serverInteraction.GetAllObject());
                if (SignalRefreshUI != null)
                    SignalRefreshUI(TargetRefresh.All);
            }
            catch (System.Net.WebException)
            {
                ReviewAndRaiseEventConnectChanged(false);
            }
            finally 
            { 
                _thread = new Thread(UpdateState);
                // A background thread, so it does not keep the process alive on exit.
                _thread.IsBackground = true;
                _thread.Start();
            }
        }

        public void UpdateState()
        {
            while (true)
            {
                // Holds the lock on the shared server object for the whole round, including any
                // wait on SwitcherThread.
                lock(_serverInteraction)
                {
                    try
                    {
                        {
                            SwitcherThread.WaitOne();
                            // Order matters: objects and complexes are refreshed first, states are
                            // then matched against the current complexes, and object correctness
                            // is computed last from those updated states.
                            MountingObject();
                            MountingComplex();
                            bool stateChanges, objectChanges, warning;
                            ReviewCorrectStates(out stateChanges, out warning);
                            ReviewCorrectObject(out objectChanges);

                            if (stateChanges)
                            {
                                // Messenger sends are marshalled to the UI thread because this
                                // loop runs on a background thread.
                                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() => 
                                {
                                    GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new NinjectModules.MessengeMVVM.ApplyStyleToLists(NinjectModules.MessengeMVVM.ListKind.ComplexList));
                                });
                            }
                            if (objectChanges)
                            {
                                GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() => 
                                {
                                    GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new NinjectModules.MessengeMVVM.ApplyStyleToLists(NinjectModules.MessengeMVVM.ListKind.ObjectsList));
                                });
                            }

                            // A round that got this far without a WebException counts as
                            // connected; the call raises events only when the flag actually
                            // changes.
                            ReviewAndRaiseEventConnectChanged(true);
                            if (warning)
                            {
                                if (SignalGetWarnings != null)
                                    SignalGetWarnings();
                            }

                        }
                    }
                    catch (System.Net.WebException)
                    {
                        ReviewAndRaiseEventConnectChanged(false);
                    }
                }
                // Sleeps outside the lock, releasing it for one second between rounds.
                Thread.Sleep(1000);
            }
        }

        private void MountingComplex()
        {
            List<VideoComplex> newList = _converterComplex.ConvertFromServerList(_serverInteraction.GetAllComplex());

            // The held list is replaced only when the fetched one differs by Info, in order;
            // otherwise the existing instances are kept, together with the states
            // ReviewCorrectStates set on them.
            if (_complexs != null)
            {
                if (!newList.SequenceEqual(_complexs, comparerVideoComplex))
                {
                    _complexs = newList;

                    if (SignalRefreshUI != null)
                        SignalRefreshUI(TargetRefresh.Complexs);

                    // Drops warnings whose complex id no longer appears in the new list.
                    _warningObjects.RemoveAll(wrnObj => _complexs.Find(cmp => wrnObj.ComplexID == cmp.Info.Id) == null);
                }
            }
            else
            {
                // Reached only while no list exists yet, for example after a failed Initialize; a
                // disconnect clears the list rather than nulling it, so later rounds take the
                // compare branch above.
                _complexs = newList;

                if (SignalRefreshUI != null)
                    SignalRefreshUI(TargetRefresh.Complexs);

                _warningObjects.RemoveAll(wrnObj => _complexs.Find(cmp => wrnObj.ComplexID == cmp.Info.Id) == null);
            }
        }
        private void MountingObject()
        {
            List<ObservableObjectInfo> newList = _converterObjectObservation.ConvertFromServerList(_serverInteraction.GetAllObject());

            if (_observableObjects != null) 
            {
                if (!newList.SequenceEqual(_observableObjects, comparerObservableObject))
                {
                    _observableObjects = newList;
                    SignalRefreshUI(TargetRefresh.Objects);
                }
            }
            else
            {
                _observableObjects = newList;
                SignalRefreshUI(TargetRefresh.Objects);
            }
        }
        /// <summary>
        /// Applies each server state to the complex with the same id and skips ids that have no
        /// complex. Changes is true when at least one complex flips between working and not
        /// working. Warning is true when at least one warning is new, or when CheckCauses returns
        /// true for a known one. Example: a Model2 complex whose camera connection goes from true
        /// to false gives IsWorking(state)=false against IsWorking()=true, so Changes=true, the
        /// state is stored, and a warning naming its parent object is added.
        /// </summary>
        private void ReviewCorrectStates(out bool Changes, out bool Warning)
        {
            bool newWarn = false;
            bool valueChanges = false;

            List<BrideTix.ClientModel.VideoComplexState> newStates = _serverInteraction.GetAllState();

            if (newStates != null)
            {
                if (newStates.Count() !=0)
                {
                    foreach (var elem in newStates)
                    {
                        VideoComplex complexParent = _complexs?.Find(complex => complex.Info.Id == elem.Id);

                        if (complexParent != null)
                        {

                            VideoComplexState state = _converterState.ConvertFromServer(elem);

                            // Unchanged states are skipped entirely, so warnings are reconsidered
                            // only when a complex's state differs from the stored one.
                            if (!state.Equals(complexParent.ComplexState))
                            {
                                if (complexParent.IsWorking(state) != complexParent.IsWorking())
                                {
                                    valueChanges = true;
                                    if (complexParent.IsWorking(state))
                                    {
                                        // Becoming working clears every known warning for this
                                        // complex.
                                        _warningObjects?.RemoveAll(obj => obj.ComplexID == elem.Id);
                                    }
                                }
                                // Assigned after the flip test, which compares against the old
                                // stored state.
                                complexParent.ComplexState = state;

                                if (!complexParent.IsWorking(state))
                                {
                                    ObservableObjectInfo parent = _observableObjects?.Find(obj => obj.Id == complexParent.Info.ParentId);
                                    // Warnings are produced only for complexes whose parent object
                                    // is in the current list.
                                    if (parent != null)
                                    {
                                        var newObject = new WarningObject(parent.Name, complexParent);

                                        WarningObject foundObj = _warningObjects?.Find(obj => obj.Equals(newObject));

                                        if (foundObj == null)
                                        {
                                            _warningObjects.Add(newObject);
                                            NewWarnings.Add(newObject);
                                            newWarn = true;
                                            //raise warning
                                        }
                                        else
                                        {
                                            // For an already known warning, it is announced again
                                            // only if CheckCauses returns true for the new one;
                                            // the stored warning itself stays unchanged.
                                            if (foundObj.CheckCauses(newObject))
                                            {
                                                NewWarnings.Add(newObject);
                                                newWarn = true;
                                            }
                                            // not raise
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
            Changes = valueChanges;
            Warning = newWarn;
       }
        /// <summary>
        /// Sets IsCorrect for each object from its child complexes, those whose ParentId equals the
        /// object Id. With no children the object is correct, with any child not working it is
        /// incorrect, and otherwise it is correct. Changes is true only if some flag actually
        /// flipped. Example: object 3 with child A working and child B not working becomes
        /// incorrect.
        /// </summary>
        private void ReviewCorrectObject(out bool Changes)
        {
            bool res = false;

            if (ObservableObjects != null)
            {
                foreach (var observableObjectInfo in ObservableObjects)
                {
                    // Where is lazy and is enumerated by both Count and Any below; it is null only
                    // when Complexs is null.
                    var matchingComplex = Complexs?.Where(complex => complex.Info.ParentId == observableObjectInfo.Id);

                    if (matchingComplex != null)
                    {
                        if (matchingComplex.Count() == 0)
                        {
                            if (!observableObjectInfo.IsCorrect)
                            {
                                observableObjectInfo.IsCorrect = true;
                                res = true;
                            }                    
                            continue;
                        }

                        // есть неробочие комплексы
                        if (matchingComplex.Any(cmpl => !cmpl.IsWorking() ))
                        {
                            if (observableObjectInfo.IsCorrect)
                            {
                                observableObjectInfo.IsCorrect = false;
                                res = true;
                            }                        
                            continue;
                        }

                        if (!observableObjectInfo.IsCorrect)
                        {
                            observableObjectInfo.IsCorrect = true; 
                            res = true;
                        }                    
                    }
                }
            }
            Changes = res;
        }
        /// <summary>
        /// Acts only when the flag actually changes. On losing the connection, both lists are
        /// emptied and a full refresh is signalled before OnConnectChanged, so the UI shows no
        /// stale data.
        /// </summary>
        private void ReviewAndRaiseEventConnectChanged(bool newValue)
        {
            if (_isConnect.Value == newValue)
                return;

            _isConnect.Value = newValue;

            if (!IsConnect.Value)
            {
                _complexs?.Clear();
                _observableObjects?.Clear();

                if(SignalRefreshUI != null)
                    SignalRefreshUI(TargetRefresh.All);
            }

            if (OnConnectChanged != null)
                OnConnectChanged();
        }
        public void StopUpdate()
        {
            SwitcherThread.Reset();
        }
        public void ResumeUpdate()
        {
            SwitcherThread.Set();
        }
    }
}
