// Stand-in for the host's CANopen communication channel: the CAN bus with the child devices of
// the data file. SDO writes reach the device with that node address; it counts what happens on
// the bus, writes a log file and sends the window the DTM's messages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Xml;
using CANOPENCOMMUNICATIONDTMLib;

namespace FrameStandIn
{
    public class StandInDevice
    {
        public string SystemTag;
        public string Name;
        public string Vendor;
        public uint Address;
        public bool Online;
        public string Configuration;
        public string Information;
        /// <summary>Values written by SDO, key "index:subindex" in hex.</summary>
        public readonly Dictionary<string, string> Objects = new Dictionary<string, string>();
        /// <summary>Every SDO write in order, "index:subindex=data".</summary>
        public readonly List<string> Writes = new List<string>();

        public string ToXml()
        {
            return string.Format("<Device><Systemtag>{0}</Systemtag><Name>{1}</Name><Address>{2}</Address><Vendor>{3}</Vendor><State>{4}</State></Device>",
                SecurityElement.Escape(SystemTag), SecurityElement.Escape(Name), Address, SecurityElement.Escape(Vendor), Online ? "Online" : "Offline");
        }
    }

    public class StandInChannel : ICANopenCommChannel
    {
        private readonly StandInDtm dtm;
        private readonly List<StandInDevice> devices = new List<StandInDevice>();
        private bool debugMode;
        private bool addressTableInitialized;
        private StreamWriter log;
        private int connections, sdoDownloads, sdoUploads, emcy, emcySubscriptions, nmt, errors;

        public StandInChannel(StandInDtm dtm)
        {
            this.dtm = dtm;
        }

        public uint Timeout { get; private set; }
        public bool BusLoadActive { get; private set; }

        /// <summary>
        /// Reads the child devices from the data file. A device added, changed or removed since
        /// the last reading is announced to the window with ADD_Entry, UPDATE_Entry or REMOVE_Entry.
        /// </summary>
        internal void LoadDevices(XmlElement root)
        {
            List<StandInDevice> read = new List<StandInDevice>();
            foreach (XmlElement item in root.SelectNodes("Devices/Device"))
            {
                XmlNode configuration = item.SelectSingleNode("Configuration");
                XmlNode information = item.SelectSingleNode("Information");
                read.Add(new StandInDevice
                {
                    SystemTag = item.GetAttribute("systemTag"),
                    Name = item.GetAttribute("name"),
                    Vendor = item.GetAttribute("vendor"),
                    Address = uint.Parse(item.GetAttribute("address")),
                    Online = item.GetAttribute("state") == "Online",
                    Configuration = configuration == null ? string.Empty : configuration.InnerXml,
                    Information = information == null ? string.Empty : information.InnerXml
                });
            }
            foreach (StandInDevice device in devices.ToArray())
            {
                if (!read.Exists(d => d.SystemTag == device.SystemTag))
                {
                    devices.Remove(device);
                    dtm.Send(messageNumbers.REMOVE_Entry, device.SystemTag);
                }
            }
            foreach (StandInDevice device in read)
            {
                int index = devices.FindIndex(d => d.SystemTag == device.SystemTag);
                if (index < 0)
                {
                    devices.Add(device);
                    dtm.Send(messageNumbers.ADD_Entry, device.SystemTag);
                }
                else if (devices[index].ToXml() != device.ToXml() || devices[index].Configuration != device.Configuration
                    || devices[index].Information != device.Information)
                {
                    devices[index] = device;
                    dtm.Send(messageNumbers.UPDATE_Entry, device.SystemTag);
                }
            }
        }

        internal string[] SystemTags()
        {
            return devices.ConvertAll(d => d.SystemTag).ToArray();
        }

        public StandInDevice Find(string systemTag)
        {
            return devices.Find(d => d.SystemTag == systemTag);
        }

        /// <summary>The frame connects the channel: one connection and an NMT start on the bus.</summary>
        public void Connect(bool online)
        {
            if (online)
            {
                connections++;
                nmt++;
                Log("Connected, NMT start all nodes");
                CountersChanged();
            }
            else
            {
                Log("Disconnected");
            }
        }

        public bool GetFlagDebugMode()
        {
            return debugMode;
        }

