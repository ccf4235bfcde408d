/*
 * Checks that each settings page, wizard panel and helper control builds its layout with the
 * expected English texts, and that every string property on LocalizedLiterals returns a non-empty
 * text. Texts and column headers are read from private fields looked up by name through Host.Get,
 * so a renamed designer field fails here just like a changed text.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using CANopen;
using JaldeMex.Cet.CANopenCommDTM;
using Xunit;

namespace CANopenCommDTM.Tests
{
    public class ResourceTests
    {
        private static string Text(Control control, string field)
        {
            return Host.Get<Control>(control, field).Text;
        }

        private static string Header(Control control, string field)
        {
            return Host.Get<DataGridViewColumn>(control, field).HeaderText;
        }

        [Fact]
        public void EveryPageAndControlConstructsWithItsLayout()
        {
            Assert.Equal("Baud rate:", Text(new PageConfiguration(), "labelBaudrate"));
            Assert.Equal("Browse...", Text(new PageLogging(), "buttonBrowse"));
            Assert.Equal("Reset", Text(new PageRuntime(), "bReset"));
            // The scan page nests its address-range control in a field, so the radio button is
            // looked up one level deeper.
            Assert.Equal("Single", Text(Host.Get<Control>(new PageScanRange(), "dcScanAddressRanges1"), "radioButtonSingle"));
            Assert.Equal("All", Text(new dcCANopenAddressRanges(), "radioButtonAll"));
            Assert.Equal("Bus load", Text(new dcBusLoad(), "label1"));
            PageDeviceDownloadConfiguration download = new PageDeviceDownloadConfiguration();
            Assert.Equal("Select all", Text(download, "buttonSelectAll"));
            Assert.Equal("Address", Header(download, "Column2"));
            PageUDBParameters udb = new PageUDBParameters();
            Assert.Equal("UDB", Text(udb, "tabPageUDB"));
            Assert.Equal("Tag / attribute", Header(udb, "TagAttribute"));
            // The basic wizard panel needs a string argument; a fresh GUID string is enough for
            // its layout to build.
            Assert.Equal("Target address:", Text(new WizardCANopen_PanelBasic(Guid.NewGuid().ToString()), "label1"));
            Assert.Equal("Advanced", Text(new WizardCANopen_PanelAdvanced(), "tabPageAdvanced"));
        }

        [Fact]
        public void LocalizedLiteralsAnswersEveryName()
        {
            PropertyInfo[] texts = typeof(LocalizedLiterals).GetProperties(BindingFlags.Public | BindingFlags.Static);
            foreach (PropertyInfo text in texts)
            {
                // Only string properties are checked and counted; properties of other types are
                // skipped.
                if (text.PropertyType == typeof(string))
                    Assert.False(string.IsNullOrEmpty((string)text.GetValue(null)), text.Name);
            }
            // The count pins the set of literals at 44, so adding or removing one in the resources
            // must be matched here.
            Assert.Equal(44, Array.FindAll(texts, t => t.PropertyType == typeof(string)).Length);
            // The X1 placeholder is what callers replace with a path, as the logging tests show
            // with "The path " + folder + " does not exist.".
            Assert.Contains("X1", LocalizedLiterals.The_path_X1_does_not_exist);
        }
    }
}
