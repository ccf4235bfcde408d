/*
 * Holds one table of string constants: XML element and attribute names (many with a cop: or fdt:
 * prefix), parameter identifiers of the P_..._ID form, keys, and small punctuation pieces used to
 * build paths and display text. Every member is a public const string, so C# copies the value into
 * each calling assembly at build time; after a value changes, every assembly that uses it must be
 * rebuilt or it keeps the old text. The section comments name the consumer of each group, and
 * several values repeat under different names, such as zero and number_0, which are both "0".
 */
using System;

namespace CANopen
{
    /// <summary>
    /// A static class cannot be instantiated, so the constants are reached only as Literal.Name.
    /// </summary>
    public static class Literal
    {
        // PffXml
        public const string P_Config_ID = "P_Config_ID";
        public const string ChannelPath = "ChannelPath";
        public const string Baudrates = "Baudrates";
        public const string SupportedBaudrate = "SupportedBaudrate";
        public const string baudrate = "baudrate";
        /// <summary>
        /// The wizard's basic panel reads the control string of this parameter after refreshing the
        /// device list. It pulls the CANDevice elements out of it, taking hardwareId for the values
        /// and deviceDescription for the display names.
        /// </summary>
        public const string P_AvailDevice_ID = "P_AvailDevice_ID";
        /// <summary>
        /// USBDevices and USBDevicesNames are the keys of the panel's Hashtable; the first holds
        /// the hardware id array and the second the description array.
        /// </summary>
        public const string USBDevices = "USB-Devices";
        public const string USBtoCANOpen_Communication_DTM = "CANopen Communication DTM";
        public const string CANDevice = "CANDevice";
        public const string P_LogMode_ID = "P_LogMode_ID";
        public const string hardwareId = "hardwareId";
        public const string ReplacePattern = "X1";
        public const string True = "True";
        public const string USBDevicesNames = "USB-Devices-Names";
        public const string deviceDescription = "deviceDescription";
        /// <summary>
        /// DTM, DataManager and CommChannel equal the suffixes the wizard panel appends to its guid
        /// for GlobalDataManager keys, e.g. "abc" + "DTM" gives "abcDTM". The panel writes those
        /// suffixes as inline literals, so changing a value here does not change that lookup.
        /// </summary>
        public const string DTM = "DTM";
        public const string P_FlagWizardAdvancedTab_ID = "P_FlagWizardAdvancedTab_ID";
        public const string Status = "Status";
        public const string State = "State";
        public const string CommChannel = "CommChannel";
        public const string DataManager = "DataManager";
        public const string FdtContainer = "FdtContainer";
        public const string ParaHandler = "ParaHandler";
        public const string IDtmEvents = "IDtmEvents";
        public const string PrivateDialog = "PrivateDialog";
        // UserData
        public const string S = "S";
        public const string R = "R";
        public const string A = "A";
        public const string P_ParameterXml_ID = "P_ParameterXml_ID";
        public const string P_AddressTable_ID = "P_AddressTable_ID";
        public const string Address = "Address";
        public const string Name = "Name";
        public const string Vendor = "Vendor";
        public const string Online = "Online";
        public const string Offline = "Offline";
        public const string DeviceTag = "DeviceTag";
        /// <summary>
        /// The default and current baud rate and timeout identifiers come in pairs: the panel's
        /// default button reads the P_Default... control string and writes it into the matching
        /// current parameter.
        /// </summary>
        public const string P_DefaultBaudrate_ID = "P_DefaultBaudrate_ID";
        public const string P_BaudRate_ID = "P_BaudRate_ID";
        public const string P_DefaultTimeout_ID = "P_DefaultTimeout_ID";
        public const string P_Timeout_ID = "P_Timeout_ID";
        /// <summary>
        /// The cop_ constants are qualified names that carry the cop prefix inside the string.
        /// Several have an unprefixed twin, such as guardTime or lifeTimeFactor, which differs only
        /// by the prefix and the case of its first letter.
        /// </summary>
        public const string cop_Device = "cop:Device";
        public const string cop_CobIdSyncMessage = "cop:CobIdSyncMessage";
        public const string cop_CommunicationCyclePeriod = "cop:CommunicationCyclePeriod";
        public const string value = "value";
        public const string cop_SynchronousWindowLength = "cop:SynchronousWindowLength";
        public const string cop_GuardTime = "cop:GuardTime";
        public const string guardTime = "guardTime";
        public const string cop_LifeTimeFactor = "cop:LifeTimeFactor";
        public const string lifeTimeFactor = "lifeTimeFactor";
        public const string cop_CobIdTimeStampObject = "cop:CobIdTimeStampObject";
        public const string cop_CobIdEMCY = "cop:CobIdEMCY";
        public const string cop_InhibitTimeEMCY = "cop:InhibitTimeEMCY";
        public const string inhibitTimeEMCY = "inhibitTimeEMCY";
        public const string cop_ConsumerHeartbeatTimeList = "cop:ConsumerHeartbeatTimeList";
        public const string cop_ProducerHeartbeatTime = "cop:ProducerHeartbeatTime";
        public const string producerHeartbeatTime = "producerHeartbeatTime";
        public const string cop_SynchronousCounterOverflowValue = "cop:SynchronousCounterOverflowValue";
        public const string synchronousCounterOverflowValue = "synchronousCounterOverflowValue";
        public const string cop_EmergencyConsumerObject = "cop:EmergencyConsumerObject";
        public const string cop_ErrorBehaviorObject = "cop:ErrorBehaviorObject";
        public const string cop_SDOParameterList = "cop:SDOParameterList";
        public const string cop_PDOParameterList = "cop:PDOParameterList";
        public const string cop_PDOMappingList = "cop:PDOMappingList";
        public const string cop_ObjectScannerList = "cop:ObjectScannerList";
        public const string cop_ObjectDispatchingList = "cop:ObjectDispatchingList";
        public const string cop_NetworkManagement = "cop:NetworkManagement";
        public const string canNodeID = "canNodeID";
        public const string lssSupported = "lssSupported";
        public const string groupMessaging = "groupMessaging";
        public const string dynamicChannels = "dynamicChannels";
        public const string selfStartingDevice = "selfStartingDevice";
        public const string bootUpSlave = "bootUpSlave";
        /// <summary>
        /// Each of these equals its letter constant plus comma, e.g. S + comma is "S;". commacomma
        /// is two separators with nothing between them.
        /// </summary>
        public const string scomma = "S;";
        public const string commacomma = ";;";
        public const string rcomma = "R;";
        public const string acomma = "A;";
        public const string comma = ";";

