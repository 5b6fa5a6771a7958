// Stand-in for the maker's client library: parses text into an element.
using System.Xml;

namespace UCClient
{
    public static class XmlHelper
    {
        // Ill-formed text throws an XmlException.
        public static XmlElement StringToElement(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }
    }
}
