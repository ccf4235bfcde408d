// Stand-in for the FDT frame application: the topology of the child devices under the channel
// and the frame's log, which is standard output here.
using System;
using Jigfdt.Fdt100;

namespace FrameStandIn
{
    public class StandInFrame : IFdtContainer, IDtmEvents
    {
        private readonly StandInDtm dtm;

        public StandInFrame(StandInDtm dtm)
        {
            this.dtm = dtm;
        }

        public string[] GetChildSystemTags(string channelPath)
        {
            return channelPath == dtm.ChannelPath ? dtm.Channel.SystemTags() : new string[0];
        }

        public string GetChildDevice(string systemTag)
        {
            StandInDevice device = dtm.Channel.Find(systemTag);
            return device == null ? null : device.ToXml();
        }

        public void OnErrorMessage(string systemTag, string message)
        {
            Console.WriteLine("[{0}] {1}", systemTag, message);
        }
    }
}
