using System;
using System.Windows.Forms;
using System.Xml;
using CANopen;
using FrameStandIn;
using Xunit;

namespace CANopenCommDTM.Tests
{
    public class AddressTableTests
    {
        /// <summary>
        /// Selects tab 1 before the grid is looked up, so the address table page is the one showing
        /// when its grid is returned.
        /// </summary>
        private static DataGridView OpenAddressTable(Form form, out CANopenCommGUI window)
        {
            window = Host.Window<CANopenCommGUI>(form);
            Host.Get<TabControl>(window, "tabControl1").SelectedIndex = 1;
            return Host.Get<DataGridView>(Host.Get<PageAddressTable2>(window, "pageAddressTable1"), "grid");
        }

        /// <summary>
        /// Cell 0 is left out; cells 1 to 4 give "address|name|vendor|state", as in "3|Servo
        /// drive|Vendor A|Online".
        /// </summary>
        private static string Row(DataGridViewRow row)
        {
            return string.Join("|", row.Cells[1].Value, row.Cells[2].Value, row.Cells[3].Value, row.Cells[4].Value);
        }

        [Fact]
        public void AddressTableListsTheChildDevicesAndStoresTheTable()
        {
            StandInDtm dtm = Host.Dtm();
            CANopenCommGUI window;
            DataGridView grid = OpenAddressTable(Host.Show("gui", dtm), out window);

            Assert.Equal(3, grid.Rows.Count);
            Assert.Equal("3|Servo drive|Vendor A|Online", Row(grid.Rows[0]));
            Assert.Equal("7|Encoder|Vendor C|Offline", Row(grid.Rows[2]));
            Assert.True(dtm.Channel.IsAddressTableInitialized());
            Assert.Contains("<Device><Systemtag>Bus1/CANopenCommChannel/IO1</Systemtag><Name>I/O module</Name><Address>5</Address><Vendor>Vendor B</Vendor><State>Online</State></Device>", dtm.GetParameterValue("P_AddressTable_ID"));
            Host.Close(window.FindForm());
        }

        [Fact]
        public void ApplyWritesChangedAddressesAndClearsTheMarks()
        {
            StandInDtm dtm = Host.Dtm();
            CANopenCommGUI window;
            DataGridView grid = OpenAddressTable(Host.Show("gui", dtm), out window);

            // Writing cell 1 counts as an edit of that row's node address; the back colour is its
            // visible mark.
            grid.Rows[0].Cells[1].Value = "10";
            grid.Rows[1].Cells[1].Value = "126";
            Assert.NotEqual(System.Drawing.Color.Empty, grid.Rows[0].Cells[1].Style.BackColor);

            // Once applied, each changed row reaches the channel: Drive1 goes from 3 to 10 and IO1
            // from 5 to 126, the top of the allowed range.
            Assert.True(window.ApplyChanges());
            Assert.Equal(10u, dtm.Channel.Find("Bus1/CANopenCommChannel/Drive1").Address);
            Assert.Equal(126u, dtm.Channel.Find("Bus1/CANopenCommChannel/IO1").Address);
            Assert.Equal(System.Drawing.Color.Empty, grid.Rows[0].Cells[1].Style.BackColor);
            Assert.Empty(Host.Get<PageAddressTable2>(window, "pageAddressTable1").GetChangedEntries());
            Assert.Contains("<Address>126</Address>", dtm.GetParameterValue("P_AddressTable_ID"));
            Host.Close(window.FindForm());
        }

        [Fact]
        public void AnAddressOutsideOneTo126RefusesTheWholeBatch()
        {
            // 0 and 127 lie just outside 1 to 126; every pass builds a new DTM so the previous
            // pass leaves nothing behind.
            foreach (string bad in new[] { "0", "127" })
            {
                StandInDtm dtm = Host.Dtm();
                CANopenCommGUI window;
                DataGridView grid = OpenAddressTable(Host.Show("gui", dtm), out window);
                grid.Rows[0].Cells[1].Value = "10";
                grid.Rows[1].Cells[1].Value = bad;

                // The valid "10" in row 0 is refused with the bad row: both addresses stay at 3
                // and 5, and both edits remain pending.
                Assert.False(window.ApplyChanges());
                Assert.Equal(3u, dtm.Channel.Find("Bus1/CANopenCommChannel/Drive1").Address);
                Assert.Equal(5u, dtm.Channel.Find("Bus1/CANopenCommChannel/IO1").Address);
                Assert.Equal(2, Host.Get<PageAddressTable2>(window, "pageAddressTable1").GetChangedEntries().Count);
                Host.Close(window.FindForm());
            }
        }

