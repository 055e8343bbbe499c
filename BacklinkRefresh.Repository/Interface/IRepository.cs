/*
 * Contract the repositories share: read entities, change them, then persist them with SaveChanges.
 */
using System.Collections.Generic;

namespace BacklinkRefresh.Repository.Interface
{
    public interface IRepository<T> where T : class
    {
        IEnumerable<T> GetAll();
        
        void Delete(T entity);

        void DeleteAll();

        void Add(T entity);

        void SaveChanges();
    }
}
