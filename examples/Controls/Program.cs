// Example: the library controls of CANopenCommDTM.dll that no window of it uses, in one window,
// with the host stand-in (stubs/FrameStandIn) as host.
using System;
using System.IO;
using System.Windows.Forms;
using CANopen;
using FrameStandIn;
using JaldeMex.Cet.CANopenCommDTM;
using JaldeMex.DtmGuiLibrary;

namespace ControlsExample
{
    public static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for clipboard,
        /// drag-and-drop and common dialogs.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // The data file is resolved against the application's base directory, so starting the
            // program from another working directory still finds it.
            StandInDtm dtm = new StandInDtm(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandInData.xml"));
            Application.Run(CreateForm(new StandInRuntime(dtm)));
        }

        /// <summary>
        /// Builds a DtmFormControl around the runtime, places the controls in it at fixed pixel
        /// positions, wraps it in a 700 x 424 form and hands that form to the runtime before
        /// returning it.
        /// </summary>
        public static Form CreateForm(StandInRuntime runtime)
        {
            DtmFormControl window = new DtmFormControl(runtime);
            window.Dock = DockStyle.Fill;

            BusLoadChart chart = new BusLoadChart();
            chart.SetBounds(8, 8, 411, 240);
            chart.ChartTitle = "Bus load";
            // Each array is one series of five points, and the string after it is that series'
            // name.
            chart.LoadValues(new float[] { 10, 35, 20, 55, 30 }, "Sent", new float[] { 5, 15, 25, 10, 20 }, "Received", new float[] { 0, 2, 1, 4, 0 }, "Errors");

            dcBusLoad busLoad = new dcBusLoad();
            busLoad.Location = new System.Drawing.Point(430, 8);

            dcTextBox scanAddress = new dcTextBox();
            scanAddress.SetBounds(430, 60, 260, 25);
            scanAddress.ParameterId = "P_ScanAddress_ID";
            scanAddress.CustomFilter = new DataFilterGALRIVANScanAddress();

            dscRadioButtonGALRIVANScanMode scanMode = new dscRadioButtonGALRIVANScanMode();
            scanMode.SetBounds(430, 100, 260, 60);
            ParameterData mode;
            // The mode is read from the window's own DataManager once, when the form is built.
            window.DataManager.GetParameterData("P_ScanMode_ID", out mode);
            scanMode.SetParameterData(mode);

            WizardCANopen_PanelAdvanced advanced = new WizardCANopen_PanelAdvanced();
            // Top 256 = chart top 8 + chart height 240 + gap 8, so the panel starts just below the
            // chart.
            advanced.SetBounds(8, 256, 682, 160);

            // The frame's Apply button: writes what the user changed to the DTM.
            Button apply = new Button();
            apply.Text = "Apply";
            // Right edge 615 + 75 = 690, aligned with the scan address box (430 + 260) and the
            // advanced panel (8 + 682).
            apply.SetBounds(615, 168, 75, 25);
            // The result of ApplyChanges is only printed to the console.
            apply.Click += delegate { Console.WriteLine("Apply: " + window.ApplyChanges()); };

            // The controls are children of the DtmFormControl rather than of the form.
            window.Controls.AddRange(new Control[] { chart, busLoad, scanAddress, scanMode, apply, advanced });
            Form form = new Form();
            form.Text = "CANopenCommDTM controls";
            form.ClientSize = new System.Drawing.Size(700, 424);
            form.Controls.Add(window);
            // The runtime gets the form that is about to be shown.
            runtime.Form = form;
            return form;
        }
    }
}