        [Fact]
        public void TopologyChangesReachTheAddressTableAndTheDebugPages()
        {
            // The DTM is built over this path directly because the test rewrites the same file and
            // reads it again.
            string data = Host.DataFile(null);
            StandInDtm dtm = new StandInDtm(data);
            CANopenCommGUI window;
            DataGridView grid = OpenAddressTable(Host.Show("gui", dtm), out window);
            // Tabs 5 and 6 are visited before the data changes, so the checks below test pages
            // that were already showing the old topology.
            Host.Get<TabControl>(window, "tabControl1").SelectedIndex = 5;
            Host.Get<TabControl>(window, "tabControl1").SelectedIndex = 6;

            XmlDocument document = new XmlDocument();
            document.Load(data);
            XmlElement devices = (XmlElement)document.SelectSingleNode("StandIn/Devices");
            // Three changes at once: IO1 removed, Sensor1 renamed, Valve1 added at node 9.
            devices.RemoveChild(devices.SelectSingleNode("Device[@systemTag='Bus1/CANopenCommChannel/IO1']"));
            ((XmlElement)devices.SelectSingleNode("Device[@systemTag='Bus1/CANopenCommChannel/Sensor1']")).SetAttribute("name", "Encoder 2");
            XmlElement added = (XmlElement)devices.AppendChild(document.CreateElement("Device"));
            added.SetAttribute("systemTag", "Bus1/CANopenCommChannel/Valve1");
            added.SetAttribute("name", "Valve");
            added.SetAttribute("vendor", "Vendor D");
            added.SetAttribute("address", "9");
            added.SetAttribute("state", "Online");
            document.Save(data);
            dtm.ReloadTopology();

            Assert.Equal(3, grid.Rows.Count);
            Assert.Equal("3|Servo drive|Vendor A|Online", Row(grid.Rows[0]));
            // With IO1 gone, the renamed encoder moves from row 2 to row 1, and the added Valve1
            // follows it as the last row.
            Assert.Equal("7|Encoder 2|Vendor C|Offline", Row(grid.Rows[1]));
            Assert.Equal("9|Valve|Vendor D|Online", Row(grid.Rows[2]));
            TreeView channels = Host.Get<TreeView>(Host.Get<Control>(window, "pageProcessChannelValidation1"), "treeViewDevices");
            // Tree nodes read "name address", so the renamed device shows as "Encoder 2 7".
            Assert.Equal(new[] { "Servo drive 3", "Encoder 2 7", "Valve 9" }, new[] { channels.Nodes[0].Text, channels.Nodes[1].Text, channels.Nodes[2].Text });
            DataGridView download = Host.Get<DataGridView>(Host.Get<Control>(window, "pageDeviceDownloadConfiguration1"), "dataGridViewDevices");
            Assert.Equal(3, download.Rows.Count);
            Assert.Equal("Encoder 2", download.Rows[1].Cells[2].Value);
            Assert.Equal("Valve", download.Rows[2].Cells[2].Value);
            Host.Close(window.FindForm());
        }

        [Fact]
        public void AddressesCannotBeEditedWhileOnline()
        {
            Form form = Host.Show("gui", Host.Dtm());
            // The window goes online before the address page is opened, so the read-only state
            // must already hold when the grid is first shown.
            Host.Window<CANopenCommGUI>(form).OnlineStateChanged(true);
            CANopenCommGUI window;
            DataGridView grid = OpenAddressTable(form, out window);

            // Column 1 holds the node addresses; the toggles below check that it follows each
            // online state change in both directions.
            Assert.True(grid.Columns[1].ReadOnly);
            window.OnlineStateChanged(false);
            Assert.False(grid.Columns[1].ReadOnly);
            window.OnlineStateChanged(true);
            Assert.True(grid.Columns[1].ReadOnly);
            Host.Close(window.FindForm());
        }
    }
}
