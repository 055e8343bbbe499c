/*
 * Stores a whole entity list as one XML document, using XmlSerializer for the List<T> type both
 * when reading and when writing.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace BacklinkRefresh.Database.Concrete
{
    public class XmlDatabase<T> : BaseDatabase<T>
        where T : class
    {
        public XmlDatabase(string filePath)
            : base(filePath)
        {
        }

        /// <summary>
        /// If the file does not exist, this returns an empty list without creating the file.
        /// </summary>
        public override List<T> ReadEntities()
        {
            var entities = new List<T>();

            if (System.IO.File.Exists(_filePath))
            {
                using (var sr = new StreamReader(_filePath))
                {
                    using (XmlReader reader = XmlReader.Create(sr))
                    {
                        // The serializer is built for List<T> itself, so the file's root element
                        // has to match that list type.
                        XmlSerializer serializer = new XmlSerializer(entities.GetType());
                        entities = (List<T>)serializer.Deserialize(reader);
                    }
                }
            }

            return entities;
        }

        /// <summary>
        /// Opening the StreamWriter with append set to false overwrites the file, so only the
        /// latest list is kept.
        /// </summary>
        public override void WriteEntities(List<T> entities)
        {
            using (var outputFile = new StreamWriter(_filePath, false))
            {
                XmlSerializer serializer = new XmlSerializer(entities.GetType());
                serializer.Serialize(outputFile, entities);
            }
        }
    }
}
