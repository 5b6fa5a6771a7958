// Stand-in for the maker's client library: a packet wraps one XML element. The library is VB.NET,
// so its indexed properties show here as get_Value, set_Value, set_Attribute and get_SubPacket.
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace UCClient
{
    public class dbPacket
    {
        internal XmlElement element;

        public dbPacket() : this("Packet")
        {
        }

        public dbPacket(string name)
        {
            element = new XmlDocument().CreateElement(name);
        }

        public dbPacket(XmlElement element)
        {
            this.element = element;
        }

        public string OuterXml
        {
            get { return element.OuterXml; }
        }

        public string InnerText
        {
            get { return element.InnerText; }
            set { element.InnerText = value; }
        }

        public List<dbPacket> SubPackets
        {
            get { return element.ChildNodes.OfType<XmlElement>().Select(child => new dbPacket(child)).ToList(); }
        }

        public object get_Value(string name, object defaultValue)
        {
            XmlElement child = element[name];
            return child == null ? defaultValue : child.InnerText;
        }

        // defaultValue is the unused default of the VB property.
        public void set_Value(string name, object defaultValue, object value)
        {
            XmlElement child = element.OwnerDocument.CreateElement(name);
            child.InnerText = value?.ToString() ?? "";
            if (element[name] != null)
                element.ReplaceChild(child, element[name]);
            else element.AppendChild(child);
        }

        public void set_Attribute(string name, object defaultValue, object value)
        {
            element.SetAttribute(name, value?.ToString() ?? "");
        }

        public dbPacket get_SubPacket(string name, bool create = false)
        {
            if (element[name] == null && create)
                element.AppendChild(element.OwnerDocument.CreateElement(name));
            return element[name] == null ? null : new dbPacket(element[name]);
        }

        public bool HasSubPacket(string name)
        {
            return element[name] != null;
        }

        public void Append(dbPacket packet)
        {
            element.AppendChild(element.OwnerDocument.ImportNode(packet.element, true));
        }

        public string DebugOutput(string indent)
        {
            return indent + string.Join(", ", SubPackets.Select(child => child.element.Name + "=" + child.InnerText));
        }
    }
}
