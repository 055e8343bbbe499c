/*
 * Holds the settings for one run and is marked Serializable; the constructor fills defaults, while
 * Keyword stays null until set.
 */
using System;

namespace BacklinkRefresh.Types
{
    [Serializable]
    public class Option
    {
        public Option()
        {
            TimePeriod = TimePeriod.Week;
            Domain = "";
            MaxResults = 10;
            IncludePageRank = true;
            BacklinkEngine = "";
            // Nothing checks that each minimum is at most its maximum. The defaults give a search
            // delay range of 1500 to 5500 and a page-rank range of 1500 to 2500.
            MinimumSearchQueryDelay = 1500;
            MaximumSearchQueryDelay = 5500;
            MinimumPageRankDelay = 1500;
            MaximumPageRankDelay = 2500;
        }

        public string Keyword { get; set; }

        public TimePeriod TimePeriod { get; set; }

        public string Domain { get; set; }
        public int MaxResults { get; set; }
        public bool IncludePageRank { get; set; }
        public string BacklinkEngine { get; set; }

        public int MinimumSearchQueryDelay { get; set; }
        public int MaximumSearchQueryDelay { get; set; }
        public int MinimumPageRankDelay { get; set; }
        public int MaximumPageRankDelay { get; set; }
    }
}
