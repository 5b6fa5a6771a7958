// Stand-in for the maker's client library: the outcome of an add-in call and its packet.
namespace UCClient
{
    public class dbResult
    {
        public dbResult(dbPacket packet) : this(packet, true)
        {
        }

        public dbResult(dbPacket packet, bool success)
        {
            Packet = packet;
            Success = success;
        }

        public bool Success { get; private set; }

        public dbPacket Packet { get; private set; }

        public string OuterXml
        {
            get { return Packet.OuterXml; }
        }

        public object get_Value(string name, object defaultValue)
        {
            return Packet.get_Value(name, defaultValue);
        }
    }
}
