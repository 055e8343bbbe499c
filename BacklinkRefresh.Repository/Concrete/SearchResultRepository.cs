/*
 * Keeps SearchResult entities in an in-memory list, read once from an XML file under the user's
 * local application data folder. Entries are keyed by Url, so Add either replaces or appends, and
 * only SaveChanges writes the list back to the file.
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
	public class SearchResultRepository : IRepository<SearchResult>
	{
        private static string SUB_FOLDER = $"{CommonUI.ApplicationTitle}";
        /// <summary>
        /// This goes in the same folder as the options file but is a separate file, so a title of
        /// "My App" gives MyAppBacklinks.xml.
        /// </summary>
        private static string BACKLINKS_FILENAME = $"{CommonUI.ApplicationTitle.Replace(" ", string.Empty)}Backlinks.xml";
        private readonly string BacklinksPath = String.Format("{0}\\{1}\\{2}", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), SUB_FOLDER, BACKLINKS_FILENAME);
        private IDatabase<SearchResult> _persistentPool;
        private List<SearchResult> _pool = new List<SearchResult>();
        
        #region Implementation of IRepository<SearchResult>
        public SearchResultRepository()
        { 
			_persistentPool = new XmlDatabase<SearchResult>(BacklinksPath);
		    LoadDatabase();
		}
		public IEnumerable<SearchResult> GetAll()
		{
			return _pool;
		}

        public void Delete(SearchResult searchResult)
        {
			var index = FindEntryIndex(searchResult);
			if (index != -1)
			{
                _pool.RemoveAt(index);
			}
		}

        public void DeleteAll()
        {
            _pool.Clear();
        }

        public void Add(SearchResult searchResult)
        {
			// A result whose Url is already present is swapped in at that index, so list order is
			// kept. With [u1, u2], adding a new u1 replaces index 0.
			var index = FindEntryIndex(searchResult);
			if (index == -1)
			{
                _pool.Add(searchResult);
			}
			else
			{
                _pool.RemoveAt(index);
                _pool.Insert(index, searchResult);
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
        /// Returns the index of the first entry with an equal Url, or -1 for a null argument or no
        /// match. Both Delete and Add depend on it.
        /// </summary>
        private int FindEntryIndex(SearchResult soughtAfter)
		{
			var index = 0;
			if (soughtAfter != null)
			{
				foreach (SearchResult entity in _pool)
				{
					if (entity.Url == soughtAfter.Url)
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
