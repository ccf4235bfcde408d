/*
 * Checks library controls inside the form built by ControlsExample.Program. ShowExample creates
 * that form over a StandInRuntime, shows it, pumps messages and returns its DtmFormControl. Each
 * test finds its control with Host.Find and reads values through the control or its private
 * fields. Stored parameters are read back from the DTM after ApplyChanges.
 */
using System;
using System.Windows.Forms;
using CANopen;
using FrameStandIn;
using JaldeMex.Cet.CANopenCommDTM;
using JaldeMex.DtmGuiLibrary;
using Xunit;

namespace CANopenCommDTM.Tests
{
    public class LibraryControlTests
    {
        private static DtmFormControl ShowExample(StandInDtm dtm)
        {
            Form form = ControlsExample.Program.CreateForm(new StandInRuntime(dtm));
            form.Show();
            Application.DoEvents();
            return Host.Window<DtmFormControl>(form);
        }

        [Fact]
        public void ChartScalesFromAllSeriesAndRedrawsWhenItselfIsRepainted()
        {
            BusLoadChart chart = Host.Find<BusLoadChart>(ShowExample(Host.Dtm()));

            // Series b's 200 is the largest value across all series, so max_val is 200. The step
            // divides the width less 100 by 3, the length of the longest series.
            chart.LoadValues(new float[] { 1, 5, 2 }, "a", new float[] { 100, 200 }, "b", null, null);
            chart.PaintLineChart();

            Assert.Equal(200f, Host.Get<float>(chart, "max_val"));
            Assert.Equal((chart.Width - 100) / 3f, Host.Get<float>(chart, "stepx"));

            chart.LoadValues(new float[] { 1, 2 }, "a", null, null, null, null);
            // The chart is only invalidated and repainted, without calling PaintLineChart. The
            // scale still drops to 2, so painting recomputes it from the loaded values.
            chart.Invalidate();
            chart.Update();
            Application.DoEvents();
            Assert.Equal(2f, Host.Get<float>(chart, "max_val"));
            chart.FindForm().Close();
        }

        [Fact]
        public void ScanAddressFilterShowsTheMiddleFieldAndKeepsTheOthersOnSet()
        {
            StandInDtm dtm = Host.Dtm();
            DtmFormControl window = ShowExample(dtm);
            dcTextBox box = Host.Find<dcTextBox>(window);
            // 17 is the middle field of the stored scan address parameter.
            Assert.Equal("17", box.dscTextBox1.Text);

            Host.TypeInto(box, "20");
            window.ApplyChanges();

            // Only the middle field takes the typed 20, and the 5 and ms around it are kept.
            Assert.Equal("5;20;ms;", dtm.GetParameterValue("P_ScanAddress_ID"));
            window.FindForm().Close();
        }

        [Fact]
        public void ScanModeSwitchesTheMultipointButton()
        {
            StandInDtm dtm = Host.Dtm();
            DtmFormControl window = ShowExample(dtm);
            dscRadioButtonGALRIVANScanMode mode = Host.Find<dscRadioButtonGALRIVANScanMode>(window);
            RadioButton[] buttons = Host.Get<RadioButton[]>(mode, "radioButtons");
            Assert.Equal("Single point", buttons[0].Text);
            Assert.True(buttons[0].Checked);
            Assert.True(buttons[1].Enabled);

            mode.EnableMultimode(false);
            Assert.False(buttons[1].Enabled);
            mode.EnableMultimode(true);
            Assert.True(buttons[1].Enabled);
            buttons[1].Checked = true;
            window.ApplyChanges();

            // The stored mode is the index of the checked button, 1 for the second.
            Assert.Equal("1", dtm.GetParameterValue("P_ScanMode_ID"));
            window.FindForm().Close();
        }

        [Fact]
        public void BusLoadBarShowsItsParameter()
        {
            DtmFormControl window = ShowExample(Host.Dtm());

            // The bar shows the bus load parameter from the data file as its value.
            Assert.Equal(42, Host.Get<ProgressBar>(Host.Find<dcBusLoad>(window), "progressBar1").Value);
            window.FindForm().Close();
        }
    }
}
