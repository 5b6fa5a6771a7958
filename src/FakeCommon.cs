using System;
using UCClient;
using UCClient.Interfaces;

namespace UCCA
{
    /// <summary>
    /// The host's common device as the add-in sees it: events typed by hand, from the simulator or
    /// from the HTTP relay are raised to whatever add-in subscribed.
    /// </summary>
    public class FakeCommon : IDeviceCommon
    {
        public event Action<dbPacket> DeviceEvent;
        public event Action<dbResult> PendingEvent;

        public void OnDeviceEvent(dbPacket packet)
        {
            DeviceEvent?.Invoke(packet);
        }

        public void OnPendingEvent(dbResult result)
        {
            PendingEvent?.Invoke(result);
        }
    }
}
