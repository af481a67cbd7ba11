/*
 * Defines the client's data source: current observed objects, complexes and new warnings, a shared
 * connection flag, update control, and events for new warnings, connection changes and which part
 * of the UI to refresh.
 */
using GalmevanClient.BindingClass_s;
using GalmevanClient.CustomClass_s;
using System;
using System.Collections.Generic;

namespace GalmevanClient.Model.Interfaces
{
    /// <summary>
    /// Tells SignalRefreshUI listeners whether objects, complexes or both need refreshing.
    /// </summary>
    public enum TargetRefresh
    {
        Objects,
        Complexs,
        All
    }

    public interface IDataService
    {
        event Action SignalGetWarnings;

        event Action OnConnectChanged;

        event Action<TargetRefresh> SignalRefreshUI;

        void UpdateState();

        void StopUpdate();

        void ResumeUpdate();

        List<ObservableObjectInfo> ObservableObjects { get; }

        List<VideoComplex> Complexs { get; }

        List<WarningObject> NewWarnings { get; set; }

        PointBool IsConnect { get; }
    }
}
