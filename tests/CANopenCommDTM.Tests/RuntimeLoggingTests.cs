/*
 * Drives the DTM window's Runtime and Logging tabs against a StandInDtm and checks what the GUI
 * shows against the channel's own state. Counters are read as one colon-joined string in a fixed
 * order, and logging is changed by picking a mode on the Logging tab and calling ApplyChanges. The
 * privateDialog attribute selects how questions reach the user: with "1" they come up as message
 * boxes that the tests answer, and with "0" notices go to the frame log. Tests that start logging
 * stop it through SetLogging before closing the window, so no log file is left open.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using CANOPENCOMMUNICATIONDTMLib;
using CANopen;
using FrameStandIn;
using JaldeMex.DtmGuiLibrary;
using Xunit;

namespace CANopenCommDTM.Tests
{
    public class RuntimeLoggingTests
    {
        /// <summary>
        /// The order here is the order of fields in Shown's result; for example "1:0:0:0:0:1:0"
        /// means one connection and one NMT message.
        /// </summary>
        private static readonly string[] Counters = { "textBoxConnectionCounter", "textBoxSDODownload", "textBoxSDOUpload", "textBoxEmcyMessages", "textBoxEmcySubscriptions", "textBoxNmtMessages", "textBoxErrorMessages" };

        private static string Shown(CANopenCommGUI window)
        {
            PageRuntime page = Host.Get<PageRuntime>(window, "pageRuntime1");
            return string.Join(":", Array.ConvertAll(Counters, name => Host.Get<TextBox>(page, name).Text));
        }

        /// <summary>
        /// Writes privateDialog on the data root and stores logFile as the value of the
        /// P_LogFile_ID parameter before the DTM is created.
        /// </summary>
        private static StandInDtm Dtm(string privateDialog, string logFile)
        {
            return Host.Dtm(root =>
            {
                root.SetAttribute("privateDialog", privateDialog);
                ((XmlElement)root.SelectSingleNode("Parameters/Parameter[@id='P_LogFile_ID']")).SetAttribute("value", logFile);
            });
        }

        private static string NewFolder()
        {
            // A fresh GUID gives a folder name that does not exist yet, which is what the
            // missing-folder tests rely on.
            return Path.Combine(Path.GetTempPath(), "canopen-" + Guid.NewGuid());
        }

        /// <summary>Chooses a log mode on the Logging tab, then Apply in the frame.</summary>
        private static bool ApplyLogMode(CANopenCommGUI window, int mode)
        {
            // The index is the position in the log-mode list; index 0 is shown as "Off".
            Host.Find<ComboBox>(Host.Get<Control>(Host.Get<PageLogging>(window, "pageLogging1"), "dcComboBoxErrorLevel")).SelectedIndex = mode;
            return window.ApplyChanges();
        }

        private static dcTextBox FileBox(CANopenCommGUI window)
        {
            return Host.Get<dcTextBox>(Host.Get<PageLogging>(window, "pageLogging1"), "dcTextBoxLogfile");
        }

        [Fact]
        public void RuntimeTabShowsTheChannelsCountersFollowsBusTrafficAndResets()
        {
            StandInDtm dtm = Host.Dtm();
            dtm.Channel.Connect(true);
            CANopenCommGUI window = Host.Window<CANopenCommGUI>(Host.Show("gui", dtm));
            // A single Connect counts as one connection and one NMT message.
            Assert.Equal("1:0:0:0:0:1:0", Shown(window));

            TabControl tabs = Host.Get<TabControl>(window, "tabControl1");
            tabs.SelectedIndex = 1;
            // Index 6 holds the device download page used next.
            tabs.SelectedIndex = 6;
            Control download = Host.Get<Control>(window, "pageDeviceDownloadConfiguration1");
            Host.DownloadFirstDevice(download);
            // The SDO download counter must equal the number of writes recorded for Drive1, so the
            // figure is taken from the channel and not fixed.
            int writes = dtm.Channel.Find("Bus1/CANopenCommChannel/Drive1").Writes.Count;
            Assert.Equal("1:" + writes + ":0:0:0:1:0", Shown(window));

            tabs.SelectedIndex = 3;
            // Reset clears both the text boxes and the channel's counters, which GetCounters
            // reports in the same "M:" format the window receives.
            Host.Get<Button>(Host.Get<PageRuntime>(window, "pageRuntime1"), "bReset").PerformClick();
            Assert.Equal("0:0:0:0:0:0:0", Shown(window));
            Assert.Equal("M:0:0:0:0:0:0:0", dtm.Channel.GetCounters());
            // Counting starts again from zero after the reset.
            dtm.Channel.Connect(true);
            Assert.Equal("1:0:0:0:0:1:0", Shown(window));
            Host.Close(window.FindForm());
        }

        [Fact]
        public void CounterMessagesInBothFormats()
        {
            CANopenCommGUI window = Host.Window<CANopenCommGUI>(Host.Show("gui", Host.Dtm()));

            // The "M:" form carries all seven counters, while "C:" sets only the connection
            // counter and leaves the other six as they were; the message number is passed once as
            // uint and once as int.
            window.IisFdtActiveX4_ActiveXMessage((uint)messageNumbers.UPDATE_Connections, "M:3:10:8:4:1:2:6");
            Assert.Equal("3:10:8:4:1:2:6", Shown(window));
            window.IisFdtActiveX4_ActiveXMessage((int)messageNumbers.UPDATE_Connections, "C:5");
            Assert.Equal("5:10:8:4:1:2:6", Shown(window));
            Host.Close(window.FindForm());
        }

        [Fact]
        public void LoggingCreatesTheFolderLogsToTheFileAndLocksTheNameUntilStopped()
        {
            string folder = NewFolder();
            string file = Path.Combine(folder, "bus.log");
            StandInDtm dtm = Dtm("0", file);
            CANopenCommGUI window = Host.Window<CANopenCommGUI>(Host.Show("gui", dtm));
            Button browse = Host.Get<Button>(Host.Get<PageLogging>(window, "pageLogging1"), "buttonBrowse");

            // With privateDialog "0", the missing folder is created without asking and the notice
            // ends up in the frame log.
            string frameLog = Host.FrameLog(() => Assert.True(ApplyLogMode(window, 2)));
            Assert.Contains("The path " + folder + " does not exist.", frameLog);
            Assert.True(Directory.Exists(folder));
            Assert.Equal(1, dtm.Channel.GetLogStatus());
            // While logging runs, the file name box is read-only and Browse is disabled, so the
            // name cannot change under an open log.
            Assert.True(FileBox(window).ReadOnly);
            Assert.False(browse.Enabled);
            dtm.Channel.Connect(true);
            // Connection traffic after logging starts is written to the chosen file.
            Assert.Contains("Connected", File.ReadAllText(file));

            // Mode 0 stops logging, unlocks the name and stores "0" as P_LogMode_ID.
            Assert.True(ApplyLogMode(window, 0));
            Assert.Equal(0, dtm.Channel.GetLogStatus());
            Assert.False(FileBox(window).ReadOnly);
            Assert.Equal("0", dtm.GetParameterValue("P_LogMode_ID"));
            Host.Close(window.FindForm());
        }

        [Fact]
        public void WithPrivateDialogsAMissingFolderIsCreatedOnlyAfterYes()
        {
            // Each answer gets its own folder, DTM and window, so the No pass leaves nothing
            // behind for the Yes pass.
            foreach (DialogResult answer in new[] { DialogResult.No, DialogResult.Yes })
            {
                string folder = NewFolder();
                StandInDtm dtm = Dtm("1", Path.Combine(folder, "bus.log"));
                CANopenCommGUI window = Host.Window<CANopenCommGUI>(Host.Show("gui", dtm));
                bool applied = false;

                // The first captured message box text is the folder question; it is answered with
                // the current answer.
                string asked = Host.MessageBoxes(() => applied = ApplyLogMode(window, 1), answer)[0];

                Assert.Equal("The path " + folder + " does not exist. Do you want to create this path?", asked);
                Assert.Equal(answer == DialogResult.Yes, applied);
                Assert.Equal(answer == DialogResult.Yes, Directory.Exists(folder));
                Assert.Equal(answer == DialogResult.Yes ? "1" : "0", dtm.GetParameterValue("P_LogMode_ID"));
                Assert.Equal(answer == DialogResult.Yes ? 1 : 0, dtm.Channel.GetLogStatus());
                // Logging is stopped so the Yes pass does not leave the log file open.
                dtm.Channel.SetLogging(string.Empty, 0);
                Host.Close(window.FindForm());
            }
        }

        [Fact]
        public void AFileTheChannelCannotOpenTurnsLoggingOff()
        {
            string folder = NewFolder();
            // A directory named bus.log means the channel cannot open that path as a file.
            Directory.CreateDirectory(Path.Combine(folder, "bus.log"));
            StandInDtm dtm = Dtm("0", Path.Combine(folder, "bus.log"));
            CANopenCommGUI window = Host.Window<CANopenCommGUI>(Host.Show("gui", dtm));

            string frameLog = Host.FrameLog(() => Assert.True(ApplyLogMode(window, 1)));

            // Apply still returns true, but the failure is logged and both the stored mode and the
            // channel fall back to off.
            Assert.Contains(LocalizedLiterals.Logfile_could_not_be_opened, frameLog);
            Assert.Equal("0", dtm.GetParameterValue("P_LogMode_ID"));
            Assert.Equal(0, dtm.Channel.GetLogStatus());
            Host.Close(window.FindForm());
        }

        [Fact]
        public void AnExistingFileIsOverwrittenOnlyAfterYes()
        {
            string file = Path.Combine(Path.GetTempPath(), "canopen-" + Guid.NewGuid() + ".log");
            File.WriteAllText(file, "old");
            StandInDtm dtm = Dtm("1", file);
            CANopenCommGUI window = Host.Window<CANopenCommGUI>(Host.Show("gui", dtm));
            // Starting from true lets the assertion show that answering No set it to false.
            bool applied = true;

            Assert.Equal(LocalizedLiterals.File_already_exist_override, Host.MessageBoxes(() => applied = ApplyLogMode(window, 1), DialogResult.No)[0]);
            Assert.False(applied);
            // After No, the existing content is untouched.
            Assert.Equal("old", File.ReadAllText(file));

            Host.MessageBoxes(() => applied = ApplyLogMode(window, 1), DialogResult.Yes);
            Assert.True(applied);
            Assert.Equal(1, dtm.Channel.GetLogStatus());
            // Logging is stopped so the temporary file is released.
            dtm.Channel.SetLogging(file, 0);
            Host.Close(window.FindForm());
        }

        [Fact]
        public void AnEmptyStoredFileNameRestoresTheLogModeAndRefusesApply()
        {
            StandInDtm dtm = Dtm("0", "");
            CANopenCommGUI window = Host.Window<CANopenCommGUI>(Host.Show("gui", dtm));

            // With an empty stored name, Apply refuses the change and the combo box goes back to
            // "Off".
            Assert.False(ApplyLogMode(window, 2));

            Assert.Equal("Off", Host.Find<ComboBox>(Host.Get<Control>(Host.Get<PageLogging>(window, "pageLogging1"), "dcComboBoxErrorLevel")).Text);
            Assert.Equal("0", dtm.GetParameterValue("P_LogMode_ID"));
            Host.Close(window.FindForm());
        }

        [Fact]
        public void BrowseOpensTheSaveDialogAtTheFilesFolderAndTakesTheChosenName()
        {
            string folder = NewFolder();
            Directory.CreateDirectory(folder);
            StandInDtm dtm = Dtm("1", Path.Combine(folder, "bus.log"));
            CANopenCommGUI window = Host.Window<CANopenCommGUI>(Host.Show("gui", dtm));
            PageLogging page = Host.Get<PageLogging>(window, "pageLogging1");
            Host.Get<TabControl>(window, "tabControl1").SelectedIndex = 4;
            string chosen = Path.Combine(folder, "chosen.log");
            SaveFileDialog dialog = null;
            // Clicking Browse shows a modal dialog and blocks; a Windows Forms timer still ticks
            // inside that modal loop, so it polls until the dialog's file-name box is visible,
            // types the name and confirms.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                dialog = Host.Get<SaveFileDialog>(page, "fileDialog");
                if (dialog != null && Host.Get<ComboBox>(dialog, "fileNameComboBox").Visible)
                {
                    // Stopping first keeps the next tick from acting on the dialog again.
                    timer.Stop();
                    Host.Get<ComboBox>(dialog, "fileNameComboBox").Text = chosen;
                    Host.Get<Button>(dialog, "openSaveButton").PerformClick();
                }
            };
            timer.Start();

            Host.Get<Button>(page, "buttonBrowse").PerformClick();

            // The dialog opens in the folder of the stored file name.
            Assert.Equal(folder, dialog.InitialDirectory);
            Assert.Equal(chosen, FileBox(window).dscTextBox1.Text);
            // The chosen name only reaches P_LogFile_ID after ApplyChanges.
            window.ApplyChanges();
            Assert.Equal(chosen, dtm.GetParameterValue("P_LogFile_ID"));
            Host.Close(window.FindForm());
        }
    }
}
