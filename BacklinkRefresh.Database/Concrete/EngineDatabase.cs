/*
 * Builds a read-only engine list from a directory of HTML-like files: every file's text is scanned
 * for html blocks, and each block becomes one Engine whose fields come from name/content attribute
 * pairs matched by regular expressions. Writing is not supported.
 */
using BacklinkRefresh.Types;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace BacklinkRefresh.Database.Concrete
{
    public class EngineDatabase<T> : BaseDatabase<T>
        where T : Engine
    {
        public EngineDatabase(string filePath)
            : base(filePath)
        {
        }

        /// <summary>
        /// Returns one Engine per html block, so a file with two blocks yields two engines tagged
        /// with the same file name.
        /// </summary>
        private static List<Engine> GetEngines(string fileContent, string fileName)
        {
            var fileEntities = new List<Engine>();
            // Singleline lets the lazy group span line breaks, so each block is cut at its nearest
            // closing tag.
            var baseRgx = new Regex(@"\<(html|HTML)\>(?<globalSection>(.)*?)\</(html|HTML)\>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            var baseMatchCollection = baseRgx.Matches(fileContent);
            foreach (Match baseMatch in baseMatchCollection)
            {
                var globalSection = baseMatch.Groups["globalSection"].Value;
                // Each field pattern takes its first match in the block; when nothing matches,
                // Groups[1].Value is empty, so that field becomes an empty string.
                var nameRgx = new Regex(@"name\"".{1,20}content=\""(.{2,20})\""", RegexOptions.IgnoreCase);
                var nameMatch = nameRgx.Match(globalSection);
                var authorRgx = new Regex(@"author.{2,20}content=\""(.{2,20})\""", RegexOptions.IgnoreCase);
                var authorMatch = authorRgx.Match(globalSection);
                var versionRgx = new Regex(@"version\"".{1,20}content=\""(.{6,15})\""", RegexOptions.IgnoreCase);
                var versionMatch = versionRgx.Match(globalSection);
                var versionDateRgx = new Regex(@"versionDate.{2,20}content=\""(.{4,20})\""", RegexOptions.IgnoreCase);
                var versionDateMatch = versionDateRgx.Match(globalSection);
                var srchTermRgx = new Regex(@"searchterms.{2,20}content=\""(.{3,200})\""", RegexOptions.IgnoreCase);
                var srchTermMatch = srchTermRgx.Match(globalSection);

                // The Replace calls strip any leftover "name=", quote characters and " content\""
                // text that the loose patterns pulled into the captured value.
                Engine engine = new Engine()
                {
                    FileName = fileName,
                    Name = nameMatch.Groups[1].Value.Replace("name=", string.Empty).Replace("\"", string.Empty).Replace(" content\"",string.Empty),
                    Author = authorMatch.Groups[1].Value.Replace("name=", string.Empty).Replace("\"", string.Empty).Replace(" content\"", string.Empty),
                    SearchTerm = srchTermMatch.Groups[1].Value.Replace("name=", string.Empty).Replace("\"", string.Empty).Replace(" content\"", string.Empty),
                };

                // Parsing uses the invariant culture and allows thousands separators, so
                // "1,250.50" becomes 1250.5; if parsing fails, Version is left unassigned.
                double version = 0;
                if (double.TryParse(versionMatch.Groups[1].Value.Replace("name=", string.Empty).Replace("\"", string.Empty).Replace(" content\"", string.Empty), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out version))
                {
                    engine.Version = version;
                }

                // Unlike the version, the date is parsed with the current culture;
                // Engine.VersionDate is assigned only when parsing succeeds.
                var versionDate = DateTime.UtcNow;
                if (DateTime.TryParse(versionDateMatch.Groups[1].Value.Replace("name=", string.Empty).Replace("\"", string.Empty).Replace(" content\"", string.Empty), out versionDate))
                {
                    engine.VersionDate = versionDate;
                }

                fileEntities.Add(engine);
            }

            return fileEntities;
        }
        
        /// <summary>
        /// Here _filePath names a directory; only its top-level files are read, and a missing
        /// directory gives an empty list.
        /// </summary>
        public override List<T> ReadEntities()
        {
            var entities = new List<T>();
            if (System.IO.Directory.Exists(_filePath))
            {
                var filePaths = System.IO.Directory.GetFiles(_filePath);
                foreach (var filePath in filePaths)
                {
                    var fileContent = System.IO.File.ReadAllText(filePath);
                    var fileName = Path.GetFileName(filePath);
                    var fileEntities = EngineDatabase<T>.GetEngines(fileContent, fileName);
                    foreach (var fileEntity in fileEntities)
                    {
                        entities.Add((T)fileEntity);
                    }
                }
            }

            return entities;
        }

        /// <summary>
        /// The store is read-only, so any call to write throws NotSupportedException.
        /// </summary>
        public override void WriteEntities(List<T> entities)
        {
            throw new NotSupportedException();
        }
    }
}
