/*
 * Debug page that lists the devices of the address table in a tree and, for the selected one, the
 * process channels the comm channel reports. Init gets the channel and the DataManagement from
 * GlobalDataManager under guid-prefixed keys and fills the tree once. It stops without marking
 * itself initialized while either is missing or the address table is not yet initialized.
 * AddEntry, ChangeEntry and RemoveEntry keep the tree in step, re-reading the address table
 * parameter for each call. Selecting a node fills the grid from GetChildInformation.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using CANOPENCOMMUNICATIONDTMLib;
using JaldeMex.DtmGuiLibrary;
using ToolLib;

namespace CANopen
{
    /// <summary>
    /// Debug page: the devices of the address table and, for the selected one, its process
    /// channels as the DTM reports them.
    /// </summary>
    public class PageProcessChannelValidation : UserControl
    {
        private readonly TreeView treeViewDevices = new TreeView();
        private readonly DataGridView dataGridViewChannels = new DataGridView();
        private ICANopenCommChannel channel;
        private DataManagement manager;
        private bool isInit;

        public PageProcessChannelValidation()
        {
            treeViewDevices.Dock = DockStyle.Left;
            treeViewDevices.Width = 180;
            treeViewDevices.HideSelection = false;
            treeViewDevices.AfterSelect += new TreeViewEventHandler(treeViewDevices_AfterSelect);
            dataGridViewChannels.Dock = DockStyle.Fill;
            dataGridViewChannels.ReadOnly = true;
            dataGridViewChannels.AllowUserToAddRows = false;
            dataGridViewChannels.RowHeadersVisible = false;
            dataGridViewChannels.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewChannels.Columns.Add(Literal.fdt_tag, "Tag");
            dataGridViewChannels.Columns.Add(Literal.fdt_id, "Id");
            dataGridViewChannels.Columns.Add(Literal.fdt_dataType, "Data type");
            dataGridViewChannels.Columns.Add(Literal.cobId, "COB-ID");
            dataGridViewChannels.Columns.Add(Literal.bitOffset, "Bit offset");
            dataGridViewChannels.Columns.Add(Literal.bitLength, "Bit length");
            Controls.Add(dataGridViewChannels);
            Controls.Add(treeViewDevices);
        }

        /// <summary>
        /// Lists the devices of the address table, once it is initialized.
        /// </summary>
        public void Init(string guid)
        {
            // After one successful Init, later calls neither refill nor re-read the tree.
            if (isInit)
                return;
            channel = GlobalDataManager.GetEntry(guid + Literal.CommChannel) as ICANopenCommChannel;
            manager = GlobalDataManager.GetEntry(guid + Literal.DataManager) as DataManagement;
            // Returning before isInit is set lets a later Init call try again.
            if (channel == null || manager == null || !channel.IsAddressTableInitialized())
                return;
            foreach (XmlNode device in AddressTable().SelectNodes("/DeviceList/Device"))
                treeViewDevices.Nodes.Add(device[Literal.Systemtag].InnerText, Label(device));
            isInit = true;
        }

        internal void AddEntry(string systemTag)
        {
            // Find returns null before Init, so entries added before then are picked up only by
            // Init's own fill.
            XmlNode device = Find(systemTag);
            if (isInit && device != null)
                treeViewDevices.Nodes.Add(systemTag, Label(device));
        }

        internal void ChangeEntry(string systemTag)
        {
            XmlNode device = Find(systemTag);
            if (!isInit || device == null)
                return;
            // Searches top-level nodes only, which is where every node is added.
            foreach (TreeNode node in treeViewDevices.Nodes.Find(systemTag, false))
                node.Text = Label(device);
            // The channel grid is reloaded only when the changed device is the one shown.
            if (treeViewDevices.SelectedNode != null && treeViewDevices.SelectedNode.Name == systemTag)
                ShowChannels(systemTag);
        }

        internal void RemoveEntry(string systemTag)
        {
            if (!isInit)
                return;
            treeViewDevices.Nodes.RemoveByKey(systemTag);
            // The grid is cleared only if no node is selected after the removal; otherwise it
            // keeps its rows.
            if (treeViewDevices.SelectedNode == null)
                dataGridViewChannels.Rows.Clear();
        }

        private XmlDocument AddressTable()
        {
            ParameterData param;
            manager.GetParameterData(Literal.P_AddressTable_ID, out param);
            XmlDocument doc = new XmlDocument();
            // With no resolver, no external DTDs or entities are fetched while the table is
            // loaded.
            doc.XmlResolver = null;
            // The whole table is parsed again on each call, so every Find or Init pays for one
            // parse.
            doc.LoadXml(param.GetControlString());
            return doc;
        }

        private XmlNode Find(string systemTag)
        {
            if (!isInit)
                return null;
            foreach (XmlNode device in AddressTable().SelectNodes("/DeviceList/Device"))
            {
                if (device[Literal.Systemtag].InnerText == systemTag)
                    return device;
            }
            return null;
        }

        private static string Label(XmlNode device)
        {
            // The label is the device's Name, then Literal.space, then its Address.
            return device[Literal.Name].InnerText + Literal.space + device[Literal.Address].InnerText;
        }

        private void ShowChannels(string systemTag)
        {
            dataGridViewChannels.Rows.Clear();
            string information = channel.GetChildInformation(systemTag);
            // An empty answer leaves the grid empty.
            if (information.Length == 0)
                return;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(information);
            // GetElementsByTagName finds FDTChannel elements at any depth; an attribute a channel
            // lacks shows as an empty cell, because GetAttribute returns an empty string.
            foreach (XmlElement item in doc.GetElementsByTagName(Literal.FDTChannel))
            {
                dataGridViewChannels.Rows.Add(item.GetAttribute(Literal.fdt_tag), item.GetAttribute(Literal.fdt_id), item.GetAttribute(Literal.fdt_dataType),
                    item.GetAttribute(Literal.cobId), item.GetAttribute(Literal.bitOffset), item.GetAttribute(Literal.bitLength));
            }
        }

        private void treeViewDevices_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Node.Name holds the key given when the node was added, which is the system tag.
            ShowChannels(e.Node.Name);
        }
    }
}
