/*
 * Exercises the DTM window as the frame opens it: header texts, the five main tabs, help topics
 * per tab, enabling by online state and user level, the Ctrl+A then Ctrl+L debug toggle, the scan
 * wizard's buttons, language reload and a constructor failure. Each test opens the window through
 * Host.Show with a StandInDtm and closes it at the end. The language test edits the DTM's data
 * file on disk, reloads the labels and then asks the window to update.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using CANopen;
using FrameStandIn;
using JaldeMex.DtmGuiLibrary;
using Xunit;

namespace CANopenCommDTM.Tests
{
    public class StartTests
    {
        /// <summary>
        /// The five main pages, used to check that each one is disabled.
        /// </summary>
        private static readonly string[] PageFields = { "pageConfiguration1", "pageAddressTable1", "pageScanRange1", "pageRuntime1", "pageLogging1" };

        private static string HelpKeyword(CANopenCommGUI window)
        {
            return Host.Get<HelpProvider>(window, "helpProvider").GetHelpKeyword(window);
        }

        private static TabControl Tabs(CANopenCommGUI window)
        {
            return Host.Get<TabControl>(window, "tabControl1");
        }

        [Fact]
        public void StartOpensTheDtmWindowWithHeaderAndFiveTabs()
        {
            Form form = Host.Show("gui", Host.Dtm());
            CANopenCommGUI window = Host.Window<CANopenCommGUI>(form);

            Assert.Equal("CANopen Communication DTM", Host.Get<Label>(window, "labelDeviceNameAndType").Text);
            Assert.Equal("Version 1.0.0 (stand-in)", Host.Get<Label>(window, "labelDeviceDescription").Text);
            // ConvertAll over an empty five-element array only makes a five-slot string array,
            // which the loop then fills.
            string[] tabs = Array.ConvertAll(new TabPage[5], t => (string)null);
            for (int i = 0; i < 5; i++)
                tabs[i] = Tabs(window).TabPages[i].Text;
            Assert.Equal(new[] { "Configuration", "Address table", "Scan range", "Runtime", "Logging" }, tabs);
            Host.Close(form);
        }

        [Fact]
        public void HelpTopicFollowsTheSelectedTab()
        {
            Form form = Host.Show("gui", Host.Dtm());
            CANopenCommGUI window = Host.Window<CANopenCommGUI>(form);
            string dllFolder = System.IO.Path.GetDirectoryName(typeof(CANopenCommGUI).Assembly.Location);

            string[] topics = { "ccomdtm_D-SE-0012820.htm", "ccomdtm_D-SE-0012824.htm", "ccomdtm_D-SE-0012825.htm", "ccomdtm_D-SE-0012826.htm", "ccomdtm_D-SE-0012828.htm" };
            // Counting down means each assignment selects a different tab from the one before it,
            // so every selection is a real change.
            for (int i = 4; i >= 0; i--)
            {
                Tabs(window).SelectedIndex = i;
                Assert.Equal(topics[i], HelpKeyword(window));
            }
            // The help file is expected next to the assembly, joined with a backslash.
            Assert.Equal(dllFolder + "\\CANopenCommDTM.chm", Host.Get<HelpProvider>(window, "helpProvider").HelpNamespace);
            Host.Close(form);
        }

        [Fact]
        public void OnlineDisablesConfigurationAndLoggingForDesigners()
        {
            Form form = Host.Show("gui", Host.Dtm());
            CANopenCommGUI window = Host.Window<CANopenCommGUI>(form);

            // Going online disables Configuration and Logging but leaves Scan range usable.
            window.OnlineStateChanged(true);
            Assert.False(Host.Get<Control>(window, "pageConfiguration1").Enabled);
            Assert.False(Host.Get<Control>(window, "pageLogging1").Enabled);
            Assert.True(Host.Get<Control>(window, "pageScanRange1").Enabled);

            window.OnlineStateChanged(false);
            Assert.True(Host.Get<Control>(window, "pageConfiguration1").Enabled);
            Assert.True(Host.Get<Control>(window, "pageLogging1").Enabled);
            Host.Close(form);
        }

        [Fact]
        public void UserLevelBelowDesignerDisablesAllPagesWhateverTheOnlineState()
        {
            // The test name treats userLevel "3" as below designer; at that level every page stays
            // disabled whether the window is online or offline.
            Form form = Host.Show("gui", Host.Dtm(data => data.SetAttribute("userLevel", "3")));
            CANopenCommGUI window = Host.Window<CANopenCommGUI>(form);

            window.OnlineStateChanged(true);
            window.OnlineStateChanged(false);

            foreach (string page in PageFields)
                Assert.False(Host.Get<Control>(window, page).Enabled, page);
            Host.Close(form);
        }

        [Fact]
        public void CtrlALTogglesTheDebugFlagAndSaysSoInTheFrameLog()
        {
            StandInDtm dtm = Host.Dtm(data => data.SetAttribute("privateDialog", "0"));
            Form form = Host.Show("gui", dtm);
            TabControl tabs = Tabs(Host.Window<CANopenCommGUI>(form));
            // OnKeyDown is protected, so it is invoked through reflection to send the key chord
            // straight to the tab control without needing focus.
            MethodInfo keyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
            Action chord = () =>
            {
                keyDown.Invoke(tabs, new object[] { new KeyEventArgs(Keys.Control | Keys.A) });
                keyDown.Invoke(tabs, new object[] { new KeyEventArgs(Keys.Control | Keys.L) });
            };

            Assert.Contains("Advanced logging has been activated", Host.FrameLog(chord));
            Assert.True(dtm.Channel.GetFlagDebugMode());
            // Sending the same chord again switches the flag back off.
            Assert.Contains("Advanced logging has been deactivated", Host.FrameLog(chord));
            Assert.False(dtm.Channel.GetFlagDebugMode());
            Host.Close(form);
        }

        [Fact]
        public void ScanWizardClosesWithOkOrCancel()
        {
            foreach (string button in new[] { "ok", "cancel" })
            {
                StandInRuntime runtime;
                // "scan" opens the scan wizard; the runtime keeps the dialog result the wizard
                // reports.
                Form form = Host.Show("scan", Host.Dtm(), out runtime);
                Host.Get<Button>(Host.Window<JaldeMex.Cet.CANopenCommDTM.WizardScanCANopen>(form), button).PerformClick();
                // DoEvents lets the close run before visibility is checked.
                Application.DoEvents();

                Assert.False(form.Visible);
                Assert.Equal(button == "ok" ? DialogResult.OK : DialogResult.Cancel, runtime.Result);
            }
        }

        [Fact]
        public void LanguageUpdateShowsTheDtmsNewTextsKeepsTheValuesAndSetsTheHelpFileAgain()
        {
            string data = Host.DataFile(null);
            StandInDtm dtm = new StandInDtm(data);
            Form form = Host.Show("gui", dtm);
            CANopenCommGUI window = Host.Window<CANopenCommGUI>(form);
            ComboBox mode = Host.Find<ComboBox>(Host.Get<Control>(Host.Get<PageConfiguration>(window, "pageConfiguration1"), "dcComboBoxCommMode"));
            mode.SelectedIndex = 1;
            Tabs(window).SelectedIndex = 3;
            // The keyword is cleared so that the later check proves UpdateLanguage sets it again
            // for tab 3.
            Host.Get<HelpProvider>(window, "helpProvider").SetHelpKeyword(window, null);

            XmlDocument document = new XmlDocument();
            document.Load(data);
            // Appends " (de)" to the labels of the comm-mode enum entries and of the scan-range
            // parameter, then saves the file that the DTM reads.
            foreach (XmlElement item in document.SelectNodes("//Parameter[@id='P_CommMode_ID']/Enum | //Parameter[@id='P_ScanRange_ID']"))
                item.SetAttribute("label", item.GetAttribute("label") + " (de)");
            document.Save(data);
            // The DTM reloads the labels first, so the window's update picks up the new texts.
            Assert.True(dtm.ReloadLabels());
            Assert.True(((IOnTheFlyLocalization)window).UpdateLanguage());

            Assert.Equal(new object[] { "CANopen (de)", "Modbus TCP (de)" }, new[] { mode.Items[0], mode.Items[1] });
            // Relabelling keeps the selected index, and ApplyChanges later stores that kept
            // selection as "1".
            Assert.Equal(1, mode.SelectedIndex);
            Control ranges = Host.Get<Control>(Host.Get<PageScanRange>(window, "pageScanRange1"), "dcScanAddressRanges1");
            Assert.Equal("Scan range (de)", Host.Get<GroupBox>(ranges, "groupBox1").Text);
            Assert.Equal("ccomdtm_D-SE-0012826.htm", HelpKeyword(window));
            window.ApplyChanges();
            Assert.Equal("1", dtm.GetParameterValue("P_CommMode_ID"));
            Assert.Equal("A;;;", dtm.GetParameterValue("P_ScanRange_ID"));
            Host.Close(form);
        }

        [Fact]
        public void RuntimeWithoutTheDtmInterfaceMakesTheConstructorThrow()
        {
            // A runtime wrapping a plain object lacks the DTM interface, so the constructor throws
            // a plain Exception carrying the pointerexception literal.
            Exception error = Assert.Throws<Exception>(() => new CANopenCommGUI(new StandInRuntime(new object())));

            Assert.Equal(LocalizedLiterals.pointerexception, error.Message);
        }
    }
}
