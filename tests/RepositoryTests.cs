/*
 * Tests the repositories against files in a per-run data folder chosen through XDG_DATA_HOME. The
 * option tests expect a repository to hold at most one option, replaced on each Add. The search
 * result test expects Add to replace an entry with the same URL in place. The engine test reads
 * the engine definition shipped with the program. Each check reloads through a new repository, so
 * it sees only what SaveChanges wrote.
 */
using System;
using System.IO;
using System.Linq;

using BacklinkRefresh.Repository.Concrete;
using BacklinkRefresh.Types;
using Xunit;

namespace BacklinkRefresh.Tests
{
    /// <summary>
    /// The repositories keep their files under the local application data folder, which these
    /// tests point at a temporary folder. They share those files, so they stay in one class.
    /// </summary>
    public class RepositoryTests
    {
        static RepositoryTests()
        {
            // On Unix-like systems .NET resolves the local application data folder from
            // XDG_DATA_HOME, and the static constructor sets it before any test builds a
            // repository.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "data"));
            Directory.CreateDirectory(Environment.GetEnvironmentVariable("XDG_DATA_HOME"));
        }

        [Fact]
        public void OptionRepositorySavesOneOptionThatANewRepositoryReads()
        {
            var repository = new OptionRepository();
            repository.Add(new Option() { Keyword = "first" });
            repository.Add(new Option() { Keyword = "second", TimePeriod = TimePeriod.Year });
            // Two adds leave one option, because the second replaced the first.
            Assert.Single(repository.GetAll());
            repository.SaveChanges();

            var option = Assert.Single(new OptionRepository().GetAll());
            Assert.Equal("second", option.Keyword);
            Assert.Equal(TimePeriod.Year, option.TimePeriod);
        }

        [Fact]
        public void OptionRepositoryDeleteRemovesOnlyTheHeldEntry()
        {
            var repository = new OptionRepository();
            repository.Add(new Option());
            // Deleting a separately built Option with the same default values leaves the held one
            // in place.
            repository.Delete(new Option());
            Assert.Single(repository.GetAll());

            repository.Delete(repository.GetAll().Single());
            Assert.Empty(repository.GetAll());
            repository.SaveChanges();
            Assert.Empty(new OptionRepository().GetAll());
        }

        [Fact]
        public void SearchResultRepositoryReplacesByUrlDeletesAndReloads()
        {
            var repository = new SearchResultRepository();
            repository.DeleteAll();
            repository.Add(new SearchResult("http://a.example.com/", "A"));
            repository.Add(new SearchResult("http://b.example.com/", "B"));
            repository.Add(new SearchResult("http://c.example.com/", "C"));
            repository.Add(new SearchResult("http://a.example.com/", "A2"));
            // After the adds the list is A2, B, C, because A2 took A's place rather than being
            // appended, so index 1 is B and deleting it leaves A2 and C.
            repository.Delete(repository.GetAll().ElementAt(1));
            repository.SaveChanges();

            Assert.Equal(new[] { "A2", "C" }, new SearchResultRepository().GetAll().Select(r => r.Title));
        }

        [Fact]
        public void EngineRepositoryReadsTheShippedDefinitionAndMatchesOnNameAndVersion()
        {
            var repository = new EngineRepository();
            var engine = Assert.Single(repository.GetAll());
            // The shipped engine's author is the application title, and its version 2.5 shows as
            // v2.50.
            Assert.Equal(new object[] { "Google.html", "Google v2.50", "Backlink Refresh", new DateTime(2010, 5, 1), "link:{0}" },
                new object[] { engine.FileName, engine.DisplayName, engine.Author, engine.VersionDate, engine.SearchTerm });

            // Same name and version replace the shipped engine; version 3 counts as a different
            // engine and is added without an author, hence the null.
            repository.Add(new Engine() { Name = "Google", Version = 2.5, Author = "Replaced" });
            repository.Add(new Engine() { Name = "Google", Version = 3 });
            Assert.Equal(new[] { "Replaced", null }, repository.GetAll().Select(e => e.Author));
        }
    }
}
