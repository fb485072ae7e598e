/*
 * Holds a list of filename filter strings and a flag saying whether matching files are blocked,
 * and turns them into or out of a small XML document. TryLoad reads a FilenameFiltering root and
 * ToXml writes the same shape, so the output of ToXml can be loaded back. The constructor sets the
 * defaults that a missing element leaves in place.
 */
using System;
using System.Collections.Generic;
using EnterpriseDT.Net.Ftp;
using System.Xml;

namespace FileFilters
{
    class FilenameFilterData
    {
        static EnterpriseDT.Util.Debug.Logger log = EnterpriseDT.Util.Debug.Logger.GetLogger("FilenameFilterData");

        const String FilenameFilteringNode = "FilenameFiltering";
        const String MatchingFilesBlockedNode = "MatchingFilesBlocked";
        const String FiltersNode = "Filters";
        const String FilterNode = "Filter";
        
        List<String> filters;
        /// <summary>
        /// Defaults to true; ToXml writes it as "True" or "False", which Boolean.TryParse reads
        /// back regardless of case.
        /// </summary>
        Boolean blockOnMatch;

        internal FilenameFilterData()
        {
            filters = new List<String>();
            blockOnMatch = true;
        }

        #region Properties

        internal Boolean MatchingFilesBlocked
        {
            get { return blockOnMatch; }
            set { blockOnMatch = value; }
        }

        internal List<String> Filters
        {
            get { return filters; }
        }
        #endregion

        internal Boolean TryLoad(String xml)
        {
            Boolean ok;
            try
            {
                XmlDocument doc = new XmlDocument();
                // A null resolver stops LoadXml from fetching external DTDs or entities.
                doc.XmlResolver = null;
                doc.LoadXml(xml);
                
                XmlNodeList blockNodes = doc.SelectNodes(FilenameFilteringNode + "/" + MatchingFilesBlockedNode);
                if (blockNodes.Count > 0)
                {
                    String blockString = blockNodes.Item(0).InnerText;
                    // When the text does not parse, TryParse sets the flag to false, so a value
                    // such as "yes" turns blocking off instead of keeping the default true.
                    Boolean.TryParse(blockString, out blockOnMatch);
                }

                XmlNodeList filterNodes = doc.SelectNodes(FilenameFilteringNode + "/" + FiltersNode + "/" + FilterNode);
                foreach (XmlNode node in filterNodes)
                {
                    // Appends to the current list without clearing it, so loading twice gives
                    // duplicate entries.
                    filters.Add(node.InnerText);
                }
                ok = true;
            }
            catch (Exception e)
            {
                // Filters added and the flag set before the failure are kept.
                log.Debug("Failed to read FileFilter data (using defaults): " + e.Message);
                ok = false;
            }
            return ok;
        }

        internal String ToXml()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement(String.Empty, FilenameFilteringNode, String.Empty);
            doc.AppendChild(root);

            XmlElement filesBlockedNode = doc.CreateElement(String.Empty, MatchingFilesBlockedNode, String.Empty);
            filesBlockedNode.AppendChild(doc.CreateTextNode(blockOnMatch.ToString()));
            root.AppendChild(filesBlockedNode);

            XmlElement filtersNode = doc.CreateElement(String.Empty, FiltersNode, String.Empty);
            root.AppendChild(filtersNode);

            foreach (String filter in filters)
            {
                XmlElement filterNode = doc.CreateElement(String.Empty, FilterNode, String.Empty);
                filterNode.AppendChild(doc.CreateTextNode(filter));
                filtersNode.AppendChild(filterNode);
            } 

            return doc.OuterXml;
        }
    }
}
