/*
 * Defines the commands sent for one complex, a camera reset and a screen wiper, together with
 * start and end events and a connection flag shared by reference through PointBool.
 */
using GalmevanClient.BindingClass_s;
using GalmevanClient.CustomClass_s;
using System;

namespace GalmevanClient.Model.Interfaces
{
    public interface IExecuterCommand
    {
        event Action SignalStartCommand;

        event Action SignalEndCommand;

        PointBool IsConnect { get; set; }

        void ResetCamera(VideoComplexInfo complexInfo);

        void OnScreenWiper(VideoComplexInfo complexInfo);
    }
}
