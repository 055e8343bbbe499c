/*
 * Pairs a keyword with an Engine in public fields; the constructor does no null checks.
 */
using System;

namespace BacklinkRefresh.Types
{
    public class GeneratingProgressType
    {
        public String Keyword;
        public Engine Engine;
        public GeneratingProgressType(String keyword, Engine engine)
        {
            Keyword = keyword;
            this.Engine = engine;
        }
    }
}
