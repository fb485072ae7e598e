/*
 * Holds filename filter settings (a list of filter strings and a flag saying whether files that
 * match them are blocked) and converts them to and from a small XML document with a
 * FilenameFiltering root. Load reads the MatchingFilesBlocked and Filters/Filter elements that
 * ToXml writes, so a string from ToXml can be passed back to Load. The two properties expose the
 * same fields that both methods use.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using EnterpriseDT.Util.Debug;

namespace FileFiltering
{
    /// <summary>
    /// Provides data for filtering matching and non-matching files
    /// </summary>
    class FileFilterData
    {
        private static Logger log = Logger.GetLogger("FilenameFilterData");

        private List<string> filters;

        /// <summary>
        /// Starts as true; Load leaves it unchanged when the XML has no MatchingFilesBlocked
        /// element.
        /// </summary>
        private bool blockedMatchingFiles;

        /// <summary>
        /// Constructor
        /// </summary>
        internal FileFilterData()
        {
            filters = new List<string>();
            blockedMatchingFiles = true;
        }

        /// <summary>
        /// Read in filter state from XML
        /// </summary>
        internal bool Load(string xml)
        {
            // Returns false, with the cause logged at debug level, when the XML cannot be parsed
            // or any read fails; fields changed before the failure keep their new values.
            bool returnStatus;

            try
            {
                XmlDocument d = new XmlDocument();
                d.LoadXml(xml);

                // get matching-files-blocked setting
                XmlNodeList matchingFilesBlocked = d.SelectNodes("FilenameFiltering/MatchingFilesBlocked");
                if (matchingFilesBlocked.Count > 0)
                {
                    string boolString = matchingFilesBlocked.Item(0).InnerText;
                    // If bool.TryParse cannot read the text, such as "yes", the flag becomes false
                    // rather than keeping its earlier value.
                    bool.TryParse(boolString, out blockedMatchingFiles);
                }

                XmlNodeList filterList = d.SelectNodes("FilenameFiltering/Filters/Filter");
                foreach (XmlNode filterNode in filterList)
                {
                    // Filters are added to whatever the list already holds, so calling Load twice
                    // keeps both sets.
                    filters.Add(filterNode.InnerText);
                }
                
                returnStatus = true;
            }
            catch (Exception exc)
            {
                log.Debug("Failed to read FileFilter data (using defaults): " + exc.Message);
                returnStatus = false;
            }

            return returnStatus;
        }

        /// <summary>
        /// Store filter state as XML
        /// </summary>
        internal string ToXml()
        {
            XmlDocument d = new XmlDocument();

            XmlElement root = d.CreateElement(string.Empty, "FilenameFiltering", string.Empty);
            d.AppendChild(root);

            XmlElement blockedMatchingFilesELT = d.CreateElement(string.Empty, "MatchingFilesBlocked", string.Empty);
            blockedMatchingFilesELT.AppendChild(d.CreateTextNode(blockedMatchingFiles.ToString()));
            root.AppendChild(blockedMatchingFilesELT);

            XmlElement filtersELT = d.CreateElement(string.Empty, "Filters", string.Empty);
            root.AppendChild(filtersELT);

            foreach (string f in filters)
            {
                XmlElement filterELT = d.CreateElement(string.Empty, "Filter", string.Empty);
                filterELT.AppendChild(d.CreateTextNode(f));
                filtersELT.AppendChild(filterELT);
            }

            return d.OuterXml;
        }

        internal bool MatchingFilesBlocked
        {
            get { return blockedMatchingFiles; }
            set { blockedMatchingFiles = value; }
        }

        /// <summary>
        /// Returns the live list, so callers can add or remove filters and ToXml will write those
        /// changes.
        /// </summary>
        internal List<string> Filters
        {
            get { return filters; }
        }
    }
}
