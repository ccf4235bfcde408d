/*
 * Tests the debug tabs of the CANopenCommGUI window: the tab set that Config.xml switches on,
 * device download, UDB parameter editing and the process channels, checking what the window shows
 * and what reaches the StandInDtm channel. Each test builds its own DTM from a fresh copy of the
 * data file through Host.Dtm, which can first edit that copy. Open shows the window and then
 * selects the listed tabs in order. Most tests select tab 1 before the download tab, because the
 * device grid stays empty until the address table tab has been opened. Each test closes its window
 * at the end.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CANopen;
using FrameStandIn;
using Xunit;

namespace CANopenCommDTM.Tests
{
    public class DebugTabTests
    {
        /// <summary>
        /// System tag of the servo drive. It is the key for its tree nodes on the UDB and process
        /// channel pages, and the path given to Channel.Find to read its object values and writes.
        /// </summary>
        private const string Drive = "Bus1/CANopenCommChannel/Drive1";

        /// <summary>
        /// Tabs are selected one after another, so Open(dtm, 1, 6) opens the address table tab
        /// first and then the download tab, as a user would.
        /// </summary>
        private static CANopenCommGUI Open(StandInDtm dtm, params int[] tabs)
        {
            CANopenCommGUI window = Host.Window<CANopenCommGUI>(Host.Show("gui", dtm));
            foreach (int tab in tabs)
                Host.Get<TabControl>(window, "tabControl1").SelectedIndex = tab;
            return window;
        }

        private static void Close(CANopenCommGUI window)
        {
            Host.Close(window.FindForm());
        }

        [Fact]
        public void ConfigXmlSwitchesTheDebugTabs()
        {
            // Config.xml is read from beside the GUI assembly, so this test edits a file that
            // every window reads. The text is restored in the finally block, and the test relies
            // on tests not running in parallel.
            string config = Path.Combine(Path.GetDirectoryName(typeof(CANopenCommGUI).Assembly.Location), "Config.xml");
            string shipped = File.ReadAllText(config);
            CANopenCommGUI window = Open(Host.Dtm());
            // With the shipped setting there are eight tabs and index 5 is Process channels.
            Assert.Equal(8, Host.Get<TabControl>(window, "tabControl1").TabPages.Count);
            Assert.Equal("Process channels", Host.Get<TabControl>(window, "tabControl1").TabPages[5].Text);
            Close(window);
            try
            {
                // The search text must match the shipped file exactly; otherwise Replace changes
                // nothing and the next window still has eight tabs. Switched OFF, one tab goes and
                // the download page is the last of seven, at index 6.
                File.WriteAllText(config, shipped.Replace("<UDBparameters><Setting>ON", "<UDBparameters><Setting>OFF"));
                window = Open(Host.Dtm());
                TabControl tabs = Host.Get<TabControl>(window, "tabControl1");
                Assert.Equal(7, tabs.TabPages.Count);
                Assert.Equal("Device download configuration", tabs.TabPages[6].Text);
                Close(window);
            }
            finally
            {
                File.WriteAllText(config, shipped);
            }
        }
            [Fact]
        public void DeviceDownloadListsDevicesAfterTheAddressTableAndDownloadsTheTickedOnes()
        {
            StandInDtm dtm = Host.Dtm();
            CANopenCommGUI window = Open(dtm);
            TabControl tabs = Host.Get<TabControl>(window, "tabControl1");
            // Opening the download tab before the address table raises a message box. MessageBoxes
            // answers it with OK and returns its text, and the grid stays empty.
            System.Collections.Generic.List<string> said = Host.MessageBoxes(() => tabs.SelectedIndex = 6, DialogResult.OK);
            Assert.Equal(new[] { "Please click first on tab \"AddressTable\"" }, said.ToArray());
            Control page = Host.Get<Control>(window, "pageDeviceDownloadConfiguration1");
            DataGridView grid = Host.Get<DataGridView>(page, "dataGridViewDevices");
            Assert.Equal(0, grid.Rows.Count);

            // After the address table tab has been visited, the download tab lists three devices.
            tabs.SelectedIndex = 1;
            tabs.SelectedIndex = 6;
            Assert.Equal(3, grid.Rows.Count);
            // Column 3 holds the download tick. The third row's tick is read-only, so select-all
            // ticks only the first two rows, giving true, true, false.
            Assert.True(grid.Rows[2].Cells[3].ReadOnly);
            Host.Get<Button>(page, "buttonSelectAll").PerformClick();
            Assert.Equal(new object[] { true, true, false }, new[] { grid.Rows[0].Cells[3].Value, grid.Rows[1].Cells[3].Value, grid.Rows[2].Cells[3].Value });
            Host.Get<Button>(page, "buttonSelectNone").PerformClick();
            Assert.Equal(new object[] { false, false, false }, new[] { grid.Rows[0].Cells[3].Value, grid.Rows[1].Cells[3].Value, grid.Rows[2].Cells[3].Value });

            Host.Get<Button>(page, "buttonSelectAll").PerformClick();
            Host.Get<Button>(page, "buttonDownload").PerformClick();

            string log = Host.Get<TextBox>(page, "textBoxErrorInfo").Text;
            Assert.Contains("[Servo drive 3]  Start", log);
            Assert.Contains("[Servo drive 3]  OK Index: 1005 Subindex: 0", log);
            Assert.Contains("[I/O module 5]  OK Index: 1a00 Subindex: 1", log);
            Assert.Contains("[I/O module 5]  Passed", log);
            // Every node answers, so the log has no Timeout line and the progress bar reaches 100.
            Assert.DoesNotContain("Timeout", log);
            Assert.Equal(100, Host.Get<ProgressBar>(page, "progressBar1").Value);
            // The value read back from object 1005:00 of the drive's object dictionary after the
            // download.
            Assert.Equal("80000000", dtm.Channel.Find(Drive).Objects["1005:00"]);
            Assert.Empty(dtm.Channel.Find("Bus1/CANopenCommChannel/Sensor1").Writes);
            Close(window);
        }

        [Fact]
        public void DownloadWritesValuesInBusByteOrderWithTheRulesOfEachSection()
        {
            StandInDtm dtm = Host.Dtm();
            // Tabs 1 then 6: the address table fills the device list before the download page is
            // used.
            CANopenCommGUI window = Open(dtm, 1, 6);
            Control page = Host.Get<Control>(window, "pageDeviceDownloadConfiguration1");
            Host.DownloadFirstDevice(page);

            System.Collections.Generic.List<string> writes = dtm.Channel.Find(Drive).Writes;
            // padding by attribute: two bytes, one byte, four bytes; low byte first
            Assert.Contains("100C:00=6400", writes);
            Assert.Contains("100D:00=03", writes);
            Assert.Contains("1006:00=10270000", writes);
            // error behaviour: communication error at 1, specific errors from 2, one byte each
            Assert.Contains("1029:01=01", writes);
            Assert.Contains("1029:02=00", writes);
            // device parameters are written as they stand
            Assert.Contains("6060:00=0a", writes);
            // COB-IDs are first marked invalid, the time stamp cleared
            Assert.Equal(new[] { "1014:00=00000080", "1014:00=83000000" }, writes.FindAll(w => w.StartsWith("1014:00")).ToArray());
            Assert.Equal(new[] { "1012:00=00000000", "1012:00=00010000" }, writes.FindAll(w => w.StartsWith("1012:00")).ToArray());
            Assert.Equal(new[] { "1800:01=00000080", "1800:01=83010000" }, writes.FindAll(w => w.StartsWith("1800:01")).ToArray());
            Assert.Contains("1800:02=ff000000", writes);
            // mapping: count 0, entries from subindex 1, then the count
            Assert.Equal(new[] { "1A00:00=00", "1A00:01=10000160", "1A00:02=20040460", "1A00:00=02" }, writes.FindAll(w => w.StartsWith("1A00")).ToArray());
            Close(window);
        }

        [Fact]
        public void ANodeAddressThatAnswersNothingGivesTimeoutLines()
        {
            StandInDtm dtm = Host.Dtm();
            CANopenCommGUI window = Open(dtm, 1, 6);
            Control page = Host.Get<Control>(window, "pageDeviceDownloadConfiguration1");
            DataGridView grid = Host.Get<DataGridView>(page, "dataGridViewDevices");
            // Cell 1 holds the node address. With 99, no device in the data answers, so the first
            // read of 1005:00 times out.
            grid.Rows[0].Cells[1].Value = "99";
            Host.DownloadFirstDevice(page);

            string log = Host.Get<TextBox>(page, "textBoxErrorInfo").Text;
            Assert.Contains("[Servo drive 99]  Timeout Index: 1005 Subindex: 0", log);
            // Even after the timeout the device ends with Passed, and nothing is written to the
            // drive.
            Assert.Contains("[Servo drive 99]  Passed", log);
            Assert.Empty(dtm.Channel.Find(Drive).Writes);
            Close(window);
        }

        [Fact]
        public void AValueThatCannotBeWrittenEndsTheDownloadWithItsMessageAndTheBusLoadOn()
        {
            // 70000 in hex is 11170, five digits. The test expects the download to stop with the
            // odd-length message, with no Passed line, and with the channel's bus load still
            // active.
            StandInDtm dtm = Host.Dtm(root => Configuration(root, "guardTime=\"100\"", "guardTime=\"70000\""));
            CANopenCommGUI window = Open(dtm, 1, 6);
            Control page = Host.Get<Control>(window, "pageDeviceDownloadConfiguration1");
            Host.DownloadFirstDevice(page);

            string log = Host.Get<TextBox>(page, "textBoxErrorInfo").Text;
            Assert.Contains(" - " + LocalizedLiterals.Odd_length_not_allowed, log);
            Assert.DoesNotContain("Passed", log);
            Assert.True(dtm.Channel.BusLoadActive);
            Close(window);
        }

        /// <summary>Replaces text in the configuration of the servo drive.</summary>
        private static void Configuration(System.Xml.XmlElement root, string text, string by)
        {
            // Finds the drive's Configuration element by its systemTag. If the text does not
            // occur, Replace leaves the configuration unchanged.
            System.Xml.XmlNode configuration = root.SelectSingleNode("Devices/Device[@systemTag='" + Drive + "']/Configuration");
            configuration.InnerXml = configuration.InnerXml.Replace(text, by);
        }

        private static string DataObject(string value)
        {
            // A writable data object with the range 0 to 65535, whose default equals its value.
            return "<cop:DataObject minValue=\"0\" maxValue=\"65535\" value=\"" + value + "\" default=\"" + value + "\" fdt:writeAccess=\"1\" />";
        }

        private static string CobId(string element, string offset, string value)
        {
            // Wraps a COB-ID data object in the named element. For example, CobId("cop:COBIdRx",
            // "1536", "1539") gives a COBIdRx whose COBId has offset 1536 and value 1539, which is
            // the offset plus node ID 3.
            return "<" + element + "><cop:COBId dependsOnNodeId=\"1\" offset=\"" + offset + "\">" + DataObject(value) + "</cop:COBId></" + element + ">";
        }

        [Fact]
        public void UdbDownloadKeepsEveryEntryOfListsAndOfAttributesLeftOut()
        {
            StandInDtm dtm = Host.Dtm(root =>
            {
                // Each edit builds a case that the download must keep: an attribute removed, an
                // empty list entry added ahead of the existing one, and writeAccess dropped from
                // the error behaviour. Two SDO parameter entries are added, plus optional PDO
                // sections and a second PDO.
                Configuration(root, "<cop:ProducerHeartbeatTime producerHeartbeatTime=\"500\"", "<cop:ProducerHeartbeatTime");
                Configuration(root, "<cop:ConsumerHeartbeatTime ", "<cop:ConsumerHeartbeatTime consumerHeartbeatTime=\"\" fdt:writeAccess=\"1\" /><cop:ConsumerHeartbeatTime ");
                Configuration(root, "communicationError=\"1\" fdt:writeAccess=\"1\"", "communicationError=\"1\"");
                Configuration(root, "<cop:PDOParameterList>", "<cop:SDOParameterList>"
                    + "<cop:SDOParameter index=\"4608\" canNodeID=\"3\">" + CobId("cop:COBIdRx", "1536", "1539") + CobId("cop:COBIdTx", "1408", "1411") + "</cop:SDOParameter>"
                    + "<cop:SDOParameter index=\"4609\" canNodeID=\"4\">" + CobId("cop:COBIdRx", "1536", "1540") + CobId("cop:COBIdTx", "1408", "1412") + "</cop:SDOParameter>"
                    + "</cop:SDOParameterList><cop:PDOParameterList>");
                Configuration(root, "</cop:TransmissionType></cop:PDOParameter>", "</cop:TransmissionType>"
                    + "<cop:InhibitTime>" + DataObject("10") + "</cop:InhibitTime><cop:CompatibilityEntry>" + DataObject("0") + "</cop:CompatibilityEntry>"
                    + "<cop:EventTimer>" + DataObject("100") + "</cop:EventTimer><cop:SyncStartValue>" + DataObject("2") + "</cop:SyncStartValue></cop:PDOParameter>"
                    + "<cop:PDOParameter index=\"6145\" name=\"TPDO2\"><cop:COBId dependsOnNodeId=\"1\" offset=\"640\">" + DataObject("643") + "</cop:COBId>"
                    + "<cop:TransmissionType>" + DataObject("254") + "</cop:TransmissionType></cop:PDOParameter>");
            });
            CANopenCommGUI window = Open(dtm, 1, 7);
            Control page = Host.Get<Control>(window, "pageUDBParameters1");
            TreeView devices = Host.Get<TreeView>(page, "treeViewDevices");
            // The XML is taken before the drive is selected and downloaded unchanged, so any entry
            // dropped or reordered by the page would make it differ.
            string before = dtm.Channel.GetParameter(Drive);
            devices.SelectedNode = devices.Nodes[Drive];
            Host.Get<Button>(page, "buttonDownload").PerformClick();

            System.Xml.XmlDocument after = new System.Xml.XmlDocument();
            // Rebuilt elements carry their own cop prefix declaration, so that declaration is
            // removed before the two texts are compared.
            after.LoadXml(dtm.Channel.GetParameter(Drive).Replace(" xmlns:cop=\"#inlineSchema\"", ""));
            Assert.Equal(before, after.OuterXml);
            Close(window);
        }

        [Fact]
        public void UdbParametersShowTheDeviceAndDownloadTheEditedXml()
        {
            StandInDtm dtm = Host.Dtm();
            CANopenCommGUI window = Open(dtm, 1, 7);
            Control page = Host.Get<Control>(window, "pageUDBParameters1");
            // Download stays disabled until a device is selected in the tree.
            Assert.False(Host.Get<Button>(page, "buttonDownload").Enabled);
            TreeView devices = Host.Get<TreeView>(page, "treeViewDevices");
            Assert.Equal(3, devices.Nodes.Count);
            string before = dtm.Channel.GetParameter(Drive);
            devices.SelectedNode = devices.Nodes[Drive];

            string udb = Host.Get<TextBox>(page, "textBoxUDB").Text;
            Assert.StartsWith("<cop:Device", udb);
            // The UDB text box shows the device XML indented, each line starting after
            // Environment.NewLine.
            Assert.Contains(Environment.NewLine + "  <cop:GuardTime guardTime=\"100\"", udb);
            Assert.Contains("FDTChannel", Host.Get<TextBox>(page, "textDTMinfo").Text);
            DataGridView grid = Host.Get<DataGridView>(page, "dataGridViewData");
            System.Collections.Generic.List<string> rows = new System.Collections.Generic.List<string>();
            foreach (DataGridViewRow row in grid.Rows)
                rows.Add(row.Cells[0].Value + "=" + row.Cells[1].Value);
            // a COB-ID section: header, dependsOnNodeId, offset, minValue, maxValue, value
            Func<string, string> cobId = section => rows[rows.IndexOf(section + "=") + 5];
            // Uses the cobId lookup, which goes from the section's header row to its value row
            // five rows down.
            Assert.Equal(new[] { "value=128", "value=256", "value=131" }, new[] { cobId("CobIdSyncMessage"), cobId("CobIdTimeStampObject"), cobId("CobIdEMCY") });
            Assert.Contains("communicationError=1", rows);
            Assert.Contains("specificError=0", rows);
            // Index into rows equals the grid row index, because rows was filled from grid.Rows in
            // order.
            DataGridViewRow guardTime = grid.Rows[rows.IndexOf("guardTime=100")];

            guardTime.Cells[1].Value = "321";
            // Editing a grid cell updates the UDB text, and its tab title gains an asterisk to
            // show the change is not yet downloaded.
            Assert.Equal("UDB*", Host.Get<TabControl>(page, "tabControlData").TabPages[1].Text);
            Host.Get<Button>(page, "buttonDownload").PerformClick();

            // only whitespace and the cop prefix declaration of each rebuilt COBId may differ
            System.Xml.XmlDocument after = new System.Xml.XmlDocument();
            after.LoadXml(dtm.Channel.GetParameter(Drive).Replace(" xmlns:cop=\"#inlineSchema\"", ""));
            // Only the edited guard time may differ from the XML taken before the edit.
            Assert.Equal(before.Replace("guardTime=\"100\"", "guardTime=\"321\""), after.OuterXml);
            Host.Get<TabControl>(window, "tabControl1").SelectedIndex = 6;
            Control download = Host.Get<Control>(window, "pageDeviceDownloadConfiguration1");
            Host.DownloadFirstDevice(download);
            Assert.Contains("[Servo drive 3]  Passed", Host.Get<TextBox>(download, "textBoxErrorInfo").Text);
            // The edited 321 is 0x0141, written low byte first as 4101. This shows the device
            // download uses the XML changed on the UDB page.
            Assert.Contains("100C:00=4101", dtm.Channel.Find(Drive).Writes);
            Assert.Contains("1029:01=01", dtm.Channel.Find(Drive).Writes);
            Close(window);
        }

        [Fact]
        public void XmlFormatIndentsTwoSpacesALevel()
        {
            // XMLFormat is not public and is reached through Host.Call. Text nodes stay in place,
            // so x follows <b /> on the same line.
            Assert.Equal("<a>\n  <b />x\n  <c>\n    <d />\n  </c>\n</a>\n", Host.Call(new PageUDBParameters(), "XMLFormat", "<a><b/>x<c><d/></c></a>"));
        }

        [Fact]
        public void ProcessChannelsOfTheSelectedDevice()
        {
            CANopenCommGUI window = Open(Host.Dtm(), 1, 5);
            Control page = Host.Get<Control>(window, "pageProcessChannelValidation1");
            TreeView devices = Host.Get<TreeView>(page, "treeViewDevices");
            // Tree nodes show the device name and node ID, and are keyed by system tag, so
            // Nodes[Drive] selects the servo drive.
            Assert.Equal(new[] { "Servo drive 3", "I/O module 5", "Encoder 7" }, new[] { devices.Nodes[0].Text, devices.Nodes[1].Text, devices.Nodes[2].Text });

            devices.SelectedNode = devices.Nodes[Drive];

            DataGridView grid = Host.Get<DataGridView>(page, "dataGridViewChannels");
            Assert.Equal(2, grid.Rows.Count);
            // The six cells of the first channel are joined with '|' so one assertion checks the
            // whole row.
            Assert.Equal("Status word|CH1|UINT|387|0|16", string.Join("|", grid.Rows[0].Cells[0].Value, grid.Rows[0].Cells[1].Value, grid.Rows[0].Cells[2].Value, grid.Rows[0].Cells[3].Value, grid.Rows[0].Cells[4].Value, grid.Rows[0].Cells[5].Value));
            Close(window);
        }
    }
}
