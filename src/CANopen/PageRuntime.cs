using JaldeMex.DtmGuiLibrary;
using System;
using System.Windows.Forms;
using ToolLib;
using CANOPENCOMMUNICATIONDTMLib;
using ISFDTTEMPLATE4Lib;

namespace CANopen {
    /// <summary>
    /// PageRuntime Design Class
    /// </summary>
    public partial class PageRuntime : UserControl {
        private ICANopenCommChannel channel;                // provides infos about Monitoring and counters
        private IisFdtParameterHandler4 paraHandler;        // Used to change a parameter - for showing
        private DataManagement manager;        
        private bool isOnline;                              // the online state of the DTM (online or offline?)
        private ToolTipHelper toolTipHelper = new ToolTipHelper();
      
        /// <summary>
        /// Constructor
        /// </summary>
        public PageRuntime() {
            InitializeComponent();
        }

        /// <summary>
        /// Initalisation
        /// </summary>
        /// <param name="guid"></param>
        public void Init(string guid) {
            // get the communication channel...
            try {
                // Keys are this window's GUID plus a fixed suffix and must match the suffixes
                // CANopenCommGUI.Init registers. A missing or wrongly typed entry leaves the field
                // null, because "as" yields null and exceptions here are swallowed.
                channel = GlobalDataManager.GetEntry(guid + "CommChannel") as ICANopenCommChannel;
                // get the datamanager object for setting the description
                manager = GlobalDataManager.GetEntry(guid + "DataManager") as DataManagement;
                // get the parameterhandler, for changing parmater
                paraHandler = GlobalDataManager.GetEntry(guid + "ParaHandler") as IisFdtParameterHandler4;
            } catch (Exception) { }

            toolTipHelper.AddToolTip(this.labelConnectionCounter, LocalizedLiterals.Number_of_connections_established);
            toolTipHelper.AddToolTip(this.labelSDODownload, LocalizedLiterals.Number_of_SDO_downloads);
            toolTipHelper.AddToolTip(this.labelSDOUpload, LocalizedLiterals.Number_of_SDO_uploads);
            toolTipHelper.AddToolTip(this.labelEmcyMessages, LocalizedLiterals.Number_of_received_EMCY);
            toolTipHelper.AddToolTip(this.labelEmcySubscriptions, LocalizedLiterals.Number_of_EMCY_subriptions);
            toolTipHelper.AddToolTip(this.labelNmtMessages, LocalizedLiterals.Number_of_sent_NMT);
            toolTipHelper.AddToolTip(this.labelErrorMessages, LocalizedLiterals.Number_of_errors);
            toolTipHelper.AddToolTip(this.bReset, LocalizedLiterals.Resets_all_counters_to_zero);


            // The counters are fetched once here. Later values reach the page only through
            // UpdateConnectionCounter or the reset button.
            string data = channel.GetCounters();
            UpdateConnectionCounter(data);
        }
        
        /// <summary>
        /// The text boxes are zeroed before the channel is asked to reset. If ResetCounters throws,
        /// the exception is swallowed and the display still shows zeros.
        /// </summary>
        private void bReset_Click(object sender, EventArgs e) {
            try {
                // reset the counters also on the HMI surface
                this.textBoxConnectionCounter.Text = "0";
                this.textBoxSDODownload.Text = "0";
                this.textBoxSDOUpload.Text = "0";
                this.textBoxEmcyMessages.Text = "0";
                this.textBoxEmcySubscriptions.Text = "0";
                this.textBoxNmtMessages.Text = "0";
                this.textBoxErrorMessages.Text = "0";
                
                // Reset the connection Counter
                channel.ResetCounters();
            
            } catch (Exception) {
            }
        }

        internal void SetOnline(bool online) {
            if (online == true) {
                this.isOnline = true;
            }
            else {
                this.isOnline = false;
            }
        }

        internal void PageDisable() {
            this.Enabled = false;
        }

        #region Port Monitoring
        /// <summary>
        /// The first character of data selects the message type, and any type other than 'C' or 'M'
        /// is ignored. An empty string throws on data[0].
        /// </summary>
        internal void UpdateConnectionCounter(string data) {
            char messagetype = data[0];
            switch (messagetype) {
                case 'C':
                    // A 'C' message carries only the connection count after a two-character
                    // prefix. For example, "C:5" shows "5".
                    this.textBoxConnectionCounter.Text = data.Substring(2);
                    break;
                case 'M':
                    // An 'M' message holds seven colon-separated counters after the type field.
                    // For example, "M:3:10:8:0:1:2:0" gives connections 3, SDO downloads 10,
                    // uploads 8, EMCY 0, EMCY subscriptions 1, NMT 2 and errors 0. Fewer than
                    // eight fields throw IndexOutOfRangeException.
                    String[] values = data.Split(':');
                    this.textBoxConnectionCounter.Text = values[1];
                    this.textBoxSDODownload.Text = values[2];
                    this.textBoxSDOUpload.Text = values[3];
                    this.textBoxEmcyMessages.Text = values[4];
                    this.textBoxEmcySubscriptions.Text = values[5];
                    this.textBoxNmtMessages.Text = values[6];
                    this.textBoxErrorMessages.Text = values[7];
                    break;
                default:
                    break;
            }
        }
        #endregion

    }
}
