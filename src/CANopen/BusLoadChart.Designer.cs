namespace CANopen
{
    partial class BusLoadChart
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BusLoadChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BusLoadChart";
            this.Size = new System.Drawing.Size(411, 240);
            this.Load += new System.EventHandler(this.MyChart_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private float W;
        private float H;
        private bool HLines = false;
        private bool VLines = false;
        string name1, name2, name3;
        private int verticalLineMax = 0;
        float min_val = 0;
        float max_val = 0;
    }
}
