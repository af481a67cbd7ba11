/*
 * Defines per-complex wiper timers: start or restart one, look one up, and discard those whose ids
 * are no longer current.
 */
using GalmevanClient.BindingClass_s;
using GalmevanClient.Model.Class_s.Abstract;

namespace GalmevanClient.Model.Interfaces
{
    public interface IShedule
    {
        void Start(VideoComplexInfo info);
        Orbiter GetOrbiter(VideoComplexInfo info);
        void CompareWithActualIdAndDelteNotActual();
    }
}
