/*
 * Reads direct child elements of an XML node by local name and turns their text into strings,
 * numbers and dates. GetNode and GetNodes do the lookup, GetStr builds on GetNode, and the double,
 * int and date readers build on GetStr. Each takes a Required flag. When it is set, a missing
 * element, or a typed value that cannot be parsed, raises an ExchangeException. Otherwise the
 * defaults are an empty string, 0 or DateTime.MinValue.
 */
using Cyvevia.Utils.Exchange.Exceptions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Cyvevia.Utils.Exchange.Classes
{
    public static class SaftXmlReader
    {
        /// <summary>
        /// Returns the first direct child whose local name matches with a case-sensitive ordinal
        /// comparison, so any namespace prefix is ignored, later duplicates are skipped and deeper
        /// descendants are never searched.
        /// </summary>
        public static XmlNode GetNode(XmlNode Parent, string Name, bool Required = false)
        {
            foreach (XmlNode xml in Parent.ChildNodes)
            {
                if (xml.LocalName.Equals(Name))
                {
                    return xml;
                }
            }
            if (Required)
            {
                throw new ExchangeException(TextManager.GetText("XmlMissingElement", Name));
            }
            return null;
        }

        /// <summary>
        /// Collects every matching direct child in document order; an empty result throws only when
        /// Required is set, otherwise an empty array, not null, comes back.
        /// </summary>
        public static XmlNode[] GetNodes(XmlNode Parent, string Name, bool Required = false)
        {
            List<XmlNode> nodes = new List<XmlNode>();
            foreach (XmlNode xml in Parent.ChildNodes)
            {
                if (xml.LocalName.Equals(Name))
                {
                    nodes.Add(xml);
                }
            }
            if (Required && nodes.Count == 0)
            {
                throw new ExchangeException(TextManager.GetText("XmlMissingElement", Name));
            }
            return nodes.ToArray();
        }

        public static string GetStr(XmlNode Parent, string Name, bool Required = false)
        {
            XmlNode node = GetNode(Parent, Name, Required);
            if (node != null)
            {
                return node.InnerText;
            }
            else
            {
                // An absent optional element yields an empty string, which the typed readers below
                // fail to parse and so map to their own defaults.
                return "";
            }
        }

        public static double GetDouble(XmlNode Parent, string Name, bool Required = false)
        {
            string str = GetStr(Parent, Name, Required);
            double value;
            // Invariant culture means "12.50" always reads as twelve and a half;
            // NumberStyles.Float accepts a sign, exponent and surrounding whitespace but not
            // thousands separators.
            if (double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            // Reached both when the element is missing and when its text is not numeric, and the
            // same missing-element message is used for either case.
            if (Required)
            {
                throw new ExchangeException(TextManager.GetText("XmlMissingElement", Name));
            }
            return 0;
        }

        public static int GetInt(XmlNode Parent, string Name, bool Required = false)
        {
            string str = GetStr(Parent, Name, Required);
            int value;
            if (int.TryParse(str, out value))
            {
                return value;
            }
            if (Required)
            {
                throw new ExchangeException(TextManager.GetText("XmlMissingElement", Name));
            }
            return 0;
        }

        public static DateTime GetDate(XmlNode Parent, string Name, bool Required = false)
        {
            string str = GetStr(Parent, Name, Required);
            if (!String.IsNullOrEmpty(str))
            {
                try
                {
                    // Local mode converts a value carrying a UTC offset into local time.
                    return XmlConvert.ToDateTime(str, XmlDateTimeSerializationMode.Local);
                }
                catch
                {

                }
            }
            if (Required)
            {
                throw new ExchangeException(TextManager.GetText("XmlMissingElement", Name));
            }
            return DateTime.MinValue;
        }
    }
}
