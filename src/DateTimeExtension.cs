/*
 * Formats a DateTime as date-only yyyy-MM-dd text, dropping the time of day.
 */
using System;
using System.Xml;

namespace Cyvevia.Utils.Exchange
{
    public static class DateTimeExtension
    {
        public static string ToXml(this DateTime Self)
        {
            return XmlConvert.ToString(Self, "yyyy-MM-dd");
        }
    }
}
