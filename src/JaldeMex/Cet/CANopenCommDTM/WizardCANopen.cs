using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using JaldeMex.DtmGuiLibrary;
using CANopen;
// needed for the getting the pointer of the instantiated class
using CANOPENCOMMUNICATIONDTMLib;
// needed accesing the interface to the communication channel
using ISFDTTEMPLATE4Lib;
// needed to get the parameterhandler
using Jigfdt.Fdt100;
using ToolLib;

namespace JaldeMex.Cet.CANopenCommDTM {
    public partial class WizardCANopen : DtmFormControl {
        /// <summary>
        /// basic wizard panel
        /// </summary>
        private WizardCANopen_PanelBasic wizardCANopen_PanelBasic1 = null;

        /// <summary>
        /// DTM instance.
        /// </summary>
        IUSB_to_CANopenCommunicationDTM dtm = null;

        /// <summary>
        /// Communication Channel
        /// </summary>
        ICANopenCommChannel sdoChannel;

        /// <summary>
        /// Parameterhandler - needed to change a parameter (e.g. set the description to offline)
        /// </summary>
        IisFdtParameterHandler4 paraHandler = null;

        /// <summary>
        /// DtmEvents of the FDT container
        /// </summary>
        IDtmEvents dtmEvents;

        /// <summary>
        /// This is a fresh GUID per wizard instance and serves as the key prefix for all
        /// GlobalDataManager entries. Several open wizards therefore keep separate entries.
        /// </summary>
        private string guid;

        public WizardCANopen()
            : this(null) {

        }
        public WizardCANopen(IRuntime runtime)
            : base(runtime) {
            InitializeComponent();
            Init();
        }


