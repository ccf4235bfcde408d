// Stand-in for the FDT frame application: starts the DTM core, its channel and the frame, and
// shows the DTM window or one of its wizards as the host would.
// FrameStandIn.exe [gui|wizard|scan]   (no argument: gui)
using System;
using System.IO;
using System.Windows.Forms;
using CANopen;
using JaldeMex.Cet.CANopenCommDTM;
using JaldeMex.DtmGuiLibrary;

namespace FrameStandIn
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string mode = args.Length > 0 ? args[0] : "gui";
            Application.EnableVisualStyles();
            StandInDtm dtm = new StandInDtm(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandInData.xml"));
            StandInRuntime runtime = new StandInRuntime(dtm);
            Form form = CreateForm(mode, dtm, runtime);
            if (form == null)
            {
                Console.Error.WriteLine("usage: FrameStandIn.exe [gui|wizard|scan]");
                return 2;
            }
            FileSystemWatcher watcher = new FileSystemWatcher(AppDomain.CurrentDomain.BaseDirectory, "StandInData.xml");
            watcher.SynchronizingObject = form;
            FileSystemEventHandler reload = delegate
            {
                try
                {
                    dtm.ReloadTopology();
                    // The DTM answers new labels as after a language switch; the frame tells the window.
                    IOnTheFlyLocalization localization = dtm.Window as IOnTheFlyLocalization;
                    if (dtm.ReloadLabels() && localization != null)
                        localization.UpdateLanguage();
                }
                catch (Exception error)
                {
                    Console.Error.WriteLine("StandInData.xml: " + error.Message);
                }
            };
            // An editor that saves by renaming a new file over the old one raises Renamed or Created.
            watcher.Changed += reload;
            watcher.Created += reload;
            watcher.Renamed += delegate (object sender, RenamedEventArgs e) { reload(sender, e); };
            watcher.EnableRaisingEvents = true;
            Application.Run(form);
            if (mode != "gui")
                Console.WriteLine(runtime.Result == DialogResult.OK ? "OK" : "Cancel");
            return 0;
        }

        /// <summary>
        /// The frame's form around the window: the DTM window gets Apply, OK and Online; a wizard
        /// closes on its own CloseGui.
        /// </summary>
        public static Form CreateForm(string mode, StandInDtm dtm, StandInRuntime runtime)
        {
            UserControl window;
            switch (mode)
            {
                case "gui": window = new CANopenCommGUI(runtime); break;
                case "wizard": window = new WizardCANopen(runtime); break;
                case "scan": window = new WizardScanCANopen(runtime); break;
                default: return null;
            }
            Form form = new Form();
            form.Text = "FDT frame stand-in - " + mode;
            form.ClientSize = new System.Drawing.Size(window.Width, window.Height + (mode == "gui" ? 36 : 0));
            window.Dock = DockStyle.Fill;
            form.Controls.Add(window);
            runtime.Form = form;
            StdDtmFormControl dtmWindow = window as StdDtmFormControl;
            if (dtmWindow != null)
            {
                dtm.Window = dtmWindow;
                form.Controls.Add(CreateFrameButtons(form, dtm, dtmWindow));
                form.FormClosing += delegate
                {
                    dtm.Window = null;
                    form.Controls.Remove(dtmWindow);
                    try
                    {
                        dtmWindow.Dispose();
                    }
                    catch (ArgumentException)
                    {
                        // The window releases the channel as a COM object; the stand-in's is not one.
                    }
                };
            }
            return form;
        }

        private static Panel CreateFrameButtons(Form form, StandInDtm dtm, StdDtmFormControl window)
        {
            Panel panel = new Panel();
            panel.Dock = DockStyle.Bottom;
            panel.Size = new System.Drawing.Size(form.ClientSize.Width, 36);
            CheckBox online = new CheckBox();
            online.Text = "Online";
            online.SetBounds(8, 8, 100, 22);
            online.CheckedChanged += delegate
            {
                dtm.Channel.Connect(online.Checked);
                window.OnlineStateChanged(online.Checked);
            };
            Button apply = new Button();
            apply.Text = "Apply";
            apply.SetBounds(form.ClientSize.Width - 170, 6, 75, 25);
            apply.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            apply.Click += delegate { Console.WriteLine("Apply: " + window.ApplyChanges()); };
            Button ok = new Button();
            ok.Text = "OK";
            ok.SetBounds(form.ClientSize.Width - 85, 6, 75, 25);
            ok.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ok.Click += delegate
            {
                if (window.ApplyChanges())
                    form.Close();
            };
            panel.Controls.Add(online);
            panel.Controls.Add(apply);
            panel.Controls.Add(ok);
            return panel;
        }
    }
}
