using System.Collections.Generic;
using System.IO;

using BacklinkRefresh.Database.Concrete;
using BacklinkRefresh.Database.Interface;
using BacklinkRefresh.Types;
using Xunit;

namespace BacklinkRefresh.Tests
{
    public class DatabaseTests
    {
        private static string NewFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static void WritesAndReadsBack(IDatabase<Option> written, IDatabase<Option> read, IDatabase<Option> missing)
        {
            written.WriteEntities(new List<Option>() { new Option() { Keyword = "one", MaxResults = 5 }, new Option() { Keyword = "two" } });

            var options = read.ReadEntities();
            Assert.Equal(new[] { "one", "two" }, options.ConvertAll(o => o.Keyword));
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
    }
}
