/*
 * Runs the library end to end. It lists the engines the engine repository loads, stores one option
 * and reloads it, and writes three search results, two of them sharing a URL, then reloads them.
 * Last, it round-trips two options through a binary file in the temp folder. Each reload goes
 * through a new repository or database instance, so what prints comes from the stored files, not
 * from memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using BacklinkRefresh.Database.Concrete;
using BacklinkRefresh.Repository.Concrete;
using BacklinkRefresh.Types;

namespace Example
{
    /// <summary>
    /// Runs each job of the library once through its real classes and prints what comes back.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Console.WriteLine("Engines:");
            foreach (var engine in new EngineRepository().GetAll())
            {
                Console.WriteLine($"  {engine.DisplayName} by {engine.Author}: {engine.SearchTerm}");
            }

            var options = new OptionRepository();
            options.Add(new Option() { Keyword = "backlinks", Domain = "example.com", TimePeriod = TimePeriod.Month });
            options.SaveChanges();
            // Single() throws unless exactly one option is stored; the repository tests expect a
            // repository to keep only the last option added.
            var option = new OptionRepository().GetAll().Single();
            Console.WriteLine($"Stored option: {option.Keyword}, {option.Domain}, {option.TimePeriod}");

            var results = new SearchResultRepository();
            // Clearing first keeps results from earlier runs out of the printed list.
            results.DeleteAll();
            results.Add(new SearchResult("http://www.example.com/a", "First"));
            results.Add(new SearchResult("http://blog.example.org/b", "Second"));
            // Same URL as the first result; the repository tests expect this to replace it, so the
            // reload prints two lines.
            results.Add(new SearchResult("http://www.example.com/a", "First, replaced"));
            results.SaveChanges();
            Console.WriteLine("Reloaded results:");
            foreach (var result in new SearchResultRepository().GetAll())
            {
                Console.WriteLine($"  {result.Url} | {result.Title} | {result.Domain}");
            }

            var binaryPath = Path.Combine(Path.GetTempPath(), "BacklinkRefreshOptions.bin");
            new BinaryDatabase<Option>(binaryPath).WriteEntities(new List<Option>() { new Option() { Keyword = "binary" }, new Option() { Keyword = "formatter" } });
            var binaryOptions = new BinaryDatabase<Option>(binaryPath).ReadEntities();
            Console.WriteLine("Binary options: " + string.Join(", ", binaryOptions.Select(o => o.Keyword)));
        }
    }
}
