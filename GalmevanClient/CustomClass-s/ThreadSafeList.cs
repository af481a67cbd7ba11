/*
 * Wraps a List<T> so that every add, clear and read happens under one private lock object. All
 * copies the list inside the lock and returns that new list, so callers can enumerate it while
 * other threads keep adding.
 */
using System.Collections.Generic;

namespace GalmevanClient.CustomClass_s
{
    public class ThreadSafeList<T>
    {
        private List<T> _list;
        private object _sync = new object();
        public ThreadSafeList()
        {
            _list = new List<T>();
        }
        public void Add(T value)
        {
            lock (_sync) _list.Add(value);
        }
        public List<T> All()
        {
            lock (_sync) return new List<T>(_list);
        }
        public void Clear()
        {
            lock (_sync) _list.Clear();
        }

        
    }
}
