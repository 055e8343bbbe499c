/*
 * Abstract base for file-backed stores of lists of entities; it keeps the storage path that
 * subclasses read and write, and creates the path's parent directory when the object is
 * constructed.
 */
using BacklinkRefresh.Database.Interface;
using System;
using System.Collections.Generic;

namespace BacklinkRefresh.Database.Concrete
{
    public abstract class BaseDatabase<T> : IDatabase<T>
        where T : class
    {
        protected string _filePath;

        /// <summary>
        /// Only a backslash at an index above zero counts as a separator, so "data\\items.bin"
        /// creates "data", while a path using forward slashes creates nothing.
        /// </summary>
        public BaseDatabase(string filePath)
        {
            this._filePath = filePath;
            var lastIndexOf = _filePath.LastIndexOf('\\');
            if (lastIndexOf > 0)
            {
                var directory = _filePath.Substring(0, lastIndexOf);

                if (!System.IO.Directory.Exists(directory))
                {
                    System.IO.Directory.CreateDirectory(directory);
                }
            }
        }

        public abstract List<T> ReadEntities();

        public abstract void WriteEntities(List<T> entities);
    }
}
