using System.Collections.Generic;
using System.Xml;

namespace ToolLib
{
    /// <summary>
    /// Helpers shared by the pages.
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// Returns the attribute of every element with the given name, in document order. An
        /// element without the attribute gives an empty string.
        /// </summary>
        public static string[] ExtractAttributeFromElementList(string xml, string element, string attribute)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(xml);

            List<string> values = new List<string>();
            foreach (XmlElement item in document.GetElementsByTagName(element))
            {
                values.Add(item.GetAttribute(attribute));
            }
            return values.ToArray();
        }

        /// <summary>
        /// True only for a whole number within min..max inclusive.
        /// </summary>
        public static bool IsValueInRange(string value, long min, long max)
        {
            long number;
            if (!long.TryParse(value, System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out number))
                return false;
            return number >= min && number <= max;
        }
    }
}