        // PffDataSet
        public const string NewDataSet = "NewDataSet";
        public const string DeviceList = "DeviceList";
        public const string P_LogFile_ID = "P_LogFile_ID";
        public const string Logfiles_All_files = "Logfiles_All_files";
        public const string Specify_Logfile = "Specify_Logfile";
        public const string P_NbMsgSent_ID = "P_NbMsgSent_ID";
        public const string P_NbMsgRecv_ID = "P_NbMsgRecv_ID";
        public const string P_NbExcept_ID = "P_NbExcept_ID";
        public const string P_NbExceptTimeout_ID = "P_NbExceptTimeout_ID";
        public const string P_NbSDODownload_ID = "P_NbSDODownload_ID";
        public const string P_NbSDOUpload_ID = "P_NbSDOUpload_ID";
        public const string P_NbEMCYRcv_ID = "P_NbEMCYRcv_ID";
        public const string P_NbNMTMsg_ID = "P_NbNMTMsg_ID";
        public const string P_LogContent_ID = "P_LogContent_ID";
        public const string Table1 = "Table1";
        public const string Device = "Device";
        public const string WSTRING = "WSTRING";
        public const string ERROR = "ERROR";
        /// <summary>
        /// Has the same value as zero further down, so the two compare equal.
        /// </summary>
        public const string number_0 = "0";
        // CANopenDevice
        public const string Systag = "Systag";
        public const string sdoRequestingDevice = "sdoRequestingDevice";
        public const string cop_DeviceParamList = "cop:DeviceParamList";
        /// <summary>
        /// Differs from cop_CommunicationCyclePeriod under UserData by the case of one letter. XML
        /// names are case-sensitive, so the two match different elements.
        /// </summary>
        public const string cop_communicationCyclePeriod = "cop:communicationCyclePeriod";
        //DataReadFilter
        public const string leftbracket = "[";
        /// <summary>
        /// rightbracket includes a trailing space, so leftbracket + "7" + rightbracket yields "[7]
        /// ", ready to go in front of further text.
        /// </summary>
        public const string rightbracket = "] ";
        public const string Systemtag = "Systemtag";
        public const string zero = "0";
        /// <summary>
        /// xpath1_2 and xpath2_2 wrap a Systemtag value: xpath1_2 + "12" + xpath2_2 gives
        /// /DeviceList/Device[Systemtag='12']. That expression selects the Device children of the
        /// DeviceList root whose Systemtag child text is 12. The quotes are already in the
        /// constants, so the inserted value must not contain an apostrophe.
        /// </summary>
        public const string xpath1_2 = "/DeviceList/Device[Systemtag='";
        public const string xpath2_2 = "']";
        public const string space = " ";
        public const string uuid = "5ACF9421-8950-4D76-845D-0DBA019A4944";
        public const string ConfigFile = "Config.xml";
        public const string star = "*";
        public const string colon = ":";
        public const string FDTChannel = "FDTChannel";
        public const string PDOAddress = "PDOAddress";
        public const string SDOAddress = "SDOAddress";
        /// <summary>
        /// These are single characters; nothing in this class combines them.
        /// </summary>
        public const string symbollesser = "<";
        public const string symbolbigger = ">";
        public const string exclamation_mark = "!";
        public const string question_mark = "?";
        public const string slash = "/";
        /// <summary>
        /// An absolute path from a root element named Devices, unlike the relative single-segment
        /// names elsewhere.
        /// </summary>
        public const string Devices_Device = "/Devices/Device";
        public const string xschema = "x-schema:";
        //AddressTableExporter
        public const string FDTCANopenChannelParameterSchema = "FDTCANopenChannelParameterSchema.xml";
        public const string FDTDataTypesSchema = "FDTDataTypesSchema.xml";
        public const string FDTApplicationIdSchema = "FDTApplicationIdSchema.xml";
        /// <summary>
        /// In C# source "\n" is one newline character and "\\" is one backslash character.
        /// backslashn therefore holds a newline, and backslash holds a single character.
        /// </summary>
        public const string backslashn = "\n";
        public const string backslash = "\\";
        // FrameDataTypeMapping
        public const string fdt_tag = "fdt:tag";
        public const string fdt_id = "fdt:id";
        public const string fdt_descriptor = "fdt:descriptor";
        public const string fdt_dataType = "fdt:dataType";
        public const string fdt_signalType = "fdt:signalType";
        public const string fdt_ChannelReferences = "fdt:ChannelReferences";
        public const string fdt_writeAccess = "fdt:writeAccess";
        public const string frameApplicationTag = "frameApplicationTag";
        public const string bitLength = "bitLength";
        public const string iecDataType = "iecDataType";
        public const string cobId = "cobId";
        public const string bitOffset = "bitOffset";
        // DataModelDataMappingCANopenDevice
        public const string index = "index";
        public const string subIndex = "subIndex";
        public const string deviceParamValue = "deviceParamValue";
        public const string idref = "idref";
        // MappingEntry
        public const string cop_MappingEntry = "cop:MappingEntry";
        // SpecificError
        public const string cop_SpecificError = "cop:SpecificError";
        // ConsumerHeartbeatTime
        public const string cop_ConsumerHeartbeatTime = "cop:ConsumerHeartbeatTime";
        // HandleChannelChanges
        public const string ON = "ON";
        //CANopenChannelMgr
        public const string ProcessChannels = "ProcessChannels";
        /// <summary>
        /// Has a space on each side, so "A" + Seperator + "B" gives "A - B".
        /// </summary>
        public const string Seperator = " - ";
        //CANDeviceWithParametersModel
        public const string DeviceDownloadConfiguration = "DeviceDownloadConfiguration";
        public const string UDBparameters = "UDBparameters";
        /// <summary>
        /// number_1, number_2, number_0 and number_00 are strings, not numbers. number_00 has two
        /// characters, so it does not compare equal to number_0.
        /// </summary>
        public const string number_1 = "1";
        // PDOParameter
        public const string cop_COBIdRx = "cop:COBIdRx";
        public const string cop_COBIdTx = "cop:COBIdTx";
        public const string cop_COBId = "cop:COBId";
        public const string cop_TransmissionType = "cop:TransmissionType";
        public const string cop_InhibitTime = "cop:InhibitTime";
        public const string cop_CompatibilityEntry = "cop:CompatibilityEntry";
        public const string cop_EventTimer = "cop:EventTimer";
        public const string cop_SyncStartValue = "cop:SyncStartValue";
        // ErrorBehaviorObject
        public const string cop_CanOpenCommunicationError = "cop:CanOpenCommunicationError";
        public const string Abort = "Abort";
        public const string Timeout = "Timeout";
        // CommunicationErrorEntry
        public const string Index = "Index";
        public const string Subindex = "Subindex";
        // CANopenError
        public const string communicationError = "communicationError";
        public const string specificError = "specificError";
        // ObjectScannerEntry
        public const string scanObject = "scanObject";
        public const string consumerHeartbeatTime = "consumerHeartbeatTime";
        // ObjectDispatchingEntry
        public const string applicationObject = "applicationObject";
        public const string dispatchObject = "dispatchObject";
        // IndexSubIndex
        public const string number_2 = "2";
        // IndexSubIndex
        public const string number_00 = "00";
        // ManageApplObj
        public const string cop_DataObject = "cop:DataObject";
        public const string cop_PDOMapping = "cop:PDOMapping";
        public const string cop_ScanObjectEntry = "cop:ScanObjectEntry";
        public const string cop_DispatchObjectEntry = "cop:DispatchObjectEntry";
        // FtDA
        public const string hex = "hex";
    }


}
