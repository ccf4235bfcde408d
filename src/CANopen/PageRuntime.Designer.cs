namespace CANopen {
    partial class PageRuntime {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageRuntime));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.bReset = new System.Windows.Forms.Button();
            this.textBoxConnectionCounter = new System.Windows.Forms.TextBox();
            this.labelConnectionCounter = new System.Windows.Forms.Label();
            this.labelSDODownload = new System.Windows.Forms.Label();
            this.textBoxSDODownload = new System.Windows.Forms.TextBox();
            this.labelSDOUpload = new System.Windows.Forms.Label();
            this.textBoxSDOUpload = new System.Windows.Forms.TextBox();
            this.labelEmcyMessages = new System.Windows.Forms.Label();
            this.textBoxEmcyMessages = new System.Windows.Forms.TextBox();
            this.labelEmcySubscriptions = new System.Windows.Forms.Label();
            this.textBoxEmcySubscriptions = new System.Windows.Forms.TextBox();
            this.labelNmtMessages = new System.Windows.Forms.Label();
            this.textBoxNmtMessages = new System.Windows.Forms.TextBox();
            this.labelErrorMessages = new System.Windows.Forms.Label();
            this.textBoxErrorMessages = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelErrorMessages);
            this.groupBox1.Controls.Add(this.textBoxErrorMessages);
            this.groupBox1.Controls.Add(this.labelNmtMessages);
            this.groupBox1.Controls.Add(this.textBoxNmtMessages);
            this.groupBox1.Controls.Add(this.labelEmcySubscriptions);
            this.groupBox1.Controls.Add(this.textBoxEmcySubscriptions);
            this.groupBox1.Controls.Add(this.labelEmcyMessages);
            this.groupBox1.Controls.Add(this.textBoxEmcyMessages);
            this.groupBox1.Controls.Add(this.labelSDOUpload);
            this.groupBox1.Controls.Add(this.textBoxSDOUpload);
            this.groupBox1.Controls.Add(this.labelSDODownload);
            this.groupBox1.Controls.Add(this.textBoxSDODownload);
            this.groupBox1.Controls.Add(this.labelConnectionCounter);
            this.groupBox1.Controls.Add(this.textBoxConnectionCounter);
            this.groupBox1.Controls.Add(this.bReset);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // bReset
            // 
            resources.ApplyResources(this.bReset, "bReset");
            this.bReset.Name = "bReset";
            this.bReset.UseVisualStyleBackColor = true;
            this.bReset.Click += new System.EventHandler(this.bReset_Click);
            // 
            // textBoxConnectionCounter
            // 
            resources.ApplyResources(this.textBoxConnectionCounter, "textBoxConnectionCounter");
            this.textBoxConnectionCounter.Name = "textBoxConnectionCounter";
            // 
            // labelConnectionCounter
            // 
            resources.ApplyResources(this.labelConnectionCounter, "labelConnectionCounter");
            this.labelConnectionCounter.Name = "labelConnectionCounter";
            // 
            // labelSDODownload
            // 
            resources.ApplyResources(this.labelSDODownload, "labelSDODownload");
            this.labelSDODownload.Name = "labelSDODownload";
            // 
            // textBoxSDODownload
            // 
            resources.ApplyResources(this.textBoxSDODownload, "textBoxSDODownload");
            this.textBoxSDODownload.Name = "textBoxSDODownload";
            // 
            // labelSDOUpload
            // 
            resources.ApplyResources(this.labelSDOUpload, "labelSDOUpload");
            this.labelSDOUpload.Name = "labelSDOUpload";
            // 
            // textBoxSDOUpload
            // 
            resources.ApplyResources(this.textBoxSDOUpload, "textBoxSDOUpload");
            this.textBoxSDOUpload.Name = "textBoxSDOUpload";
            // 
            // labelEmcyMessages
            // 
            resources.ApplyResources(this.labelEmcyMessages, "labelEmcyMessages");
            this.labelEmcyMessages.Name = "labelEmcyMessages";
            // 
            // textBoxEmcyMessages
            // 
            resources.ApplyResources(this.textBoxEmcyMessages, "textBoxEmcyMessages");
            this.textBoxEmcyMessages.Name = "textBoxEmcyMessages";
            // 
            // labelEmcySubscriptions
            // 
            resources.ApplyResources(this.labelEmcySubscriptions, "labelEmcySubscriptions");
            this.labelEmcySubscriptions.Name = "labelEmcySubscriptions";
            // 
            // textBoxEmcySubscriptions
            // 
            resources.ApplyResources(this.textBoxEmcySubscriptions, "textBoxEmcySubscriptions");
            this.textBoxEmcySubscriptions.Name = "textBoxEmcySubscriptions";
            // 
            // labelNmtMessages
            // 
            resources.ApplyResources(this.labelNmtMessages, "labelNmtMessages");
            this.labelNmtMessages.Name = "labelNmtMessages";
            // 
            // textBoxNmtMessages
            // 
            resources.ApplyResources(this.textBoxNmtMessages, "textBoxNmtMessages");
            this.textBoxNmtMessages.Name = "textBoxNmtMessages";
            // 
            // labelErrorMessages
            // 
            resources.ApplyResources(this.labelErrorMessages, "labelErrorMessages");
            this.labelErrorMessages.Name = "labelErrorMessages";
            // 
            // textBoxErrorMessages
            // 
            resources.ApplyResources(this.textBoxErrorMessages, "textBoxErrorMessages");
            this.textBoxErrorMessages.Name = "textBoxErrorMessages";
            // 
            // PageRuntime
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(517, 244);
            this.Name = "PageRuntime";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button bReset;
        private System.Windows.Forms.Label labelConnectionCounter;
        private System.Windows.Forms.TextBox textBoxConnectionCounter;
        private System.Windows.Forms.Label labelSDOUpload;
        private System.Windows.Forms.TextBox textBoxSDOUpload;
        private System.Windows.Forms.Label labelSDODownload;
        private System.Windows.Forms.TextBox textBoxSDODownload;
        private System.Windows.Forms.Label labelErrorMessages;
        private System.Windows.Forms.TextBox textBoxErrorMessages;
        private System.Windows.Forms.Label labelNmtMessages;
        private System.Windows.Forms.TextBox textBoxNmtMessages;
        private System.Windows.Forms.Label labelEmcySubscriptions;
        private System.Windows.Forms.TextBox textBoxEmcySubscriptions;
        private System.Windows.Forms.Label labelEmcyMessages;
        private System.Windows.Forms.TextBox textBoxEmcyMessages;
    }
}
