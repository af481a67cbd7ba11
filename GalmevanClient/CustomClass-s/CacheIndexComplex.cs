/*
 * Implements ICache for complex ids by passing each call to a ThreadSafeList<int>, so adds, reads
 * and clears from different threads are serialised by that list's lock. Duplicate ids are kept,
 * and All returns a copy.
 */
using System.Collections.Generic;
using System.Linq;
using GalmevanClient.Model.Interfaces;
namespace GalmevanClient.CustomClass_s
{
    public class CacheIndexComplex : ICache
    {
        private ThreadSafeList<int> _listOfIndex;
        public CacheIndexComplex()
        {
            _listOfIndex = new ThreadSafeList<int>();
        }
        public void Add(int value)
        {
            _listOfIndex.Add(value);
        }
        public List<int> All()
        {
            return _listOfIndex.All();
        }
        public void Clear()
        {
            _listOfIndex.Clear();
        }
    }
}
