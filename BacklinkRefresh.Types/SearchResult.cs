/*
 * Holds one search hit as plain settable properties (Url, Title, both ranks, a checked flag and
 * the engine name) and computes Domain from Url each time it is read.
 */
using System;

namespace BacklinkRefresh.Types
{
    /// <summary>
    /// One search hit; PageRank and AlexaRank stay 0 until filled in.
    /// </summary>
    public class SearchResult
    {
        public SearchResult()
        {
        }

        /// <summary>
        /// Sets only Url and Title; every other property keeps its default of null, 0 or false.
        /// </summary>
        public SearchResult(string url, string title)
        {
            this.Url = url;
            this.Title = title;
        }

        String _url;
        public String Url
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
            }
        }

        String _title;
        public String Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        int _pageRank;
        public int PageRank
        {
            get
            {
                return _pageRank;
            }
            set
            {
                _pageRank = value;
            }
        }

        int _alexaRank;
        public int AlexaRank
        {
            get
            {
                return _alexaRank;
            }
            set
            {
                _alexaRank = value;
            }
        }

        /// <summary>
        /// Derived from Url on every read; a null or relative Url makes the Uri constructor throw.
        /// </summary>
        public string Domain
        {
            get
            {
                Uri url = new Uri(Url);
                var domain = url.GetLeftPart(UriPartial.Authority);
                var searchIndex = domain.IndexOf("//");
                if (searchIndex != -1)
                {
                    searchIndex = searchIndex + 2;
                    domain = domain.Substring(searchIndex, domain.Length - searchIndex);
                    domain = domain.Replace(@"www.", string.Empty);
                }

                return domain;
            }
        }

        bool _isChecked;
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                _isChecked = value;
            }
        }

        String _engineName;
        public String EngineName
        {
            get
            {
                return _engineName;
            }
            set
            {
                _engineName = value;
            }
        }
    }
}
