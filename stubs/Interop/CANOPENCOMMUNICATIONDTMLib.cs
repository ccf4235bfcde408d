// Stand-in for the CANopen communication DTM's COM type library (interop interfaces only).
// The DTM core and its channel implement these in the host; here stubs/FrameStandIn does.
namespace CANOPENCOMMUNICATIONDTMLib
{
    /// <summary>The DTM core as the window sees it.</summary>
    public interface IUSB_to_CANopenCommunicationDTM
    {
        int IsPrivateDialogEnabled();
        string Getdllfilepath();
        string GetDTMVersion();
        object GetFDTContainer();
        object GetCommChannel();
        void RefreshDeviceList();
    }

    /// <summary>The CAN channel with its child devices.</summary>
    public interface ICANopenCommChannel
    {
        bool GetFlagDebugMode();
        void SetFlagDebugMode(bool active);
        bool IsAddressTableInitialized();
        void SetChildDeviceAddress(string systemTag, uint address);
        void InitAddressTable(string xml);
        void SetTimeout(uint timeout);
        void ActivateBusLoad(int active);
        string GetParameter(string systemTag);
        void CAN_SDOWriteReq(ushort node, ushort index, byte subIndex, string hexData, out string result, int timeout);
        int GetLogStatus();
        int SetLogging(string fileName, int mode);
        string GetCounters();
        void ResetCounters();
        string GetChildInformation(string systemTag);
        void SetChildParameter(string systemTag, string xml);
    }

    /// <summary>Message ids the DTM sends to its window.</summary>
    public enum messageNumbers
    {
        UPDATE_Entry = 1,
        ADD_Entry = 2,
        REMOVE_Entry = 3,
        UPDATE_Connections = 4
    }
}
