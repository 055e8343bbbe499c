/*
 * Stores a whole entity list as a single binary-serialized file, rewriting the file completely on
 * each write.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace BacklinkRefresh.Database.Concrete
{
    public class BinaryDatabase<T> : BaseDatabase<T>
        where T : class
    {
        public BinaryDatabase(string filePath) : base(filePath)
        {
        }

        /// <summary>
        /// If the file is missing, this returns an empty list rather than throwing.
        /// </summary>
        public override List<T> ReadEntities()
        {
            var entities = new List<T>();

            if (System.IO.File.Exists(_filePath))
            {
                using (var fs = new FileStream(_filePath, FileMode.Open))
                {
                    var binaryFormatter = new BinaryFormatter();
                    // The stream must hold a serialized List<T>; any other stored type fails this
                    // cast.
                    entities = (List<T>)binaryFormatter.Deserialize(fs);
                }
            }

            return entities;
        }

        public override void WriteEntities(List<T> entities)
        {
            // FileMode.Create truncates an existing file, so every write replaces all previously
            // saved entities.
            using (var fs = new FileStream(_filePath, FileMode.Create))
            {
                var binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(fs, entities);
            }
        }
    }
}
