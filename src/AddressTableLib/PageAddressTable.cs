/*
 * Shows the child devices of one channel in a grid and keeps a DeviceList XML copy of it up to
 * date. Init reads each child's device XML from an IFdtContainer that GlobalDataManager holds
 * under a guid-prefixed key. After Init, the CoreSync_* calls refresh, add or drop single rows.
 * Every fill or sync rebuilds the XML from the grid and passes it to the virtual
 * StoreAddressResults. User edits of the Address column are coloured and collected in a table
 * until ResetChanges; the loading flag keeps edits made by code out of that table.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Jigfdt.Fdt100;
using ToolLib;

namespace AddressTableLib
{
    /// <summary>
    /// Lists the child devices of the channel (address, name, vendor, state) from the frame's
    /// topology. Addresses can be edited while offline; edits are marked until ResetChanges.
    /// </summary>
    public class PageAddressTable : UserControl
    {
        /// <summary>
        /// These indexes follow the order of the Columns.Add calls in the constructor, so the two
        /// must change together.
        /// </summary>
        private const int ColumnTag = 0, ColumnAddress = 1, ColumnName = 2, ColumnVendor = 3, ColumnState = 4;
        /// <summary>
        /// Kept as an ARGB int because the same int is also stored in each change entry.
        /// </summary>
        private static readonly int ChangedColor = Color.Yellow.ToArgb();
        /// <summary>The elements of a Device in the address table and the columns they come from.</summary>
        private static readonly string[] TableElements = { "Systemtag", "Name", "Address", "Vendor", "State" };
        /// <summary>
        /// TableColumns[i] is the grid column for TableElements[i], so the XML order differs from
        /// the grid order; for example element "Name" (i = 1) is read from column 2.
        /// </summary>
        private static readonly int[] TableColumns = { ColumnTag, ColumnName, ColumnAddress, ColumnVendor, ColumnState };

        protected string guid;
        private readonly DataGridView grid = new DataGridView();
        /// <summary>
        /// Keyed by system tag, so a second edit of the same row replaces the first entry.
        /// </summary>
        private readonly Hashtable changes = new Hashtable();
        /// <summary>
        /// Sync ignores every call until the first Init has filled the grid.
        /// </summary>
        private bool initialized;
        /// <summary>
        /// Set while code writes cells, so grid_CellValueChanged does not take those writes for
        /// user edits.
        /// </summary>
        private bool loading;

        public PageAddressTable()
        {
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("Systemtag", "System tag");
            grid.Columns.Add("Address", "Address");
            grid.Columns.Add("Name", "Name");
            grid.Columns.Add("Vendor", "Vendor");
            grid.Columns.Add("State", "State");
            // The tag column stays hidden but is the row key used by FindRow and by the change
            // entries.
            grid.Columns[ColumnTag].Visible = false;
            // Name, vendor and state are always read-only; only the address column's state is
            // switched, by SetOnline.
            for (int i = ColumnName; i <= ColumnState; i++)
                grid.Columns[i].ReadOnly = true;
            grid.CellValueChanged += new DataGridViewCellEventHandler(grid_CellValueChanged);
            Controls.Add(grid);
        }

        /// <summary>
        /// Hands the address table on; the derived page decides where it is kept.
        /// </summary>
        public virtual void StoreAddressResults(string addressTable)
        {
        }

        /// <summary>
        /// Reads the child devices of this channel from the frame's topology, shows them and
        /// stores the address table. The online state is the window's, given through SetOnline.
        /// </summary>
        public void Init(string guid, bool isOnline, int x)
        {
            this.guid = guid;
            // Both lookups use keys built from the guid, so Init needs these entries to be
            // registered for this guid first.
            IFdtContainer container = GlobalDataManager.GetEntry(guid + "FdtContainer") as IFdtContainer;
            string channelPath = GlobalDataManager.GetEntry(guid + "ChannelPath") as string;
            loading = true;
            grid.Rows.Clear();
            // Index -1 makes SetRow append a new row for each child.
            foreach (string systemTag in container.GetChildSystemTags(channelPath))
                SetRow(-1, container.GetChildDevice(systemTag));
            loading = false;
            // Cleared after the refill because the new rows carry no user edits.
            changes.Clear();
            initialized = true;
            StoreAddressResults(BuildAddressTable());
        }

        public void PageDisable()
        {
            Enabled = false;
        }

        public void SetOnline(bool online)
        {
            grid.Columns[ColumnAddress].ReadOnly = online;
        }

        public void CoreSync_ChangeEntry(string systemTag)
        {
            Sync(systemTag, true);
        }

        public void CoreSync_AddEntry(string systemTag)
        {
            Sync(systemTag, true);
        }

        public void CoreSync_RemoveEntry(string systemTag)
        {
            Sync(systemTag, false);
        }

        /// <summary>
        /// systemTag → ArrayList { new address text, colour of the marked cell }.
        /// </summary>
        public Hashtable GetChangedEntries()
        {
            // Hashtable.Clone is shallow: the caller gets its own table, but the ArrayList values
            // are shared with this page.
            return (Hashtable)changes.Clone();
        }

        public void ResetChanges()
        {
            changes.Clear();
            // Color.Empty gives the cell back the grid's default background.
            foreach (DataGridViewRow row in grid.Rows)
                row.Cells[ColumnAddress].Style.BackColor = Color.Empty;
        }

        /// <summary>
        /// keep = false always removes the row. keep = true also removes it when the container no
        /// longer returns the device; otherwise SetRow updates the row, or appends one when FindRow
        /// finds none, so an add for a tag that is already listed does not duplicate it.
        /// </summary>
        private void Sync(string systemTag, bool keep)
        {
            if (!initialized)
                return;
            int index = FindRow(systemTag);
            IFdtContainer container = GlobalDataManager.GetEntry(guid + "FdtContainer") as IFdtContainer;
            string device = keep ? container.GetChildDevice(systemTag) : null;
            loading = true;
            if (device == null)
            {
                if (index >= 0)
                    grid.Rows.RemoveAt(index);
                // A removed device's pending address edit is dropped with it.
                changes.Remove(systemTag);
            }
            else
            {
                // The address cell is overwritten under loading, so any pending change entry and
                // its yellow colour are left as they were.
                SetRow(index, device);
            }
            loading = false;
            StoreAddressResults(BuildAddressTable());
        }

        private void SetRow(int index, string deviceXml)
        {
            XmlDocument document = new XmlDocument();
            // LoadXml throws XmlException if the device text is not well-formed XML.
            document.LoadXml(deviceXml);
            XmlElement device = document.DocumentElement;
            // The cell order matches the grid columns: tag, address, name, vendor, state.
            object[] cells = { ElementText(device, "Systemtag"), ElementText(device, "Address"), ElementText(device, "Name"), ElementText(device, "Vendor"), ElementText(device, "State") };
            if (index < 0)
                grid.Rows.Add(cells);
            else
                grid.Rows[index].SetValues(cells);
        }

        private static string ElementText(XmlElement device, string name)
        {
            XmlNode node = device.SelectSingleNode(name);
            // A missing element leaves its cell empty rather than failing.
            return node == null ? string.Empty : node.InnerText;
        }

        private int FindRow(string systemTag)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                // Equals(object) against the cell value matches only cells holding a string with
                // the same text.
                if (systemTag.Equals(row.Cells[ColumnTag].Value))
                    return row.Index;
            }
            return -1;
        }

        private string BuildAddressTable()
        {
            StringBuilder table = new StringBuilder("<DeviceList>");
            foreach (DataGridViewRow row in grid.Rows)
            {
                table.Append("<Device>");
                for (int i = 0; i < TableElements.Length; i++)
                    table.AppendFormat("<{0}>{1}</{0}>", TableElements[i], System.Security.SecurityElement.Escape(Convert.ToString(row.Cells[TableColumns[i]].Value)));
                table.Append("</Device>");
            }
            return table.Append("</DeviceList>").ToString();
        }

        private void grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Rows filled by code, the header row (index -1) and every column except Address are
            // ignored.
            if (loading || e.RowIndex < 0 || e.ColumnIndex != ColumnAddress)
                return;
            DataGridViewRow row = grid.Rows[e.RowIndex];
            row.Cells[ColumnAddress].Style.BackColor = Color.FromArgb(ChangedColor);
            // The entry holds the new address text and the ARGB int of the highlight colour.
            changes[row.Cells[ColumnTag].Value.ToString()] = new ArrayList { Convert.ToString(row.Cells[ColumnAddress].Value), ChangedColor };
        }
    }
}
