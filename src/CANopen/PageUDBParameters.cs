/*
 * Lets a user pick a device from a tree built from the address-table parameter. It shows that
 * device's parameter XML, fetched from the communication channel, both as indented text and as a
 * grid of labelled attribute rows, and sends edited values back through the channel. Init resolves
 * the objects stored under the guid and fills the tree. Selecting a node loads the XML, formats
 * it, and has ReadXMLAddUDBAttributes add one grid section per element kind; each SetRow method
 * records in an index field the row where its section starts. On download the text box XML is
 * parsed again, and the GetRow methods read the grid at those recorded rows to rewrite attributes
 * or rebuild child elements before SetChildParameter receives the result. Reading and writing
 * share the grid layout, the index fields and the attribute name arrays, so a change to the rows a
 * section adds must be matched on both sides.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

using CANOPENCOMMUNICATIONDTMLib;
using Jigfdt.Fdt100;
using JaldeMex.DtmGuiLibrary;


namespace CANopen
{
    public partial class PageUDBParameters : UserControl
    {
        /// <summary>
        /// These five references are looked up in Init under the guid plus a fixed suffix. The as
        /// casts leave a field null when the stored entry is not of the expected type.
        /// </summary>
        private IUSB_to_CANopenCommunicationDTM dtm;
        /// <summary>
        /// Source of each device's parameter and child-information XML, keyed by the tree node's
        /// Name. It is also the target of the download.
        /// </summary>
        private ICANopenCommChannel channel;
        private ISFDTTEMPLATE4Lib.IisFdtParameterHandler4 paraHandler;
        private IDtmEvents dtmEvents;
        /// <summary>
        /// Supplies the P_AddressTable_ID parameter, which both Init and GetNodeBySystemtag parse
        /// as the device list.
        /// </summary>
        private DataManagement manager;
        private String guid;
        /// <summary>
        /// Key of the device whose XML was last loaded into the view. AfterSelect reloads only when
        /// the new selection's key differs, and ChangeEntry empties this key before it reloads.
        /// </summary>
        string parentnode;

        /// <summary>
        /// Collects schema validation messages from MyValidationEventHandler, one per line.
        /// </summary>
        String errormessage;

        /// <summary>
        /// Each index field holds the grid row just below its section's header row, taken from
        /// Rows.Count while the grid is filled. The matching GetRow method starts reading at that
        /// row on download, so both sides depend on every section adding the same number of rows in
        /// the same order.
        /// </summary>
        private int indexGuardTime;
        /// <summary>
        /// Attribute name lists. The SetRow methods use these strings both as grid row labels and
        /// as the XML attribute names to read, and the GetRow methods look up the same names when
        /// writing back.
        /// </summary>
        private String[] attributeGuardTime;
        private int indexLifeTimeFactor;
        private String[] attributeLifeTimeFactor;
        private int indexCobIdSyncMessage;
        private Object[] attributeCobIdSyncMessage;
        private int indexCommunicationCyclePeriod;
        private Object[] attributeCommunicationCyclePeriod;
        private int indexSynchronousWindowLength;
        private Object[] attributeSynchronousWindowLength;
        private int indexCobIdTimeStampObject;
        private Object[] attributeCobIdTimeStampObject;
        private int indexCobIdEMCY;
        private Object[] attributeCobIdEMCY;
        private int indexInhibitTimeEMCY;
        private String[] attributeInhibitTimeEMCY;
        private int indexConsumerHeartbeatTimeList;
        private String[] attributeConsumerHeartbeatTimeList;
        private int indexProducerHeartbeatTime;
        private String[] attributeProducerHeartbeatTime;
        private int indexSynchronousCounterOverflowValue;
        private String[] attributeSynchronousCounterOverflowValue;
        private int indexEmergencyConsumerObject;
        private Object[] attributeEmergencyConsumerObject;
        private int indexErrorBehaviorObject;
        private Object[] attributeErrorBehaviorObject;
        private int indexDeviceParamList;
        private Object[] attributeDeviceParamList;
        private int indexSDOParameterList;
        private Object[] attributeSDOParameterList;
        private int indexPDOParameterList;
        private Object[] attributePDOParameterList;
        private int indexPDOMappingList;
        /// <summary>
        /// Positions 0 to 2 name attributes of a PDOMapping element, and positions 3 to 5 name
        /// attributes of each of its children. Position 6 names the attribute read from the
        /// elements under each child's first child. fdt:writeAccess appears twice because it is
        /// read at both of the first two levels.
        /// </summary>
        private string[] attributePDOMapping;
        private Object[] attributeDataObject;
        private String[] attributes;
        /// <summary>
        /// Title of the second tab as loaded from resources. The edited marker is always built from
        /// this saved text, so repeated edits do not stack asterisks.
        /// </summary>
        private String tabpagename;

        public PageUDBParameters()
        {

           
            InitializeComponent();
            // Two-entry lists give the value attribute first and its write-access attribute
            // second. The SetRow methods turn them into exactly two rows, read back at index and
            // index+1.
            attributeGuardTime = new String[] { "guardTime", "fdt:writeAccess" };
            attributeLifeTimeFactor = new String[] { "lifeTimeFactor", "fdt:writeAccess" };
            // A COBID label set pairs dependsOnNodeId and offset with a nested DataObject of five
            // attribute names. This gives seven grid rows for every COBId section.
            attributeCobIdSyncMessage = new Object[] { new COBID("dependsOnNodeId", "offset", new DataObject("minValue", "maxValue", "value", "default", "fdt:writeAccess")) };
            attributeCommunicationCyclePeriod = new Object[] { new DataObject("minValue", "maxValue", "value", "default", "fdt:writeAccess") };
            attributeSynchronousWindowLength = new Object[] { new DataObject("minValue", "maxValue", "value", "default", "fdt:writeAccess") };
            attributeCobIdTimeStampObject = new Object[] { new COBID("dependsOnNodeId", "offset", new DataObject("minValue", "maxValue", "value", "default", "fdt:writeAccess")) };
            attributeCobIdEMCY = new Object[] { new COBID("dependsOnNodeId", "offset", new DataObject("minValue", "maxValue", "value", "default", "fdt:writeAccess")) };
            attributeInhibitTimeEMCY = new String[] { "inhibitTimeEMCY", "fdt:writeAccess" };
            attributeConsumerHeartbeatTimeList = new String[] { "consumerHeartbeatTime" };
            attributeProducerHeartbeatTime = new String[] { "producerHeartbeatTime", "fdt:writeAccess" };
            attributeSynchronousCounterOverflowValue = new String[] { "synchronousCounterOverflowValue", "fdt:writeAccess" };
            attributeEmergencyConsumerObject = new Object[] { new COBID("dependsOnNodeId", "offset", new DataObject("minValue", "maxValue", "value", "default", "fdt:writeAccess")) };
            // These label objects are replaced with new ones each time SetRowErrorBehaviorObject
            // runs. GetRowErrorBehaviorObject reads its attribute names from whatever this field
            // holds.
            attributeErrorBehaviorObject = new Object[] { new CanOpenCommunicationError("communicationError", "fdt:writeAccess"),new SpecificError("specificError", "fdt:writeAccess") };
            attributeDeviceParamList = new Object[] { new DeviceParam("index", "subIndex", "deviceParamValue") };
           
            // Of this object, AddPDOParam uses only the Index and Name label strings. The rows for
            // the children are built from freshly created COBID and DataObject label sets.
            attributePDOParameterList = new Object[] { new PDOParameter("index", "name", new COBID("dependsOnNodeId", "offset", new DataObject("minValue", "maxValue", "value", "default", "fdt:writeAccess")), "TransmissionType", "InhibitTime", "CompatibilityEntry", "EventTimer", "SyncStartValue") };
            attributeSDOParameterList = new Object[] { new SDOParameter("index", "canNodeID", "COBIdRx", "COBIdTx") };
            attributeDataObject = new Object[] { new DataObject("minValue", "maxValue", "value", "default", "fdt:writeAccess") };
            attributePDOMapping = new string[] { "index", "fdt:writeAccess", "pdoMappingValueSubIndex0", "applicationObject", "name", "fdt:writeAccess", "idref" };
           
            attributes = new String[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "","" };
            // This runs after InitializeComponent, so the tab text from resources is already
            // applied. TabPages[1] is the second page added in the designer, the one showing the
            // formatted parameter XML.
            tabpagename = tabControlData.TabPages[1].Text;
        }
        /// <summary>
        /// If there's any application DTM, this method needs to have, at least, the objects that are used in the method.
        /// </summary>
        public void Init(String guid)
        {
            // isInit is set only after the whole body succeeds, and exceptions are swallowed by
            // the empty catch. After a failure a later call therefore runs everything again,
            // including the tree-node additions already made.
            if (!isInit)
            {
                this.guid = guid;
                try
                {
                    String addresstable;
                    // Each entry is fetched under the guid plus a fixed suffix. If manager comes
                    // back null, GetParameterData throws and the catch ends Init with isInit still
                    // false.
                    dtm = ToolLib.GlobalDataManager.GetEntry(guid + "DTM") as IUSB_to_CANopenCommunicationDTM;
                    channel = ToolLib.GlobalDataManager.GetEntry(guid + "CommChannel") as ICANopenCommChannel;
                    manager = ToolLib.GlobalDataManager.GetEntry(guid + "DataManager") as DataManagement;
                    paraHandler = ToolLib.GlobalDataManager.GetEntry(guid + "ParaHandler") as ISFDTTEMPLATE4Lib.IisFdtParameterHandler4;
                    dtmEvents = ToolLib.GlobalDataManager.GetEntry(guid + "IDtmEvents") as IDtmEvents;
                    ParameterData param;
                    manager.GetParameterData("P_AddressTable_ID", out param);
                    // An empty control string adds no tree nodes, but Init still counts as done
                    // and sets isInit.
                    addresstable = param.GetControlString();
                    
                    if (addresstable.Length > 0)
                    {
                        XmlDocument doc = new XmlDocument();
                        // With no resolver, LoadXml does not fetch external DTDs or entities while
                        // parsing the address table.
                        doc.XmlResolver = null;
                        doc.LoadXml(addresstable);
                        // Device elements are taken at any depth. Each must have Name, Address and
                        // Systemtag children; otherwise SelectSingleNode returns null, the
                        // InnerText read throws, and the catch stops the loop.
                        XmlNodeList list = doc.GetElementsByTagName("Device");
                        String devicename, deviceaddress, systemtag;
                        foreach (XmlNode node in list)
                        {
                            devicename = node.SelectSingleNode("Name").InnerText;
                            deviceaddress = node.SelectSingleNode("Address").InnerText;
                            systemtag = node.SelectSingleNode("Systemtag").InnerText;
                            // The Systemtag text becomes the node's key (its Name), which Find,
                            // GetParameter, GetChildInformation and SetChildParameter later use.
                            // The visible text is the name and address joined by a space.
                            treeViewDevices.Nodes.Add(systemtag, devicename + " " + deviceaddress);
                        }
                       
                    }
                    isInit = true;
                }
                catch (Exception)
                { }
            }

        }
       
         /// <summary>
         /// Receives a string XML and does a formatted XML
         /// </summary>
       
        private String XMLFormat(string xml)
        {
            // Pretty-prints by text rather than by DOM walk. Loading and re-serialising through
            // InnerXml rejects malformed input with an XmlException, which is not caught here. It
            // also yields a single line without formatting whitespace, which is then split at
            // every '<'. InnerXml writes '<' in text and attribute values as &lt;, so such a '<'
            // never starts a new piece.
            StringBuilder sb = new StringBuilder();
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.LoadXml(xml);
            String innerXml =xmldoc.InnerXml;
            String[] split;
            int countspace = 0;
            split = innerXml.Split('<');
            // The loop starts at 1 because split[0] holds the text before the first '<'. InnerXml
            // of a parsed document begins with '<', so that slot is empty.
            for (int i = 1; i < split.Length; i++)
            {
                
                // An XML declaration or processing instruction piece is written at the current
                // depth and leaves the depth unchanged.
                if (split[i].Substring(0, 1) == "?")
                {
                   sb = BuildString(sb, split[i], countspace);
                }
                else if (split[i].Substring(0, 1) == "!")
                {
                    // Comments, CDATA sections and a DOCTYPE start with '!'. They are written at
                    // the current depth without opening a level.
                    sb = BuildString(sb, split[i], countspace);
                }
                else if (split[i].Substring(0, 1) == "/")
                {
                    // The depth is decreased before writing, so a closing tag lines up with its
                    // opening tag.
                    countspace--;
                    sb = BuildString(sb, split[i], countspace);
                }
                else if (split[i].Contains("/>"))
                {
                    // A self-closing element neither opens nor closes a level.
                    sb = BuildString(sb, split[i], countspace);
                }
                else
                {
                      
                    // Example: "<a><b>t</b></a>" splits into "a>", "b>t", "/b>" and "/a>". These
                    // are written at depths 0, 1, 1 and 0, giving "<a>", "  <b>t", "  </b>",
                    // "</a>". Text content stays on its opening tag's line.
                    sb =BuildString(sb,split[i],countspace);
                    // The depth rises after writing, so the element's children are indented one
                    // more step of two spaces.
                    countspace++;
                }

            }
            return sb.ToString();
        }
        /// <summary>
        /// Writes one output line: two spaces per depth level, the '&lt;' that Split removed, the
        /// piece and '\n'. A depth of zero or below adds no indent. The same builder is returned,
        /// so callers' reassignments keep a single instance.
        /// </summary>
        private StringBuilder BuildString(StringBuilder sb, String text ,int countspace)
        {
            for (int i = 0; i < countspace; i = i + 1)
            {
                sb.Append("  ");
            }
                sb.Append("<");
            sb.Append(text);
            // Callers replace this '\n' with Environment.NewLine before putting the text into a
            // TextBox.
            sb.Append("\n");

            return sb;
        }
        #region XML READING METHODS
        /// <summary>
        /// Receives a String XML and fills all grid attributes
        /// </summary>
        private void ReadXMLAddUDBAttributes(String xml)
        {
            // The grid is expected to be empty here, as callers run ClearData first, because every
            // section takes its start index from Rows.Count.
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // The call order fixes the row layout. Starting from an empty grid, CobIdSyncMessage
            // has its header at row 0 and rows 1–7, CommunicationCyclePeriod 8 and 9–13,
            // SynchronousWindowLength 14 and 15–19, GuardTime 20 and 21–22, LifeTimeFactor 23 and
            // 24–25, CobIdTimeStampObject 26 and 27–33, CobIdEMCY 34 and 35–41, and
            // InhibitTimeEMCY 42 and 43–44. From ConsumerHeartbeatTimeList on, row counts depend
            // on how many elements the XML holds.
            doc.LoadXml(xml);
            
            /// fill rows on grid with cobIDSyncMessage
            SetRowCobIdSyncMessage(doc);
            /// fill rows on grid with CommunicationCyclePeriod
            SetRowCommunicationCyclePeriod(doc);
            /// fill rows on grid with SynchronousWindowLength
            SetRowSynchronousWindowLength(doc);
            /// fill rows on grid with GuardTime
            SetRowGuardTime(doc);
            /// fill rows on grid with LifeTimeFactor
            SetRowLifeTimeFactor(doc);
            /// fill rows on grid with CobIdTimeStampObject
            SetRowCobIdTimeStampObject(doc);
            /// fill rows on grid with CobIDEMCY
            SetRowCobIdEMCY(doc);
            /// fill rows on grid with InhibitTimeEMCY
            SetRowInhibitTimeEMCY(doc);
            /// fill rows on grid with ConsumerHeartbeatTimeList
            SetRowConsumerHeartbeatTimeList(doc);
            /// fill rows on grid with ProducerHeartbeatTime
            SetRowProducerHeartbeatTime(doc);
            /// fill rows on grid with SynchronousCounterOverflowValue
            SetRowSynchronousCounterOverflowValue(doc);
            /// fill rows on grid with EmergencyConsumerObject
            SetRowEmergencyConsumerObject(doc);
            /// fill rows on grid with ErrorBehaviorObject
            SetRowErrorBehaviorObject(doc);
            /// fill rows on grid with DeviceParamList
            SetRowDeviceParamList(doc);
            /// fill rows on grid with SDOParameterList
            SetRowSDOParameterList(doc);
            /// fill rows on grid with PDOParameterList
            SetRowPDOParameterList(doc);
            /// fill rows on grid with PDOMappingList
            SetRowPDOMappingList(doc);
               
        }
        /// <summary>
        /// Adds the row PDOMappingList in der Grid and also fills the PDOMappingList node
        /// </summary>
        private void SetRowPDOMappingList(XmlDocument doc)
        {
            
            // GetElementsByTagName matches the qualified name "cop:PDOMapping" at any depth of the
            // document.
            XmlNodeList nodes = doc.GetElementsByTagName("cop:PDOMapping");
            // Header row pattern shared by every section: a read-only row with an empty value and
            // background 49,106,197, whose text the next line turns white.
            RowTextColor("PDOMappingList", Color.FromArgb(49, 106, 197));
            //change the defaultthe cell value(foreground)
            dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;
            // indexPDOMappingList also bounds the PDOParameterList rows read on download. This
            // section must therefore stay directly after PDOParameterList.
            indexPDOMappingList = dataGridViewData.Rows.Count;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes.Item(i);
                // Each mapping element appends its own block of rows; AddPDOMapping describes the
                // count.
                AddPDOMapping(node, attributePDOMapping);
            }
        }
        /// <summary>
        /// Adds the row ProducerHeartbeatTime in the grid and also fills the ProducerHeartbeatTime node
        /// </summary>
        private void SetRowProducerHeartbeatTime(XmlDocument doc)
        {
            // This section adds its header before looking up the element. The row layout is the
            // same either way.
            RowTextColor("ProducerHeartbeatTime", Color.FromArgb(49,106,197));
            //change the defaultthe cell value(foreground)
            dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;
            indexProducerHeartbeatTime = dataGridViewData.Rows.Count;
            XmlNodeList nodes = doc.GetElementsByTagName("cop:ProducerHeartbeatTime");
            XmlNode node = nodes.Item(0);
            // Exactly two rows follow the header: value, then write access. Each row is either
            // editable, with white background 255,255,255 and the attribute text, or a read-only
            // placeholder when the element or attribute is missing. GetRowProducerHeartbeatTime
            // reads them at indexProducerHeartbeatTime and the row after it.
            if (node != null && node.Attributes[attributeProducerHeartbeatTime[0]] != null)
            {
               
                dataGridViewData.Rows.Add(attributeProducerHeartbeatTime[0], node.Attributes[attributeProducerHeartbeatTime[0]].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                
                //If the attribute is empty, it creates a blank row with code 225,225,225
                RowTextColor(attributeProducerHeartbeatTime[0], Color.FromArgb(225, 225, 225));
            }
            // The element lookup is repeated for the write-access row, so a missing element still
            // yields two placeholder rows.
            if (node != null && node.Attributes[attributeProducerHeartbeatTime[1]] != null)
            {
                dataGridViewData.Rows.Add(attributeProducerHeartbeatTime[1], node.Attributes[attributeProducerHeartbeatTime[1]].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255,255,255);
            }
            else
            {
                
                //If the attribute is empty, it creates a blank row with code 225,225,225
                RowTextColor((string)attributeProducerHeartbeatTime[1], Color.FromArgb(225, 225, 225));
            }
        }
        /// <summary>
        /// Adds the row PDOParameterList in the Grid and also fills the PDOParameterList node
        /// </summary>
        private void SetRowPDOParameterList(XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:PDOParameter");
            RowTextColor("PDOParameterList", Color.FromArgb(49, 106, 197));
            //change the defaultthe cell value(foreground)
            dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;
            // indexPDOParameterList is the row of the first parameter's label, not an attribute
            // row. GetRowPDOParameterList starts scanning labels there.
            indexPDOParameterList = dataGridViewData.Rows.Count;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes.Item(i);

                // Each parameter begins with a read-only row labelled with the element name
                // "cop:PDOParameter", background 55,191,103. On download this label tells one
                // parameter from the next.
                RowTextColor(node.Name, Color.FromArgb(55, 191, 103));
                //change the defaultthe cell value(foreground)
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;

                // Example: a parameter with a COBId child and a TransmissionType child adds this
                // label row plus 2 + 8 + 6 rows, 17 in all.
                AddPDOParam(node, (PDOParameter)attributePDOParameterList[0]);
            }
            
        }
        /// <summary>
        /// Adds the row SDOParameterList in the Grid and also fills the SDOParameterList node
        /// </summary>
        private void SetRowSDOParameterList(XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:SDOParameter");
            RowTextColor("SDOParameterList", Color.FromArgb(49, 106, 197));
            //change the defaultthe cell value(foreground)
            dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;
            // indexSDOParameterList points at the first SDOParameter's label row, where
            // GetRowSDOParameterList starts its fixed-step walk.
            indexSDOParameterList = dataGridViewData.Rows.Count;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes.Item(i);

                RowTextColor(node.Name, Color.FromArgb(55, 191, 103));
                //change the defaultthe cell value(foreground)
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;

                // A parameter adds its label row, two attribute rows and eight rows per child.
                // With COBIdRx and COBIdTx children that makes 19 rows, the stride assumed when
                // writing back.
                AddSDOParam(node, (SDOParameter)attributeSDOParameterList[0]);
            }

        }
        /// <summary>
        /// Adds the rows DevicesParamList to the grid, and fills the nodes
        /// </summary>
        private void SetRowDeviceParamList(XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:DeviceParam");
            RowTextColor("DeviceParamList", Color.FromArgb(49, 106, 197));
            //change the defaultthe cell value(foreground)
            dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;
            // No writer reads this index; the rows are shown for inspection.
            indexDeviceParamList = dataGridViewData.Rows.Count;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node =  nodes.Item(i);

                RowTextColor(node.Name, Color.FromArgb(55, 191, 103));
                //change the defaultthe cell value(foreground)
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;

                // Four rows per parameter: the label row, then index, subIndex and
                // deviceParamValue, each real or placeholder.
                AddDeviceParam(node, (DeviceParam)attributeDeviceParamList[0]);
            }
        }
        /// <summary>
        /// Adds the row ErrorBehaviorObject in the grid
        /// </summary>
        private void SetRowErrorBehaviorObject(XmlDocument doc)
        {
            // The children of the first ErrorBehaviorObject element: the first child supplies
            // communicationError and its write access. Each later child adds a specificError row
            // and a write-access row. Both rows are always added, as placeholders when absent.
            // Example: three children give a header plus 3 × 2 = 7 rows, and none still gives a
            // header plus two placeholders.
            XmlNodeList nodes = doc.SelectNodes("(//*[name()='cop:ErrorBehaviorObject'])[1]/*");
            RowTextColor("ErrorBehaviorObject", Color.FromArgb(49, 106, 197));
            //change the defaultthe cell value(foreground)
            dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;
            // The communicationError and write-access rows start at this index, and the
            // specificError pairs follow.
            indexErrorBehaviorObject = dataGridViewData.Rows.Count;
            int i;
            // The label objects are rebuilt on every fill. GetRowErrorBehaviorObject casts and
            // reads the names from this field.
            attributeErrorBehaviorObject = new Object[] { new CanOpenCommunicationError("communicationError", "fdt:writeAccess"), new SpecificError("specificError", "fdt:writeAccess") };
            // The first child supplies communicationError. With no children, Item(0) is null and
            // placeholders are added instead.
            if (nodes.Item(0) != null && nodes.Item(0).Attributes[((CanOpenCommunicationError)attributeErrorBehaviorObject[0]).CommunicationError] != null)
            {
                dataGridViewData.Rows.Add(((CanOpenCommunicationError)attributeErrorBehaviorObject[0]).CommunicationError, nodes.Item(0).Attributes[((CanOpenCommunicationError)attributeErrorBehaviorObject[0]).CommunicationError].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(((CanOpenCommunicationError)attributeErrorBehaviorObject[0]).CommunicationError, Color.FromArgb(225, 225, 225));
            }
            if (nodes.Item(0) != null && nodes.Item(0).Attributes[((CanOpenCommunicationError)attributeErrorBehaviorObject[0]).WriteAccess] != null)
            {
                dataGridViewData.Rows.Add(((CanOpenCommunicationError)attributeErrorBehaviorObject[0]).WriteAccess, nodes.Item(0).Attributes[((CanOpenCommunicationError)attributeErrorBehaviorObject[0]).WriteAccess].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(((CanOpenCommunicationError)attributeErrorBehaviorObject[0]).WriteAccess, Color.FromArgb(225, 225, 225));
            }
            // Starts at 1 because the first child was handled above as the communicationError
            // element.
            for (i = 1; i < nodes.Count; i++)
            {
                if (nodes.Item(i) != null && nodes.Item(i).Attributes[((SpecificError)attributeErrorBehaviorObject[1]).SpecificErrorDesc] != null)
                {
                    dataGridViewData.Rows.Add(((SpecificError)attributeErrorBehaviorObject[1]).SpecificErrorDesc, nodes.Item(i).Attributes[((SpecificError)attributeErrorBehaviorObject[1]).SpecificErrorDesc].Value);
                    dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
                }
                else
                {
                    RowTextColor(((SpecificError)attributeErrorBehaviorObject[1]).SpecificErrorDesc, Color.FromArgb(225, 225, 225));
                }
                if (nodes.Item(i).Attributes[((SpecificError)attributeErrorBehaviorObject[1]).WriteAccess] != null)
                {
                    dataGridViewData.Rows.Add(((SpecificError)attributeErrorBehaviorObject[1]).WriteAccess, nodes.Item(i).Attributes[((SpecificError)attributeErrorBehaviorObject[1]).WriteAccess].Value);
                    dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
                }
                else
                {
                    RowTextColor(((SpecificError)attributeErrorBehaviorObject[1]).WriteAccess, Color.FromArgb(225, 225, 225));
                }
            }
        }
        /// <summary>
        /// Adds the row EmergencyConsumerObject in the grid and fills the EmergencyConsumerObject node.
        /// </summary>
        private void SetRowEmergencyConsumerObject(XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:EmergencyConsumerObject");
            XmlNode node = nodes.Item(0);
            RowTextColor("EmergencyConsumerObject", Color.FromArgb(49, 106, 197));
            //change the defaultthe cell value(foreground)
            dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;
            indexEmergencyConsumerObject = dataGridViewData.Rows.Count;
            if (node != null)
            {
                // The COBId is taken as the element's first child. The CobIdSyncMessage label set
                // is passed; its strings equal those of attributeEmergencyConsumerObject, so the
                // seven rows carry the labels GetRowCobIValues expects.
                AddRowCobId(node.FirstChild, (COBID)attributeCobIdSyncMessage[0]);
            }
            else
            {
                // node is null in this branch, so AddRowCobId adds seven placeholder rows and the
                // section keeps its fixed size.
                AddRowCobId(node, (COBID)attributeCobIdSyncMessage[0]); 
            }
           
        }
        /// <summary>
        /// Adds the row SynchronousCounterOverflowValue in the grid and fills the SynchronousCounterOverflowValue node.
        /// </summary>
        private void SetRowSynchronousCounterOverflowValue(XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:SynchronousCounterOverflowValue");
            XmlNode node = nodes.Item(0);
            RowTextColor("SynchronousCounterOverflowValue", Color.FromArgb(49,106,197));
            //change the defaultthe cell value(foreground)
            dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;
            indexSynchronousCounterOverflowValue = dataGridViewData.Rows.Count;
            // Two rows follow, value and write access, read back at the index and the row after
            // it.
            if (node != null && node.Attributes[attributeSynchronousCounterOverflowValue[0]] != null)
            {
                dataGridViewData.Rows.Add(attributeSynchronousCounterOverflowValue[0], node.Attributes[attributeSynchronousCounterOverflowValue[0]].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributeSynchronousCounterOverflowValue[0], Color.FromArgb(225, 225, 225));
            }
            if (node != null && node.Attributes[attributeSynchronousCounterOverflowValue[1]] != null)
            {
                dataGridViewData.Rows.Add(attributeSynchronousCounterOverflowValue[1], node.Attributes[attributeSynchronousCounterOverflowValue[1]].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributeSynchronousCounterOverflowValue[1], Color.FromArgb(225, 225, 225));
            }
        }
        /// <summary>
        /// Adds the row ConsumerHeartbeatTimeList in the grid and fills the ConsumerHeartbeatTimeList node.
        /// </summary>
        private void SetRowConsumerHeartbeatTimeList(XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:ConsumerHeartbeatTime");
            RowTextColor("ConsumerHeartbeatTimeList", Color.FromArgb(49, 106, 197));
            //change the defaultthe cell value(foreground)
            dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;
            indexConsumerHeartbeatTimeList = dataGridViewData.Rows.Count;
            // One row per element and no write-access row. With no elements only the header
            // remains, and the next section starts directly below it.
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes.Item(i);
                
                if (node != null && node.Attributes[attributeConsumerHeartbeatTimeList[0]] != null)
                {
                    dataGridViewData.Rows.Add(attributeConsumerHeartbeatTimeList[0], node.Attributes[attributeConsumerHeartbeatTimeList[0]].Value);
                    dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
                }
                else
                {
                    RowTextColor(attributeConsumerHeartbeatTimeList[0], Color.FromArgb(225, 225, 225));
                }
            }
        }
        /// <summary>
        /// Adds the row InhibitTimeEMCY in the grid and fills the InhibitTimeEMCY node.
        /// </summary>
        private void SetRowInhibitTimeEMCY(XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:InhibitTimeEMCY");
            XmlNode node = nodes.Item(0);
            RowTextColor("InhibitTimeEMCY", Color.FromArgb(49, 106, 197));
            //change the defaultthe cell value(foreground)
            dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;
            indexInhibitTimeEMCY = dataGridViewData.Rows.Count;
            // Two rows, value then write access, placeholder when missing; the writer reads the
            // index and the row after it.
            if (node != null && node.Attributes[attributeInhibitTimeEMCY[0]] != null)
            {
                dataGridViewData.Rows.Add(attributeInhibitTimeEMCY[0], node.Attributes[attributeInhibitTimeEMCY[0]].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributeInhibitTimeEMCY[0], Color.FromArgb(225, 225, 225));
            }
            if (node != null && node.Attributes[attributeInhibitTimeEMCY[1]] != null)
            { 
                dataGridViewData.Rows.Add(attributeInhibitTimeEMCY[1], node.Attributes[attributeInhibitTimeEMCY[1]].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributeInhibitTimeEMCY[1], Color.FromArgb(225, 225, 225));
            }
        }
        /// <summary>
        /// Adds the row CobIdEMCY in the grid and fills the CobIdEMCY node
        /// </summary>
        private void SetRowCobIdEMCY(XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:CobIdEMCY");
            XmlNode node = nodes.Item(0);
            RowTextColor("CobIdEMCY", Color.FromArgb(49, 106, 197));
            //change the defaultthe cell value(foreground)
            dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;
            indexCobIdEMCY = dataGridViewData.Rows.Count;

            if (node != null)
            {
                // Seven rows from the first child COBId. This uses the CobIdSyncMessage label set,
                // whose names are the same strings as attributeCobIdEMCY's.
                AddRowCobId(node.FirstChild, (COBID)attributeCobIdSyncMessage[0]);
            }
            else
            {
                AddRowCobId(node, (COBID)attributeCobIdSyncMessage[0]);
            }
            
        }
        /// <summary>
        /// Adds the row CobIdTimeStampObject in the grid and fills the CobIdTimeStampObject node.
        /// </summary>
        private void SetRowCobIdTimeStampObject(XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:CobIdTimeStampObject");
            XmlNode node = nodes.Item(0);
            RowTextColor("CobIdTimeStampObject", Color.FromArgb(49, 106, 197));
            //change the defaultthe cell value(foreground)
            dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;
            indexCobIdTimeStampObject = dataGridViewData.Rows.Count;
            if (node != null)
            {
                // Seven rows from the element's first child, read back from
                // indexCobIdTimeStampObject.
                AddRowCobId(node.FirstChild, (COBID)attributeCobIdTimeStampObject[0]);
            }
            else
            {
                AddRowCobId(node, (COBID)attributeCobIdTimeStampObject[0]);
            }
        }
        /// <summary>
        /// Adds the row LifeTimeFactor in the grid and fills the LifeTimeFactor node.
        /// </summary>
        private void SetRowLifeTimeFactor(XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:LifeTimeFactor");
            XmlNode node = nodes.Item(0);
            RowTextColor("LifeTimeFactor", Color.FromArgb(49,106,197));
            //change the defaultthe cell value(foreground)
            dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;
            indexLifeTimeFactor = dataGridViewData.Rows.Count;
            // Two rows, lifeTimeFactor then fdt:writeAccess, read back at indexLifeTimeFactor and
            // the row after it.
            if (node != null && node.Attributes[attributeLifeTimeFactor[0]] != null)
            {
                dataGridViewData.Rows.Add(attributeLifeTimeFactor[0], node.Attributes[attributeLifeTimeFactor[0]].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributeLifeTimeFactor[0], Color.FromArgb(225, 225, 225));
            }
            if (node != null && node.Attributes[attributeLifeTimeFactor[1]] != null)
            {
                dataGridViewData.Rows.Add(attributeLifeTimeFactor[1], node.Attributes[attributeLifeTimeFactor[1]].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributeLifeTimeFactor[1], Color.FromArgb(225, 225, 225));
            }
        }
        /// <summary>
        /// Adds the row GuardTime and fills the GuardTime node
        /// </summary>
        private void SetRowGuardTime(XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:GuardTime");
            XmlNode node = nodes.Item(0);
            RowTextColor("GuardTime", Color.FromArgb(49,106,197));
            //change the defaultthe cell value(foreground)
            dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;
            indexGuardTime = dataGridViewData.Rows.Count;
            // Two rows, guardTime then fdt:writeAccess, read back at indexGuardTime and the row
            // after it.
            if (node != null && node.Attributes[attributeGuardTime[0]] != null)
            {
                dataGridViewData.Rows.Add(attributeGuardTime[0], node.Attributes[attributeGuardTime[0]].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributeGuardTime[0], Color.FromArgb(225, 225, 225));
            }
            if (node != null && node.Attributes[attributeGuardTime[1]] != null)
            {
                dataGridViewData.Rows.Add(attributeGuardTime[1], node.Attributes[attributeGuardTime[1]].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributeGuardTime[1], Color.FromArgb(225, 225, 225));
            }
        }
        /// <summary>
        /// Adds the row SynchronousWindowLength and fills the SynchronousWindowLength node
        /// </summary>
        private void SetRowSynchronousWindowLength(XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:SynchronousWindowLength");
            XmlNode node = nodes.Item(0);
            RowTextColor("SynchronousWindowLength", Color.FromArgb(49,106,197));
            //change the defaultthe cell value(foreground)
            dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;
            indexSynchronousWindowLength = dataGridViewData.Rows.Count;
            
            if (node != null)
            {
                // The DataObject is the element's first child. CommunicationCyclePeriod's label
                // set is passed; its names are the same strings, so five rows follow the header.
                AddDataObject(node.FirstChild, (DataObject)attributeCommunicationCyclePeriod[0]);
            }
            else
            {
                
                // Without the element, five placeholder rows keep the section's size fixed.
                AddDataObject(node, (DataObject)attributeCommunicationCyclePeriod[0]); ;
            }
        }
        /// <summary>
        /// Adds the row CommunicationCyclePeriod and fills the CommunicationCyclePeriod node
        /// </summary>
        private void SetRowCommunicationCyclePeriod(XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:CommunicationCyclePeriod");
            XmlNode node = nodes.Item(0);
            RowTextColor("CommunicationCyclePeriod", Color.FromArgb(49,106,197));
            //change the defaultthe cell value(foreground)
            dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;
            indexCommunicationCyclePeriod = dataGridViewData.Rows.Count;
            
            if (node != null)
            {
                // Five DataObject rows from the element's first child, read back from
                // indexCommunicationCyclePeriod.
                AddDataObject(node.FirstChild, (DataObject)attributeCommunicationCyclePeriod[0]); ;
            }
            else
            {
                AddDataObject(node, (DataObject)attributeCommunicationCyclePeriod[0]); ;
            }
        }
        /// <summary>
        /// Adds the row CobIdSyncMessage in the grid and fills the CobIdSyncMessage node
        /// </summary>
        private void SetRowCobIdSyncMessage(XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:CobIdSyncMessage");
            XmlNode node = nodes.Item(0);
            RowTextColor("CobIdSyncMessage", Color.FromArgb(49,106,197));
            //change the defaultthe cell value(foreground)
            dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;
            indexCobIdSyncMessage = dataGridViewData.Rows.Count;
            
            if (node != null)
            {
                // Seven COBId rows from the element's first child. These are the first rows of the
                // grid when it was empty before filling.
                AddRowCobId(node.FirstChild, (COBID)attributeCobIdSyncMessage[0]);
            }
            else
            {
                AddRowCobId(node, (COBID)attributeCobIdSyncMessage[0]);
            }
        }

        /// <summary>
        /// Adds row node into the grid
        /// </summary>
        private void AddSDOParam(XmlNode node, SDOParameter attributeSDOParam)
        {
            // Two attribute rows, index then canNodeID, come before the per-child blocks.
            if (node != null && node.Attributes[attributeSDOParam.Index] != null)
            {
                //TagAttribute = Index, Value = Value
                dataGridViewData.Rows.Add(attributeSDOParam.Index, node.Attributes[attributeSDOParam.Index].Value);
                //color of rows added
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributeSDOParam.Index, Color.FromArgb(225, 225, 225));
            }
            if (node != null && node.Attributes[attributeSDOParam.CanNodeID] != null)
            {
                dataGridViewData.Rows.Add(attributeSDOParam.CanNodeID, node.Attributes[attributeSDOParam.CanNodeID].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributeSDOParam.CanNodeID, Color.FromArgb(225, 225, 225));
            }
                        // LoadXml without PreserveWhitespace drops whitespace between elements, so
                        // indentation does not show up as extra child nodes here.
                        XmlNodeList nodelist = node.ChildNodes;

            
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                // Acces to node CobIdRX
                XmlNode node1 = nodelist.Item(i);
                // Each child, such as COBIdRx, gets a read-only label row with background
                // 55,191,103.
                RowTextColor(node1.Name, Color.FromArgb(55, 191, 103));
                //change the defaultthe cell value(foreground)
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;

                // The child's first child is read as the COBId, so seven rows follow and each
                // child adds eight rows.
                AddRowCobId(node1.FirstChild, new COBID("dependsOnNodeId", "offset", new DataObject("minValue", "maxValue", "value", "default", "fdt:writeAccess")));
            }
        }
        /// <summary>
        /// Adds row node into the grid
        /// </summary>
        private void AddPDOMapping(XmlNode node, string[] attributePDOmap)
        {
            //add TagAttribute =NodeName
            RowTextColor(node.Name, Color.FromArgb(55, 191, 103));
            //change the defaultthe cell value(foreground)
            dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;
            // Three attribute rows for the mapping element itself: index, fdt:writeAccess and
            // pdoMappingValueSubIndex0.
            if (node != null && node.Attributes[attributePDOmap[0]] != null)
            {
                dataGridViewData.Rows.Add(attributePDOmap[0], node.Attributes[attributePDOmap[0]].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributePDOmap[0], Color.FromArgb(225, 225, 225));
            }
            if (node != null && node.Attributes[attributePDOmap[1]] != null)
            {
                dataGridViewData.Rows.Add(attributePDOmap[1], node.Attributes[attributePDOmap[1]].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributePDOmap[1], Color.FromArgb(225, 225, 225));
            }
            if (node != null && node.Attributes[attributePDOmap[2]] != null)
            {
                dataGridViewData.Rows.Add(attributePDOmap[2], node.Attributes[attributePDOmap[2]].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributePDOmap[2], Color.FromArgb(225, 225, 225));
            }

            XmlNodeList nodelist = node.ChildNodes;
            #region LoopPDOMapping
            // Each child adds a label row plus three attribute rows: applicationObject, name and
            // fdt:writeAccess.
            for (int i = 0; i < nodelist.Count; i++)
            {
                XmlNode node1 = nodelist.Item(i);
                //add TagAttribute =NodeName
                RowTextColor(node1.Name, Color.FromArgb(55, 191, 103));
                //change the defaultthe cell value(foreground)
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;
                //add TagAttribute = AtrIndex, Value = Atrvalue
                if (node1 != null && node1.Attributes[attributePDOmap[3]] != null)
                {
                    dataGridViewData.Rows.Add(attributePDOmap[3], node1.Attributes[attributePDOmap[3]].Value);
                    dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
                }
                else
                {
                    RowTextColor(attributePDOmap[3], Color.FromArgb(225, 225, 225));
                }
                if (node1 != null && node1.Attributes[attributePDOmap[4]] != null)
                {
                    dataGridViewData.Rows.Add(attributePDOmap[4], node1.Attributes[attributePDOmap[4]].Value);
                    dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
                }
                else
                {
                    RowTextColor(attributePDOmap[4], Color.FromArgb(225, 225, 225));
                }
                if (node1 != null && node1.Attributes[attributePDOmap[5]] != null)
                {
                    dataGridViewData.Rows.Add(attributePDOmap[5], node1.Attributes[attributePDOmap[5]].Value);
                    dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
                }
                else
                {
                    RowTextColor(attributePDOmap[5], Color.FromArgb(225, 225, 225));
                }
                #region LoopApplicationObject
                // Only the elements under the child's first child get rows, each a label row and
                // one idref row. Example: a mapping with two children, each holding one inner
                // element with one item, adds 1 + 3 + 2 × (1 + 3 + 2) = 16 rows.
                if (node1.ChildNodes.Count != 0)
                {
                    XmlNodeList nodeIdref = node1.FirstChild.ChildNodes;
                    for (int j = 0; j < nodeIdref.Count; j++)
                    {
                        XmlNode node2 = nodeIdref.Item(j);

                        RowTextColor(node2.Name, Color.FromArgb(55, 191, 103));
                        //change the defaultthe cell value(foreground)
                        dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;
                        if (node2 != null && node2.Attributes[attributePDOmap[6]] != null)
                        {
                            dataGridViewData.Rows.Add(attributePDOmap[6], node2.Attributes[attributePDOmap[6]].Value);
                            dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
                        }
                        else
                        {
                            RowTextColor(attributePDOmap[6], Color.FromArgb(225, 225, 225));
                        }
                    }
                }
                #endregion
            }
            #endregion
        }
        /// <summary>
        /// Adds the index and name rows of one PDOParameter, then a labelled block for each child.
        /// </summary>
        private void AddPDOParam(XmlNode node, PDOParameter attributePDOParam)
        {
            if (node != null && node.Attributes[attributePDOParam.Index] != null)
            {
                //TagAttribute = Index, Value = Value
                dataGridViewData.Rows.Add(attributePDOParam.Index, node.Attributes[attributePDOParam.Index].Value);
                //color of rows added
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributePDOParam.Index,Color.FromArgb(225, 225, 225));
            }
            if (node != null && node.Attributes[attributePDOParam.Name] != null)
            {
                dataGridViewData.Rows.Add(attributePDOParam.Name, node.Attributes[attributePDOParam.Name].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributePDOParam.Name, Color.FromArgb(225, 225, 225));
            }
             #region attributePDOParam
            // The children's labels are their qualified element names, such as
            // cop:TransmissionType. GetRowPDOParameterList compares these names to decide which
            // builder a block goes to.
            XmlNodeList nodelist = node.ChildNodes;
            for (int i = 0; i < nodelist.Count; i++)
            {
                XmlNode node1 = nodelist.Item(i);
                //add TagAttribute =NodeName
                RowTextColor(node1.Name,Color.FromArgb(55, 191, 103));
                //change the defaultthe cell value(foreground)
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.White;

                // A cop:COBId child is passed itself, so its own attributes supply dependsOnNodeId
                // and offset and its first child the DataObject: eight rows with the label. Any
                // other child contributes its first child's five DataObject rows: six with the
                // label.
                if (node1.Name.CompareTo("cop:COBId") == 0)
                {
                    AddRowCobId(node1, new COBID("dependsOnNodeId", "offset", new DataObject("minValue", "maxValue", "value", "default", "fdt:writeAccess")));
                }
                else
                {
                    AddDataObject(node1.FirstChild, new DataObject("minValue", "maxValue", "value", "default", "fdt:writeAccess"));
                }
            }
           #endregion
        }
        /// <summary>
        /// Three rows for one device parameter: index, subIndex and deviceParamValue.
        /// </summary>
        private void AddDeviceParam(XmlNode node, DeviceParam attributeDeviceParam)
        {
            if (node != null && node.Attributes[attributeDeviceParam.Index] != null)
            {
                //TagAttribute = Index, Value = Value
                dataGridViewData.Rows.Add(attributeDeviceParam.Index, node.Attributes[attributeDeviceParam.Index].Value);
                //color of rows added
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributeDeviceParam.Index, Color.FromArgb(225, 225, 225));
            }
            if (node != null && node.Attributes[attributeDeviceParam.SubIndex] != null)
            {
                dataGridViewData.Rows.Add(attributeDeviceParam.SubIndex, node.Attributes[attributeDeviceParam.SubIndex].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributeDeviceParam.SubIndex, Color.FromArgb(225, 225, 225));
            }
            if (node != null && node.Attributes[attributeDeviceParam.DeviceParamValue] != null)
            {
                dataGridViewData.Rows.Add(attributeDeviceParam.DeviceParamValue, node.Attributes[attributeDeviceParam.DeviceParamValue].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributeDeviceParam.DeviceParamValue, Color.FromArgb(225, 225, 225));
            }
        }
        /// <summary>
        /// Seven rows for one COBId: dependsOnNodeId, offset, then the five rows AddDataObject
        /// builds from the element's first child.
        /// </summary>
        private void AddRowCobId(XmlNode node, COBID attributeCOBId)
        {
            if (node != null && node.Attributes[attributeCOBId.DependsOnNodeId] != null)
            {
                dataGridViewData.Rows.Add(attributeCOBId.DependsOnNodeId,node.Attributes[attributeCOBId.DependsOnNodeId].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributeCOBId.DependsOnNodeId,Color.FromArgb(225, 225, 225));
            }
            if (node != null && node.Attributes[attributeCOBId.Offset] != null)
            {
                dataGridViewData.Rows.Add(attributeCOBId.Offset,node.Attributes[attributeCOBId.Offset].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributeCOBId.Offset, Color.FromArgb(225, 225, 225));
            }

            // A null node is passed on unchanged, so a missing COBId still yields all seven
            // placeholder rows.
            if (node != null)
            AddDataObject(node.FirstChild, attributeCOBId.DataObject);
            else
            {
                AddDataObject(node, attributeCOBId.DataObject);
            }
        }
        /// <summary>
        /// Five rows in the fixed order minValue, maxValue, value, default, fdt:writeAccess.
        /// GetRowDataObjectValues and GetRowCobIValues expect labels in this order.
        /// </summary>
        private void AddDataObject(XmlNode node, DataObject attributeDataObject)
        {
            if (node != null && node.Attributes[attributeDataObject.AtrMinValue] != null)
            {
                dataGridViewData.Rows.Add(attributeDataObject.AtrMinValue, node.Attributes[attributeDataObject.AtrMinValue].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributeDataObject.AtrMinValue, Color.FromArgb(225, 225, 225));
            }            
                      
            if (node != null && node.Attributes[attributeDataObject.AtrMaxValue] != null)
            {
                dataGridViewData.Rows.Add(attributeDataObject.AtrMaxValue, node.Attributes[attributeDataObject.AtrMaxValue].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributeDataObject.AtrMaxValue, Color.FromArgb(225, 225, 225));
            }
             if (node != null && node.Attributes[attributeDataObject.AtrValue] != null)
            {
            dataGridViewData.Rows.Add(attributeDataObject.AtrValue, node.Attributes[attributeDataObject.AtrValue].Value);
            dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
             }
            else
            {
                RowTextColor(attributeDataObject.AtrValue, Color.FromArgb(225, 225, 225));
            }
            if (node != null && node.Attributes[attributeDataObject.AtrDefault] != null)
            {
                dataGridViewData.Rows.Add(attributeDataObject.AtrDefault, node.Attributes[attributeDataObject.AtrDefault].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributeDataObject.AtrDefault, Color.FromArgb(225, 225, 225));
            }
            if (node != null && node.Attributes[attributeDataObject.AtrWriteAccess] != null)
            {
                dataGridViewData.Rows.Add(attributeDataObject.AtrWriteAccess, node.Attributes[attributeDataObject.AtrWriteAccess].Value);
                dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 255);
            }
            else
            {
                RowTextColor(attributeDataObject.AtrWriteAccess, Color.FromArgb(225, 225, 225));
            }
        }
        /// <summary>
        /// MyValidationEventHandler<see cref="MyValidationEventHandler"/> receives a object sender and a class ValidationEventArgs  it catches the error
        /// </summary>
        public void MyValidationEventHandler(object sender, ValidationEventArgs args)
        {
            // Concatenation treats a null string as empty. The first message therefore yields a
            // newline followed by the message text.
            errormessage = errormessage + Environment.NewLine + args.Message;     
        }
       private void dataGridViewData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the column header, so only edits to data cells mark the tab.
            if (e.RowIndex > -1)
            {
                // The asterisk is appended to the saved title, so the text carries at most one
                // marker until AfterSelect resets it.
                tabControlData.TabPages[1].Text = tabpagename+ "*";
            }
        }
        /// <summary>
        /// AddEntry, RemoveEntry and ChangeEntry do nothing until Init has completed without an
        /// exception.
        /// </summary>
        private bool isInit;
        private void RowTextColor(string text, Color color)
        {
            // The value cell is string.Empty. Because the row is read-only, a placeholder keeps
            // that empty value, which the GetRow methods read as "attribute absent".
            dataGridViewData.Rows.Add(text, string.Empty);
            dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].DefaultCellStyle.BackColor = color;
            
            dataGridViewData.Rows[dataGridViewData.Rows.Count - 1].ReadOnly = true;
        }
        private void ActivateButtons(bool status)
        {
            // The button is enabled when a device's data is loaded and disabled when the tree
            // empties.
            buttonDownload.Enabled = status;
        }

        private void treeViewDevices_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // When the node being collapsed is the parent of the selected node, the selection
            // moves to that parent before collapsing.
            if (treeViewDevices.SelectedNode.Parent == e.Node)
            {
                treeViewDevices.SelectedNode = e.Node;
                e.Node.Collapse();
            }
        }
        private void ClearData()
        {
            // The index fields keep their old values until the grid is filled again.
            dataGridViewData.Rows.Clear();
        }
        private void treeViewDevices_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The tab title drops the edited marker because the grid is about to be rebuilt from
            // the channel.
            tabControlData.TabPages[1].Text = tabpagename;
            ActivateButtons(true);
            ClearData();
            
           // parentnode stops a reload when the selected key matches the device already loaded.
           if(treeViewDevices.SelectedNode.Name.ToString()!=parentnode)
               {
                   // The node's Name is the device's Systemtag key that was set when the node was
                   // added.
                   string xml = channel.GetParameter(treeViewDevices.SelectedNode.Name.ToString());
                    // The text box holds the formatted XML, and the download parses it again as
                    // the base document.
                    textBoxUDB.Text = XMLFormat(xml).Replace("\n",Environment.NewLine);
                    // The key is recorded before the grid is filled from the raw XML.
                    parentnode = treeViewDevices.SelectedNode.Name.ToString();
                    this.ReadXMLAddUDBAttributes(xml); 
                    // The child information goes into the third tab through the same formatter.
                    String xmlInfo = channel.GetChildInformation(treeViewDevices.SelectedNode.Name.ToString());
                    this.textDTMinfo.Text = this.XMLFormat(xmlInfo).Replace("\n", Environment.NewLine);
                }
               
                
            
        }
        private XmlNode GetNodeBySystemtag(String systemTag)
        {
            ParameterData param;
            String addresstable;
            // The address table is parsed again on each call, so the lookup reflects the table as
            // it is now.
            manager.GetParameterData("P_AddressTable_ID", out param);
            addresstable = param.GetControlString();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(addresstable);

            //search within the AddressTable XML for Device with a specific SystemTag
            XmlNode deviceNode = null;
            // Only Device elements directly under a DeviceList root are searched, unlike Init,
            // which takes Device elements at any depth.
            foreach (XmlNode device in doc.SelectNodes("/DeviceList/Device"))
            {
                XmlNode tagNode = device.SelectSingleNode("Systemtag");
                if (tagNode != null && tagNode.InnerText == systemTag)
                {
                    deviceNode = device;
                    break;
                }
            }
            // Returns the first Device whose Systemtag text matches exactly, or null when none
            // does.
            return deviceNode;
        }
        internal void AddEntry(String systemTag)
        {
            if (isInit)
            {
        XmlNode deviceNode = GetNodeBySystemtag(systemTag);
        if (deviceNode != null)
        {
            // The Address, Name, Vendor and State children must all exist; a missing one makes its
            // indexer return null and the InnerText read throws.
            String address = deviceNode["Address"].InnerText;
            String name = deviceNode["Name"].InnerText;
            String vendor = deviceNode["Vendor"].InnerText;
            String state = deviceNode["State"].InnerText;

            // The new node uses the same key and "name address" text format as the nodes built by
            // Init.
            treeViewDevices.Nodes.Add(systemTag, name + " " + address);
        }
    }
}
        internal void RemoveEntry(String systemTag)
        {
            if (isInit)
            {
                TreeNode[] nodefinded;
                // Find with false searches top-level nodes only. nodefinded[0] requires at least
                // one node with this key.
                nodefinded = treeViewDevices.Nodes.Find(systemTag, false);
                treeViewDevices.Nodes.Remove(nodefinded[0]);
                // Once the last device is removed, the button is disabled and the grid and both
                // text boxes are emptied.
                if (treeViewDevices.Nodes.Count == 0)
                {
                    ActivateButtons(false);
                    ClearData();
                    this.textBoxUDB.Clear();
                    this.textDTMinfo.Clear();
                }
            }
        }
        internal void ChangeEntry(String systemTag)
        {
            if (isInit)
            {
                XmlNode deviceNode = GetNodeBySystemtag(systemTag);
                if (deviceNode != null)
                {   
                   // maybe changes in the address table affects the DataManager
                    // so I'll select the current node again to make sure that the 
                    // inputs use the right data object
                    String address = deviceNode["Address"].InnerText;
                    String name = deviceNode["Name"].InnerText;
                    String vendor = deviceNode["Vendor"].InnerText;
                    String state = deviceNode["State"].InnerText;
                    TreeNode[] nodefinded;
                    nodefinded = treeViewDevices.Nodes.Find(systemTag, false);
                    // Only the first node with this key has its text refreshed from the address
                    // table.
                    nodefinded[0].Text=name + " " + address ;
                     // maybe a new nodes with the same Systemtag is nor parent got changed
                    if(treeViewDevices.SelectedNode.Parent==null)
                    if (treeViewDevices.SelectedNode.Name.ToString() == systemTag)
                    {
                        parentnode = string.Empty;
                        // In this branch both text boxes are reloaded but the grid is not
                        // refilled, and the download button stays disabled until another
                        // selection.
                        this.ActivateButtons(false);
                        this.ClearData();
                        this.textBoxUDB.Clear();
                        this.textDTMinfo.Clear();
                        String xml = channel.GetParameter(treeViewDevices.SelectedNode.Name.ToString());
                        textBoxUDB.Text = XMLFormat(xml).Replace("\n", Environment.NewLine);
                        parentnode = treeViewDevices.SelectedNode.Name.ToString();
                        String xmlInfo = channel.GetChildInformation(treeViewDevices.SelectedNode.Name.ToString());
                        this.textDTMinfo.Text = this.XMLFormat(xmlInfo).Replace("\n", Environment.NewLine);
        
                    }
                    // maybe a new nodes with the same Systemtag is child got changed
                    if (treeViewDevices.SelectedNode.Parent != null)
                    if (treeViewDevices.SelectedNode.Parent.Name.ToString() == systemTag)
                    {
                        // When the selected node's parent is the changed device, the parent's XML
                        // refills the text box and grid, and the button is enabled.
                        parentnode = string.Empty;
                        this.ActivateButtons(true);
                        this.ClearData();
                        this.textBoxUDB.Clear();
                        this.textDTMinfo.Clear();
                        String xml = channel.GetParameter(treeViewDevices.SelectedNode.Parent.Name.ToString());
                        textBoxUDB.Text = XMLFormat(xml).Replace("\n", Environment.NewLine);
                        parentnode = treeViewDevices.SelectedNode.Parent.Name.ToString();
                        this.ReadXMLAddUDBAttributes(xml);
                        // The child information is fetched under the selected node's own key, not
                        // the parent's.
                        String xmlInfo = channel.GetChildInformation(treeViewDevices.SelectedNode.Name.ToString());
                        this.textDTMinfo.Text = this.XMLFormat(xmlInfo).Replace("\n", Environment.NewLine);
                    }
                }
            }
        }
        #region XML WRITTING Methods
        /// <summary>
        /// Download the XML file to the DTM
        /// </summary>
  
        private void buttonDownload_Click(object sender, EventArgs e)
        {
            // The formatted text box content is the base document; its indentation is dropped by
            // LoadXml under default whitespace handling.
            string xml = textBoxUDB.Text;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            // Grid values are laid over the parsed document. DeviceParamList and PDOMappingList
            // rows are not read back, so those elements keep the text box content.
            WriteXMLUDBAttributes(ref doc);
          
            // The result goes to the channel under the selected node's key, the same key that was
            // used to load it.
            channel.SetChildParameter(treeViewDevices.SelectedNode.Name.ToString(),doc.OuterXml.ToString());
        }
        #endregion
        /// <summary>
        /// Sets in the XML Document the values of attributes
        /// </summary>
        private void WriteXMLUDBAttributes(ref XmlDocument doc)
        {
            /// Fills the xml with the attribute CobIdSyncMessage
             GetRowCobIdSyncMessage(ref doc);
            /// Fills the xml with the attribute CommunicationCyclePeriod
             GetRowCommunicationCyclePeriod(ref doc);
            /// Fills the xml with the attribute SynchronousWindowLength
             GetRowSynchronousWindowLength(ref doc);
            /// Fills the xml with the attribute GuardTime
             GetRowGuardTime(ref doc);
            /// Fills the xml with the attribute LifeTimeFactor
             GetRowLifeTimeFactor(ref doc);
            /// Fills the xml with the attribute CobIdTimeStampObject
             GetRowCobIdTimeStampObject(ref doc);
            /// Fills the xml with the attribute CobIdEMCY
             GetRowCobIdEMCY(ref doc);
            /// Fills the xml with the attribute InhibitTimeEMCY
             GetRowInhibitTimeEMCY(ref doc);
            /// Fills the xml with the attribute consumerHeartbeatTimeList
             GetRowConsumerHeartbeatTimeList(ref doc);
            /// Fills the xml with the attribute ProducerHeartbeatTime
             GetRowProducerHeartbeatTime(ref doc);
            /// Fills the xml with the attribute SynchronousCounterOverflowValue
             GetRowSynchronousCounterOverflowValue(ref doc);
            /// Fills the xml with the attribute EmergencyConsumerObject
             GetRowEmergencyConsumerObject(ref doc);
            /// Fills the xml with the attribute ErrorBehaviorObject
             GetRowErrorBehaviorObject(ref doc);
            /// Fills the xml with the attribute SDOParameterList
             GetRowSDOParameterList(ref doc);
            /// Fills the xml with the attribute PDOParameterList
             GetRowPDOParameterList(ref doc);
            
        }
        /// <summary>
        /// Gets the PDOParameterList values from data grid and stores them in the doc
        /// </summary>
        private void GetRowPDOParameterList(ref XmlDocument doc)
        {
            // Works on the first PDOParameterList element; without one, nothing is changed.
            XmlNodeList nodes = doc.GetElementsByTagName("cop:PDOParameterList");
            int index = indexPDOParameterList;
            if (nodes.Count != 0)
            {
                XmlNode node = nodes.Item(0);
                XmlNodeList nodelist = node.ChildNodes;
                String[] value;
                String xml = "";
                String COBId = "";
                String TransmissionType = "";
                String InhibitTime = "";
                String CompatibilityEntry = "";
                String EventTimer = "";
                String SyncStartValue = "";
                String name = "";
                String index1 = "";
                // countRows runs from indexPDOParameterList up to, but not including,
                // indexPDOMappingList. index starts at the same row and is set to countRows only
                // at the end of each pass, so from the second pass on it trails by one. When the
                // examined row is a child's label, countRows already points at that child's first
                // attribute row. Example: a cop:InhibitTime label at row 40 is examined in the
                // pass where countRows is 41, and its DataObject is read from rows 41–45.
                for (int countRows = indexPDOParameterList; countRows < indexPDOMappingList; countRows++)
                {
                    // A placeholder index row has an empty value, which is then written out as
                    // index="".
                    if (((string)dataGridViewData.Rows[index].Cells[0].Value).CompareTo("index") == 0)
                    {
                        index1 = ((string)dataGridViewData.Rows[index].Cells[1].Value);
                    }
                    if (((string)dataGridViewData.Rows[index].Cells[0].Value).CompareTo("name") == 0)
                    {
                        name = ((string)dataGridViewData.Rows[index].Cells[1].Value);
                    }
                    if (((string)dataGridViewData.Rows[index].Cells[0].Value).CompareTo("cop:COBId") == 0)
                    {
                        // The node argument serves only the null check inside GetRowCobIValues;
                        // all values come from the grid rows starting at countRows.
                        value = GetRowCobIValues(new COBID("dependsOnNodeId", "offset", new DataObject("minValue", "maxValue", "value", "default", "fdt:writeAccess")), node.ChildNodes.Item(0), countRows);
                        COBId = GetXMLCOBID(value[0], value[1], GetXMLDataObject(value[2], value[3], value[4], value[5], value[6]));
                    }
                    if (((string)dataGridViewData.Rows[index].Cells[0].Value).CompareTo("cop:TransmissionType") == 0)
                    {
                        // Each DataObject child is rebuilt with its cop-prefixed wrapper element
                        // around a DataObject assembled from five rows.
                        value = GetRowDataObjectValues(new DataObject("minValue", "maxValue", "value", "default", "fdt:writeAccess"), node.ChildNodes.Item(0), countRows);
                        TransmissionType = "<cop:TransmissionType>" + GetXMLDataObject(value[0], value[1], value[2], value[3], value[4]) + "</cop:TransmissionType>";
                    }
                    if (((string)dataGridViewData.Rows[index].Cells[0].Value).CompareTo("cop:InhibitTime") == 0)
                    {
                        value = GetRowDataObjectValues(new DataObject("minValue", "maxValue", "value", "default", "fdt:writeAccess"), node.ChildNodes.Item(0), countRows);
                        InhibitTime = "<cop:InhibitTime>" + GetXMLDataObject(value[0], value[1], value[2], value[3], value[4]) + "</cop:InhibitTime>";
                    }
                    if (((string)dataGridViewData.Rows[index].Cells[0].Value).CompareTo("cop:CompatibilityEntry") == 0)
                    {
                        value = GetRowDataObjectValues(new DataObject("minValue", "maxValue", "value", "default", "fdt:writeAccess"), node.ChildNodes.Item(0), countRows);
                        CompatibilityEntry = "<cop:CompatibilityEntry>" + GetXMLDataObject(value[0], value[1], value[2], value[3], value[4]) + "</cop:CompatibilityEntry>";
                    }
                    if (((string)dataGridViewData.Rows[index].Cells[0].Value).CompareTo("cop:EventTimer") == 0)
                    {
                        value = GetRowDataObjectValues(new DataObject("minValue", "maxValue", "value", "default", "fdt:writeAccess"), node.ChildNodes.Item(0), countRows);
                        EventTimer = "<cop:EventTimer>" + GetXMLDataObject(value[0], value[1], value[2], value[3], value[4]) + "</cop:EventTimer>";

                    }
                    if (((string)dataGridViewData.Rows[index].Cells[0].Value).CompareTo("cop:SyncStartValue") == 0)
                    {
                        value = GetRowDataObjectValues(new DataObject("minValue", "maxValue", "value", "default", "fdt:writeAccess"), node.ChildNodes.Item(0), countRows);
                        SyncStartValue = "<cop:SyncStartValue>" + GetXMLDataObject(value[0], value[1], value[2], value[3], value[4]) + "</cop:SyncStartValue>";
                    }
                    // A name row marks the start of the next parameter. The index check keeps the
                    // first name row from emitting a parameter before any index has been read. The
                    // children collected so far belong to the emitted parameter only.
                    if (((string)dataGridViewData.Rows[index].Cells[0].Value).CompareTo("cop:PDOParameter") == 0 && index1.CompareTo("") != 0)
                    {
                        xml = xml + GetXMLPDOParam(index1, name, COBId, TransmissionType, InhibitTime, CompatibilityEntry, EventTimer, SyncStartValue);
                        COBId = TransmissionType = InhibitTime = CompatibilityEntry = EventTimer = SyncStartValue = "";
                    }
                    index = countRows;

                }
                // The last parameter has no following label row, so it is emitted after the loop.
                xml = xml + GetXMLPDOParam(index1, name, COBId, TransmissionType, InhibitTime, CompatibilityEntry, EventTimer, SyncStartValue);
                // Assigning InnerXml parses the built text in the element's context and replaces
                // every existing child.
                node.InnerXml = xml;
            }
        }
        private void GetRowSDOParameterList(ref XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:SDOParameterList");
            int index = indexSDOParameterList;
            if (nodes.Count != 0)
            {
                XmlNode node = nodes.Item(0);
                XmlNodeList nodelist = node.ChildNodes;
                String xml = "";
                // Walks the children of the first SDOParameterList element, using one 19-row block
                // per child. The grid must hold the blocks for the same elements in the same
                // order, and each element must have exactly the two COBId children the fixed steps
                // assume.
                for (int i = 0; i < nodelist.Count; i++)
                {
                    XmlNode node1 = nodelist.Item(i);
                    
                    // Steps from the label row: +1 to index, +1 to canNodeID, +2 past the COBIdRx
                    // label to its first COBId row, +8 past those seven rows and the COBIdTx
                    // label. Example: with indexSDOParameterList at 60, index is read at 61,
                    // canNodeID at 62, Rx from 64–70, Tx from 72–78, and the next label row is 79.
                    index += 1;
                    String Index = ((string)dataGridViewData.Rows[index].Cells[1].Value);
                    index +=1;
                    String CanNodeID = ((string)dataGridViewData.Rows[index].Cells[1].Value);
                    index += 1;
                    index += 1;
                    // The node argument serves only the null check; the seven values come from the
                    // grid.
                    String[] valueCobId = GetRowCobIValues(new COBID("dependsOnNodeId", "offset", new DataObject("minValue", "maxValue", "value", "default", "fdt:writeAccess")), node1.ChildNodes.Item(0), index);
                    index+=8;
                    String COBIdRx = "<cop:COBIdRx>" + GetXMLCOBID(valueCobId[0], valueCobId[1], GetXMLDataObject(valueCobId[2], valueCobId[3], valueCobId[4], valueCobId[5], valueCobId[6])) + "</cop:COBIdRx>";
                    String[] valueCobId1 = GetRowCobIValues(new COBID("dependsOnNodeId", "offset", new DataObject("minValue", "maxValue", "value", "default", "fdt:writeAccess")), node1.ChildNodes.Item(0), index);
                    // Steps over the seven COBIdTx rows onto the next SDOParameter's name row.
                    index += 7;
                    String COBIdTx = "<cop:COBIdTx>" + GetXMLCOBID(valueCobId1[0], valueCobId1[1], GetXMLDataObject(valueCobId1[2], valueCobId1[3], valueCobId1[4], valueCobId1[5], valueCobId1[6])) + "</cop:COBIdTx>";
                    xml += GetXMLSDOParam(Index, CanNodeID, COBIdRx, COBIdTx);
                }

                
                // Replacing InnerXml drops the original SDOParameter children, including any
                // attributes the builders do not write.
                node.InnerXml = xml;
            }
        }
        private void GetRowDeviceParamList(ref XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:DeviceParamList");
            
        }
        private void GetRowErrorBehaviorObject(ref XmlDocument doc)
        {
            // Takes the first CanOpenCommunicationError element in the document, wherever it sits.
            XmlNodeList nodes = doc.GetElementsByTagName("cop:CanOpenCommunicationError");
            int index = indexErrorBehaviorObject;
            // The local hides the field of the same name and holds the label names stored by
            // SetRowErrorBehaviorObject.
            CanOpenCommunicationError attributeErrorBehaviorObject = (CanOpenCommunicationError)this.attributeErrorBehaviorObject[0];
            XmlNode node = nodes.Item(0);
            if (node != null)
            {
                // Writes the first CanOpenCommunicationError element from the rows at
                // indexErrorBehaviorObject. The row's label names the attribute; an element without
                // it is left as it is, and both rows are stepped over either way.
                if (node.Attributes[attributeErrorBehaviorObject.CommunicationError] != null)
                    node.Attributes[(string)dataGridViewData.Rows[index].Cells[0].Value].InnerText = dataGridViewData.Rows[index].Cells[1].Value.ToString();
                index += 1;
                // The write-access row sits directly below the communicationError row.
                String AtrWriteAccess = ((string)dataGridViewData.Rows[index].Cells[1].Value);
                // Placeholder rows are read-only with an empty value. The empty check therefore
                // stops an attribute that was missing at read time from being looked up through a
                // null indexer result. Clearing a present value leaves the old attribute text in
                // place.
                if (AtrWriteAccess != "")
                {
                    node.Attributes[attributeErrorBehaviorObject.WriteAccess].InnerText = AtrWriteAccess;
                }
                // Moves to the first specificError row.
                index += 1;
            }
            XmlNodeList specificErrorNodes = doc.GetElementsByTagName("cop:SpecificError");
            SpecificError specificErrorAttributes = (SpecificError)this.attributeErrorBehaviorObject[1];
            // Each SpecificError element in the document uses the next two rows. This matches the
            // grid as long as those elements are, in order, the children after the first of the
            // first ErrorBehaviorObject.
            for (int i = 0; i < specificErrorNodes.Count; i++)
            {
                node = specificErrorNodes.Item(i);
                if (node != null)
                {
                    if (node.Attributes[specificErrorAttributes.SpecificErrorDesc] != null)
                        node.Attributes[(string)dataGridViewData.Rows[index].Cells[0].Value].InnerText = dataGridViewData.Rows[index].Cells[1].Value.ToString();
                    index += 1;
                    String AtrWriteAccess = ((string)dataGridViewData.Rows[index].Cells[1].Value);
                    if (AtrWriteAccess != "")
                    {
                        node.Attributes[specificErrorAttributes.WriteAccess].InnerText = AtrWriteAccess;
                    }
                    index += 1;
                }
            }
        }
        private void GetRowEmergencyConsumerObject(ref XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:EmergencyConsumerObject");
            XmlNode node = nodes.Item(0);
            if (node != null)
            {
                // node.FirstChild is used only for the null check; the seven values are read from
                // indexEmergencyConsumerObject onward.
                String[] value = GetRowCobIValues((COBID)attributeEmergencyConsumerObject[0], node.FirstChild, indexEmergencyConsumerObject);
                // The element's children are replaced by a single COBId element built from those
                // values.
                node.InnerXml = GetXMLCOBID(value[0], value[1], GetXMLDataObject(value[2], value[3], value[4], value[5], value[6]));
            }
        }
        private void GetRowSynchronousCounterOverflowValue(ref XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:SynchronousCounterOverflowValue");
            XmlNode node = nodes.Item(0);
            if (node != null)
            {
                if (node.Attributes[attributeSynchronousCounterOverflowValue[0]] != null)
                    node.Attributes[(string)dataGridViewData.Rows[indexSynchronousCounterOverflowValue].Cells[0].Value].InnerText = dataGridViewData.Rows[indexSynchronousCounterOverflowValue].Cells[1].Value.ToString();
                // The write-access row is the second row of the section.
                String atrwriteaccess = ((string)dataGridViewData.Rows[indexSynchronousCounterOverflowValue + 1].Cells[1].Value);
                // An empty value, as in a read-only placeholder, leaves the attribute untouched.
                if (atrwriteaccess != "")
                {
                    node.Attributes[(string)attributeSynchronousCounterOverflowValue[1]].InnerText = atrwriteaccess;

                }

                
            }
        }
        private void GetRowProducerHeartbeatTime(ref XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:ProducerHeartbeatTime");
            XmlNode node = nodes.Item(0);
            if (node != null)
            {
                // The label in column 0 of the section's first row is used as the attribute name.
                // node.Attributes returns null for an absent name, shown as a placeholder row, and
                // then the element is left as it is.
                if (node.Attributes[attributeProducerHeartbeatTime[0]] != null)
                    node.Attributes[(string)dataGridViewData.Rows[indexProducerHeartbeatTime].Cells[0].Value].InnerText = dataGridViewData.Rows[indexProducerHeartbeatTime].Cells[1].Value.ToString();
                // The write-access value comes from the row below the value row.
                String atrWriteAccess =( (string)dataGridViewData.Rows[indexProducerHeartbeatTime + 1].Cells[1].Value);
                if (atrWriteAccess != "")
                {
                    node.Attributes[(string)attributeProducerHeartbeatTime[1]].InnerText = atrWriteAccess;
                }
            }
        }
        private void GetRowConsumerHeartbeatTimeList(ref XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:ConsumerHeartbeatTime");
            // Starts at the section's first row and moves down one row per element.
            int index = indexConsumerHeartbeatTimeList;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes.Item(i);
                if (node != null)
                {
                    if (node.Attributes[attributeConsumerHeartbeatTimeList[0]] != null)
                        node.Attributes[(string)dataGridViewData.Rows[index].Cells[0].Value].InnerText = dataGridViewData.Rows[index].Cells[1].Value.ToString();
                    // The same row's value is read again and, when not empty, written to the same
                    // consumerHeartbeatTime attribute. An empty placeholder writes nothing.
                    String AtrWriteAccess = ((string)dataGridViewData.Rows[index].Cells[1].Value);
                    if (AtrWriteAccess != "")
                    {
                        node.Attributes[(string)attributeConsumerHeartbeatTimeList[0]].InnerText = AtrWriteAccess;
                    }
                    // Each element has one row, placeholder or not.
                    index += 1;
                }
            }
        }
        private void GetRowInhibitTimeEMCY(ref XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:InhibitTimeEMCY");
            XmlNode node = nodes.Item(0);
            if (node != null)
            {
                if (node.Attributes[attributeInhibitTimeEMCY[0]] != null)
                    node.Attributes[(string)dataGridViewData.Rows[indexInhibitTimeEMCY].Cells[0].Value].InnerText = dataGridViewData.Rows[indexInhibitTimeEMCY].Cells[1].Value.ToString();
                // The write-access row follows the value row; an empty value writes nothing.
                string atrwriteaccess = ((string)dataGridViewData.Rows[indexInhibitTimeEMCY+ 1].Cells[1].Value);
                if (atrwriteaccess != "")
                {
                    node.Attributes[(string)attributeInhibitTimeEMCY[1]].InnerText = atrwriteaccess;

                }
            }
        }
        private void GetRowCobIdEMCY(ref XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:CobIdEMCY");
            XmlNode node = nodes.Item(0);
            if (node != null)
            {
                // The COBId is rebuilt from the seven rows at indexCobIdEMCY and replaces the
                // element's children.
                String[] value = GetRowCobIValues((COBID)attributeCobIdEMCY[0], node.FirstChild, indexCobIdEMCY);
                node.InnerXml = GetXMLCOBID(value[0], value[1], GetXMLDataObject(value[2], value[3], value[4], value[5], value[6]));
            }
        }
        private void GetPDOMappingList(ref XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:PDOMappingList");
                  
        }
        private void GetRowCobIdTimeStampObject(ref XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:CobIdTimeStampObject");
            XmlNode node = nodes.Item(0);
            if (node != null)
            {
                // The COBId is rebuilt from the seven rows at indexCobIdTimeStampObject and
                // replaces the element's children.
                String[] value = GetRowCobIValues((COBID)attributeCobIdTimeStampObject[0], node.FirstChild, indexCobIdTimeStampObject);
                node.InnerXml = GetXMLCOBID(value[0], value[1], GetXMLDataObject(value[2], value[3], value[4], value[5], value[6]));
            }
        }
        private void GetRowLifeTimeFactor(ref XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:LifeTimeFactor");
            XmlNode node = nodes.Item(0);
            if (node != null)
            {
                if (node.Attributes[attributeLifeTimeFactor[0]] != null)
                    node.Attributes[(string)dataGridViewData.Rows[indexLifeTimeFactor].Cells[0].Value].InnerText = dataGridViewData.Rows[indexLifeTimeFactor].Cells[1].Value.ToString();

               
                // Reads the write-access row below the lifeTimeFactor row; an empty value leaves
                // the attribute as it was.
                String atrwriteaccess = ((string)dataGridViewData.Rows[indexLifeTimeFactor + 1].Cells[1].Value);
                if (atrwriteaccess != "")
                {
                    node.Attributes[(string)attributeLifeTimeFactor[1]].InnerText = atrwriteaccess;

                }
            }
        }
        private void GetRowGuardTime(ref XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:GuardTime");
            XmlNode node = nodes.Item(0);
            if (node != null)
            {
                if (node.Attributes[attributeGuardTime[0]] != null)
                    node.Attributes[(string)dataGridViewData.Rows[indexGuardTime].Cells[0].Value].InnerText = dataGridViewData.Rows[indexGuardTime].Cells[1].Value.ToString();

                // Reads the write-access row below the guardTime row; an empty value leaves the
                // attribute as it was.
                string atrwriteaccess = ((string)dataGridViewData.Rows[indexGuardTime + 1].Cells[1].Value);
                if (atrwriteaccess != "")
                {
                    node.Attributes[(string)attributeGuardTime[1]].InnerText = atrwriteaccess;

                }


            }
        }
        private void GetRowSynchronousWindowLength(ref XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:SynchronousWindowLength");
            XmlNode node = nodes.Item(0);
            if (node != null)
            {
                // Five values are read from indexSynchronousWindowLength; the first child is used
                // only for the null check.
                String[] value = GetRowDataObjectValues((DataObject)attributeSynchronousWindowLength[0], node.FirstChild, indexSynchronousWindowLength);
                // The element's children are replaced by one DataObject element rebuilt from those
                // values.
                node.InnerXml = GetXMLDataObject(value[0], value[1], value[2], value[3], value[4]);
            }
        }
        private void GetRowCommunicationCyclePeriod(ref XmlDocument doc)
        {
            XmlNodeList nodes = doc.GetElementsByTagName("cop:CommunicationCyclePeriod");
            XmlNode node = nodes.Item(0);
            if (node != null)
            {
                // The same pattern applies here: five rows from indexCommunicationCyclePeriod
                // become one DataObject that replaces the children.
                String[] value = GetRowDataObjectValues((DataObject)attributeCommunicationCyclePeriod[0], node.FirstChild, indexCommunicationCyclePeriod);
                node.InnerXml = GetXMLDataObject(value[0], value[1], value[2], value[3], value[4]);
            }
        }
        private void GetRowCobIdSyncMessage(ref XmlDocument doc)
        {
            
            XmlNodeList nodes = doc.GetElementsByTagName("cop:CobIdSyncMessage");
            XmlNode node = nodes.Item(0);
            if (node != null)
            {
                // The COBId is rebuilt from the seven rows at indexCobIdSyncMessage and replaces
                // the element's children.
                String[] value = GetRowCobIValues((COBID)attributeCobIdSyncMessage[0], node.FirstChild, indexCobIdSyncMessage);
                node.InnerXml = GetXMLCOBID(value[0], value[1], GetXMLDataObject(value[2], value[3], value[4], value[5], value[6]));
            }
        }
        /// <summary>
        /// Reads one COBId's seven rows starting at index and returns them in the order
        /// dependsOnNodeId, offset, minValue, maxValue, value, default, writeAccess.
        /// </summary>
        private String[] GetRowCobIValues(COBID attributes, XmlNode node, int index)
        {
            // node is checked but not read; a null node returns null.
            if (node != null)
            {
                String dependsOnNodeId = (string)dataGridViewData.Rows[index].Cells[0].Value;
                // A row whose label matches gives its value and moves down one row. A mismatch
                // gives "" and stays, so the next label is tried against the same row.
                if (dependsOnNodeId.CompareTo(attributes.DependsOnNodeId) == 0)
                {
                    dependsOnNodeId = dataGridViewData.Rows[index].Cells[1].Value.ToString();
                    index += 1;
                }
                else
                {
                    dependsOnNodeId = "";
                }
                String offset = (string)dataGridViewData.Rows[index].Cells[0].Value;
                if (offset.CompareTo(attributes.Offset) == 0)
                {
                    offset =dataGridViewData.Rows[index].Cells[1].Value.ToString();
                    index += 1;
                }
                else
                {
                    offset = "";
                }
                String AtrMinValue = (string)dataGridViewData.Rows[index].Cells[0].Value;
                if (AtrMinValue.CompareTo(attributes.DataObject.AtrMinValue) == 0)
                {
                    AtrMinValue = dataGridViewData.Rows[index].Cells[1].Value.ToString();
                    index += 1;
                }
                else
                {
                    AtrMinValue = "";
                }
                String AtrMaxValue = (string)dataGridViewData.Rows[index].Cells[0].Value;
                if (AtrMaxValue.CompareTo(attributes.DataObject.AtrMaxValue) == 0)
                {
                    AtrMaxValue = dataGridViewData.Rows[index].Cells[1].Value.ToString();
                    index += 1;
                }
                else
                {
                    AtrMaxValue = "";
                }
                String AtrValue = (string)dataGridViewData.Rows[index].Cells[0].Value;
                if (AtrValue.CompareTo(attributes.DataObject.AtrValue) == 0)
                {
                    AtrValue = dataGridViewData.Rows[index].Cells[1].Value.ToString();
                    index += 1;
                }
                else
                {
                    AtrValue = "";
                }
                String AtrDefault = (string)dataGridViewData.Rows[index].Cells[0].Value;
                if (AtrDefault.CompareTo(attributes.DataObject.AtrDefault) == 0)
                {
                    AtrDefault = dataGridViewData.Rows[index].Cells[1].Value.ToString();
                    index += 1;
                }
                else
                {
                    AtrDefault = "";
                }
                String AtrWriteAccess = (string)dataGridViewData.Rows[index].Cells[0].Value;
                if (AtrWriteAccess.CompareTo(attributes.DataObject.AtrWriteAccess) == 0)
                {
                    AtrWriteAccess = dataGridViewData.Rows[index].Cells[1].Value.ToString();
                    index += 1;
                }
                else
                {
                    AtrWriteAccess = "";
                }
                // Example: rows dependsOnNodeId "A", offset placeholder, minValue "0", maxValue
                // "9", value "5", default and writeAccess placeholders give {"A", "", "0", "9",
                // "5", "", ""}. The builders then write only dependsOnNodeId on the COBId, and
                // minValue, maxValue and value on the DataObject.
                String[] value = new String[]{dependsOnNodeId,offset, AtrMinValue, AtrMaxValue,AtrValue , AtrDefault,AtrWriteAccess};
                return value;
               
            }
            return null;
        }
        /// <summary>
        /// Reads one DataObject's five rows starting at index, using the same label-matching steps
        /// as GetRowCobIValues, and returns them in the order minValue, maxValue, value, default,
        /// writeAccess.
        /// </summary>
        private String[] GetRowDataObjectValues(DataObject attributes, XmlNode node, int index)
        {
            if (node != null)
            {
                String AtrMinValue = (string)dataGridViewData.Rows[index].Cells[0].Value;
                if (AtrMinValue.CompareTo(attributes.AtrMinValue) == 0)
                {
                    AtrMinValue = dataGridViewData.Rows[index].Cells[1].Value.ToString();
                    index += 1;
                }
                else
                {
                    AtrMinValue = "";
                }
                String AtrMaxValue = (string)dataGridViewData.Rows[index].Cells[0].Value;
                if (AtrMaxValue.CompareTo(attributes.AtrMaxValue) == 0)
                {
                    AtrMaxValue = dataGridViewData.Rows[index].Cells[1].Value.ToString();
                    index += 1;
                }
                else
                {
                    AtrMaxValue = "";
                }
                String AtrValue = (string)dataGridViewData.Rows[index].Cells[0].Value;
                if (AtrValue.CompareTo(attributes.AtrValue) == 0)
                {
                    AtrValue = dataGridViewData.Rows[index].Cells[1].Value.ToString();
                    index += 1;
                }
                else
                {
                    AtrValue = "";
                }
                String AtrDefault = (string)dataGridViewData.Rows[index].Cells[0].Value;
                if (AtrDefault.CompareTo(attributes.AtrDefault) == 0)
                {
                    AtrDefault = dataGridViewData.Rows[index].Cells[1].Value.ToString();
                    index += 1;
                }
                else
                {
                    AtrDefault = "";
                }
                String AtrWriteAccess = (string)dataGridViewData.Rows[index].Cells[0].Value;
                if (AtrWriteAccess.CompareTo(attributes.AtrWriteAccess) == 0)
                {
                    AtrWriteAccess = dataGridViewData.Rows[index].Cells[1].Value.ToString();
                    index += 1;
                }
                else
                {
                    AtrWriteAccess = "";
                }
                String[] value = new String[] {AtrMinValue, AtrMaxValue, AtrValue, AtrDefault, AtrWriteAccess };
                return value;
                
            }
            return null;
        }

        private String GetXMLDataObject(String minValue, String maxValue, String value, String defaultvalue, String writeAccess)
        {
            // minValue and maxValue are written even when empty, as minValue="". value, default
            // and fdt:writeAccess are left out when empty.
            String xml = "<cop:DataObject minValue=\"" + minValue + "\" maxValue=\"" + maxValue + "\" ";
            if (value != "")
            {
                xml += "value=\"" + value + "\" ";
            }
            if (defaultvalue != "")
            {
                xml += "default=\"" + defaultvalue + "\" ";

            }
            if (writeAccess != "")
            {
                xml += "fdt:writeAccess=\"" + writeAccess + "\" ";
            }
            // Example: ("0", "9", "5", "", "") gives <cop:DataObject minValue="0" maxValue="9"
            // value="5" />.
            xml += "/>";
            return xml;
        }
        private String GetXMLCOBID(String dependsOnNodeId, String offset, String dataObject)
        {
            // Example: ("A", "", d) gives <cop:COBId dependsOnNodeId="A"> d</cop:COBId>, with the
            // DataObject text d placed inside.
            String xml = "<cop:COBId ";
            if (dependsOnNodeId != "")
            {
                xml += "dependsOnNodeId=\"" + dependsOnNodeId + "\"";
            }
            if (offset != "")
            {
                // The namespace declaration is appended only together with a non-empty offset.
                xml += " offset=\"" + offset + "\" xmlns:cop=\"#inlineSchema\""; 
            }
            xml += "> ";
            xml += dataObject;
            xml += "</cop:COBId>";
            return xml;
            
        }
        private String GetXMLDeviceParam(String index, String subIndex, String deviceParamValue)
        {
            // index and deviceParamValue are written even when empty; subIndex is left out when
            // empty.
            string xml = "<cop:DeviceParam index=\"" + index + "\" ";
            if (subIndex != "")
            {
                xml += "subIndex=\"" + subIndex + "\"";
            }
            xml += "deviceParamValue=\"" + deviceParamValue + "\">";
             return xml;
        }
        private String GetXMLSDOParam(String index, String canNodeID, String COBIdRx,String COBIdTx)
        {
            // canNodeID is left out when empty. The receive COBId comes before the transmit COBId
            // inside the element.
            string xml = "<cop:SDOParameter index=\"" + index + "\"";
            if (canNodeID != "")
            {
                xml += " canNodeID=\"" + canNodeID + "\" ";
            }
            xml += ">";
            xml += COBIdRx + COBIdTx + " </cop:SDOParameter>";
             return xml;
        }
        private String GetXMLTransmitionType(String minValue, String maxValue, String value, String defaultvalue, String writeAccess)
        {
            // Wraps a DataObject in an unprefixed TransmissionType element.
            String xml = "<TransmissionType>"+GetXMLDataObject(minValue,maxValue,value,defaultvalue,writeAccess)+"</TransmissionType>";
            return xml;
        }
        private String GetXMLInhibitTime(String minValue, String maxValue, String value, String defaultvalue, String writeAccess)
        {
           // Wraps a DataObject in an unprefixed InhibitTime element.
           String xml = "<InhibitTime>"+GetXMLDataObject(minValue,maxValue,value,defaultvalue,writeAccess)+"</InhibitTime>";
           return xml;
        }
        private String GetXMLCompatibilityEntry(String minValue, String maxValue, String value, String defaultvalue, String writeAccess)
        {
            // Wraps a DataObject in an unprefixed CompatibilityEntry element.
            String xml = "<CompatibilityEntry>" + GetXMLDataObject(minValue, maxValue, value, defaultvalue, writeAccess) + "</CompatibilityEntry>";
            return xml;
        }
        private String GetXMLEventTimer(String minValue, String maxValue, String value, String defaultvalue, String writeAccess)
        {
            // Wraps a DataObject in an unprefixed EventTimer element.
            String xml = "<EventTimer>" + GetXMLDataObject(minValue, maxValue, value, defaultvalue, writeAccess) + "</EventTimer>";
            return xml;
        }
        private String GetXMLSyncStartValue(String minValue, String maxValue, String value, String defaultvalue, String writeAccess)
        {
            // Wraps a DataObject in an unprefixed SyncStartValue element.
            String xml = "<SyncStartValue>" + GetXMLDataObject(minValue, maxValue, value, defaultvalue, writeAccess) + "</SyncStartValue>";
            return xml;
        }
        private String GetXMLPDOParam(String index, String name, String COBId, String TransmissionType,String InhibitTime, String CompatibilityEntry, String EventTimer, String SyncStartValue)
        {
            // index and name are written even when empty, so a placeholder row yields index="".
            String xml = "<cop:PDOParameter index=\"" + index + "\" name=\"" + name + "\"> ";
            // Children are appended in the fixed order COBId, TransmissionType, InhibitTime,
            // CompatibilityEntry, EventTimer, SyncStartValue, whatever their order in the grid.
            // Empty strings are skipped.
            if (COBId != "")
            {
                xml += COBId;
            }
            if (TransmissionType != "")
            {
                xml += TransmissionType;
            }
            if (InhibitTime != "")
            {
                xml +=InhibitTime;
            }
            if (CompatibilityEntry != "")
            {
                xml += CompatibilityEntry;
            }
            if (EventTimer != "")
            {
                xml += EventTimer;
            }
            if (SyncStartValue != "")
            {
                xml += SyncStartValue;
        }
            xml += "</cop:PDOParameter>";
            return xml;
        }
    #endregion
    }
}
