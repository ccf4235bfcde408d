/*
 * A WinForms user control that plots up to three float series as line charts, drawn straight onto
 * its own surface. LoadValues copies the arrays into three lists. PaintLineChart runs on Load and
 * on every Paint of the control or its parent. It clamps the size, draws the frame and axes,
 * scales the Y axis to the largest value across all series and puts one X tick on each sample of
 * the first non-empty series. It then calls DrawLine for each series. DrawLine reads scale fields
 * left by the PaintLineChart call in progress, so it only works when called from there.
 */
namespace CANopen
{
    using JaldeMex.DtmGuiLibrary;
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public partial class BusLoadChart : UserControl
    {
        /// <summary>
        /// These brushes are static, so changing one recolors the matching series in every chart
        /// instance; chartTitleColor also colors the no-data messages.
        /// </summary>
        internal static Brush brush1 = Brushes.DarkRed;
        internal static Brush brush2 = Brushes.DarkBlue;
        internal static Brush brush3 = Brushes.DarkGreen;
        internal static Brush chartTitleColor = Brushes.Black;
        internal static Brush xAxisTitleColor = Brushes.Black;
        internal static Brush yAxisTitleColor = Brushes.Black;
        /// <summary>
        /// Each list holds boxed floats added by LoadValues; PaintLineChart and DrawLine unbox them
        /// with (float) casts, which only succeed for float elements.
        /// </summary>
        ArrayList values1 = new ArrayList();
        ArrayList values2 = new ArrayList();
        ArrayList values3 = new ArrayList();
        string chartTitle = string.Empty;
        string xAxisTitle = string.Empty;
        string yAxisTitle = string.Empty;

        /// <summary>
        /// stepx is the horizontal pixels per sample, recomputed by each PaintLineChart and read by
        /// DrawLine so points line up with the X ticks.
        /// </summary>
        float stepx = 1;
        float stepy = 1;
        public BusLoadChart()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The chart is drawn straight onto the control surface with CreateGraphics rather than in
        /// a paint handler. Hooking the parent's Paint and its own makes each repaint of either
        /// redraw the chart after its background was erased.
        /// </summary>
        private void MyChart_Load(object sender, EventArgs e)
        {
            // Load turns both grid options off, so VerticalLines and HorizontalLines only take
            // effect when set after Load and followed by a repaint.
            HLines = false;
            VLines = false;
            PaintLineChart();
            // To handle when chart is placed in a tab (to repaint)
            this.Parent.Paint += Parent_Paint;
            this.Paint += Parent_Paint;
        }

        private void Parent_Paint(object sender, PaintEventArgs e)
        {
            PaintLineChart();
        }

        /// <summary>
        /// Setting this only stores the flag; the dashed lines appear on the next PaintLineChart.
        /// </summary>
        public bool VerticalLines
        {
            get
            {
                return VLines;
            }

            set
            {
                VLines = value;
            }
        }

        public bool HorizontalLines
        {
            get
            {
                return HLines;
            }
            set
            {
                HLines = value;
            }
        }
        public String ChartTitle
        {
            get
            {
                return chartTitle;
            }
            set
            {
                chartTitle = value;
            }
        }
        /// <summary>
        /// Drawn only when non-empty and only once at least one series was plotted, since
        /// PaintLineChart returns earlier otherwise.
        /// </summary>
        public String XAxisTitle
        {
            get
            {
                return xAxisTitle;
            }
            set
            {
                xAxisTitle = value;
            }
        }
        public String YAxisTitle
        {
            get
            {
                return yAxisTitle;
            }
            set
            {
                yAxisTitle = value;
            }
        }
        public void PaintLineChart()
        {
            // Width is kept at least 300 and height between 200 and 320, so W stays at least 200
            // and H between 150 and 270.
            if (this.Width < 300)
            {
                this.Width = 300;
            }
            if (this.Height < 200)
            {
                this.Height = 200;
            }
            if (this.Height > 320)
            {
                this.Height = 320;
            }
            // W is the X-axis length and H the Y-axis length, with the Y axis running from y = 20
            // down to H + 20 at x = 65; a 411 by 240 control gives W = 311 and H = 190.
            W = this.Width - 100;
            H = this.Height - 50;

            Graphics gr = this.CreateGraphics();
            gr.Clear(Color.FromKnownColor(KnownColor.Control));
            Pen p = new Pen(Color.Black, 2);
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            gr.DrawRectangle(p, rect);

            p = new Pen(Color.Black);
            gr.DrawLine(p, new Point(65, 20), new Point(65, (int)(H + 20)));
            gr.DrawLine(p, new Point(65, (int)(H + 20)), new Point((int)W + 60, (int)(H + 20)));

            // Scale state is reset on each paint so a smaller data set does not keep the previous
            // maximum.
            stepx = 1;
            stepy = 1;
            verticalLineMax = 0;
            min_val = 0;
            max_val = 0;

            // min_val and max_val start at 0, so max_val is never below 0. All three series set
            // the scale, so each is plotted within the chart area.
            float v1 = 1;
            foreach (ArrayList values in new ArrayList[] { values1, values2, values3 })
            for (int i = 0; i < values.Count; i++)
            {
                if (min_val > (float)values[i])
                {
                    min_val = (float)values[i];
                }
                if (max_val < (float)values[i])
                {
                    max_val = (float)values[i];
                }
            }
            // Each of the ten Y ticks is one tenth of the maximum, and verticalLineMax works out
            // to the top of the Y axis near y = 20. With max_val = 57 the labels read 5, 11, 17 up
            // to 57, because values of 1 or more are truncated to integers; below 1 the raw float
            // is printed.
            v1 = max_val / 10;
            stepy = H / 10;
            verticalLineMax = (int)((H + 20) - (10 * stepy));
            for (int i = 1; i <= 10; i++)
            {
                gr.DrawLine(p, new Point(63, (int)(H + 20 - i * stepy)), new Point(67, (int)(H + 20 - i * stepy)));
                if (max_val < 1)
                {
                    gr.DrawString((v1 * i).ToString(), new System.Drawing.Font(FontFamily.GenericSansSerif, 7), Brushes.Black, 20, H + 20 - i * stepy - 6);
                }
                else
                {
                    gr.DrawString(((int)(v1 * i)).ToString(), new System.Drawing.Font(FontFamily.GenericSansSerif, 7), Brushes.Black, 20, H + 20 - i * stepy - 6);
                }
                if (HLines)
                {
                    Pen g = new Pen(Color.LightGray);
                    g.DashStyle = DashStyle.Dash;
                    gr.DrawLine(g, new Point(65, (int)(H + 20 - i * stepy)), new Point((int)W + 60, (int)(H + 20 - i * stepy)));
                }
            }

            // The X axis follows the first non-empty series.
            int samples = values1.Count > 0 ? values1.Count : (values2.Count > 0 ? values2.Count : values3.Count);
            // With no samples in any series the message is drawn and painting stops, leaving only
            // the frame and the Y axis with its ticks.
            if (samples > 0)
            {
                // For example, W = 311 with 12 samples gives stepx = 311 / 12 = 25.9, so the last
                // sample sits at 12 * 25.9 + 65 = 376.
                stepx = W / samples;
            }
            else
            {
                // No data
                gr.DrawString(LocalizedLiterals.Select_data_to_be_displayed, new System.Drawing.Font(FontFamily.GenericSansSerif, 12), chartTitleColor, 80, 60);
                gr.Dispose();
                return;
            }

            // X ticks and their 1-based labels, one per sample of that series.
            for (int i = 1; i <= samples; i++)
            {
                // Tick i sits at i * stepx + 65, the same X that DrawLine gives the sample at
                // index i - 1; its label starts 7 pixels left of the tick.
                gr.DrawLine(p, new Point((int)(i * stepx + 65), (int)(H + 20 - 2)), new Point((int)(i * stepx + 65), (int)(H + 20 + 2)));
                gr.DrawString(i.ToString(), new System.Drawing.Font(FontFamily.GenericSansSerif, 7), Brushes.Black, i * stepx + 65 - 7, H + 20 + 5);
                if (VLines)
                {
                    Pen g = new Pen(Brushes.Gray, 1);
                    g.DashStyle = DashStyle.Dash;
                    // Grid lines run from the X axis up to verticalLineMax, the top of the Y axis.
                    gr.DrawLine(g, new Point((int)(i * stepx + 65), (int)(H + 20)), new Point((int)(i * stepx + 65), verticalLineMax));
                }
            }

            int legendTop = 0;
            bool updated = false;
            // Only series with at least two values are plotted, since Graphics.DrawLines needs two
            // points. They are drawn in the order 3, 2, 1, so series 1 ends up on top where lines
            // overlap.
            if (values3.Count > 1)
            {
                DrawLine(gr, values3, name3, brush3, ref legendTop);
                updated = true;
            }

            if (values2.Count > 1)
            {
                DrawLine(gr, values2, name2, brush2, ref legendTop);
                updated = true;
            }

            if (values1.Count > 1)
            {
                DrawLine(gr, values1, name1, brush1, ref legendTop);
                updated = true;
            }

            // If every series has fewer than two values, this message replaces the plot and the
            // axis titles are skipped.
            if (!updated)
            {
                // Not enough data
                gr.DrawString(LocalizedLiterals.Insufficient_Data_to_Display, new System.Drawing.Font(FontFamily.GenericSansSerif, 12), chartTitleColor, 80, 60);
                gr.Dispose();
                return;
            }

            // X axis
            if (!string.IsNullOrEmpty(xAxisTitle))
            {
                // The X title starts at (Width + 40) / 2 with integer division, 17 pixels above
                // the bottom edge; a 411 by 240 control gives (225, 223).
                gr.DrawString(xAxisTitle, new System.Drawing.Font(FontFamily.GenericSansSerif, 7), xAxisTitleColor, (60 + (this.Width - 100) + 20 + 60) / 2, (20 + (this.Height - 50)) + 13);
            }

            // Y axis
            if (!string.IsNullOrEmpty(yAxisTitle))
            {
                StringFormat format = new StringFormat();
                // Displays the text vertically.
                format.FormatFlags = StringFormatFlags.DirectionVertical;
                gr.DrawString(yAxisTitle, new System.Drawing.Font(FontFamily.GenericSansSerif, 7), yAxisTitleColor, 5 - 1, 20, format);
            }
            gr.Dispose();
        }

        /// <summary>
        /// Maps each value to a point, marks it with a 5 by 5 square centered on it and joins the
        /// points. Y is scaled against max_val: with H = 190 and max_val = 57, a value of 28.5
        /// gives v = 50 and Y = 20 + 95 = 115, halfway up the axis.
        /// </summary>
        public void DrawLine(Graphics graph, ArrayList values, string name, Brush brush, ref int legendTop)
        {
            // Draw lines
            Pen p = new Pen(brush, 1);
            Point[] points = new Point[values.Count];
            for (int i = 0; i < values.Count; i++)
            {
                points[i].X = (int)((i + 1) * stepx + 65);
                if (max_val != 0)
                {
                    float v = ((100 * (float)values[i]) / max_val);
                    points[i].Y = (int)(verticalLineMax + H * ((100 - v) / 100));
                }
                else
                {
                    // With max_val at 0, every point is placed on the X axis.
                    points[i].Y = (int)(verticalLineMax + H);
                }
                graph.FillRectangle(brush, points[i].X - 2, points[i].Y - 2, 5, 5);
            }
            graph.DrawLines(p, points);
        }

        /// <summary>
        /// Only shrinks the control to at most 320 by 240; a smaller control is left as is, and the
        /// next paint still enforces the 300 by 200 minimum.
        /// </summary>
        public void ResizeToOriginal()
        {
            if ((this.Width > 320))
            {
                this.Width = 320;
            }
            if ((this.Height > 240))
            {
                this.Height = 240;
            }
        }

        /// <summary>
        /// Each series is cleared first and refilled only when both its array and its name are
        /// non-null; otherwise it stays empty and its name keeps the previous value. Nothing is
        /// redrawn here, so the new data shows on the next PaintLineChart or Paint.
        /// </summary>
        public void LoadValues(float[] v1, string n1, float[] v2, string n2, float[] v3, string n3)
        {
            values1.Clear();
            if (v1 != null && n1 != null)
            {
                foreach (float v in v1)
                {
                    values1.Add(v);
                }
                name1 = n1;
            }

            values2.Clear();
            if (v2 != null && n2 != null)
            {
                foreach (float v in v2)
                {
                    values2.Add(v);
                }
                name2 = n2;
            }

            values3.Clear();
            if (v3 != null && n3 != null)
            {
                foreach (float v in v3)
                {
                    values3.Add(v);
                }
                name3 = n3;
            }
        }
    }
}
