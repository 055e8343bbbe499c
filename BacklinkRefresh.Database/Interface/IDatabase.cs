/*
 * Contract for loading and saving a complete list of entities.
 */
using System.Collections.Generic;

namespace BacklinkRefresh.Database.Interface
{
    public interface IDatabase<T>
        where T : class
    {
        List<T> ReadEntities();

        void WriteEntities(List<T> entities);
    }
}
