/*
 * Hosts the tabbed configuration interface for a CANopen communication DTM, built on the DTM
 * interface supplied by the runtime. On construction it resolves the DTM, channel, container and
 * parameter-handler interfaces and publishes them under a per-instance GUID prefix in
 * GlobalDataManager, where the child pages can reach them. It then initializes the designer pages
 * and adds up to three extra tabs that a Config.xml next to the DTM library switches ON. Messages
 * from the channel or DTM are passed on to the address table and to any extra pages, and
 * ApplyChanges checks changed node addresses before writing them to the channel. Dispose removes
 * the prefixed global entries and releases the COM interfaces.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISFDTTEMPLATE4Lib;
using CANOPENCOMMUNICATIONDTMLib;
using JaldeMex.DtmGuiLibrary;
using Jigfdt.Fdt100;
using System.Runtime.InteropServices;
using System.Xml;
using System.Resources;
using ToolLib;


namespace CANopen
{
    /// <summary>
    /// CANopenCommGUI is the user interface for the CANopenCommunicationDTM.
    /// </summary>
    public class CANopenCommGUI : JaldeMex.DtmGuiLibrary.StdDtmFormControl, JaldeMex.DtmGuiLibrary.IOnTheFlyLocalization
    {
        // Userdefined attributetypes
        private IUSB_to_CANopenCommunicationDTM dtm;
        /// <summary>
        /// RetrieveDTMPointer derives the channel, container, parameter handler and event sink from
        /// the dtm interface with "as" casts, so any of them stays null if its cast fails.
        /// </summary>
        private ICANopenCommChannel channel;
        private IFdtContainer fdtContainer;
        private IisFdtParameterHandler4 paraHandler;

        private IDtmEvents dtmEvents;

        /// <summary>
        /// Filled from IUserInfo in Init; values below UserLevel.Designer disable the editable
        /// pages and suppress the SetOnline calls in OnlineStateChanged.
        /// </summary>
        private int userRole;
        /// <summary>
        /// Read once from the DTM; the value 1 makes the Ctrl+A+L toggle report through a message
        /// box, and any other value sends the report to the container log.
        /// </summary>
        private int isPrivateDialogEnabled;

        /// <summary>
        /// Set after the address table page is first initialized on tab selection, so that
        /// initialization happens only once per instance.
        /// </summary>
        private bool isAddressTableInitialized;
        /// <summary>
        /// Directory of the DTM library with a trailing backslash; InitHelpFile appends the
        /// localized help file name to it.
        /// </summary>
        private string helpFilePath;
        /// <summary>
        /// Last state passed to InitHelpFile, replayed after a language change so the help topic
        /// still matches the current tab.
        /// </summary>
        private int lastHelpFileState;

        /// <summary>
        /// New for each instance and prefixed to every GlobalDataManager key it writes, so several
        /// open GUIs keep separate entries.
        /// </summary>
        private string guid;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageConfiguration;
        private System.Windows.Forms.TabPage tabPageAddressTable;
        private System.Windows.Forms.TabPage tabPageScanRange;
        private System.Windows.Forms.TabPage tabPageRuntime;
        private PageAddressTable2 pageAddressTable1;
        private PageScanRange pageScanRange1;
        private PageConfiguration pageConfiguration1;
        private PageRuntime pageRuntime1;
        private PageLogging pageLogging1;
        private System.Windows.Forms.TabPage tabPageLogging;
        private System.Windows.Forms.TabPage tabPageProcessChannels;
        private PageProcessChannelValidation pageProcessChannelValidation1;
        private PageUDBParameters pageUDBParameters1;
        private System.Windows.Forms.TabPage tabPageDDC;
        private System.Windows.Forms.TabPage tabPageUDB;
        private PageDeviceDownloadConfiguration pageDeviceDownloadConfiguration1;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public CANopenCommGUI() : this(null)
        {
        }

        /// <summary>
        /// Constructor with "complete" DTM access.
        /// </summary>
        public CANopenCommGUI(JaldeMex.DtmGuiLibrary.IRuntime runtime) : base(runtime)
        {
            // This call is required by the WindowsForm Designer.
            InitializeComponent();
            // Init uses controls created by InitializeComponent, so it must run after it.
            Init();
        }


        /// <summary>
        /// Do DTM initialization - init DTM specific data and controls.
        /// </summary>
        private void Init()
        {
            // Set to true by default - otherwise upload empty or changed DTM parameters and wipe out parameter settings in DTM's configuration panel!
            this.PreventFromUploadAndCompare = true;

            this.guid = Guid.NewGuid().ToString();
            // RetrieveDTMPointer and the IsPrivateDialogEnabled call sit outside the try block, so
            // a missing DTM interface escapes the constructor instead of being swallowed.
            RetrieveDTMPointer();
            this.isPrivateDialogEnabled = this.dtm.IsPrivateDialogEnabled();

            ParameterData iParameterData;

            try
            {
                // Build Hashtable with vendor specific "transceiver"-data
                Hashtable table = new Hashtable();

                // Supported baudrates come from the P_Config_ID control XML, taken as the baudrate
                // attributes of SupportedBaudrate elements; a non-null ErrorItem just leaves the
                // key out of the table handed to the configuration page.
                string xmlData1 = string.Empty;
                ErrorItem eItem = this.DataManager.GetParameterData("P_Config_ID", out iParameterData);
                if (eItem == null)
                {
                    xmlData1 = iParameterData.GetControlString();
                    table.Add("Baudrates", ToolLib.Tools.ExtractAttributeFromElementList(xmlData1, "SupportedBaudrate", "baudrate"));
                }

                string xmlData2 = string.Empty;
                eItem = this.DataManager.GetParameterData("P_AvailDevice_ID", out iParameterData);
                if (eItem == null)
                {
                    xmlData2 = iParameterData.GetControlString();
                    // A failure while extracting the device lists is ignored so the rest of Init
                    // still runs; either both USB keys are then missing or only the first one is
                    // present.
                    try
                    {
                        table.Add("USB-Devices", Tools.ExtractAttributeFromElementList(xmlData2, "CANDevice", "hardwareId"));
                        table.Add("USB-Devices-Names", Tools.ExtractAttributeFromElementList(xmlData2, "CANDevice", "deviceDescription"));
                    }
                    catch (Exception)
                    {
                    }
                }

                // Save DTM-data to global data manager
                GlobalDataManager.SetEntry(guid + "DTM", this.dtm);
                GlobalDataManager.SetEntry(guid + "CommChannel", this.channel);
                GlobalDataManager.SetEntry(guid + "FdtContainer", this.fdtContainer);
                GlobalDataManager.SetEntry(guid + "DataManager", this.DataManager);
                GlobalDataManager.SetEntry(guid + "ParaHandler", this.paraHandler);
                GlobalDataManager.SetEntry(guid + "IDtmEvents", this.dtmEvents);
                GlobalDataManager.SetEntry(guid + "PrivateDialog", this.isPrivateDialogEnabled);
                // Also stored without the prefix, so this key is shared by all instances and holds
                // the value from whichever instance wrote it last.
                GlobalDataManager.SetEntry("PrivateDialog", this.isPrivateDialogEnabled);

                IisFdtBaseDTM baseDtm = this.dtm as IisFdtBaseDTM;
                string hostSystemTag;
                if (baseDtm != null)
                {
                    hostSystemTag = baseDtm.GetSystemTag();
                    // The channel path is the host system tag followed by /CANopenCommChannel,
                    // e.g. tag "Net1" gives "Net1/CANopenCommChannel".
                    string channelPath = hostSystemTag + "/CANopenCommChannel";
                    GlobalDataManager.SetEntry(guid + "ChannelPath", channelPath);
                    GlobalDataManager.SetEntry(guid + "Systemtag", hostSystemTag);
                }
                else
                    throw new InvalidCastException("Pointer to CoreDTM could not be initialized");

                // These calls follow the GlobalDataManager writes above, and the pages receive
                // only the guid, the prefix of those keys.
                this.pageConfiguration1.Init(guid, table);
                this.pageScanRange1.Init(guid);
                this.pageRuntime1.Init(guid);
                this.pageLogging1.Init(guid);


                IUserInfo userInfo = this.dtm as IUserInfo;
                // GetUserLevel writes straight into the userRole field through the out parameter.
                userInfo.GetUserLevel(out this.userRole);

                // Roles below Designer get every designer page disabled, the address table
                // included, even though that page's Init waits for its first selection.
                if (this.userRole < (int)UserLevel.Designer)
                {
                    this.pageConfiguration1.PageDisable();
                    this.pageAddressTable1.PageDisable();
                    this.pageScanRange1.PageDisable();
                    this.pageRuntime1.PageDisable();
                    this.pageLogging1.PageDisable();
                }

                // helpFile path
                this.helpFilePath = new System.IO.FileInfo(this.dtm.Getdllfilepath()).DirectoryName + @"\";
                // State 0 matches the first tab, which is the one selected at start.
                InitHelpFile(0);

                // activate debug-panels
                string apppath = this.dtm.Getdllfilepath().Substring(0, this.dtm.Getdllfilepath().LastIndexOf(@"\") + 1) + CommSettings.XMLConfigPath;
                ActivateDebugPanels(apppath);

                // dtm specific informations
                this.labelDtmSpecificLine.Text = string.Empty;
                // The DTM version string is shown in the description label, while the
                // specific-line label is cleared.
                string version = this.dtm.GetDTMVersion();

                this.labelDeviceDescription.Text = version;
                this.labelDeviceNameAndType.Text = "CANopen Communication DTM";
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Activates certain panels for debugging with the config-file's help
        /// </summary>
        /// <param name="apppath">The path to append to the dtmpath to fetch the config-file</param>
        private void ActivateDebugPanels(string apppath)
        {
            // Without the config file no extra tabs are added and their fields stay null, which
            // the message handler checks before passing data on.
            if (File.Exists(apppath))
            {
                ComponentResourceManager resources = new ComponentResourceManager(typeof(CANopenCommGUI));
                XmlDocument xmlConfigFile = new XmlDocument();
                // A null resolver keeps the loader from fetching external DTDs or entities that
                // the file references.
                xmlConfigFile.XmlResolver = null;
                xmlConfigFile.Load(apppath);

                // ProcessChannels
                XmlNodeList nodelist = xmlConfigFile.GetElementsByTagName("ProcessChannels");
                // Only the first ProcessChannels element counts, and only its first child's inner
                // XML is compared with ON, case-sensitively; <ProcessChannels>ON</ProcessChannels>
                // enables the tab, while "on" or surrounding whitespace does not.
                XmlNode item = nodelist.Item(0);

                if (item != null && item.FirstChild != null && item.FirstChild.InnerXml.Equals(Literals.XML_SETTING_ON))
                {
                    this.tabPageProcessChannels = new System.Windows.Forms.TabPage();
                    this.pageProcessChannelValidation1 = new CANopen.PageProcessChannelValidation();

                    #region PageProcessChannelValidation
                    this.tabPageProcessChannels.Controls.Add(this.pageProcessChannelValidation1);
                    // These tabs are built outside InitializeComponent, so layout and text are
                    // applied here from this form's resources under their own keys.
                    resources.ApplyResources(this.tabPageProcessChannels, "tabPageProcessChannels");
                    this.tabPageProcessChannels.Name = "tabPageProcessChannels";
                    this.tabPageProcessChannels.UseVisualStyleBackColor = true;
                    // 
                    // pageProcessChannelValidation1
                    // 
                    resources.ApplyResources(this.pageProcessChannelValidation1, "pageProcessChannelValidation1");
                    this.pageProcessChannelValidation1.Name = "pageProcessChannelValidation1";
                    #endregion

                    // Add into tabcontrol
                    this.tabControl1.Controls.Add(this.tabPageProcessChannels);
                }

                // DeviceDownloadConfiguration
                nodelist = xmlConfigFile.GetElementsByTagName("DeviceDownloadConfiguration");
                item = nodelist.Item(0);

                if (item != null && item.FirstChild != null && item.FirstChild.InnerXml.Equals(Literals.XML_SETTING_ON))
                {
                    this.tabPageDDC = new System.Windows.Forms.TabPage();
                    this.pageDeviceDownloadConfiguration1 = new CANopen.PageDeviceDownloadConfiguration();

                    #region PageDeviceDowloadConfiguration
                    this.tabPageDDC.Controls.Add(this.pageDeviceDownloadConfiguration1);
                    resources.ApplyResources(this.tabPageDDC, "tabPageDDC");
                    this.tabPageDDC.Name = "tabPageDDC";
                    this.tabPageDDC.UseVisualStyleBackColor = true;
                    // 
                    // pageDeviceDownloadConfiguration1
                    // 
                    resources.ApplyResources(this.pageDeviceDownloadConfiguration1, "pageDeviceDownloadConfiguration1");
                    this.pageDeviceDownloadConfiguration1.Name = "pageDeviceDownloadConfiguration1";
                    #endregion

                    // Extra tabs are appended after the five designer tabs in the order process
                    // channels, device download configuration, UDB, so their indices start at 5
                    // and lie outside the help states handled in InitHelpFile.
                    this.tabControl1.Controls.Add(this.tabPageDDC);
                }

                // UDBparameters
                nodelist = xmlConfigFile.GetElementsByTagName("UDBparameters");
                item = nodelist.Item(0);

                if (item != null && item.FirstChild != null && item.FirstChild.InnerXml.Equals(Literals.XML_SETTING_ON))
                {
                    this.tabPageUDB = new System.Windows.Forms.TabPage();
                    this.pageUDBParameters1 = new CANopen.PageUDBParameters();

                    #region PageUDBParameters
                    this.tabPageUDB.Controls.Add(this.pageUDBParameters1);
                    resources.ApplyResources(this.tabPageUDB, "tabPageUDB");
                    this.tabPageUDB.Name = "tabPageUDB";
                    this.tabPageUDB.UseVisualStyleBackColor = true;
                    // 
                    // pageUDBParameters1
                    // 
                    resources.ApplyResources(this.pageUDBParameters1, "pageUDBParameters1");
                    this.pageUDBParameters1.Name = "pageUDBParameters1";
                    #endregion

                    this.tabControl1.Controls.Add(this.tabPageUDB);
                }
            }
        }

        /// <summary>
        /// Maps a tab index to a topic in the localized help file; a state outside 0 to 4 is still
        /// remembered but leaves the previously set topic in place.
        /// </summary>
        private void InitHelpFile(int state)
        {
            string helpFile = this.helpFilePath + LocalizedLiterals.HelpFile;

            this.lastHelpFileState = state;

            switch (state)
            {
                case 0: this.SetHelpFile(helpFile, HelpNavigator.Topic, "ccomdtm_D-SE-0012820.htm"); break;
                case 1: this.SetHelpFile(helpFile, HelpNavigator.Topic, "ccomdtm_D-SE-0012824.htm"); break;
                case 2: this.SetHelpFile(helpFile, HelpNavigator.Topic, "ccomdtm_D-SE-0012825.htm"); break;
                case 3: this.SetHelpFile(helpFile, HelpNavigator.Topic, "ccomdtm_D-SE-0012826.htm"); break;
                case 4: this.SetHelpFile(helpFile, HelpNavigator.Topic, "ccomdtm_D-SE-0012828.htm"); break;
                default: break;
            }
        }

        /// <summary>
        /// Retrieves relevant interface pointers
        /// </summary>
        private void RetrieveDTMPointer()
        {
            // The runtime's DTM interface is cast with "as", so any other interface type yields
            // null and leads to the exception below.
            this.dtm = this.RuntimeInterface.GetDtmInterface() as IUSB_to_CANopenCommunicationDTM;
            if (this.dtm != null)
            {
                this.paraHandler = this.dtm as IisFdtParameterHandler4;
                this.fdtContainer = this.dtm.GetFDTContainer() as IFdtContainer;
                // The event sink is the container itself cast to IDtmEvents; LogMessage checks it
                // for null and Dispose wraps its release in a try.
                this.dtmEvents = this.fdtContainer as IDtmEvents;
                this.channel = this.dtm.GetCommChannel() as ICANopenCommChannel;
            }

            if (this.dtm == null)
            {
                throw new Exception(LocalizedLiterals.pointerexception);
            }
        }

        #region StdDtmFormControl overrides

        /// <summary>
        /// Handle message from commchannel/dtm
        /// </summary>
        public override void IisFdtActiveX4_ActiveXMessage(object vMessage, object vData)
        {
            // The base handler runs first, and everything after it sits in a try so that malformed
            // messages are ignored.
            base.IisFdtActiveX4_ActiveXMessage(vMessage, vData);

            try
            {
                // Determine type of message (uint or int) and make it a long
                long message = 0;
                // Messages may arrive boxed as uint or int, and both widen to long for the switch;
                // any other type leaves the value at 0.
                if (vMessage is uint)
                {
                    message = (uint)vMessage;
                }

                if (vMessage is int)
                {
                    message = (int)vMessage;
                }

                string data;

                switch (message)
                {
                    // Entry changes go to the address table and to each optional page that was
                    // created; a vData that is not a string fails the cast and the catch ignores
                    // the message.
                    case ((long)messageNumbers.UPDATE_Entry):
                        data = (string)vData;
                        this.pageAddressTable1.CoreSync_ChangeEntry(data);
                        if (this.pageDeviceDownloadConfiguration1 != null)
                            this.pageDeviceDownloadConfiguration1.ChangeEntry(data);
                        if (this.pageProcessChannelValidation1 != null)
                            this.pageProcessChannelValidation1.ChangeEntry(data);
                        if (this.pageUDBParameters1 != null)
                            this.pageUDBParameters1.ChangeEntry(data);
                        break;

                    case ((long)messageNumbers.ADD_Entry):
                        data = (string)vData;
                        this.pageAddressTable1.CoreSync_AddEntry(data);
                        if (this.pageDeviceDownloadConfiguration1 != null)
                            this.pageDeviceDownloadConfiguration1.AddEntry(data);
                        if (this.pageProcessChannelValidation1 != null)
                            this.pageProcessChannelValidation1.AddEntry(data);
                        if (this.pageUDBParameters1 != null)
                            this.pageUDBParameters1.AddEntry(data);
                        break;

                    case ((long)messageNumbers.REMOVE_Entry):
                        data = (string)vData;
                        this.pageAddressTable1.CoreSync_RemoveEntry(data);
                        if (this.pageDeviceDownloadConfiguration1 != null)
                            this.pageDeviceDownloadConfiguration1.RemoveEntry(data);
                        if (this.pageProcessChannelValidation1 != null)
                            this.pageProcessChannelValidation1.RemoveEntry(data);
                        if (this.pageUDBParameters1 != null)
                            this.pageUDBParameters1.RemoveEntry(data);
                        break;

                    // Connection count updates go only to the runtime page.
                    case ((long)messageNumbers.UPDATE_Connections):
                        data = (string)vData;
                        this.pageRuntime1.UpdateConnectionCounter(data);
                        break;

                    default:
                        break;
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// ApplyChanges implementation
        /// </summary>
        public override bool ApplyChanges()
        {
            // Logging settings are applied first, and if they are rejected nothing else is
            // applied.
            if (!this.pageLogging1.Apply())
                return false;

            // Check if any Addresstable changes need to be written to the module
            Hashtable table = this.pageAddressTable1.GetChangedEntries();

            // Each entry maps a system tag key to an ArrayList whose first element is the new
            // address as a string.
            if (table.Count > 0)
            {
                IDictionaryEnumerator enumerator = table.GetEnumerator();

                // All changed addresses are checked before any is written, so one bad value such
                // as 130 makes the method return false with no address sent and the changes kept
                // for a later try.
                bool retValuesValid = true;
                while (enumerator.MoveNext())
                {
                    ArrayList temp = (ArrayList)enumerator.Value;
                    string value = (string)temp[0];

                    if (!ToolLib.Tools.IsValueInRange(value, 1, 126))
                        retValuesValid = false;
                }

                if (retValuesValid)
                {

                    // Base ApplyChanges runs before the addresses are pushed to the channel and
                    // once more after this block, at the end of the method.
                    base.ApplyChanges();

                    enumerator = table.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        // Configure the module's retentive node table
                        ArrayList temp = (ArrayList)enumerator.Value;
                        string systemTag = enumerator.Key.ToString();
                        // Values have already passed the range check, so UInt16.Parse of e.g. "12"
                        // yields 12, widened to uint for SetChildDeviceAddress.
                        uint value = UInt16.Parse((string)temp[0]);
                        this.channel.SetChildDeviceAddress(systemTag, value);
                    }

                    // Clearing the change list after all the writes keeps the same addresses from
                    // being sent again on the next apply.
                    this.pageAddressTable1.ResetChanges();
                }
                else
                {
                    return false;
                }
            }

            base.ApplyChanges();
            return true;
        }

        /// <summary>
        /// disables/enables this gui in a run2online situation
        /// </summary>
        /// <param name="online">online == true if dtm gets online</param>
        public override void OnlineStateChanged(bool online)
        {
            base.OnlineStateChanged(online);

            // Nothing happens until all five designer pages exist, and the scan range page is
            // never switched by this method.
            if (this.pageConfiguration1 != null && this.pageScanRange1 != null && this.pageAddressTable1 != null && this.pageRuntime1 != null && this.pageLogging1 != null)
            {
                // Users below Designer never get SetOnline calls, so their pages stay as Init left
                // them.
                if (online && this.userRole >= (int)UserLevel.Designer)
                {
                    this.pageConfiguration1.SetOnline(true);
                    this.pageRuntime1.SetOnline(true);
                    this.pageLogging1.SetOnline(true);
                    this.pageAddressTable1.SetOnline(true);
                }
                else if (!online && this.userRole >= (int)UserLevel.Designer)
                {
                    this.pageConfiguration1.SetOnline(false);
                    this.pageRuntime1.SetOnline(false);
                    this.pageLogging1.SetOnline(false);
                    this.pageAddressTable1.SetOnline(false);
                }
            }
        }

        #endregion

        /// <summary>
        /// Logs a message with help of the fdtcontainer.
        /// </summary>
        /// <param name="message">The message to be displayed into the log</param>
        private void LogMessage(string message)
        {
            // The fixed tag Systag is passed as the first argument for every message, and without
            // an event sink the message is dropped.
            if (this.dtmEvents != null)
            {
                this.dtmEvents.OnErrorMessage("Systag", message);
            }
        }

        #region Dispose
        /// <summary>
        /// Dispose(bool disposing) executes in two distinct scenarios.
        /// If disposing equals true, the method hasbeen called directly
        /// or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.
        /// If disposing equals false, the method has been called by the 
        /// runtime from inside the finalizer and you should not reference 
        /// other objects. Only unmanaged resources can be disposed.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Passes this instance's guid, the prefix of every key it set in Init, to the
                // global removal.
                GlobalDataManager.RemoveEntriesStartingWithId(this.guid);
                // Releases the channel COM reference obtained in RetrieveDTMPointer; nothing in
                // this class uses it after this point.
                Marshal.ReleaseComObject(this.channel);
                try
                {
                    Marshal.ReleaseComObject(this.dtmEvents);
                }
                catch (Exception)
                {
                    /* Already released by FDT Container */
                }

                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region privateDialogEntry
        
        /// <summary>
        /// Track which of Ctrl, A and L are currently held; KeyDown sets a flag and KeyUp clears
        /// it.
        /// </summary>
        private bool bCtrl;
        private bool bA;
        private bool bL;

        private void tabControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
                this.bCtrl = true;
            if (e.KeyCode == Keys.A)
                this.bA = true;
            if (e.KeyCode == Keys.L)
                this.bL = true;

            // When all three are down together the channel's debug mode flips; the flags are
            // cleared afterwards, so repeated key-down events for one held key alone do not toggle
            // it again.
            if (this.bCtrl && this.bA && this.bL)
            {
                // This text is reported when there is no channel, and the mode is then left as it
                // was.
                string statusChange = "Internal error: CommChannel not defined";
                if (this.channel != null)
                {
                    bool active = this.channel.GetFlagDebugMode();
                    if (active)
                    {
                        this.channel.SetFlagDebugMode(false);
                        statusChange = LocalizedLiterals.Advanced_logging_has_been_deactivated;
                    }
                    else
                    {
                        this.channel.SetFlagDebugMode(true);
                        statusChange = LocalizedLiterals.Advanced_logging_has_been_activated;
                    }
                }
                if (this.isPrivateDialogEnabled == 1)
                    MessageBox.Show(statusChange);
                else
                    LogMessage(statusChange);

                this.bCtrl = this.bA = this.bL = false;
            }
        }

        private void tabControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control)
                this.bCtrl = false;
            if (e.KeyCode == Keys.A)
                this.bA = false;
            if (e.KeyCode == Keys.L)
                this.bL = false;
        }


        #endregion

        #region IOnTheFlyLocalization Members

        /// <summary>
        /// Reapplies the last help topic after the base relocalizes, because the help file name
        /// comes from LocalizedLiterals and may change with the language.
        /// </summary>
        bool IOnTheFlyLocalization.UpdateLanguage()
        {
            bool result = base.UpdateLanguage();
            this.InitHelpFile(this.lastHelpFileState);
            return result;
        }

        #endregion

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected index doubles as the help state, so designer tabs 0 to 4 pick their own
            // topics.
            this.InitHelpFile(this.tabControl1.SelectedIndex);
            // The address table is initialized only on its first visit, with the channel's report
            // of whether its address table is initialized.
            if (this.tabControl1.SelectedTab == this.tabPageAddressTable && !this.isAddressTableInitialized)
            {
                bool isOnline = this.channel.IsAddressTableInitialized();
                this.pageAddressTable1.Init(this.guid, isOnline, 0);
                this.isAddressTableInitialized = true;
            }

            // Optional pages are initialized again on every visit, unlike the address table.
            if (this.tabControl1.SelectedTab == this.tabPageProcessChannels)
            {
                this.pageProcessChannelValidation1.Init(this.guid);
            }

            if (this.tabControl1.SelectedTab == this.tabPageUDB)
            {
                this.pageUDBParameters1.Init(this.guid);
            }

            if (this.tabControl1.SelectedTab == this.tabPageDDC)
            {
                this.pageDeviceDownloadConfiguration1.Init(this.guid);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support
        /// Do NOT modify the following code!
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CANopenCommGUI));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageConfiguration = new System.Windows.Forms.TabPage();
            this.pageConfiguration1 = new CANopen.PageConfiguration();
            this.tabPageAddressTable = new System.Windows.Forms.TabPage();
            this.pageAddressTable1 = new CANopen.PageAddressTable2();
            this.tabPageScanRange = new System.Windows.Forms.TabPage();
            this.pageScanRange1 = new CANopen.PageScanRange();
            this.tabPageRuntime = new System.Windows.Forms.TabPage();
            this.pageRuntime1 = new CANopen.PageRuntime();
            this.tabPageLogging = new System.Windows.Forms.TabPage();
            this.pageLogging1 = new CANopen.PageLogging();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.decriptionArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicePicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyLogo)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageConfiguration.SuspendLayout();
            this.tabPageAddressTable.SuspendLayout();
            this.tabPageScanRange.SuspendLayout();
            this.tabPageRuntime.SuspendLayout();
            this.tabPageLogging.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panel3, "panel3");
            // 
            // decriptionArea
            // 
            resources.ApplyResources(this.decriptionArea, "decriptionArea");
            // 
            // devicePicture
            // 
            this.devicePicture.Image = global::CANopen.Properties.Resources.devicePicture;
            resources.ApplyResources(this.devicePicture, "devicePicture");
            // 
            // companyLogo
            // 
            this.companyLogo.Image = global::CANopen.Properties.Resources.companyLogo;
            resources.ApplyResources(this.companyLogo, "companyLogo");
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.panel1, "panel1");
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageConfiguration);
            this.tabControl1.Controls.Add(this.tabPageAddressTable);
            this.tabControl1.Controls.Add(this.tabPageScanRange);
            this.tabControl1.Controls.Add(this.tabPageRuntime);
            this.tabControl1.Controls.Add(this.tabPageLogging);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tabControl_KeyUp);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabControl_KeyDown);
            // 
            // tabPageConfiguration
            // 
            this.tabPageConfiguration.Controls.Add(this.pageConfiguration1);
            resources.ApplyResources(this.tabPageConfiguration, "tabPageConfiguration");
            this.tabPageConfiguration.Name = "tabPageConfiguration";
            this.tabPageConfiguration.UseVisualStyleBackColor = true;
            // 
            // pageConfiguration1
            // 
            resources.ApplyResources(this.pageConfiguration1, "pageConfiguration1");
            this.pageConfiguration1.MinimumSize = new System.Drawing.Size(588, 268);
            this.pageConfiguration1.Name = "pageConfiguration1";
            // 
            // tabPageAddressTable
            // 
            this.tabPageAddressTable.Controls.Add(this.pageAddressTable1);
            resources.ApplyResources(this.tabPageAddressTable, "tabPageAddressTable");
            this.tabPageAddressTable.Name = "tabPageAddressTable";
            this.tabPageAddressTable.UseVisualStyleBackColor = true;
            // 
            // pageAddressTable1
            // 
            resources.ApplyResources(this.pageAddressTable1, "pageAddressTable1");
            this.pageAddressTable1.Name = "pageAddressTable1";
            // 
            // tabPageScanRange
            // 
            this.tabPageScanRange.Controls.Add(this.pageScanRange1);
            resources.ApplyResources(this.tabPageScanRange, "tabPageScanRange");
            this.tabPageScanRange.Name = "tabPageScanRange";
            this.tabPageScanRange.UseVisualStyleBackColor = true;
            // 
            // pageScanRange1
            // 
            resources.ApplyResources(this.pageScanRange1, "pageScanRange1");
            this.pageScanRange1.MinimumSize = new System.Drawing.Size(588, 268);
            this.pageScanRange1.Name = "pageScanRange1";
            // 
            // tabPageRuntime
            // 
            this.tabPageRuntime.Controls.Add(this.pageRuntime1);
            resources.ApplyResources(this.tabPageRuntime, "tabPageRuntime");
            this.tabPageRuntime.Name = "tabPageRuntime";
            this.tabPageRuntime.UseVisualStyleBackColor = true;
            // 
            // pageRuntime1
            // 
            resources.ApplyResources(this.pageRuntime1, "pageRuntime1");
            this.pageRuntime1.MinimumSize = new System.Drawing.Size(582, 262);
            this.pageRuntime1.Name = "pageRuntime1";
            // 
            // tabPageLogging
            // 
            this.tabPageLogging.Controls.Add(this.pageLogging1);
            resources.ApplyResources(this.tabPageLogging, "tabPageLogging");
            this.tabPageLogging.Name = "tabPageLogging";
            this.tabPageLogging.UseVisualStyleBackColor = true;
            // 
            // pageLogging1
            // 
            resources.ApplyResources(this.pageLogging1, "pageLogging1");
            this.pageLogging1.MinimumSize = new System.Drawing.Size(588, 268);
            this.pageLogging1.Name = "pageLogging1";
            // 
            // CANopenCommGUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CANopenCommGUI";
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.decriptionArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicePicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyLogo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageConfiguration.ResumeLayout(false);
            this.tabPageAddressTable.ResumeLayout(false);
            this.tabPageScanRange.ResumeLayout(false);
            this.tabPageRuntime.ResumeLayout(false);
            this.tabPageLogging.ResumeLayout(false);
            this.tabPageLogging.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

    /// <summary>
    /// Config.xml is looked up in the directory of the DTM library.
    /// </summary>
    public class CommSettings
    {
        public const string XMLConfigPath = "Config.xml";
    }

    public class Literals
    {
        /// <summary>
        /// Compared case-sensitively with the first child content of each debug-panel element in
        /// Config.xml.
        /// </summary>
        public const string XML_SETTING_ON = "ON";
    }
}
