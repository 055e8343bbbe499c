/*
 * Holds the application's Option in memory, read in the constructor from an XML file under the
 * user's local application data folder, and written back only when SaveChanges is called. Add
 * clears the list first, so after any Add it holds exactly that one Option.
 */
using System;
using System.Collections.Generic;

using BacklinkRefresh.Repository.Interface;
using BacklinkRefresh.Database.Concrete;
using BacklinkRefresh.Database.Interface;
using BacklinkRefresh.Types;
using UI.Theme;

namespace BacklinkRefresh.Repository.Concrete 
{
	public class OptionRepository : IRepository<Option>
	{
        private static string SUB_FOLDER = $"{CommonUI.ApplicationTitle}";
        /// <summary>
        /// The file name is the application title with its spaces removed plus .xml, so a title of
        /// "My App" gives MyApp.xml.
        /// </summary>
        private static string OPTIONS_FILENAME = $"{CommonUI.ApplicationTitle.Replace(" ", string.Empty)}.xml";
        private readonly string OptionsPath = String.Format("{0}\\{1}\\{2}", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), SUB_FOLDER, OPTIONS_FILENAME);
        private IDatabase<Option> _persistentPool;
        private List<Option> _pool = new List<Option>();
        
        #region Implementation of IRepository<Option>
        public OptionRepository()
        { 
			_persistentPool = new XmlDatabase<Option>(OptionsPath);
		    LoadDatabase();
		}
		public IEnumerable<Option> GetAll()
		{
			return _pool;
		}

        public void Delete(Option entity)
        {
            // Removal relies on Option's own equality and does nothing when no element matches.
            _pool.Remove(entity);
        }

        public void DeleteAll()
        {
            _pool.Clear();
        }

        public void Add(Option entity)
        {
            _pool.Clear();
            _pool.Add(entity);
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
	}
}
