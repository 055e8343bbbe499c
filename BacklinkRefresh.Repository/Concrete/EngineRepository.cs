/*
 * Keeps Engine entities in an in-memory list, read once in the constructor from an EngineDatabase
 * stored in a folder beside the running assembly. Add, Delete and DeleteAll change only that list,
 * and nothing reaches storage until SaveChanges writes the whole list back.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;

using BacklinkRefresh.Repository.Interface;
using BacklinkRefresh.Database.Concrete;
using BacklinkRefresh.Database.Interface;
using BacklinkRefresh.Types;
using System.Runtime.CompilerServices;

namespace BacklinkRefresh.Repository.Concrete
{
	public class EngineRepository : IRepository<Engine>
    {
        private IDatabase<Engine> _persistentPool;
        private List<Engine> _pool = new List<Engine>();
        
        #region Implementation of IRepository<Engine>
        /// <summary>
        /// The folder name joins the Engine assembly's simple name and its version with no
        /// separator, so each version of that assembly gets its own folder.
        /// </summary>
        private static string AssemblyFolderName = $"{Assembly.Load("Engine").GetName().Name}{Assembly.Load("Engine").GetName().Version}";
        private static string AssemblyFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), AssemblyFolderName);
        public EngineRepository()
		{
            _persistentPool = new EngineDatabase<Engine>(AssemblyFilePath);
		    LoadDatabase();
		}
		public IEnumerable<Engine> GetAll()
		{
			// Returns the live list itself, so callers see any later adds and deletes.
			return _pool;
		}

        public void Delete(Engine engine)
        {
			var index = FindEntryIndex(engine);
			if (index != -1)
			{
                _pool.RemoveAt(index);
			}
		}

        public void DeleteAll()
        {
            _pool.Clear();
        }

        public void Add(Engine engine)
        {
			// An entry with the same Name and Version is replaced at its old position rather than
			// appended. With [A 1, B 2], adding a new B 2 finds index 1, removes it and inserts
			// there, so order is kept.
			var index = FindEntryIndex(engine);
			if (index == -1)
			{
                _pool.Add(engine);
			}
			else
			{
                _pool.RemoveAt(index);
                _pool.Insert(index, engine);
			}
		}

        private void LoadDatabase()
		{
            _pool = _persistentPool.ReadEntities();
		}

        public void SaveChanges()
        {
            _persistentPool.WriteEntities(_pool);
        }
        #endregion

        #region Utility methods 
        /// <summary>
        /// A linear scan that returns the first match on both Name and Version, or -1 when the
        /// argument is null or nothing matches.
        /// </summary>
        private int FindEntryIndex(Engine soughtAfter)
		{
			var index = 0;
			if (soughtAfter != null)
			{
				foreach (Engine engine in _pool)
				{
					if (engine.Name == soughtAfter.Name && engine.Version == soughtAfter.Version)
					{
						return index;
					}
					index++;
				}
			}
			return -1;
		}
        #endregion
	}
}
