/*
 * Defines a store of integer ids with add, clear and a list read.
 */
using System.Collections.Generic;

namespace GalmevanClient.Model.Interfaces
{
    public interface ICache
    {
        void Add(int value);
        void Clear();
        List<int> All();
    }
}
