/*
 * Keeps one CameraOrbiter timer per complex id and starts it with a fixed delay whenever Start is
 * called for that complex. GetOrbiter lets other code find the timer for a complex.
 * CompareWithActualIdAndDelteNotActual drops the timers whose ids are no longer present in the
 * injected cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GalaSoft.MvvmLight;

using Ninject;

using GalmevanClient.BindingClass_s;
using GalmevanClient.Model.Class_s.Abstract;
using GalmevanClient.Model.Interfaces;

namespace GalmevanClient.CustomClass_s
{
    public class Shedule : IShedule
    {
        /// <summary>
        /// The delay is in seconds; CameraOrbiter.StartWiper multiplies it by 1000, giving a 7000
        /// ms interval.
        /// </summary>
        public readonly int Delay = 7;
        private Dictionary<int, CameraOrbiter> ComplexWithScreenWiper = 
            new Dictionary<int, CameraOrbiter>();

        /// <summary>
        /// Ninject fills this property after construction, so the cleanup method depends on the
        /// instance having been resolved through the kernel.
        /// </summary>
        [Inject]
        ICache _cache { get; set; }
        

        public void Start(VideoComplexInfo info)
        {
            int key = info.Id;
            if (ComplexWithScreenWiper.ContainsKey(key)==false)
            {
                var wiper = new CameraOrbiter();
                ComplexWithScreenWiper.Add(key, wiper);
                wiper.StartWiper(Delay);
            }


           // Runs for both new and existing ids. Because StartWiper sets Interval before Start,
           // calling Start again for a complex restarts its countdown from the full delay.
           ComplexWithScreenWiper[key].StartWiper(Delay);
            
        }

      /// <summary>
      /// Returns null for an id that has never been started or that has since been removed.
      /// </summary>
      public Orbiter GetOrbiter(VideoComplexInfo info)
        {
            int key = info.Id;
            if (ComplexWithScreenWiper.ContainsKey(key))
            {
                return ComplexWithScreenWiper[key];
            }
            else return null;
        }

        public void CompareWithActualIdAndDelteNotActual()
        {
            // All returns a copy of the cache, so ids added meanwhile do not affect this pass.
            var idList = _cache.All();
            // The keys are collected into a list first, because removing entries from the
            // dictionary while the Where query is enumerating it would throw.
            var wiperKeysToRemove = ComplexWithScreenWiper.Where(
                item => !idList.Contains(item.Key)).Select(
                    item => item.Key).ToList();
            wiperKeysToRemove.ForEach(item =>
            {
                    ComplexWithScreenWiper.Remove(item);
                    
            });
        }

        

    }
}