        /// <summary>
        /// The GUID and the DTM pointers must exist before the entries are registered and before
        /// the basic panel is built with the GUID, since pages look the entries up by it.
        /// RetrieveDTMPointer throws if there is no DTM, which aborts construction.
        /// </summary>
        private void Init() {

            this.PreventFromUploadAndCompare = true;

            // create GUID
            guid = Guid.NewGuid().ToString();

            // get the DTM-Instance
            RetrieveDTMPointer();

            // sets the Membervariablee in the globalDataManager (Initialization)
            //
            // The DTM-Instance (should not be modified)
            GlobalDataManager.SetEntry(guid + "DTM", dtm);
            // The CommChannel (should not be modified)
            GlobalDataManager.SetEntry(guid + "CommChannel", sdoChannel);
            // The Datamanager (should not be modified)
            GlobalDataManager.SetEntry(guid + "DataManager", this.DataManager);
            // the Parameterhandler for changing parameter (should not be modified)
            GlobalDataManager.SetEntry(guid + "ParaHandler", paraHandler);
            // the DTM-Evens like Update_PAF
            GlobalDataManager.SetEntry(guid + "IDtmEvents", dtmEvents);

            Hashtable p = new Hashtable();
            
            ParameterData rd;
            this.DataManager.GetParameterData("P_FlagWizardAdvancedTab_ID", out rd);
            string s = rd.GetControlString();

            this.SuspendLayout();

            // Dock Fill sizes the panel to panelMain once it is added, so the Size below is only
            // the starting value.
            wizardCANopen_PanelBasic1 = new WizardCANopen_PanelBasic(guid);
            wizardCANopen_PanelBasic1.Dock = System.Windows.Forms.DockStyle.Fill;
            wizardCANopen_PanelBasic1.Location = new System.Drawing.Point(0, 0);
            wizardCANopen_PanelBasic1.Name = "wizardCANopen_PanelBasic1";
            wizardCANopen_PanelBasic1.Size = new System.Drawing.Size(370, 408);
            wizardCANopen_PanelBasic1.TabIndex = 21;

            // Any value other than the exact, case-sensitive string "True" calls SetBasic.
            if (!s.Equals("True"))
                wizardCANopen_PanelBasic1.SetBasic();

            this.panelMain.Controls.Add(wizardCANopen_PanelBasic1);
            
            try {
                // Baudrate
                string tmpString = string.Empty;
                // A null ErrorItem means the lookup succeeded. On failure the key is left out of
                // p, and the matching filter below receives null.
                ErrorItem eit = DataManager.GetParameterData("P_Config_ID", out rd);
                if (eit == null) {
                    tmpString = rd.GetControlString();
                    p.Add("Baudrates", ToolLib.Tools.ExtractAttributeFromElementList(tmpString, "SupportedBaudrate", "baudrate"));
                }

                // Devicelist
                string tmpString2 = string.Empty;
                eit = DataManager.GetParameterData("P_AvailDevice_ID", out rd);
                if (eit == null) {
                    tmpString2 = rd.GetControlString();
                    // Hardware IDs and names come from the same CANDevice elements of one
                    // parameter, so entry i of each list describes the same device.
                    p.Add("USB-Devices", ToolLib.Tools.ExtractAttributeFromElementList(tmpString2, "CANDevice", "hardwareId"));
                }
                // This deliberately reuses eit and rd from the P_AvailDevice_ID lookup above.
                if (eit == null) {
                    tmpString2 = rd.GetControlString();
                    p.Add("USB-Devices-Names", ToolLib.Tools.ExtractAttributeFromElementList(tmpString2, "CANDevice", "deviceDescription"));
                }

                // Get erforderlich für dc-Control-Bindung an Filter
                this.wizardCANopen_PanelBasic1.dataFilterBaudrate.EnumValues = (string[])p["Baudrates"];
                // Baud rates are displayed exactly as they are stored.
                this.wizardCANopen_PanelBasic1.dataFilterBaudrate.EnumMultilanguageValues = (string[])p["Baudrates"];

                this.wizardCANopen_PanelBasic1.dataFilterInterface.EnumValues = (string[])p["USB-Devices"];
                // The hardware IDs are the stored values and the device descriptions are what the
                // user sees. The two arrays must stay the same length and order.
                this.wizardCANopen_PanelBasic1.dataFilterInterface.EnumMultilanguageValues = (string[])p["USB-Devices-Names"];
                
                this.wizardCANopen_PanelBasic1.dcComboBoxBaudrate.CustomFilter = this.wizardCANopen_PanelBasic1.dataFilterBaudrate;
                this.wizardCANopen_PanelBasic1.dcComboBoxInterface.CustomFilter = this.wizardCANopen_PanelBasic1.dataFilterInterface;
                // Bei Änderung des Filters muss immer UpdateLanguage auf dcComboBox aufgerufen werden!
                this.wizardCANopen_PanelBasic1.dcComboBoxBaudrate.UpdateLanguage();
                this.wizardCANopen_PanelBasic1.dcComboBoxInterface.UpdateLanguage();
            } catch (Exception) { }
            this.ResumeLayout(false);
        }

        private void ok_Click(object sender, EventArgs e) {
            CloseGui(DialogResult.OK);
        }

        private void cancel_Click(object sender, EventArgs e) {
            CloseGui(DialogResult.Cancel);
        }

        /// <summary>
        /// Only dtm is checked. Each of the other three interfaces is obtained with "as" and may be
        /// null on its own even when dtm is set.
        /// </summary>
        private void RetrieveDTMPointer() {
            // get the poiner for the device manager //
            dtm = this.RuntimeInterface.GetDtmInterface() as IUSB_to_CANopenCommunicationDTM;

            if (dtm != null) {
                // the the parameter-handler
                paraHandler = dtm as IisFdtParameterHandler4;

                // get the Custumer DTM Event interface
                dtmEvents = dtm.GetFDTContainer() as IDtmEvents;

                // get the communication channel
                sdoChannel = dtm.GetCommChannel() as ICANopenCommChannel;
            }

            // If the runtime does not supply this DTM interface, the wizard cannot start and
            // throws with a localized message.
            if (dtm == null) {
                throw new Exception(CANopen.LocalizedLiterals.pointerexception);
            }
        }
    }
}
