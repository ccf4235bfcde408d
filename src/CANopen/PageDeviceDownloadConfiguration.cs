/*
 * Shows the CANopen devices of an address-table XML in a grid and writes the communication
 * configuration of each checked device to it through SDO write requests on a shared channel. Init
 * fetches the channel, data manager and other shared objects under the guid and fills the grid
 * once the channel reports the address table ready; after that AddEntry, RemoveEntry and
 * ChangeEntry keep single rows in step with the table. The download button walks the checked rows,
 * and GetUDBandDownload reads each device's configuration XML, maps each element to an index and
 * subindex through GetIndexSubIndex and passes the values to Download. Download turns each decimal
 * value into a padded hex string with its bytes reversed (PaddingValue, Invert) before writing,
 * and every result is appended to the log text box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ISFDTTEMPLATE4Lib;
using JaldeMex.DtmGuiLibrary;
using CANOPENCOMMUNICATIONDTMLib;
using ToolLib;
using System.Xml;
using System.Xml.XPath;
using Jigfdt.Fdt100;

namespace CANopen
{
    public partial class PageDeviceDownloadConfiguration : UserControl
    {
        /// <summary>
        /// Shared objects for this page, each fetched in Init from GlobalDataManager under the guid
        /// plus a fixed suffix; the "as" casts leave a field null when the entry is missing or has
        /// another type.
        /// </summary>
        private IUSB_to_CANopenCommunicationDTM dtm;
        /// <summary>
        /// Carries every configuration read, SDO write and bus-load switch made by this class, so
        /// Init must have set it before any button is used.
        /// </summary>
        private ICANopenCommChannel channel;
        private IisFdtParameterHandler4 paraHandler;
        private IDtmEvents dtmEvents;
        /// <summary>
        /// Holds the address-table XML under "P_AddressTable_ID", which Init and GetNodeBySystemtag
        /// parse again on each call.
        /// </summary>
        private DataManagement manager;

        /// <summary>
        /// Key prefix for the GlobalDataManager lookups in Init.
        /// </summary>
        private string guid;
        /// <summary>
        /// Becomes true only after the grid has been filled from the address table; it stops Init
        /// from adding the rows twice, and until it is true AddEntry, RemoveEntry and ChangeEntry
        /// do nothing.
        /// </summary>
        private bool isTableInitialized;

        public PageDeviceDownloadConfiguration()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Can be called more than once: it refreshes the shared fields on every call but fills the
        /// grid only on the first call after the channel reports the address table ready. Any
        /// exception in here is caught and dropped, leaving the grid and the flag as they were.
        /// </summary>
        public void Init(String guid)
        {
            this.guid = guid;
            // Set DTM, Comm.-Channel on members
            try
            {
                dtm = GlobalDataManager.GetEntry(guid + "DTM") as IUSB_to_CANopenCommunicationDTM;
                channel = GlobalDataManager.GetEntry(guid + "CommChannel") as ICANopenCommChannel;
                manager = GlobalDataManager.GetEntry(guid + "DataManager") as DataManagement;
                paraHandler = GlobalDataManager.GetEntry(guid + "ParaHandler") as ISFDTTEMPLATE4Lib.IisFdtParameterHandler4;
                dtmEvents = GlobalDataManager.GetEntry(guid + "IDtmEvents") as Jigfdt.Fdt100.IDtmEvents;

                if (!isTableInitialized)
                {
                    // Check if AddressTable Configuration already done !
                    if (channel.IsAddressTableInitialized())
                    {
                        ParameterData param;
                        // A control string of length zero adds no rows but still marks the table
                        // as initialized below.
                        manager.GetParameterData("P_AddressTable_ID", out param);
                        String xml = param.GetControlString();
                        if (xml.Length > 0)
                        {
                            XmlDocument doc = new XmlDocument();
                            doc.XmlResolver = null;
                            doc.LoadXml(xml);
                            // GetElementsByTagName finds Device elements at any depth; each must
                            // have Name, Address, Vendor, Systemtag and State children, because a
                            // missing child makes SelectSingleNode return null and InnerText
                            // throw.
                            XmlNodeList nodes = doc.GetElementsByTagName("Device");
                            foreach (XmlNode node in nodes)
                            {
                                string Name = node.SelectSingleNode("Name").InnerText;
                                string Address = node.SelectSingleNode("Address").InnerText;
                                string Vendor = node.SelectSingleNode("Vendor").InnerText;
                                string systemtag = node.SelectSingleNode("Systemtag").InnerText;
                                string State = node.SelectSingleNode("State").InnerText;
                                // Column layout used by every method here: 0 system tag, 1 address
                                // (node ID), 2 name, 3 checkbox (starts unchecked), 4 state.
                                dataGridViewDevices.Rows.Add(systemtag, Address, Name, false,State);
                                // Offline devices get a read-only grey checkbox, and any other
                                // state gets an editable white one. The white back colour is what
                                // SelectAll and SelectNone test, so it also marks a row as
                                // selectable.
                                if (State == "Offline")
                                {
                                    dataGridViewDevices.Rows[dataGridViewDevices.Rows.Count - 1].Cells[3].ReadOnly = true;
                                    dataGridViewDevices.Rows[dataGridViewDevices.Rows.Count - 1].Cells[3].Style.BackColor = Color.FromKnownColor(KnownColor.Control);
                                }
                                else
                                {
                                    dataGridViewDevices.Rows[dataGridViewDevices.Rows.Count - 1].Cells[3].ReadOnly = false;
                                    dataGridViewDevices.Rows[dataGridViewDevices.Rows.Count - 1].Cells[3].Style.BackColor = Color.FromKnownColor(KnownColor.White);
                                }
                              
                            }
                        }
                        isTableInitialized = true;
                    }
                    else
                    {
                        // The flag stays false here, so the next Init call checks the channel
                        // again.
                        MessageBox.Show("Please click first on tab \"AddressTable\"");
                    }
                }
            }
            catch (Exception)
            {
     
            }
        }

        // Button "Download Communication Configuration 
        private void buttonDownload_Click(object sender, EventArgs e)
        {
            // selectcount is the number of checked rows; Count is the 1-based position of the
            // device being written among them, used for the progress bar.
            int selectcount = 0;
            int Count = 1;
            textBoxErrorInfo.Clear();
            progressBar1.Value = 0;
            // The whole download runs between ActivateBusLoad(0) and ActivateBusLoad(1); an error
            // ends it with its message in the log, and the bus load is switched on again.
            channel.ActivateBusLoad(0);
            try
            {
                // mache anzahl selektierter Zeilen Count
                for (int i = 0; i < dataGridViewDevices.Rows.Count; i++)
                {
                    // Each checkbox cell holds a bool, because every row is added with false and
                    // the checkbox column only stores true or false.
                    if (((bool)dataGridViewDevices.Rows[i].Cells[3].Value) == true)
                    {
                        selectcount++;
                    }
                }

                for (int i = 0; i < dataGridViewDevices.Rows.Count; i++)
                {
                    if (((bool)dataGridViewDevices.Rows[i].Cells[3].Value) == true)
                    {
                        // Devices are written one after another, in grid order.
                        GetUDBandDownload(i);
                        // Integer division: with 3 devices checked, 100/3 = 33, so the bar shows
                        // 33, 66 and then 100, which the check below forces for the last device.
                        // This line runs only when at least one row is checked, so selectcount is
                        // never zero here.
                        progressBar1.Value = (100 / selectcount) * Count;
                        if (Count == selectcount)
                        {
                            progressBar1.Value = 100;
                        }
                        Count += 1;
                    }
                }
            }
            catch (Exception ex)
            {
                // The first exception from any device ends the loop, so the checked devices after
                // it are not written; only its message is logged.
                textBoxErrorInfo.AppendText(System.DateTime.Now.ToLongTimeString() + " - " + ex.Message + System.Environment.NewLine);
            }
            finally
            {
                channel.ActivateBusLoad(1);
            }
        }

        /// <summary>
        /// Get and Download the CommunicationConfigurationblock
        /// </summary>
        /// <param name="position"></param>
        private void GetUDBandDownload(int position)
        {
            // Reads the device's configuration XML through the channel by system tag (column 0)
            // and writes it to the node whose ID is the address in column 1. The children of the
            // first cop:Device are handled in document order, so objects are written in the order
            // the XML lists them. Index, subIndex and writeValue carry over between cases, and
            // each case sets what it writes.
            string UDB = channel.GetParameter(dataGridViewDevices.Rows[position].Cells[0].Value.ToString());
            // read nodeID
            string nodeID = dataGridViewDevices.Rows[position].Cells[1].Value.ToString();
            // The configuration XML comes as one string; with XmlResolver set to null, no external
            // DTDs or entities are fetched while it is parsed.
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(UDB);
            // Only the first cop:Device element is processed; any others in the document are
            // ignored.
            XmlNodeList deviceNodes = doc.GetElementsByTagName("cop:Device");
            XmlNode parentnode = deviceNodes[0];
            string Index = String.Empty;
            string subIndex = String.Empty;
            string writeValue = String.Empty;
            // Every log line has the form "time - [name address]  text", with the name and address
            // taken from columns 2 and 1.
            textBoxErrorInfo.AppendText(System.DateTime.Now.ToLongTimeString() + " - [" + dataGridViewDevices.Rows[position].Cells[2].Value.ToString() + " " + dataGridViewDevices.Rows[position].Cells[1].Value.ToString() + "]  " + LocalizedLiterals.Start + System.Environment.NewLine);

            // Iterates over all child nodes, not only elements; a non-element node such as a
            // comment falls to the default case, which logs only elements, so it is skipped.
            foreach (XmlNode objectNode in parentnode)
            {
                string result = null;
                string nodename = objectNode.Name;
                switch (nodename)
                {
                    // nodes with the datainformation in the last childnode
                    case "cop:CobIdSyncMessage":
                    case "cop:CobIdEMCY":
                    case "cop:CobIdTimeStampObject":
                    case "cop:CommunicationCyclePeriod":
                    case "cop:SynchronousWindowLength":
                        // The value sits on the deepest first descendant: the loop follows
                        // FirstChild until it reaches a node with no children, and Download then
                        // reads its "value" attribute at subindex 0.
                        XmlNode datainfo = objectNode;
                        Index = GetIndexSubIndex(objectNode.Name);
                        subIndex = "0";
                        while (datainfo.HasChildNodes)
                        {
                            datainfo = datainfo.FirstChild;
                        }
                        // objectNode is passed as the procedure node so that Download can tell
                        // which COB-ID objects need a write before the real value.
                        Download(nodeID, position, Index, subIndex, datainfo, "value", objectNode);
                        break;
                    // nodes with differnt indices
                    case "cop:SDOParameterList":
                    case "cop:PDOParameterList":
                        foreach (XmlNode childnode in objectNode)
                        {
                            if (childnode.NodeType == XmlNodeType.Element)
                            {
                                // Each element child has its own index attribute, given in
                                // decimal, and its children's names map to subindices, for example
                                // cop:COBId to 1 and cop:TransmissionType to 2.
                                Index = childnode.Attributes["index"].Value;
                                foreach (XmlNode subnode in childnode)
                                {
                                    XmlNode datainformation = subnode;
                                    subIndex = GetIndexSubIndex(subnode.Name);
                                    while (datainformation.HasChildNodes)
                                    {
                                        datainformation = datainformation.FirstChild;
                                    }
                                    Download(nodeID, position, Index, subIndex, datainformation, "value", objectNode);
                                }
                            }
                        }
                        break;
                    case "cop:PDOMappingList":
                        foreach (XmlNode childnode in objectNode)
                        {
                            if (childnode.NodeType == XmlNodeType.Element)
                            {
                                Index = childnode.Attributes["index"].Value;
                                // Entries are numbered from subindex 1 in the order the XML lists
                                // them, after subindex 0 has been written with zero just below.
                                int value = 1;
                                // until first entry
                                channel.CAN_SDOWriteReq(Convert.ToUInt16(nodeID), Convert.ToUInt16(Index), Convert.ToByte("0"), "00", out result, 5000);
                                foreach (XmlNode subnode in childnode)
                                {
                                    subIndex = value.ToString();
                                    Download(nodeID, position, Index, subIndex, subnode, "applicationObject", objectNode);
                                    value++;
                                }
                                // After the loop, value has gone one past the number of children,
                                // so this makes it the entry count. For 3 entries: "03", then
                                // formatted as hex "03". For 12 entries: "12", read as decimal 12,
                                // then hex "0c". The count is written to subindex 0 after all
                                // entries.
                                value--;
                                if (value < 10)
                                {
                                    writeValue = "0" + value.ToString();
                                }
                                else
                                {
                                    writeValue = value.ToString();
                                }
                                //转成16进制
                                writeValue = string.Format("{0:x2}", Convert.ToUInt64(writeValue));
                                // after last entry
                                channel.CAN_SDOWriteReq(Convert.ToUInt16(nodeID), Convert.ToUInt16(Index), Convert.ToByte("0"), writeValue, out result, 5000);

                            }
                        }
                        break;
                    // nodes where index = nodename
                    case "cop:ErrorBehaviorObject":
                    case "cop:ConsumerHeartbeatTimeList":
                        // Specific errors are numbered from 2 in the order they come, after
                        // cop:CanOpenCommunicationError, which gets 1 from GetIndexSubIndex. The
                        // heartbeat counter advances on every child, so a
                        // cop:ConsumerHeartbeatTime in second place gets 2.
                        int specificErrorSubIndex = 2;
                        int heartbeatSubIndex = 1;
                        // Index is taken again from the list's own name on each pass, so it stays
                        // the same for all children.
                        foreach (XmlNode subnode in objectNode)
                        {
                            Index = GetIndexSubIndex(objectNode.Name);
                            subIndex = GetIndexSubIndex(subnode.Name);
                            if (subnode.Name == "cop:SpecificError")
                            {
                                subIndex = specificErrorSubIndex.ToString();
                                specificErrorSubIndex++;
                            }
                            else if (subnode.Name == "cop:ConsumerHeartbeatTime")
                            {
                                subIndex = heartbeatSubIndex.ToString();
                            }
                            // Passing "0" makes Download read the child's first attribute by
                            // position, whatever its name.
                            Download(nodeID, position, Index, subIndex, subnode, "0", objectNode);
                            heartbeatSubIndex++;
                        }
                        break;
                    // nodes with index-attribute
                    case "cop:ObjectScannerList":
                    case "cop:ObjectDispatchingList":
                        // The index comes from an attribute on the list itself, and the children
                        // get subindices 1, 2, 3 and so on in document order.
                        Index = objectNode.Attributes["index"].Value;
                        int value1 = 1;
                        foreach (XmlNode subnode in objectNode)
                        {
                            subIndex = value1.ToString();
                            Download(nodeID, position, Index, subIndex, subnode, "0", objectNode);
                            value1++;
                        }
                        break;
                    // nodenames where subindex always 0
                    case "cop:GuardTime":
                    case "cop:LifeTimeFactor":
                    case "cop:ProducerHeartbeatTime":
                    case "cop:InhibitTimeEMCY":
                    case "cop:SynchronousCounterOverflowValue":
                        Index = GetIndexSubIndex(objectNode.Name);
                        subIndex = "0";
                        // The object node itself carries the value in its first attribute. Its
                        // name is in Download's exclusion list, so it is written only when it has
                        // fdt:writeAccess="1" and is otherwise logged as read-only.
                        Download(nodeID, position, Index, subIndex, objectNode, "0", objectNode);
                        break;
                    case "cop:DeviceParamList":
                        foreach (XmlNode node in objectNode)
                        {
                            if (node.NodeType == XmlNodeType.Element)
                            {
                                Index = node.Attributes["index"].Value;
                                // The value is sent exactly as it appears in the XML, with no
                                // decimal-to-hex conversion, padding or byte reversal, unlike the
                                // values that go through Download.
                                writeValue = node.Attributes["deviceParamValue"].Value;
                                // Two attributes (index and value) mean subindex 0, and three mean
                                // a subIndex attribute is present. Any other count keeps the
                                // subIndex left from the previous write.
                                switch (node.Attributes.Count)
                                {
                                    case 2:
                                        subIndex = "0";
                                        break;
                                    case 3:
                                        subIndex = node.Attributes["subIndex"].Value;
                                        break;
                                }
                                channel.CAN_SDOWriteReq(Convert.ToUInt16(nodeID), Convert.ToUInt16(Index), Convert.ToByte(subIndex), writeValue, out result, 5000);
                                // Only the result strings "Abort" and "Timeout" count as failures;
                                // any other result is logged as OK. Index and subindex are shown
                                // in hex.
                                if (result == "Abort" || result == "Timeout")
                                {
                                    textBoxErrorInfo.AppendText(System.DateTime.Now.ToLongTimeString() + " - [" + dataGridViewDevices.Rows[position].Cells[2].Value.ToString() + " " + dataGridViewDevices.Rows[position].Cells[1].Value.ToString() + "]  " + result + " Index: " + Convert.ToString(Convert.ToInt64(Index), 16) + " Subindex: " + Convert.ToString(Convert.ToInt64(subIndex), 16) + System.Environment.NewLine);

                                }
                                else
                                {
                                    textBoxErrorInfo.AppendText(System.DateTime.Now.ToLongTimeString() + " - [" + dataGridViewDevices.Rows[position].Cells[2].Value.ToString() + " " + dataGridViewDevices.Rows[position].Cells[1].Value.ToString() + "]  " + LocalizedLiterals.OK + " Index: " + Convert.ToString(Convert.ToInt64(Index), 16) + " Subindex: " + Convert.ToString(Convert.ToInt64(subIndex), 16) + System.Environment.NewLine);
                                }
                            }
                        }
                        break;
                    case "cop:EmergencyConsumerObject":
                        // Children get subindices 1, 2, 3 and so on, each with its value read from
                        // its deepest first descendant, the same way as in the COB-ID cases above.
                        int count = 1;
                        foreach (XmlNode node in objectNode)
                        {
                            XmlNode data = node;
                            Index = GetIndexSubIndex(objectNode.Name);
                            subIndex = count.ToString();
                            while (data.HasChildNodes)
                            {
                                data = data.FirstChild;
                            }
                            Download(nodeID, position, Index, subIndex, data, "value", objectNode);
                            count++;

                        }
                        break;
                    default:
                        // Element names without a case are logged and skipped, so unknown objects
                        // do not stop the download.
                        if (objectNode.NodeType == XmlNodeType.Element)
                        {
                            textBoxErrorInfo.AppendText(System.DateTime.Now.ToLongTimeString() + " - [" + dataGridViewDevices.Rows[position].Cells[2].Value.ToString() + " " + dataGridViewDevices.Rows[position].Cells[1].Value.ToString() + "]  " + LocalizedLiterals.Not_yet_implemented + " : " + objectNode.Name + System.Environment.NewLine);
                        }
                        break;
                }
            }
            // Logged after the loop even when single writes reported Abort or Timeout; only an
            // exception skips it.
            textBoxErrorInfo.AppendText(System.DateTime.Now.ToLongTimeString() + " - [" + dataGridViewDevices.Rows[position].Cells[2].Value.ToString() + " " + dataGridViewDevices.Rows[position].Cells[1].Value.ToString() + "]  " + LocalizedLiterals.Passed + System.Environment.NewLine);


        }


        /// <summary>
        /// download configuration
        /// </summary>
        /// <param name="nodeID"></param>
        /// <param name="Index"></param>
        /// <param name="subIndex"></param>
        /// <param name="node"></param>
        /// <param name="attribute"></param>
        private void Download(String nodeID, int pos, string Index, string subIndex, XmlNode node, String attribute, XmlNode procedurenode)
        {
            // Writes one value to object Index:subIndex on node nodeID, or logs it as read-only.
            // attribute names the XML attribute that holds the value, and "0" means the node's
            // first attribute. procedurenode is the top-level object and picks any extra write
            // needed before the value.
            string result = null;
            string readstring = string.Empty;
            bool downloadflag = false;

            // With fdt:writeAccess present, only the value "1" allows the write. Without it, the
            // node is written unless its name is in the list below.
            if (node.Attributes["fdt:writeAccess"] != null)
            {
                if (node.Attributes["fdt:writeAccess"].Value == "1")
                {
                    if (attribute == "0")
                    {
                        // Convert.ToInt32("0") is 0, so this reads the first attribute by
                        // position; the attribute order in the XML therefore matters.
                        readstring = node.Attributes[Convert.ToInt32(attribute)].Value;
                    }
                    else
                    {
                        readstring = node.Attributes[attribute].Value;
                    }
                    downloadflag = true;
                }
            }
            else
            {
                if (attribute == "0")
                {
                    readstring = node.Attributes[Convert.ToInt32(attribute)].Value;
                }
                else
                {
                    readstring = node.Attributes[attribute].Value;
                }
                if (node.Name != "cop:DataObject" &&
                    node.Name != "cop:SynchronousCounterOverflowValue" &&
                    node.Name != "cop:InhibitTimeEMCY" &&
                    node.Name != "cop:GuardTime" &&
                    node.Name != "cop:LifeTimeFactor" &&
                    node.Name != "cop:ProducerHeartbeatTime" &&
                    node.Name != "cop:ObjectScannerList" &&
                    node.Name != "cop:ObjectDispatchingList" &&
                    node.Name != "cop:ScanObjectEntry" &&
                    node.Name != "cop:DispatchObjectEntry" &&
                    node.Name != "cop:CanOpenCommunicationError" &&
                    node.Name != "cop:SpecificError" &&
                    node.Name != "cop:MappingEntry" &&
                    node.Name != "cop:PDOMapping"

                    )
                {
                    downloadflag = true;
                }
            }
           
            if (downloadflag)
            {
                //COBID needs 8MSB set special handling
                //CobIdSyncMessage
                //CobIdEMCY
                //SDOParameterList
                //PDOParameterList
                if (procedurenode.Name == "cop:CobIdSyncMessage" ||
                    procedurenode.Name == "cop:CobIdEMCY" ||
                    (procedurenode.Name == "cop:SDOParameterList" && (subIndex == "1" || subIndex == "2")) || 
                   (procedurenode.Name == "cop:PDOParameterList" && subIndex == "1"))
                {
                    // kill Valid Bit
                    channel.CAN_SDOWriteReq(Convert.ToUInt16(nodeID), Convert.ToUInt16(Index), Convert.ToByte(subIndex), "00000080", out result, 5000);
                }
                else if (procedurenode.Name == "cop:CobIdTimeStampObject")
                {
                    // Time-stamp COB-IDs get a zero value written first in the same way.
                    channel.CAN_SDOWriteReq(Convert.ToUInt16(nodeID), Convert.ToUInt16(Index), Convert.ToByte(subIndex), "00000000", out result, 5000);
                }
                // The value in the XML is decimal and becomes lowercase hex with at least two
                // digits, e.g. "300" becomes "12c".
                readstring = string.Format("{0:x2}", Convert.ToUInt64(readstring)); 
                if (attribute == "0")
                {
                    // The padding width depends on the attribute's name, not the element's name;
                    // for "value", "12c" becomes "0000012c".
                    readstring = PaddingValue(readstring, node.Attributes[Convert.ToInt32(attribute)].Name);
                }
                else
                {
                    readstring = PaddingValue(readstring, node.Attributes[attribute].Name);
                }

                // Reverses the byte order, so "0000012c" is sent as "2c010000".
                readstring = Invert(readstring, 2); 
                // Write to CAN
                channel.CAN_SDOWriteReq(Convert.ToUInt16(nodeID), Convert.ToUInt16(Index), Convert.ToByte(subIndex), readstring, out result, 5000);
                if (result == "Abort" || result == "Timeout")
                {
                    textBoxErrorInfo.AppendText(System.DateTime.Now.ToLongTimeString() + " - [" + dataGridViewDevices.Rows[pos].Cells[2].Value.ToString() + " " + dataGridViewDevices.Rows[pos].Cells[1].Value.ToString() + "]  " + result + " Index: " + Convert.ToString(Convert.ToInt64(Index), 16) + " Subindex: " + Convert.ToString(Convert.ToInt64(subIndex), 16) + System.Environment.NewLine);

                }
                else
                {
                    textBoxErrorInfo.AppendText(System.DateTime.Now.ToLongTimeString() + " - [" + dataGridViewDevices.Rows[pos].Cells[2].Value.ToString() + " " + dataGridViewDevices.Rows[pos].Cells[1].Value.ToString() + "]  " + LocalizedLiterals.OK + " Index: " + Convert.ToString(Convert.ToInt64(Index), 16) + " Subindex: " + Convert.ToString(Convert.ToInt64(subIndex), 16) + System.Environment.NewLine);
                }
            }
            else
            {
                textBoxErrorInfo.AppendText(System.DateTime.Now.ToLongTimeString() + " - [" + dataGridViewDevices.Rows[pos].Cells[2].Value.ToString() + " " + dataGridViewDevices.Rows[pos].Cells[1].Value.ToString() + "]  " + LocalizedLiterals.Readonly + " Index: " + Convert.ToString(Convert.ToInt64(Index), 16) + " Subindex: " + Convert.ToString(Convert.ToInt64(subIndex), 16) + System.Environment.NewLine);
            }

        }


        /// <summary>
        /// invert the orderd Value
        /// </summary>
        /// <param name="p"></param>
        /// <param name="invertLength"></param>
        /// <returns></returns>
        private string Invert(String p, int invertLength)
        {
            // Works only on whole bytes. A hex string with an odd number of digits that was
            // already wider than its padding width (for example "12c" for a 2-digit name) throws
            // here, and buttonDownload_Click's catch ends the download.
            if (p.Length % 2 != 0)
            {
                throw new InvalidOperationException(LocalizedLiterals.Odd_length_not_allowed);
            }
            StringBuilder invert = new StringBuilder();
            for (int i = 0; i < p.Length; i = i + invertLength)
            {
                // Takes pairs from the end forward: for "0000012c" it appends "2c", then "01",
                // "00" and "00", giving "2c010000".
                string bytestring = p.Substring(p.Length - (i + invertLength), invertLength);
                invert.Append(bytestring);
            }
            return invert.ToString();
        }
        /// <summary>
        /// Paddingsetyp -> only padding needed
        /// </summary>
        /// <param name="pdvalue"></param>
        /// <param name="nodename"></param>
        /// <returns></returns>
        private string PaddingValue(String pdvalue,String nodename)
        {
            // The width is in hex digits, so 2, 4, 8 and 16 digits mean 1, 2, 4 and 8 bytes. Any
            // attribute name not listed gets 8.
            int length = 8;
            switch (nodename)
            {
                case "communicationError":
                case "specificError":
                case "synchronousCounterOverflowValue":
                case "lifeTimeFactor":
                    length = 2;
                    break;
                case "inhibitTimeEMCY":
                case "guardTime":
                case "producerHeartbeatTime":
                    length = 4;
                    break;
                case "scanObject":
                case "value":
                case "consumerHeartbeatTime":
                case "applicationObject":
                    length = 8;
                    break;
                case "dispatchObject":
                    length = 16;
                    break;
                default:
                    break;
            }
            // Adds leading zeros up to the width, so "5" with width 4 becomes "0005". A value
            // already at or above the width is returned unchanged, never cut.
            if (pdvalue.Length < length)
            {
                for (int i = pdvalue.Length; i < length; i++)
                {
                    pdvalue = "0" + pdvalue;
                }
            }
            return pdvalue;
        }

        /// <summary>
        /// nodename -> index and subindex
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private string GetIndexSubIndex(string p)
        {
            // Maps an element name either to an object index, given as a decimal string that
            // callers parse with Convert.ToUInt16 and log in hex ("4108" is logged as "100c"), or
            // to a subindex. Any name not listed is returned unchanged.
            switch (p)
            {
                //mandatory manager subindex is always 0
                case "cop:GuardTime":
                    p = "4108";
                    break;
                case "cop:LifeTimeFactor":
                    p = "4109";
                    break;
                case "cop:CobIdSyncMessage":
                    p = "4101";
                    break;
                case "cop:ProducerHeartbeatTime":
                    p = "4119";
                    break;
                case "cop:CobIdEMCY":
                    p = "4116";
                    break;
                case "cop:CobIdTimeStampObject":
                    p = "4114";
                    break;
                case "cop:CommunicationCyclePeriod":
                    p = "4102";
                    break;
                case "cop:SynchronousWindowLength":
                    p = "4103";
                    break;
                case "cop:InhibitTimeEMCY":
                    p = "4117";
                    break;
                case "cop:SynchronousCounterOverflowValue":
                    p = "4121";
                    break;
                case "cop:ConsumerHeartbeatTimeList":
                    p = "4118";
                    break;
                case "cop:EmergencyConsumerObject":
                    p = "4136";
                    break;
                case "cop:ErrorBehaviorObject":
                    p = "4137";
                    break;
                // optional manager subindex must configured
                case "cop:COBIdRx":
                    p = "1";
                    break;
                case "cop:COBIdTx":
                    p = "2";
                    break;
                case "cop:COBId":
                    p = "1";
                    break;
                case "cop:TransmissionType":
                    p = "2";
                    break;
                case "cop:InhibitTime":
                    p = "3";
                    break;
                case "cop:CompatibilityEntry":
                    p = "4";
                    break;
                case "cop:EventTimer":
                    p = "5";
                    break;
                case "cop:SyncStartValue":
                    p = "6";
                    break;
                case "cop:CanOpenCommunicationError":
                    p = "1";
                    break;
            }
            return p;
        }

        // Button SelectAll
        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridViewDevices.Rows.Count; i++)
            {
                // Only rows whose checkbox is white, meaning not offline, are ticked; grey offline
                // rows are left alone.
                if (dataGridViewDevices.Rows[i].Cells[3].Style.BackColor == Color.FromKnownColor(KnownColor.White))
                {
                    dataGridViewDevices.Rows[i].Cells[3].Value = true;
                    // Enabled here directly, because setting Value in code does not go through the
                    // click handler that calls CheckSelect.
                    buttonDownload.Enabled  = true;
                }
            }
        }

        // Button Select none
        private void buttonSelectNone_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridViewDevices.Rows.Count; i++)
            {
                // Clears only the editable rows; offline rows keep their value, which ChangeEntry
                // sets to false when a device goes offline.
                if (dataGridViewDevices.Rows[i].Cells[3].Style.BackColor == Color.FromKnownColor(KnownColor.White))
                {
                    dataGridViewDevices.Rows[i].Cells[3].Value = false;
                }
            }
        }

        private void dataGridViewDevices_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Wired to both click and double-click. EndEdit commits the checkbox edit, so
            // CheckSelect reads the new value and not the one from before the click.
            dataGridViewDevices.EndEdit();
            CheckSelect();
        }

        private XmlNode GetNodeBySystemtag(string systemTag)
        {
            ParameterData param;
            // Parses the current address table again on each call, so changes made to the data
            // manager after Init are seen.
            manager.GetParameterData("P_AddressTable_ID", out param);
            String xml = param.GetControlString();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            XmlNode node = null;
            // Unlike Init, this matches only Device elements directly under a DeviceList root. It
            // returns the first device whose Systemtag text matches, or null if none does.
            foreach (XmlNode device in doc.SelectNodes("/DeviceList/Device"))
            {
                XmlNode tag = device.SelectSingleNode("Systemtag");
                if (tag != null && tag.InnerText == systemTag)
                {
                    node = device;
                    break;
                }
            }
            return node;
        }

        internal void AddEntry(string systemTag)
        {
            // Before Init has filled the table, the entry is ignored; it is picked up when Init
            // later reads the full table.
            if (isTableInitialized)
            {
                XmlNode node = GetNodeBySystemtag(systemTag);
                if (node != null)
                {
                    string Address = node["Address"].InnerText;
                    string Name = node["Name"].InnerText;
                    string Vendor = node["Vendor"].InnerText;
                    string State = node["State"].InnerText;
                    // Rows are added and set up the same way as in Init, so the offline/white
                    // marking stays the same for SelectAll and SelectNone.
                    dataGridViewDevices.Rows.Add(systemTag, Address, Name, false,State);
                    if (State == "Offline")
                    {
                        dataGridViewDevices.Rows[dataGridViewDevices.Rows.Count - 1].Cells[3].ReadOnly = true;
                        dataGridViewDevices.Rows[dataGridViewDevices.Rows.Count - 1].Cells[3].Style.BackColor = Color.FromKnownColor(KnownColor.Control);
                    }
                    else
                    {
                        dataGridViewDevices.Rows[dataGridViewDevices.Rows.Count - 1].Cells[3].ReadOnly = false;
                        dataGridViewDevices.Rows[dataGridViewDevices.Rows.Count - 1].Cells[3].Style.BackColor = Color.FromKnownColor(KnownColor.White);
                    }
                    CheckSelect();
                    progressBar1.Value = 0;
                }
            }
        }

        internal void RemoveEntry(string systemTag)
        {
            if (isTableInitialized)
            {
                for (int i = 0; i < dataGridViewDevices.Rows.Count; i++)
                {
                    // Removes only the first row with this system tag; a tag with no row leaves
                    // the grid unchanged.
                    if (systemTag == dataGridViewDevices.Rows[i].Cells[0].Value.ToString())
                    {
                        dataGridViewDevices.Rows.RemoveAt(i);
                        break;
                    }
                }
                // Once the last row is gone, the log is cleared as well.
                if (dataGridViewDevices.Rows.Count == 0)
                {
                    textBoxErrorInfo.Clear();
                }
                CheckSelect();
                progressBar1.Value = 0;
            }
        }

        internal void ChangeEntry(string systemTag)
        {
            if (isTableInitialized)
            {
                XmlNode node = GetNodeBySystemtag(systemTag);
                if (node != null)
                {
                    string Address = node["Address"].InnerText;
                    string Name = node["Name"].InnerText;
                    string Vendor = node["Vendor"].InnerText;
                    string State = node["State"].InnerText;
                    for (int i = 0; i < dataGridViewDevices.Rows.Count; i++)
                    {
                        // Updates the address, name and state of the first row with this tag; a
                        // tag with no row changes nothing, though CheckSelect and the progress
                        // reset still run.
                        if (systemTag == dataGridViewDevices.Rows[i].Cells[0].Value.ToString())
                        {
                            dataGridViewDevices.Rows[i].Cells[1].Value = Address;
                            dataGridViewDevices.Rows[i].Cells[2].Value = Name;
                            dataGridViewDevices.Rows[i].Cells[4].Value = State;
                            if (State == "Offline")
                            {
                                dataGridViewDevices.Rows[i].Cells[3].ReadOnly = true;
                                dataGridViewDevices.Rows[i].Cells[3].Style.BackColor = Color.FromKnownColor(KnownColor.Control);
                                // A device that goes offline is also unticked, so the next
                                // download skips it.
                                dataGridViewDevices.Rows[i].Cells[3].Value = false;
                            }
                            else
                            {
                                dataGridViewDevices.Rows[i].Cells[3].ReadOnly = false;
                                dataGridViewDevices.Rows[i].Cells[3].Style.BackColor = Color.FromKnownColor(KnownColor.White);
                            }
                            break;
                        }
                    }
                    CheckSelect();
                    progressBar1.Value = 0;
                }
            }
        }

        /// <summary>
        /// Turns the download button on as soon as one row is checked. It only ever sets Enabled to
        /// true and never turns the button off when no row is checked.
        /// </summary>
        private void CheckSelect()
        {
            for (int i = 0; i < dataGridViewDevices.Rows.Count; i++)
            {
                if ((bool)dataGridViewDevices.Rows[i].Cells[3].Value)
                {
                    buttonDownload.Enabled = true;
                    return;
                }
            }
        }

    }
}
