/*
 * Xunit checks that Engine.DisplayName appends a version only when one is set, and that
 * SearchResult.Domain reduces a URL to its host.
 */
using BacklinkRefresh.Types;
using Xunit;

namespace BacklinkRefresh.Tests
{
    public class TypesTests
    {
        [Fact]
        public void EngineDisplayNameAddsTheVersionOnlyWhenSet()
        {
            // The expected text shows a Version of 2.5 with two decimals, as "v2.50".
            Assert.Equal("Name v2.50", new Engine() { Name = "Name", Version = 2.5 }.DisplayName);
            Assert.Equal("Name", new Engine() { Name = "Name" }.DisplayName);
        }

        [Fact]
        public void SearchResultDomainIsTheHostWithoutWww()
        {
            Assert.Equal("example.com", new SearchResult("http://www.example.com/a", "A").Domain);
        }
    }
}
