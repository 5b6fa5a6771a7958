// Stand-in for the maker's client library: an item matches when each value of the filter is
// contained, ignoring case, in the item's value of the same name.
using System.Globalization;
using System.Linq;

namespace UCClient
{
    public class dbFilter
    {
        private dbPacket filter;

        public dbFilter(dbPacket filter)
        {
            this.filter = filter;
        }

        public bool Matches(dbPacket item)
        {
            return filter.SubPackets.All(f => CultureInfo.InvariantCulture.CompareInfo.IndexOf(
                (string)item.get_Value(f.element.Name, ""), f.InnerText, CompareOptions.IgnoreCase) >= 0);
        }
    }
}
