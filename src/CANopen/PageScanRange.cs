using System.Windows.Forms;
using ToolLib;

namespace CANopen {
    /// <summary>
    /// Page for the scan address range
    /// </summary>
    public partial class PageScanRange : UserControl {

        /// <summary>
        /// Constructor
        /// </summary>
        public PageScanRange() {
            InitializeComponent();
        }

        /// <summary>
        /// Initalisation
        /// </summary>
        /// <param name="guid"></param>
        public void Init(string guid) {
            // The allowed scan addresses are 1 to 126 inclusive. The limits are set before the
            // control's Init is called.
            this.dcScanAddressRanges1.SetMinMax(1L, 126L);
            this.dcScanAddressRanges1.Init();

            // enable the private dialog if requested
            int privateDialog = (int)GlobalDataManager.GetEntry(guid + "PrivateDialog");
            // The entry must exist as a boxed int, or the cast above throws. Only the value 1
            // enables the private dialog, and any other value overrides the designer default of
            // true.
            if (privateDialog == 1) {
                this.dcScanAddressRanges1.IsPrivateDialogEnabled = true;
            }
            else {
                this.dcScanAddressRanges1.IsPrivateDialogEnabled = false;
            }

            this.dcScanAddressRanges1.SetTooltipText(LocalizedLiterals.Specifies_the_scan_range);
        }

        internal void PageDisable() {
            this.Enabled = false;
        }
    }
}
