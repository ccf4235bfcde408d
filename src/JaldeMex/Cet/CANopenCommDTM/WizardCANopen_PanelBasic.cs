/*
 * Provides the basic page of a CANopen connection wizard as a WinForms user control. The
 * constructor uses the wizard guid to fetch the data manager and DTM from GlobalDataManager. The
 * refresh button asks the DTM to rescan devices, then parses the available-device parameter into
 * hardware ids and descriptions for the interface combo box. The default button copies the default
 * baud rate and timeout into the current parameters and pushes the timeout to the wizard's
 * channel. The auto-adaptation check box disables manual baud rate selection while it is checked.
 */
namespace JaldeMex.Cet.CANopenCommDTM
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using CANOPENCOMMUNICATIONDTMLib;
    using JaldeMex.DtmGuiLibrary;
    using ToolLib;

    public class WizardCANopen_PanelBasic : UserControl
    {
        IUSB_to_CANopenCommunicationDTM dtm;
        string guid;
        DataManagement DataManager;
        /// <summary>
        /// Keeps the last Hashtable built by the refresh button; other members read it only inside
        /// that handler.
        /// </summary>
        Hashtable dataConfig;

        private IContainer components;
        private GroupBox groupBoxConnectionParameters;
        private Button updateButton;
        private Label label3;
        private Label label2;
        private Button buttonDefault;
        public dcComboBoxLabel dcComboBoxInterface;
        public dcComboBoxLabel dcComboBoxBaudrate;
        private dcTextBox dcTextBoxTimeout;
        public CANopen.DataFilterDynamicEnum dataFilterBaudrate;
        public CANopen.DataFilterDynamicEnum dataFilterInterface;
        private GroupBox groupBox1;
        private Label label1;
        private dcTextBox dcTextBox1;        
        private dcCheckBox dcCheckBoxAutoAdaptation;
        private dscCheckBox dscCheckBox1;



        /// <summary>
        /// The key lookups run before InitializeComponent. A key is the guid with a suffix, e.g.
        /// "abc" becomes "abcDataManager". `as` yields null when an entry is missing or of another
        /// type, and the click handlers use these fields without a null check.
        /// </summary>
        public WizardCANopen_PanelBasic( string wizzardguid )
        {
            guid = wizzardguid;
            DataManager = GlobalDataManager.GetEntry( guid + "DataManager" ) as DataManagement;
            dtm = GlobalDataManager.GetEntry( guid + "DTM" ) as IUSB_to_CANopenCommunicationDTM;
            InitializeComponent();
        }
        /// <summary>
        /// RefreshDeviceList is outside the try, so its exceptions propagate, while later failures
        /// are swallowed. Both blocks test the same error and parse the same control string, once
        /// for each attribute. If the lookup fails, neither key is added, the Hashtable indexer
        /// returns null, and both enum arrays are set to null.
        /// </summary>
        private void updateButton_Click( object sender, EventArgs e )
        {
            Hashtable config = new Hashtable( );
            dtm.RefreshDeviceList( );
            try
            {
                ParameterData parameterData;
                string availDev = string.Empty;
                ErrorItem error = DataManager.GetParameterData(CANopen.Literal.P_AvailDevice_ID, out parameterData );
                if ( null == error )
                {
                    availDev = parameterData.GetControlString( );
                    config.Add( CANopen.Literal.USBDevices, Tools.ExtractAttributeFromElementList( availDev, CANopen.Literal.CANDevice, CANopen.Literal.hardwareId ) );
                }
                if ( null == error )
                {
                    availDev = parameterData.GetControlString( );
                    config.Add( CANopen.Literal.USBDevicesNames, Tools.ExtractAttributeFromElementList( availDev, CANopen.Literal.CANDevice, CANopen.Literal.deviceDescription ) );
                }
                dataConfig = config;
                dataFilterInterface.EnumValues = ( string[] )dataConfig[ CANopen.Literal.USBDevices ];
                dataFilterInterface.EnumMultilanguageValues = ( string[] )dataConfig[ CANopen.Literal.USBDevicesNames ];
                dcComboBoxInterface.UpdateLanguage( );
            }
            catch ( Exception )
            {
                return;
            }
        }



        /// <summary>
        /// The returned errors are ignored, and parameterData is reused for each lookup. After the
        /// last lookup it refers to P_Timeout_ID, so the number interface taken below reflects the
        /// default that was just copied.
        /// </summary>
        private void buttonDefault_Click( object sender, EventArgs e )
        {
            ParameterData parameterData;
            DataManager.GetParameterData(CANopen.Literal.P_DefaultBaudrate_ID, out parameterData );
            string value = parameterData.GetControlString( );
            DataManager.GetParameterData(CANopen.Literal.P_BaudRate_ID, out parameterData );
            parameterData.SetControlString( value );

            DataManager.GetParameterData(CANopen.Literal.P_DefaultTimeout_ID, out parameterData );
            value = parameterData.GetControlString( );
            DataManager.GetParameterData(CANopen.Literal.P_Timeout_ID, out parameterData );
            parameterData.SetControlString( value );

            INumberValue timeout = parameterData.GetNumberValueInterface( );
            // The live timeout goes to the wizard's channel.
            ICANopenCommChannel channel = GlobalDataManager.GetEntry( guid + "CommChannel" ) as ICANopenCommChannel;

            if ( null != timeout && null != channel )
            {
                channel.SetTimeout( ( uint )timeout.GetValueNumber( ) );
            }
        }

        /// <summary>
        /// Hides only the timeout label and text box; no member of this class makes them visible
        /// again.
        /// </summary>
        internal void SetBasic( )
        {
            label3.Visible = false;
            dcTextBoxTimeout.Visible = false;
        }

        /// <summary>
        /// true enables the baud rate combo box and the default button; false disables both.
        /// </summary>
        private void EnableSettings( bool flag )
        {
            if ( !flag )
            {
                dcComboBoxBaudrate.Enabled = false;
                buttonDefault.Enabled = false;
            }
            else
            {
                dcComboBoxBaudrate.Enabled = true;
                buttonDefault.Enabled = true;
            }
        }

        /// <summary>
        /// A checked auto-adaptation box turns off manual baud rate entry and the default button,
        /// and unchecking turns them back on.
        /// </summary>
        private StatesOverride dcCheckBoxAutoAdaptation_OnControlEvent( object sender, EventArgs e )
        {
            CheckBox check = ( CheckBox )sender;
            if ( check.Checked )
            {
                EnableSettings( false );
            }
            else
            {
                EnableSettings( true );
            }
            return null;
        }



        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( null != this.components ) )
            {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }


        /// <summary>
        /// The ParameterId strings bind the controls to P_FlagAutoAdapt_ID, P_TargetAddress_ID,
        /// P_BaudRate_ID, P_Timeout_ID and P_SelectedDevice_ID. Both data filters start with empty
        /// arrays. Only the interface filter is filled later, by the refresh button.
        /// </summary>
        private void InitializeComponent( )
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardCANopen_PanelBasic));
            this.groupBoxConnectionParameters = new System.Windows.Forms.GroupBox();
            this.dcCheckBoxAutoAdaptation = new JaldeMex.DtmGuiLibrary.dcCheckBox();
            this.dscCheckBox1 = new JaldeMex.DtmGuiLibrary.dscCheckBox(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.dcTextBox1 = new JaldeMex.DtmGuiLibrary.dcTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonDefault = new System.Windows.Forms.Button();
            this.dcComboBoxBaudrate = new JaldeMex.DtmGuiLibrary.dcComboBoxLabel();
            this.dcTextBoxTimeout = new JaldeMex.DtmGuiLibrary.dcTextBox();
            this.updateButton = new System.Windows.Forms.Button();
            this.dcComboBoxInterface = new JaldeMex.DtmGuiLibrary.dcComboBoxLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dataFilterBaudrate = new CANopen.DataFilterDynamicEnum(this.components);
            this.dataFilterInterface = new CANopen.DataFilterDynamicEnum(this.components);
            this.groupBoxConnectionParameters.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.dcCheckBoxAutoAdaptation.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxConnectionParameters
            // 
            this.groupBoxConnectionParameters.Controls.Add(this.dcCheckBoxAutoAdaptation);
            this.groupBoxConnectionParameters.Controls.Add(this.label1);
            this.groupBoxConnectionParameters.Controls.Add(this.dcTextBox1);
            this.groupBoxConnectionParameters.Controls.Add(this.label3);
            this.groupBoxConnectionParameters.Controls.Add(this.label2);
            this.groupBoxConnectionParameters.Controls.Add(this.buttonDefault);
            this.groupBoxConnectionParameters.Controls.Add(this.dcComboBoxBaudrate);
            this.groupBoxConnectionParameters.Controls.Add(this.dcTextBoxTimeout);
            resources.ApplyResources(this.groupBoxConnectionParameters, "groupBoxConnectionParameters");
            this.groupBoxConnectionParameters.Name = "groupBoxConnectionParameters";
            this.groupBoxConnectionParameters.TabStop = false;
            // 
            // dcCheckBoxAutoAdaptation
            // 
            this.dcCheckBoxAutoAdaptation.Controls.Add(this.dscCheckBox1);
            this.dcCheckBoxAutoAdaptation.CustomFilter = null;
            resources.ApplyResources(this.dcCheckBoxAutoAdaptation, "dcCheckBoxAutoAdaptation");
            this.dcCheckBoxAutoAdaptation.Name = "dcCheckBoxAutoAdaptation";
            this.dcCheckBoxAutoAdaptation.ParameterId = "P_FlagAutoAdapt_ID";
            this.dcCheckBoxAutoAdaptation.OnControlEvent += new JaldeMex.DtmGuiLibrary.DtmControlEventHandler(this.dcCheckBoxAutoAdaptation_OnControlEvent);
            // 
            // dscCheckBox1
            // 
            resources.ApplyResources(this.dscCheckBox1, "dscCheckBox1");
            this.dscCheckBox1.DscId = null;
            this.dscCheckBox1.Name = "dscCheckBox1";
            this.dscCheckBox1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dcTextBox1
            // 
            this.dcTextBox1.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dcTextBox1.ColumnStyleLabel = new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F);
            this.dcTextBox1.CustomFilter = null;
            this.dcTextBox1.EnableLabel = false;
            this.dcTextBox1.EnableTextBox = true;
            this.dcTextBox1.EnableUnit = false;
            this.dcTextBox1.IconWidth = 21F;
            this.dcTextBox1.LabelWidth = 0F;
            resources.ApplyResources(this.dcTextBox1, "dcTextBox1");
            this.dcTextBox1.Multiline = false;
            this.dcTextBox1.Name = "dcTextBox1";
            this.dcTextBox1.ParameterId = "P_TargetAddress_ID";
            this.dcTextBox1.Postfix = null;
            this.dcTextBox1.Prefix = null;
            this.dcTextBox1.ReadOnly = false;
            this.dcTextBox1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dcTextBox1.TextBoxWidth = 45F;
            this.dcTextBox1.UnitWidth = 0F;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // buttonDefault
            // 
            resources.ApplyResources(this.buttonDefault, "buttonDefault");
            this.buttonDefault.Name = "buttonDefault";
            this.buttonDefault.UseVisualStyleBackColor = true;
            this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
            // 
            // dcComboBoxBaudrate
            // 
            this.dcComboBoxBaudrate.CustomFilter = null;
            this.dcComboBoxBaudrate.EnableLabel = false;
            resources.ApplyResources(this.dcComboBoxBaudrate, "dcComboBoxBaudrate");
            this.dcComboBoxBaudrate.Name = "dcComboBoxBaudrate";
            this.dcComboBoxBaudrate.ParameterId = "P_BaudRate_ID";
            this.dcComboBoxBaudrate.Postfix = null;
            this.dcComboBoxBaudrate.Prefix = null;
            // 
            // dcTextBoxTimeout
            // 
            this.dcTextBoxTimeout.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.dcTextBoxTimeout.ColumnStyleLabel = new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F);
            this.dcTextBoxTimeout.CustomFilter = null;
            this.dcTextBoxTimeout.EnableLabel = false;
            this.dcTextBoxTimeout.EnableTextBox = true;
            this.dcTextBoxTimeout.EnableUnit = false;
            this.dcTextBoxTimeout.IconWidth = 21F;
            this.dcTextBoxTimeout.LabelWidth = 0F;
            resources.ApplyResources(this.dcTextBoxTimeout, "dcTextBoxTimeout");
            this.dcTextBoxTimeout.Multiline = false;
            this.dcTextBoxTimeout.Name = "dcTextBoxTimeout";
            this.dcTextBoxTimeout.ParameterId = "P_Timeout_ID";
            this.dcTextBoxTimeout.Postfix = null;
            this.dcTextBoxTimeout.Prefix = null;
            this.dcTextBoxTimeout.ReadOnly = false;
            this.dcTextBoxTimeout.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dcTextBoxTimeout.TextBoxWidth = 45F;
            this.dcTextBoxTimeout.UnitWidth = 0F;
            // 
            // updateButton
            // 
            this.updateButton.Image = global::CANopen.Properties.Resources.refresh;
            resources.ApplyResources(this.updateButton, "updateButton");
            this.updateButton.Name = "updateButton";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
            // 
            // dcComboBoxInterface
            // 
            this.dcComboBoxInterface.CustomFilter = null;
            this.dcComboBoxInterface.EnableLabel = false;
            resources.ApplyResources(this.dcComboBoxInterface, "dcComboBoxInterface");
            this.dcComboBoxInterface.Name = "dcComboBoxInterface";
            this.dcComboBoxInterface.ParameterId = "P_SelectedDevice_ID";
            this.dcComboBoxInterface.Postfix = null;
            this.dcComboBoxInterface.Prefix = null;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.updateButton);
            this.groupBox1.Controls.Add(this.dcComboBoxInterface);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // dataFilterBaudrate
            // 
            this.dataFilterBaudrate.EnumMultilanguageValues = new string[0];
            this.dataFilterBaudrate.EnumValues = new string[0];
            // 
            // dataFilterInterface
            // 
            this.dataFilterInterface.EnumMultilanguageValues = new string[0];
            this.dataFilterInterface.EnumValues = new string[0];
            // 
            // WizardCANopen_PanelBasic
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxConnectionParameters);
            this.Name = "WizardCANopen_PanelBasic";
            this.groupBoxConnectionParameters.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.dcCheckBoxAutoAdaptation.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
