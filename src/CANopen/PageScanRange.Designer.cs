namespace CANopen {
    partial class PageScanRange {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageScanRange));
            this.dcScanAddressRanges1 = new dcCANopenAddressRanges();
            this.SuspendLayout();
            // 
            // dcScanAddressRanges1
            // 
            this.dcScanAddressRanges1.CustomFilter = null;
            this.dcScanAddressRanges1.IsPrivateDialogEnabled = true;
            resources.ApplyResources(this.dcScanAddressRanges1, "dcScanAddressRanges1");
            this.dcScanAddressRanges1.MonitoringRefreshTime = System.TimeSpan.Parse("00:00:00");
            this.dcScanAddressRanges1.Name = "dcScanAddressRanges1";
            this.dcScanAddressRanges1.ParameterId = "P_ScanRange_ID";
            // 
            // PageScanRange
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dcScanAddressRanges1);
            this.MinimumSize = new System.Drawing.Size(295, 160);
            this.Name = "PageScanRange";
            this.ResumeLayout(false);
        }

        #endregion

        private dcCANopenAddressRanges dcScanAddressRanges1;
    }
}
