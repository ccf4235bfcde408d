// Stand-in for the FDT 1.00 frame's COM type library (interop interfaces only).
namespace Jigfdt.Fdt100
{
    /// <summary>The frame application: topology of the DTMs it holds.</summary>
    public interface IFdtContainer
    {
        /// <summary>System tags of the child devices under the channel path, e.g. Bus1/CANopenCommChannel.</summary>
        string[] GetChildSystemTags(string channelPath);
        /// <summary>A child device as XML: &lt;Device&gt;&lt;Systemtag/&gt;&lt;Name/&gt;&lt;Address/&gt;&lt;Vendor/&gt;&lt;State/&gt;&lt;/Device&gt;, or null.</summary>
        string GetChildDevice(string systemTag);
    }

    public interface IDtmEvents
    {
        void OnErrorMessage(string systemTag, string message);
    }
}
