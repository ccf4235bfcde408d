/*
 * Tests the parameter pages of the main window and the connection wizard. Lists, visibility,
 * validation messages and the parameters stored through ApplyChanges or the wizard's OK button are
 * checked. Tests start from Host.Dtm data, sometimes edited, and open the window in gui or wizard
 * mode through Host.Show. Combo, Items and IconMessage reach the standard controls and the
 * validation icon inside the library controls. Key feeds single key presses through the text box's
 * key filter.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using CANopen;
using FrameStandIn;
using JaldeMex.Cet.CANopenCommDTM;
using JaldeMex.DtmGuiLibrary;
using Xunit;

namespace CANopenCommDTM.Tests
{
    public class ParameterControlTests
    {
        private static ComboBox Combo(Control page, string field)
        {
            // The first ComboBox inside the library control held in the named field.
            return Host.Find<ComboBox>(Host.Get<Control>(page, field));
        }

        private static string[] Items(ComboBox combo)
        {
            string[] items = new string[combo.Items.Count];
            combo.Items.CopyTo(items, 0);
            return items;
        }

        private static string IconMessage(Control control)
        {
            // Message of the first dci icon inside the control; an empty string means no
            // validation problem.
            return Host.Get<string>(Host.Find<dci>(control), "Message");
        }

        /// <summary>A key pressed in a text box, as the keyboard delivers it; true when accepted.</summary>
        private static bool Key(TextBox box, char key)
        {
            // The caret goes to the end so an accepted key is appended.
            box.SelectionStart = box.Text.Length;
            KeyPressEventArgs press = new KeyPressEventArgs(key);
            // Calling OnKeyPress runs the filter but does not insert the character. The test
            // appends it only when the filter left the press unhandled, as Windows would.
            Host.Call(box, "OnKeyPress", press);
            if (!press.Handled)
                box.Text += key;
            // About 100 ms of message pumping lets any deferred update of the controls finish
            // before the caller checks them.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return !press.Handled;
        }

        [Fact]
        public void ConfigurationTabShowsListsSwitchesModeRestoresDefaultsAndApplies()
        {
            StandInDtm dtm = Host.Dtm();
            Form form = Host.Show("gui", dtm);
            CANopenCommGUI window = Host.Window<CANopenCommGUI>(form);
            PageConfiguration page = Host.Get<PageConfiguration>(window, "pageConfiguration1");

            Assert.Equal(new[] { "125", "250", "500", "1000" }, Items(Combo(page, "dcComboBoxBaudrate")));
            Assert.Null(new DataFilterDynamicEnum().GetComplexDatatype());
            Assert.Equal(new[] { "USB-to-CAN adapter A1" }, Items(Combo(page, "dcComboBoxInterface")));
            Assert.Equal(new[] { "CANopen", "Modbus TCP" }, Items(Combo(page, "dcComboBoxCommMode")));

            // Index 1 is Modbus TCP: the IP address replaces the adapter, baud rate and refresh
            // controls.
            Combo(page, "dcComboBoxCommMode").SelectedIndex = 1;
            Assert.True(Host.Get<Control>(page, "dcIPAddress1").Visible);
            Assert.False(Host.Get<Control>(page, "dcComboBoxInterface").Visible);
            Assert.False(Host.Get<Control>(page, "dcComboBoxBaudrate").Visible);
            Assert.False(Host.Get<Control>(page, "buttonUpdate").Visible);
            Host.TypeInto(Host.Get<dcTextBox>(page, "dcIPAddress1"), "127.0.0.2");
            // The address typed in TCP mode is kept when switching back and is stored at apply, as
            // checked below.
            Combo(page, "dcComboBoxCommMode").SelectedIndex = 0;
            Assert.False(Host.Get<Control>(page, "dcIPAddress1").Visible);
            Assert.True(Host.Get<Control>(page, "dcComboBoxInterface").Visible);

            // Defaults fill the fields with 250 and 1000. The stored baud rate stays 125 until
            // ApplyChanges.
            Host.Get<Button>(page, "buttonDefault").PerformClick();
            Assert.Equal("250", Combo(page, "dcComboBoxBaudrate").Text);
            Assert.Equal("1000", Host.Get<dcTextBox>(page, "dcTextBoxTimeout").dscTextBox1.Text);
            Assert.Equal("125", dtm.GetParameterValue("P_BaudRate_ID"));
            Assert.Equal(1000u, dtm.Channel.Timeout);

            Assert.True(window.ApplyChanges());
            Assert.Equal("250", dtm.GetParameterValue("P_BaudRate_ID"));
            Assert.Equal("1000", dtm.GetParameterValue("P_Timeout_ID"));
            Assert.Equal("0", dtm.GetParameterValue("P_CommMode_ID"));
            Assert.Equal("127.0.0.2", dtm.GetParameterValue("P_RemoteGatewayIP_ID"));
            // The stored device is the adapter's hardware ID, not the name shown in the list.
            Assert.Equal("USB\\VID_0C72&PID_000C\\A1", dtm.GetParameterValue("P_SelectedDevice_ID"));
            Host.Close(form);
        }

        [Fact]
        public void WithoutAdapterCANopenIsUnavailableUntilRefreshFindsOne()
        {
            // Removing every adapter from the data makes the comm mode box warn that no CANopen
            // USB adapter is available.
            string data = Host.DataFile(root => root.SelectSingleNode("Adapters").RemoveAll());
            StandInDtm dtm = new StandInDtm(data);
            Form form = Host.Show("gui", dtm);
            PageConfiguration page = Host.Get<PageConfiguration>(Host.Window<CANopenCommGUI>(form), "pageConfiguration1");
            Assert.Equal(LocalizedLiterals.No_CANopen_USB_Adapter, IconMessage(Host.Get<Control>(page, "dcComboBoxCommMode")));

            XmlDocument document = new XmlDocument();
            document.Load(data);
            XmlElement adapter = document.CreateElement("CANDevice");
            adapter.SetAttribute("hardwareId", "USB\\B2");
            adapter.SetAttribute("deviceDescription", "Adapter B2");
            // The DTM's data file is edited while the window is open. Refresh has to read the new
            // adapter for the list to change and the warning to clear.
            document.SelectSingleNode("StandIn/Adapters").AppendChild(adapter);
            document.Save(data);
            Host.Get<Button>(page, "buttonUpdate").PerformClick();

            Assert.Equal(new[] { "Adapter B2" }, Items(Combo(page, "dcComboBoxInterface")));
            Assert.Equal(string.Empty, IconMessage(Host.Get<Control>(page, "dcComboBoxCommMode")));
            Host.Close(form);
        }

        /// <summary>A DTM whose refreshed adapter list has no entry at all.</summary>
        private class DtmWithAnEmptyAdapterList : StandInDtm, CANOPENCOMMUNICATIONDTMLib.IUSB_to_CANopenCommunicationDTM
        {
            public DtmWithAnEmptyAdapterList() : base(Host.DataFile(null)) { }

            public new void RefreshDeviceList()
            {
                SetParameterValue("P_AvailDevice_ID", "<CANDevices />");
            }
        }

        [Fact]
        public void AnEmptyAdapterListAfterRefreshMakesCANopenUnavailable()
        {
            Form form = Host.Show("gui", new DtmWithAnEmptyAdapterList());
            PageConfiguration page = Host.Get<PageConfiguration>(Host.Window<CANopenCommGUI>(form), "pageConfiguration1");
            // Before the refresh the usual adapter data is present, so there is no warning.
            Assert.Equal(string.Empty, IconMessage(Host.Get<Control>(page, "dcComboBoxCommMode")));

            Host.Get<Button>(page, "buttonUpdate").PerformClick();

            Assert.Empty(Items(Combo(page, "dcComboBoxInterface")));
            Assert.Equal(LocalizedLiterals.No_CANopen_USB_Adapter, IconMessage(Host.Get<Control>(page, "dcComboBoxCommMode")));
            Host.Close(form);
        }

        [Fact]
        public void ScanRangeAcceptsOnlyAddressesOneTo126AndStoresTheMode()
        {
            StandInDtm dtm = Host.Dtm();
            Form form = Host.Show("gui", dtm);
            CANopenCommGUI window = Host.Window<CANopenCommGUI>(form);
            Control ranges = Host.Get<Control>(Host.Get<PageScanRange>(window, "pageScanRange1"), "dcScanAddressRanges1");

            Host.Get<RadioButton>(ranges, "radioButtonSingle").Checked = true;
            TextBox single = Host.Get<TextBox>(ranges, "textBoxSingle");
            // Letters are refused. After 1 and 2 give 12, a 7 would make 127, which is above 126,
            // so it is refused.
            Assert.False(Key(single, 'a'));
            Assert.True(Key(single, '1'));
            Assert.True(Key(single, '2'));
            Assert.False(Key(single, '7'));
            window.ApplyChanges();
            Assert.Equal("S;12;;", dtm.GetParameterValue("P_ScanRange_ID"));

            Host.Get<RadioButton>(ranges, "radioButtonRange").Checked = true;
            // A leading 0 is refused in the minimum box.
            Assert.False(Key(Host.Get<TextBox>(ranges, "textBoxMin"), '0'));
            Key(Host.Get<TextBox>(ranges, "textBoxMin"), '3');
            Key(Host.Get<TextBox>(ranges, "textBoxMax"), '4');
            Key(Host.Get<TextBox>(ranges, "textBoxMax"), '0');
            window.ApplyChanges();
            // Fields are mode letter, first number, second number and an empty last field: S for
            // single, R for range, A for all.
            Assert.Equal("R;3;40;", dtm.GetParameterValue("P_ScanRange_ID"));

            Host.Get<RadioButton>(ranges, "radioButtonAll").Checked = true;
            window.ApplyChanges();
            Assert.Equal("A;;;", dtm.GetParameterValue("P_ScanRange_ID"));

            // a number pasted past the key filter is out of range: switching to its mode sends nothing
            Host.Get<RadioButton>(ranges, "radioButtonSingle").Checked = true;
            single.Text = "300";
            Host.Get<RadioButton>(ranges, "radioButtonAll").Checked = true;
            Host.Get<RadioButton>(ranges, "radioButtonSingle").Checked = true;
            window.ApplyChanges();
            Assert.Equal("A;;;", dtm.GetParameterValue("P_ScanRange_ID"));
            Host.Close(form);
        }

        [Fact]
        public void ScanRangeModeWithAnEmptyNumberShowsItsBoxToFillIn()
        {
            // Single mode with no number stored.
            StandInDtm dtm = Host.Dtm(root => ((XmlElement)root.SelectSingleNode("Parameters/Parameter[@id='P_ScanRange_ID']")).SetAttribute("value", "S;;;"));
            Form form = Host.Show("gui", dtm);
            CANopenCommGUI window = Host.Window<CANopenCommGUI>(form);
            Host.Get<TabControl>(window, "tabControl1").SelectedIndex = 2;
            Control ranges = Host.Get<Control>(Host.Get<PageScanRange>(window, "pageScanRange1"), "dcScanAddressRanges1");
            TextBox single = Host.Get<TextBox>(ranges, "textBoxSingle");

            Assert.True(Host.Get<RadioButton>(ranges, "radioButtonSingle").Checked);
            Assert.True(single.Visible);
            // The other modes stay disabled until the visible box holds a number; typing 7 enables
            // the range mode.
            Assert.False(Host.Get<RadioButton>(ranges, "radioButtonRange").Enabled);
            Key(single, '7');
            Assert.True(Host.Get<RadioButton>(ranges, "radioButtonRange").Enabled);

            Host.Get<RadioButton>(ranges, "radioButtonRange").Checked = true;
            Assert.False(single.Visible);
            Assert.True(Host.Get<TextBox>(ranges, "textBoxMin").Visible);
            Assert.True(Host.Get<TextBox>(ranges, "textBoxMax").Visible);
            // The test expects all-mode to be disabled while the new range boxes are still empty.
            Assert.False(Host.Get<RadioButton>(ranges, "radioButtonAll").Enabled);
            Host.Close(form);
        }

        [Fact]
        public void LoggingTabStoresModeAndFileAndFlagsEmptyOrRelativeNames()
        {
            // The data's root is given privateDialog 0 for this test.
            StandInDtm dtm = Host.Dtm(root => root.SetAttribute("privateDialog", "0"));
            Form form = Host.Show("gui", dtm);
            CANopenCommGUI window = Host.Window<CANopenCommGUI>(form);
            PageLogging page = Host.Get<PageLogging>(window, "pageLogging1");
            dcTextBox file = Host.Get<dcTextBox>(page, "dcTextBoxLogfile");
            Assert.Equal(new[] { "Off", "Errors", "All messages" }, Items(Combo(page, "dcComboBoxErrorLevel")));

            Host.TypeInto(file, "");
            Assert.Equal("Please enter a filename", IconMessage(file));
            Host.TypeInto(file, "relative.log");
            Assert.Equal("Please enter an absolute filename", IconMessage(file));
            // A relative name is not stored, and the parameter keeps the value from the data file.
            window.ApplyChanges();
            Assert.Equal("/tmp/CANopenCommDTM.log", dtm.GetParameterValue("P_LogFile_ID"));

            string log = Path.Combine(Path.GetTempPath(), "canopen-" + Guid.NewGuid() + ".log");
            Host.TypeInto(file, log);
            Assert.Equal(string.Empty, IconMessage(file));
            Combo(page, "dcComboBoxErrorLevel").SelectedIndex = 1;
            Assert.True(window.ApplyChanges());
            Assert.Equal(log, dtm.GetParameterValue("P_LogFile_ID"));
            Assert.Equal("1", dtm.GetParameterValue("P_LogMode_ID"));
            // Mode 0 matches the Off entry of the list, applied to the test's log file.
            dtm.Channel.SetLogging(log, 0);
            Host.Close(form);
        }

        [Fact]
        public void ConnectionWizardStoresOnOkOnlyAndFollowsAutoAdaptation()
        {
            // Each button gets a fresh DTM and window, so the OK pass cannot affect the Cancel
            // pass.
            foreach (string button in new[] { "ok", "cancel" })
            {
                StandInDtm dtm = Host.Dtm();
                StandInRuntime runtime;
                Form form = Host.Show("wizard", dtm, out runtime);
                WizardCANopen wizard = Host.Window<WizardCANopen>(form);
                WizardCANopen_PanelBasic panel = Host.Get<WizardCANopen_PanelBasic>(wizard, "wizardCANopen_PanelBasic1");
                Assert.Equal(new[] { "USB-to-CAN adapter A1" }, Items(Combo(panel, "dcComboBoxInterface")));
                Assert.True(Host.Get<Control>(panel, "dcTextBoxTimeout").Visible);

                CheckBox autoAdapt = Host.Get<CheckBox>(panel, "dscCheckBox1");
                // Auto-adaptation locks the baud rate and default controls; unticking it enables
                // them again.
                autoAdapt.Checked = true;
                Assert.False(panel.dcComboBoxBaudrate.Enabled);
                Assert.False(Host.Get<Button>(panel, "buttonDefault").Enabled);
                autoAdapt.Checked = false;
                Assert.True(panel.dcComboBoxBaudrate.Enabled);
                Assert.True(Host.Get<Button>(panel, "buttonDefault").Enabled);
                Host.Get<Button>(panel, "buttonDefault").PerformClick();
                Assert.Equal(1000u, dtm.Channel.Timeout);

                // Index 2 of the baud list is 500. OK stores it with target address 9, while
                // Cancel leaves the data file's 125 and 1.
                Combo(panel, "dcComboBoxBaudrate").SelectedIndex = 2;
                Host.TypeInto(Host.Get<dcTextBox>(panel, "dcTextBox1"), "9");
                Host.Get<Button>(wizard, button).PerformClick();
                Application.DoEvents();

                Assert.False(form.Visible);
                Assert.Equal(button == "ok" ? "500" : "125", dtm.GetParameterValue("P_BaudRate_ID"));
                Assert.Equal(button == "ok" ? "9" : "1", dtm.GetParameterValue("P_TargetAddress_ID"));
            }
        }

        [Fact]
        public void ConnectionWizardHidesTheTimeoutUnlessTheAdvancedFlagIsTrue()
        {
            // With the advanced flag False, the timeout box and its label are hidden, while the
            // address box stays visible.
            StandInDtm dtm = Host.Dtm(root => ((XmlElement)root.SelectSingleNode("Parameters/Parameter[@id='P_FlagWizardAdvancedTab_ID']")).SetAttribute("value", "False"));
            Form form = Host.Show("wizard", dtm);
            WizardCANopen_PanelBasic panel = Host.Get<WizardCANopen_PanelBasic>(Host.Window<WizardCANopen>(form), "wizardCANopen_PanelBasic1");

            Assert.False(Host.Get<Control>(panel, "dcTextBoxTimeout").Visible);
            Assert.False(Host.Get<Control>(panel, "label3").Visible);
            Assert.True(Host.Get<Control>(panel, "dcTextBox1").Visible);
            Host.Close(form);
        }

        [Fact]
        public void ConnectionWizardLaysOutItsPanelsEvenWhenTheBaudRatesCannotBeRead()
        {
            // P_Config_ID holds text that gives no baud rates. The main panel and the button panel
            // must still fill the wizard's whole client height between them.
            StandInDtm dtm = Host.Dtm(root => root.SelectSingleNode("Parameters/Parameter[@id='P_Config_ID']/Xml").InnerText = "none");
            Form form = Host.Show("wizard", dtm);
            WizardCANopen wizard = Host.Window<WizardCANopen>(form);

            Assert.Equal(wizard.ClientSize.Height, Host.Get<Control>(wizard, "panelMain").Height + Host.Get<Control>(wizard, "panelButtons").Height);
            Host.Close(form);
        }
    }
}
