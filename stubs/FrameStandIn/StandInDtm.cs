// Stand-in for the host's DTM core (a COM object in an FDT frame): keeps the DTM's parameters,
// answers the user level, the system tag and the version, and owns the channel and the frame.
// Everything is read from a data file (StandInData.xml beside the program).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using CANOPENCOMMUNICATIONDTMLib;
using ISFDTTEMPLATE4Lib;
using JaldeMex.DtmGuiLibrary;

namespace FrameStandIn
{
    public class StandInDtm : IUSB_to_CANopenCommunicationDTM, IisFdtParameterHandler4, IisFdtBaseDTM, IUserInfo
    {
        private class Parameter
        {
            public string Value;
            public string Label;
            public string[] EnumValues;
            public string[] EnumLabels;
        }

        private readonly Dictionary<string, Parameter> parameters = new Dictionary<string, Parameter>();
        private readonly string dataPath;
        private readonly string systemTag;
        private readonly string version;
        private readonly int userLevel;
        private readonly int privateDialog;

        public StandInDtm(string dataPath)
        {
            this.dataPath = dataPath;
            XmlElement root = Load().DocumentElement;
            systemTag = root.GetAttribute("systemTag");
            version = root.GetAttribute("version");
            userLevel = int.Parse(root.GetAttribute("userLevel"));
            privateDialog = int.Parse(root.GetAttribute("privateDialog"));
            foreach (XmlElement item in root.SelectNodes("Parameters/Parameter"))
                parameters[item.GetAttribute("id")] = Read(item);
            Frame = new StandInFrame(this);
            Channel = new StandInChannel(this);
            Channel.LoadDevices(root);
            RefreshDeviceList();
        }

        public StandInChannel Channel { get; private set; }

        /// <summary>
        /// Reads the frame's topology again from the data file, after a device was added, changed
        /// or removed there.
        /// </summary>
        public void ReloadTopology()
        {
            Channel.LoadDevices(Load().DocumentElement);
        }

        /// <summary>
        /// Reads the parameters' labels and enum labels again from the data file, as the DTM core
        /// answers them after the frame switched the language; their values stay. True when any
        /// of them changed.
        /// </summary>
        public bool ReloadLabels()
        {
            bool changed = false;
            foreach (XmlElement item in Load().DocumentElement.SelectNodes("Parameters/Parameter"))
            {
                Parameter parameter, read = Read(item);
                if (!parameters.TryGetValue(item.GetAttribute("id"), out parameter)
                    || (parameter.Label == read.Label && Join(parameter.EnumLabels) == Join(read.EnumLabels)))
                    continue;
                parameter.Label = read.Label;
                parameter.EnumLabels = read.EnumLabels;
                changed = true;
            }
            return changed;
        }

        private static Parameter Read(XmlElement item)
        {
            XmlNode xml = item.SelectSingleNode("Xml");
            List<string> values = new List<string>(), labels = new List<string>();
            foreach (XmlElement entry in item.SelectNodes("Enum"))
            {
                values.Add(entry.GetAttribute("value"));
                labels.Add(entry.GetAttribute("label"));
            }
            return new Parameter
            {
                Value = xml != null ? xml.InnerXml : item.GetAttribute("value"),
                Label = item.GetAttribute("label"),
                EnumValues = values.Count > 0 ? values.ToArray() : null,
                EnumLabels = values.Count > 0 ? labels.ToArray() : null
            };
        }

        private static string Join(string[] labels)
        {
            return labels == null ? null : string.Join("\n", labels);
        }

        public StandInFrame Frame { get; private set; }

        /// <summary>The window the DTM's messages go to.</summary>
        public StdDtmFormControl Window { get; set; }

        public string ChannelPath
        {
            get { return systemTag + "/CANopenCommChannel"; }
        }

        internal XmlDocument Load()
        {
            XmlDocument document = new XmlDocument();
            document.Load(dataPath);
            return document;
        }

        /// <summary>Sends a message of the DTM to its window.</summary>
        internal void Send(messageNumbers message, string data)
        {
            if (Window != null)
                Window.IisFdtActiveX4_ActiveXMessage((int)message, data);
        }

        public int IsPrivateDialogEnabled()
        {
            return privateDialog;
        }

        /// <summary>The library's path as the host writes it on its own system.</summary>
        public string Getdllfilepath()
        {
            return typeof(CANopen.CANopenCommGUI).Assembly.Location.Replace('/', '\\');
        }

        public string GetDTMVersion()
        {
            return version;
        }

        public object GetFDTContainer()
        {
            return Frame;
        }

        public object GetCommChannel()
        {
            return Channel;
        }

        /// <summary>
        /// Reads the attached USB-to-CAN adapters from the data file into P_AvailDevice_ID; none
        /// attached gives the one entry "-".
        /// </summary>
        public void RefreshDeviceList()
        {
            XmlNodeList adapters = Load().DocumentElement.SelectNodes("Adapters/CANDevice");
            XmlDocument list = new XmlDocument();
            list.AppendChild(list.CreateElement("CANDevices"));
            foreach (XmlElement adapter in adapters)
                list.DocumentElement.AppendChild(list.ImportNode(adapter, true));
            if (adapters.Count == 0)
            {
                XmlElement none = list.CreateElement("CANDevice");
                none.SetAttribute("hardwareId", "-");
                none.SetAttribute("deviceDescription", "-");
                list.DocumentElement.AppendChild(none);
            }
            SetParameterValue("P_AvailDevice_ID", list.OuterXml);
        }

        public string GetParameterValue(string parameterId)
        {
            Parameter parameter;
            return parameters.TryGetValue(parameterId, out parameter) ? parameter.Value : null;
        }

        public void SetParameterValue(string parameterId, string value)
        {
            Parameter parameter;
            if (!parameters.TryGetValue(parameterId, out parameter))
                parameters[parameterId] = parameter = new Parameter { Label = parameterId };
            parameter.Value = value;
            Console.WriteLine("DTM parameter {0} = {1}", parameterId, value);
        }

        public string GetParameterLabel(string parameterId)
        {
            Parameter parameter;
            return parameters.TryGetValue(parameterId, out parameter) ? parameter.Label : null;
        }

        public void GetParameterEnumeration(string parameterId, out string[] values, out string[] labels)
        {
            Parameter parameter;
            parameters.TryGetValue(parameterId, out parameter);
            values = parameter == null ? null : parameter.EnumValues;
            labels = parameter == null ? null : parameter.EnumLabels;
        }

        public string GetSystemTag()
        {
            return systemTag;
        }

        public void GetUserLevel(out int level)
        {
            level = userLevel;
        }
    }

    /// <summary>
    /// What the host hands to the window: the DTM core, and closing the window.
    /// </summary>
    public class StandInRuntime : IRuntime
    {
        private readonly object dtm;

        public StandInRuntime(object dtm)
        {
            this.dtm = dtm;
        }

        public DialogResult? Result { get; private set; }
        public Form Form { get; set; }

        public object GetDtmInterface()
        {
            return dtm;
        }

        public void CloseGui(DialogResult result)
        {
            Result = result;
            if (Form != null)
                Form.Close();
        }
    }
}
