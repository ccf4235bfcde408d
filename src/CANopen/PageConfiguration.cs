/*
 * Builds the connection page: the user picks a communication mode, a USB interface and a baud
 * rate, or a gateway IP address. Init must run first. It stores the guid and the config table,
 * then fills the two dynamic enum filters that back the interface and baud rate combos. The
 * refresh button and the default button look up the DTM, the DataManagement and the channel in
 * GlobalDataManager under guid plus a suffix. The refresh button reloads the device list, and the
 * default button copies default parameter values into the active ones. The comm-mode handler
 * switches which controls are visible and flags a missing adapter.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using CANOPENCOMMUNICATIONDTMLib;
using JaldeMex.DtmGuiLibrary;
using ToolLib;

namespace CANopen
{
	public partial class PageConfiguration : UserControl
	{
		//Number corresponds to index of the control panel combo box
		private const int CANOPEN = 0;
		/// <summary>
		/// Compared against the value of the comm-mode combo after Int16.Parse, so value "1"
		/// selects the gateway layout.
		/// </summary>
		private const int MODBUS = 1;
		/// <summary>
		/// Prefix for the GlobalDataManager keys "DTM", "DataManager" and "CommChannel". It stays
		/// empty until Init runs.
		/// </summary>
		private string guid = string.Empty;
		private IUSB_to_CANopenCommunicationDTM dtm;

		private JaldeMex.DtmGuiLibrary.DataManagement DataManager;
		/// <summary>
		/// Holds "Baudrates" and, if devices are known, "USB-Devices" and "USB-Devices-Names".
		/// UpdateCANopenUsbAdapter replaces it with a fresh table.
		/// </summary>
		Hashtable dataConfig = null;
		/// <summary>
		/// Last index passed to SetCommMode.
		/// </summary>
		int commMode = 0;

		#region toolTip
		private ToolTipHelper toolTipHelper = new ToolTipHelper();
		#endregion toolTip

		public PageConfiguration()
		{
			InitializeComponent();
		}

		#region public methodes
		internal void Init(string guid, Hashtable data)
		{
			this.guid = guid;
			dataConfig = data;
			// The same Baudrates array serves as both values and display names. Each filter setter
			// drops the filter's cached enum description, so the next request builds it from these
			// arrays.
			dataFilterBaudrate.EnumValues = (string[])data["Baudrates"];
			dataFilterBaudrate.EnumMultilanguageValues = (string[])data["Baudrates"];

			// Without "USB-Devices" the interface filter keeps the empty arrays set by the
			// designer.
			if (dataConfig.Contains("USB-Devices"))
			{
				dataFilterInterface.EnumValues = (string[])data["USB-Devices"];
				dataFilterInterface.EnumMultilanguageValues = (string[])data["USB-Devices-Names"];
			}

			dcComboBoxBaudrate.UpdateLanguage();
			dcComboBoxInterface.UpdateLanguage();

			//toolTip
			dcComboBoxCommMode.SetTooltipText(LocalizedLiterals.Communication_mode_to_be_used);
			toolTipHelper.AddToolTip(labelConnectionType, LocalizedLiterals.Communication_mode_to_be_used);

			dcComboBoxInterface.SetTooltipText(LocalizedLiterals.Interfaces_to_be_used);
			toolTipHelper.AddToolTip(labelInterfaces, LocalizedLiterals.Interfaces_to_be_used);

			dcIPAddress1.SetTooltipText(LocalizedLiterals.IP_address_of_the_Modbus_TCPCANopen_Gateway);
			toolTipHelper.AddToolTip(labelRemoteGateway, LocalizedLiterals.IP_address_of_the_Modbus_TCPCANopen_Gateway);

			dcComboBoxBaudrate.SetTooltipText(LocalizedLiterals.Baudrate_to_be_used);
			toolTipHelper.AddToolTip(labelBaudrate, LocalizedLiterals.Baudrate_to_be_used);

			dcTextBoxTimeout.SetTooltipText(LocalizedLiterals.Specifies_the_time_until_a_timeout_error_is_detected);
			toolTipHelper.AddToolTip(labelTimeout, LocalizedLiterals.Specifies_the_time_until_a_timeout_error_is_detected);

			toolTipHelper.AddToolTip(buttonDefault, LocalizedLiterals.Resets_all_communication_parameters);
			toolTipHelper.AddToolTip(buttonUpdate, LocalizedLiterals.Updates_list_of_interfaces);

		}

		internal void SetOnline(bool online)
		{
			if (online){
				// Setting Enabled raises OnEnabledChanged, which updates the labels and buttons.
				Enabled = false;
			} else {
				Enabled = true;
			}
		}

		internal void PageDisable()
		{
			Enabled = false;
		}
		#endregion public methodes

		#region protected methodes
		/// <summary>
		/// Mirrors the page's Enabled state onto the three labels and both buttons.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			if (!Enabled){
				labelInterfaces.Enabled = false;
				labelBaudrate.Enabled = false;
				labelTimeout.Enabled = false;
				buttonDefault.Enabled = false;
				buttonUpdate.Enabled = false;
			}else{
				labelInterfaces.Enabled = true;
				labelBaudrate.Enabled = true;
				labelTimeout.Enabled = true;
				buttonDefault.Enabled = true;
				buttonUpdate.Enabled = true;
			}

		}
		#endregion protected methodes

		#region private methodes
		/// <summary>
		/// Expects sender to be a CheckBox. Checked disables the baud rate combo, and returning
		/// null applies no state override.
		/// </summary>
		private StatesOverride dcCheckBoxAutoAdaptation_OnControlEvent(object sender, EventArgs e)
		{
			CheckBox checkBox = (CheckBox)sender;
			if (checkBox.Checked)
			{
				dcComboBoxBaudrate.Enabled = false;
			}
			else
			{
				dcComboBoxBaudrate.Enabled = true;
			}

			return null; // OK here
		}

		private void updateButton_Click(object sender, EventArgs e)
		{
			UpdateCANopenUsbAdapter();
		}

		/// <summary>
		/// Refreshes the device list on the DTM before reading P_AvailDevice_ID, so the XML
		/// reflects current hardware. Any exception inside the try is swallowed, leaving the page
		/// as far as it got.
		/// </summary>
		private void UpdateCANopenUsbAdapter()
		{
			dtm = GlobalDataManager.GetEntry(guid + "DTM") as IUSB_to_CANopenCommunicationDTM;
			DataManager = GlobalDataManager.GetEntry(guid + "DataManager") as DataManagement;

			Hashtable dataHash = new Hashtable();

			dtm.RefreshDeviceList();
			try
			{
				dataHash.Add("Baudrates", dataConfig["Baudrates"]);

				ParameterData param;
				string xmlData = string.Empty;
				ErrorItem error = DataManager.GetParameterData("P_AvailDevice_ID", out param);
				if (error == null)
				{
					xmlData = param.GetControlString();
					// hardwareId attributes become the enum values and deviceDescription
					// attributes become the display names. The two lists are paired by position.
					dataHash.Add("USB-Devices", Tools.ExtractAttributeFromElementList(xmlData, "CANDevice", "hardwareId"));
				}
				if (error == null)
				{
					xmlData = param.GetControlString();
					dataHash.Add("USB-Devices-Names", Tools.ExtractAttributeFromElementList(xmlData, "CANDevice", "deviceDescription"));
				}

				// Only Baudrates is carried over from the old table. If the parameter read failed,
				// the device keys are absent and the casts below yield null.
				dataConfig = dataHash;

				dataFilterInterface.EnumValues = (string[])dataConfig["USB-Devices"];
				dataFilterInterface.EnumMultilanguageValues = (string[])dataConfig["USB-Devices-Names"];
				dcComboBoxInterface.UpdateLanguage();


				ParameterData pdata;
				// The adapter state is written onto the comm-mode parameter, not the interface
				// parameter.
				DataManager.GetParameterData(dcComboBoxCommMode.ParameterId, out pdata);

				#region set value state
				// An empty list or a first name of "-" means no adapter. The communication mode
				// then gets an irregular state and an override with the No_CANopen_USB_Adapter
				// message. Otherwise the override is cleared.
				if (dataFilterInterface.EnumMultilanguageValues.Length == 0 || dataFilterInterface.EnumMultilanguageValues[0].Equals("-"))
				{
					dcComboBoxCommMode.IconStatus.SetValueState(pdata, ValueState.VALUE_IRREGULAR);

					StatesOverride errorStates = new StatesOverride(ControlState.UNAVAILABLE, ValueState.VALUE_IRREGULAR, ToolTipState.UNAVAILABLE, ParameterDataState.PAR_UNAVAILABLE, LocalizedLiterals.No_CANopen_USB_Adapter);
					pdata.SetStatesOverride(errorStates);
				}
				else
				{
					dcComboBoxCommMode.IconStatus.SetValueState(pdata, ValueState.VALUE_DEFAULT);
					pdata.SetStatesOverride(null);
				}
				#endregion set value state
			}
			catch (Exception)
			{

			}
		}

		/// <summary>
		/// Copies the control strings of P_DefaultBaudrate_ID and P_DefaultTimeout_ID into
		/// P_BaudRate_ID and P_Timeout_ID. The pd variable is reused for each of the four
		/// parameters.
		/// </summary>
		private void buttonDefault_Click(object sender, EventArgs e)
		{
			dtm = GlobalDataManager.GetEntry(guid + "DTM") as IUSB_to_CANopenCommunicationDTM;
			DataManagement dataManager = GlobalDataManager.GetEntry(guid + "DataManager") as DataManagement;

			// copy content from P_DefaultBaudrate_ID
			ParameterData pd;
			dataManager.GetParameterData("P_DefaultBaudrate_ID", out pd);
			string val = pd.GetControlString();
			// to Active value
			dataManager.GetParameterData("P_BaudRate_ID", out pd);
			pd.SetControlString(val);

			// copy content from P_DefaultTimeout_ID
			dataManager.GetParameterData("P_DefaultTimeout_ID", out pd);
			val = pd.GetControlString();
			// to Active value
			dataManager.GetParameterData("P_Timeout_ID", out pd);
			pd.SetControlString(val);

			// pd now refers to P_Timeout_ID, so this is the restored timeout. It goes to the
			// window's channel.
			INumberValue number = pd.GetNumberValueInterface();

			// The timeout is pushed to the channel only when both the number interface and the
			// channel are present. Its number value is cast to uint.
			ICANopenCommChannel cCommChannel = GlobalDataManager.GetEntry(guid + "CommChannel") as ICANopenCommChannel;
			if (number != null && cCommChannel != null)
			{
				cCommChannel.SetTimeout((uint)number.GetValueNumber());
			}
		}

		/// <summary>
		/// Index 0 shows the interface, baud rate and refresh controls and hides the IP field.
		/// Index 1 does the reverse. Any other index only updates commMode.
		/// </summary>
		private void SetCommMode(int indexCommMode)
		{
			commMode = indexCommMode;

			switch (indexCommMode)
			{
				case CANOPEN:
					dcComboBoxBaudrate.Visible = true;
					dcIPAddress1.Visible = false;
					dcComboBoxInterface.Visible = true;
					labelInterfaces.Visible = true;
					labelBaudrate.Visible = true;
					labelRemoteGateway.Visible = false;
					buttonUpdate.Visible = true;
					break;
				case MODBUS:
					dcComboBoxBaudrate.Visible = false;
					dcIPAddress1.Visible = true;
					dcComboBoxInterface.Visible = false;
					labelInterfaces.Visible = false;
					labelBaudrate.Visible = false;
					labelRemoteGateway.Visible = true;
					buttonUpdate.Visible = false;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// On a value update, parses the index and switches the layout. In CANopen mode it returns
		/// the No_CANopen_USB_Adapter override when the interface list is empty or starts with "-",
		/// the same test UpdateCANopenUsbAdapter applies.
		/// </summary>
		private StatesOverride dcComboBoxCommMode_OnControlEvent(object sender, EventArgs e)
		{
			DtmEventArg args = (DtmEventArg)e;

			if (args.IsUpdateValue())
			{

				int indexCommMode = System.Int16.Parse(args.Value);
				SetCommMode(indexCommMode);

				switch (indexCommMode)
				{
					case MODBUS:
						break;

					case CANOPEN:
						if (dataFilterInterface.EnumMultilanguageValues.Length == 0)
						{
							return new StatesOverride(ControlState.UNAVAILABLE, ValueState.VALUE_IRREGULAR, ToolTipState.UNAVAILABLE, ParameterDataState.PAR_UNAVAILABLE, LocalizedLiterals.No_CANopen_USB_Adapter);
						}
						else if (dataFilterInterface.EnumMultilanguageValues[0].Equals("-"))
						{
							return new StatesOverride(ControlState.UNAVAILABLE, ValueState.VALUE_IRREGULAR, ToolTipState.UNAVAILABLE, ParameterDataState.PAR_UNAVAILABLE, LocalizedLiterals.No_CANopen_USB_Adapter);
						}
						break;
				}
			}
			// Null tells the control that no state override applies.
			return null; // OK
		}
		#endregion private methodes
	}
}
