/*
 * Checks three ToolLib helpers: reading one attribute from every matching element of an XML
 * string, range checks on numeric text, and removing GlobalDataManager entries by key prefix.
 * GlobalDataManager is used through static calls, so its entries can outlast a single test.
 */
using ToolLib;
using Xunit;

namespace CANopenCommDTM.Tests
{
    public class ToolLibTests
    {
        [Fact]
        public void ExtractAttributeFromElementList_TakesEveryElementInOrder()
        {
            // Matches are found at any depth and in document order; an element of another name is
            // skipped, and a matching element without the attribute yields "".
            string xml = "<Config><SupportedBaudrate baudrate=\"125\"/><Other baudrate=\"9\"/><Group><SupportedBaudrate baudrate=\"500\"/></Group><SupportedBaudrate/></Config>";

            Assert.Equal(new[] { "125", "500", "" }, Tools.ExtractAttributeFromElementList(xml, "SupportedBaudrate", "baudrate"));
            Assert.Empty(Tools.ExtractAttributeFromElementList(xml, "CANDevice", "hardwareId"));
        }

        [Fact]
        public void IsValueInRange_AcceptsOnlyWholeNumbersWithinBounds()
        {
            // Both bounds are inclusive; empty text, letters, decimals and leading spaces are all
            // rejected.
            Assert.True(Tools.IsValueInRange("1", 1, 126));
            Assert.True(Tools.IsValueInRange("126", 1, 126));
            Assert.False(Tools.IsValueInRange("0", 1, 126));
            Assert.False(Tools.IsValueInRange("127", 1, 126));
            Assert.False(Tools.IsValueInRange("", 1, 126));
            Assert.False(Tools.IsValueInRange("12a", 1, 126));
            Assert.False(Tools.IsValueInRange("1.5", 1, 126));
            Assert.False(Tools.IsValueInRange(" 12", 1, 126));
        }

        [Fact]
        public void RemoveEntriesStartingWithId_KeepsOtherWindowsEntries()
        {
            GlobalDataManager.SetEntry("windowADTM", 1);
            GlobalDataManager.SetEntry("windowAChannelPath", "Bus1");
            GlobalDataManager.SetEntry("windowBDTM", 2);

            // Every key that begins with "windowA" goes, while keys for other windows stay.
            GlobalDataManager.RemoveEntriesStartingWithId("windowA");

            Assert.Null(GlobalDataManager.GetEntry("windowADTM"));
            Assert.Null(GlobalDataManager.GetEntry("windowAChannelPath"));
            Assert.Equal(2, GlobalDataManager.GetEntry("windowBDTM"));
        }
    }
}
