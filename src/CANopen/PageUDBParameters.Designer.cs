namespace CANopen
{
    partial class PageUDBParameters
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControlData;
        private System.Windows.Forms.TabPage tabPageXMLTags;
        private System.Windows.Forms.DataGridView dataGridViewData;
        private System.Windows.Forms.TabPage tabPageUDB;
        private System.Windows.Forms.TextBox textBoxUDB;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.Button buttonDownload;
        private System.Windows.Forms.GroupBox groupBoxData;
        private System.Windows.Forms.GroupBox groupBoxDevices;
        private System.Windows.Forms.TreeView treeViewDevices;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn TagAttribute;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.TabPage tabPageInfo;
        private System.Windows.Forms.TextBox textDTMinfo;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageUDBParameters));
            this.tabControlData = new System.Windows.Forms.TabControl();
            this.tabPageXMLTags = new System.Windows.Forms.TabPage();
            this.dataGridViewData = new System.Windows.Forms.DataGridView();
            this.TagAttribute = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageUDB = new System.Windows.Forms.TabPage();
            this.textBoxUDB = new System.Windows.Forms.TextBox();
            this.tabPageInfo = new System.Windows.Forms.TabPage();
            this.textDTMinfo = new System.Windows.Forms.TextBox();
            this.buttonDownload = new System.Windows.Forms.Button();
            this.groupBoxData = new System.Windows.Forms.GroupBox();
            this.groupBoxDevices = new System.Windows.Forms.GroupBox();
            this.treeViewDevices = new System.Windows.Forms.TreeView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControlData.SuspendLayout();
            this.tabPageXMLTags.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewData)).BeginInit();
            this.tabPageUDB.SuspendLayout();
            this.tabPageInfo.SuspendLayout();
            this.groupBoxData.SuspendLayout();
            this.groupBoxDevices.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlData
            // 
            this.tabControlData.Controls.Add(this.tabPageXMLTags);
            this.tabControlData.Controls.Add(this.tabPageUDB);
            this.tabControlData.Controls.Add(this.tabPageInfo);
            resources.ApplyResources(this.tabControlData, "tabControlData");
            this.tabControlData.Name = "tabControlData";
            this.tabControlData.SelectedIndex = 0;
            // 
            // tabPageXMLTags
            // 
            this.tabPageXMLTags.Controls.Add(this.dataGridViewData);
            resources.ApplyResources(this.tabPageXMLTags, "tabPageXMLTags");
            this.tabPageXMLTags.Name = "tabPageXMLTags";
            this.tabPageXMLTags.UseVisualStyleBackColor = true;
            // 
            // dataGridViewData
            // 
            this.dataGridViewData.AllowUserToAddRows = false;
            this.dataGridViewData.AllowUserToDeleteRows = false;
            this.dataGridViewData.AllowUserToResizeColumns = false;
            this.dataGridViewData.AllowUserToResizeRows = false;
            this.dataGridViewData.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TagAttribute,
            this.Value});
            resources.ApplyResources(this.dataGridViewData, "dataGridViewData");
            this.dataGridViewData.MultiSelect = false;
            this.dataGridViewData.Name = "dataGridViewData";
            this.dataGridViewData.RowHeadersVisible = false;
            this.dataGridViewData.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewData_CellValueChanged);
            // 
            // TagAttribute
            // 
            this.TagAttribute.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.TagAttribute, "TagAttribute");
            this.TagAttribute.Name = "TagAttribute";
            this.TagAttribute.ReadOnly = true;
            this.TagAttribute.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Value
            // 
            this.Value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Value, "Value");
            this.Value.Name = "Value";
            this.Value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tabPageUDB
            // 
            this.tabPageUDB.Controls.Add(this.textBoxUDB);
            resources.ApplyResources(this.tabPageUDB, "tabPageUDB");
            this.tabPageUDB.Name = "tabPageUDB";
            this.tabPageUDB.UseVisualStyleBackColor = true;
            // 
            // textBoxUDB
            // 
            this.textBoxUDB.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.textBoxUDB, "textBoxUDB");
            this.textBoxUDB.Name = "textBoxUDB";
            this.textBoxUDB.ReadOnly = true;
            // 
            // tabPageInfo
            // 
            this.tabPageInfo.Controls.Add(this.textDTMinfo);
            resources.ApplyResources(this.tabPageInfo, "tabPageInfo");
            this.tabPageInfo.Name = "tabPageInfo";
            this.tabPageInfo.UseVisualStyleBackColor = true;
            // 
            // textDTMinfo
            // 
            this.textDTMinfo.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.textDTMinfo, "textDTMinfo");
            this.textDTMinfo.Name = "textDTMinfo";
            this.textDTMinfo.ReadOnly = true;
            // 
            // buttonDownload
            // 
            resources.ApplyResources(this.buttonDownload, "buttonDownload");
            this.buttonDownload.Name = "buttonDownload";
            this.buttonDownload.UseVisualStyleBackColor = true;
            this.buttonDownload.Click += new System.EventHandler(this.buttonDownload_Click);
            // 
            // groupBoxData
            // 
            resources.ApplyResources(this.groupBoxData, "groupBoxData");
            this.groupBoxData.Controls.Add(this.tabControlData);
            this.groupBoxData.Name = "groupBoxData";
            this.groupBoxData.TabStop = false;
            // 
            // groupBoxDevices
            // 
            resources.ApplyResources(this.groupBoxDevices, "groupBoxDevices");
            this.groupBoxDevices.Controls.Add(this.treeViewDevices);
            this.groupBoxDevices.Name = "groupBoxDevices";
            this.groupBoxDevices.TabStop = false;
            // 
            // treeViewDevices
            // 
            resources.ApplyResources(this.treeViewDevices, "treeViewDevices");
            this.treeViewDevices.Name = "treeViewDevices";
            this.treeViewDevices.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewDevices_AfterSelect);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.FillWeight = 20F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PageUDBParameters
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxDevices);
            this.Controls.Add(this.buttonDownload);
            this.Controls.Add(this.groupBoxData);
            this.Name = "PageUDBParameters";
            this.tabControlData.ResumeLayout(false);
            this.tabPageXMLTags.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewData)).EndInit();
            this.tabPageUDB.ResumeLayout(false);
            this.tabPageUDB.PerformLayout();
            this.tabPageInfo.ResumeLayout(false);
            this.tabPageInfo.PerformLayout();
            this.groupBoxData.ResumeLayout(false);
            this.groupBoxDevices.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
