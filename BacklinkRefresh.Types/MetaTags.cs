/*
 * Holds page meta data and a link count as plain properties with no validation; the strings start
 * null and NumberOfLinks starts at 0.
 */
using System;

namespace BacklinkRefresh.Types
{
    public class MetaTags
    {
        public MetaTags()
        {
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

        String _description;
        public String Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// Keywords is kept as one string; nothing here splits it into separate terms.
        /// </summary>
        String _keywords;
        public String Keywords
        {
            get
            {
                return _keywords;
            }
            set
            {
                _keywords = value;
            }
        }

        int _numberOfLinks;
        /// <summary>
        /// Any int is stored as given, including negative values.
        /// </summary>
        public int NumberOfLinks
        {
            get
            {
                return _numberOfLinks;
            }
            set
            {
                _numberOfLinks = value;
            }
        }
    }
}
