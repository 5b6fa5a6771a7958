// Stand-in for the maker's client library: the interfaces an add-in implements and the host's
// common device that it may subscribe to.
using System;
using System.Drawing;

namespace UCClient.Interfaces
{
    public interface IComponent
    {
        dbResult Initialize(dbPacket cfg);
        dbResult Configure(dbPacket cfg);
        dbResult Load();
        dbResult Unload();
        object GetProperty(string name);
        void SetProperty(string name, object value);
    }

    public interface IDeviceContacts : IComponent
    {
        dbResult Search(string type, dbPacket query);
        dbResult CacheStart(string type);
        dbResult CacheRecord();
        dbResult CacheStop();
        dbResult GetContactData(string type, string id);
        dbResult DoAction(string action, string id, dbPacket request);
        dbPacket GetActions(dbPacket contact, string type);
        Image GetPicture(string name, string id = "");
    }

    public interface IDeviceMessaging
    {
        dbResult GetMessages(dbFilter filter, int max);
    }

    public interface IDeviceCommon
    {
        event Action<dbPacket> DeviceEvent;
        event Action<dbResult> PendingEvent;
    }
}