        public void SetFlagDebugMode(bool active)
        {
            debugMode = active;
            Log("Debug mode " + (active ? "on" : "off"));
        }

        public bool IsAddressTableInitialized()
        {
            return addressTableInitialized;
        }

        /// <summary>Keeps the address table as the DTM's P_AddressTable_ID.</summary>
        public void InitAddressTable(string xml)
        {
            dtm.SetParameterValue("P_AddressTable_ID", xml);
            addressTableInitialized = true;
        }

        public void SetChildDeviceAddress(string systemTag, uint address)
        {
            StandInDevice device = Find(systemTag);
            if (device == null)
                return;
            device.Address = address;
            Log(string.Format("Node address of {0} set to {1}", systemTag, address));
            if (addressTableInitialized)
            {
                XmlDocument table = new XmlDocument();
                table.LoadXml(dtm.GetParameterValue("P_AddressTable_ID"));
                foreach (XmlElement entry in table.SelectNodes("DeviceList/Device"))
                {
                    if (entry.SelectSingleNode("Systemtag").InnerText == systemTag)
                        entry.SelectSingleNode("Address").InnerText = address.ToString();
                }
                dtm.SetParameterValue("P_AddressTable_ID", table.OuterXml);
            }
            dtm.Send(messageNumbers.UPDATE_Entry, systemTag);
        }

        public void SetTimeout(uint timeout)
        {
            Timeout = timeout;
        }

        public void ActivateBusLoad(int active)
        {
            BusLoadActive = active != 0;
        }

        public string GetParameter(string systemTag)
        {
            StandInDevice device = Find(systemTag);
            return device == null ? string.Empty : device.Configuration;
        }

        public void SetChildParameter(string systemTag, string xml)
        {
            StandInDevice device = Find(systemTag);
            if (device == null)
                return;
            device.Configuration = xml;
            Log("Parameters of " + systemTag + " changed");
            dtm.Send(messageNumbers.UPDATE_Entry, systemTag);
        }

        public string GetChildInformation(string systemTag)
        {
            StandInDevice device = Find(systemTag);
            return device == null ? string.Empty : device.Information;
        }

        /// <summary>
        /// Stores the value in the online device with that node address; no such device answers
        /// Timeout.
        /// </summary>
        public void CAN_SDOWriteReq(ushort node, ushort index, byte subIndex, string hexData, out string result, int timeout)
        {
            StandInDevice device = devices.Find(d => d.Online && d.Address == node);
            if (device == null)
            {
                errors++;
                result = "Timeout";
            }
            else
            {
                sdoDownloads++;
                string key = string.Format("{0:X4}:{1:X2}", index, subIndex);
                device.Objects[key] = hexData;
                device.Writes.Add(key + "=" + hexData);
                result = "OK";
            }
            Log(string.Format("SDO download node {0} index 0x{1:X4} subindex 0x{2:X2} data {3}: {4}", node, index, subIndex, hexData, result));
            CountersChanged();
        }

        public int GetLogStatus()
        {
            return log != null ? 1 : 0;
        }

        /// <summary>Mode 0 stops logging; another mode starts it into the file. 1 = OK.</summary>
        public int SetLogging(string fileName, int mode)
        {
            if (log != null)
            {
                log.Dispose();
                log = null;
            }
            if (mode == 0)
                return 1;
            try
            {
                log = new StreamWriter(fileName, false);
                log.AutoFlush = true;
            }
            catch (Exception)
            {
                errors++;
                return 0;
            }
            Log("Logging started, mode " + mode);
            return 1;
        }

        public string GetCounters()
        {
            return string.Join(":", "M", connections, sdoDownloads, sdoUploads, emcy, emcySubscriptions, nmt, errors);
        }

        public void ResetCounters()
        {
            connections = sdoDownloads = sdoUploads = emcy = emcySubscriptions = nmt = errors = 0;
        }

        private void CountersChanged()
        {
            dtm.Send(messageNumbers.UPDATE_Connections, GetCounters());
        }

        private void Log(string line)
        {
            if (log != null)
                log.WriteLine("{0:yyyy-MM-dd HH:mm:ss.fff} {1}", DateTime.Now, line);
        }
    }
}
