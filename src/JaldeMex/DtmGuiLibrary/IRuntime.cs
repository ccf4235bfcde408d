using System.Windows.Forms;

namespace JaldeMex.DtmGuiLibrary
{
    /// <summary>
    /// What the DTM core hands to its windows.
    /// </summary>
    public interface IRuntime
    {
        /// <summary>The DTM core object.</summary>
        object GetDtmInterface();

        /// <summary>Asks the host to close the window with the given result.</summary>
        void CloseGui(DialogResult result);
    }

    /// <summary>
    /// A window whose texts can be switched to another language while it is open.
    /// </summary>
    public interface IOnTheFlyLocalization
    {
        bool UpdateLanguage();
    }
}
