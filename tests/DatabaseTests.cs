/*
 * Tests the three database classes against real files in fresh temporary folders. The XML and
 * binary databases share one round-trip check: a list written through one instance must come back
 * in order through a second instance on the same path, and a path with no file must read as empty.
 * The engine database reads hand-written HTML files of meta tags, one engine per html block, and
 * must refuse to write.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using BacklinkRefresh.Database.Concrete;
using BacklinkRefresh.Database.Interface;
using BacklinkRefresh.Types;
using Xunit;

namespace BacklinkRefresh.Tests
{
    public class DatabaseTests
    {
        /// <summary>
        /// A random name under the temp folder gives each test its own directory, so tests running
        /// in parallel never share files.
        /// </summary>
        private static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Reading goes through a different instance from the one that wrote, so the values must
        /// come from the file; missing points at a path that is never created.
        /// </summary>
        private static void WritesAndReadsBack(IDatabase<Option> written, IDatabase<Option> read, IDatabase<Option> missing)
        {
            written.WriteEntities(new List<Option>() { new Option() { Keyword = "one", MaxResults = 5 }, new Option() { Keyword = "two" } });

            var options = read.ReadEntities();
            Assert.Equal(new[] { "one", "two" }, options.ConvertAll(o => o.Keyword));
            // Only the first option sets MaxResults, so 5 shows that a field besides the keyword
            // survives the round trip.
            Assert.Equal(5, options[0].MaxResults);
            Assert.Empty(missing.ReadEntities());
        }

        [Fact]
        public void XmlDatabaseWritesAListAndReadsItBack()
        {
            var path = Path.Combine(NewFolder(), "options.xml");
            WritesAndReadsBack(new XmlDatabase<Option>(path), new XmlDatabase<Option>(path), new XmlDatabase<Option>(path + ".missing"));
        }

        [Fact]
        public void BinaryDatabaseWritesAListAndReadsItBack()
        {
            var path = Path.Combine(NewFolder(), "options.bin");
            WritesAndReadsBack(new BinaryDatabase<Option>(path), new BinaryDatabase<Option>(path), new BinaryDatabase<Option>(path + ".missing"));
        }

        [Fact]
        public void EngineDatabaseReadsOneEngineABlockAndIsReadOnly()
        {
            var folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, "engines.html"),
                "<html>\n<meta name=\"name\" content=\"Google\">\n<meta name=\"author\" content=\"Someone\">\n<meta name=\"version\" content=\"2.5000\">\n" +
                "<meta name=\"versionDate\" content=\"2010-05-01\">\n<meta name=\"searchterms\" content=\"link:{0}\">\n</html>\n" +
                "<html>\n<meta name=\"author\" content=\"Nobody\">\n<meta name=\"name\" content=\"Other\">\n<meta name=\"versionDate\" content=\"2011-06-02\">\n" +
                "<meta name=\"version\" content=\"1.2500\">\n<meta name=\"searchterms\" content=\"links:{0}\">\n</html>\n");
            var database = new EngineDatabase<Engine>(folder);

            // Tags come in any order, and the version reads the same in a culture with a decimal comma.
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            var engines = database.ReadEntities();
            // The culture is put back right after the read, so the asserts and later tests run
            // under the original culture.
            CultureInfo.CurrentCulture = culture;
            Assert.Equal(2, engines.Count);
            // The file's 2.5000 reads as 2.5, and DisplayName prints it with two decimals as
            // "Google v2.50"; the second block lists its tags in another order yet maps the same
            // way.
            Assert.Equal(new object[] { "engines.html", "Google", "Someone", 2.5, new DateTime(2010, 5, 1), "link:{0}", "Google v2.50" },
                new object[] { engines[0].FileName, engines[0].Name, engines[0].Author, engines[0].Version, engines[0].VersionDate, engines[0].SearchTerm, engines[0].DisplayName });
            Assert.Equal(new object[] { "Other", "Nobody", 1.25, new DateTime(2011, 6, 2), "links:{0}" },
                new object[] { engines[1].Name, engines[1].Author, engines[1].Version, engines[1].VersionDate, engines[1].SearchTerm });
            // A folder that does not exist reads as an empty list rather than throwing.
            Assert.Empty(new EngineDatabase<Engine>(Path.Combine(folder, "missing")).ReadEntities());
            Assert.Throws<NotSupportedException>(() => database.WriteEntities(engines));
        }

        [Fact]
        public void EngineDatabaseLeavesAValueOutsideItsLengthRangeEmpty()
        {
            var folder = NewFolder();
            // "Twenty-one characters" is 21 characters long, which the test treats as outside the
            // author's allowed length.
            File.WriteAllText(Path.Combine(folder, "engine.html"),
                "<html>\n<meta name=\"name\" content=\"Google\">\n<meta name=\"author\" content=\"Twenty-one characters\">\n</html>\n");

            // The engine is still read and keeps its name; only the out-of-range author is left
            // empty, so one bad value does not drop the whole block.
            var engine = Assert.Single(new EngineDatabase<Engine>(folder).ReadEntities());
            Assert.Equal("Google", engine.Name);
            Assert.Equal(string.Empty, engine.Author);
        }
    }
}
