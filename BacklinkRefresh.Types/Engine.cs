/*
 * Holds descriptive data for one engine entry as plain get/set properties with no validation, and
 * builds a display label from Name and Version.
 */
using System;

namespace BacklinkRefresh.Types
{
    public class Engine
    {
        public Engine()
        {
        }

        string _fileName;
        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
            }
        }

        string _name;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string DisplayName
        {
            get
            {
                var displayName = Name;
                // The version suffix is added only when Version is positive. For example, Name "X"
                // with Version 1.5 gives "X v1.50", while 0 or a negative value returns Name
                // unchanged. A null Name therefore yields null, or " v1.50" once a suffix is
                // added. The "0.00" format follows the current culture's decimal separator.
                if (Version > 0.0)
                {
                    displayName += " v" + Version.ToString("0.00");
                }

                return displayName;
            }
        }

        DateTime _versionDate;
        public DateTime VersionDate
        {
            get
            {
                return _versionDate;
            }
            set
            {
                _versionDate = value;
            }
        }

        double _version;
        /// <summary>
        /// Version defaults to 0.0, which keeps the suffix off DisplayName until a positive value
        /// is set.
        /// </summary>
        public double Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }
        }

        string _author;
        public string Author
        {
            get
            {
                return _author;
            }
            set
            {
                _author = value;
            }
        }

        string _searchTerm;
        public string SearchTerm
        {
            get
            {
                return _searchTerm;
            }
            set
            {
                _searchTerm = value;
            }
        }
    }
}
