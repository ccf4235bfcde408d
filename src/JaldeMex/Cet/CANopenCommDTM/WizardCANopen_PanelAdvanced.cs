/*
 * Hosts a caller-supplied panel on the first of two tab pages, next to an Advanced page that holds
 * a table layout. InitializeComponent builds the tab control, and SetBasicPanel then rebuilds its
 * page list so the Basic page comes first and contains the panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JaldeMex.Cet.CANopenCommDTM {
    public partial class WizardCANopen_PanelAdvanced : UserControl {
        public WizardCANopen_PanelAdvanced() {
            InitializeComponent();
        }

        /// <summary>
        /// Clearing the tab control and re-adding both pages leaves them in the order Basic then
        /// Advanced, whatever pages it held before. Any exception is shown to the user in a message
        /// box and is not rethrown.
        /// </summary>
        internal void SetBasicPanel(UserControl panel) {
            try {
                this.tabControlGALRIVAN.Controls.Clear();
                this.tabPageBasic.Controls.Add(panel);
                this.tabControlGALRIVAN.Controls.Add(this.tabPageBasic);
                this.tabControlGALRIVAN.Controls.Add(this.tabPageAdvanced);
                this.tabPageBasic.Controls.Add(panel);

            } catch (Exception e) {
                MessageBox.Show(e.Message);
            }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControlGALRIVAN;
        private System.Windows.Forms.TabPage tabPageBasic;
        private System.Windows.Forms.TabPage tabPageAdvanced;
        private System.Windows.Forms.TableLayoutPanel tableLayoutAdvanced;

        #region Component Designer generated code

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardCANopen_PanelAdvanced));
            this.tabControlGALRIVAN = new System.Windows.Forms.TabControl();
            this.tabPageBasic = new System.Windows.Forms.TabPage();
            this.tabPageAdvanced = new System.Windows.Forms.TabPage();
            this.tableLayoutAdvanced = new System.Windows.Forms.TableLayoutPanel();
            this.tabControlGALRIVAN.SuspendLayout();
            this.tabPageAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlGALRIVAN
            // 
            this.tabControlGALRIVAN.Controls.Add(this.tabPageBasic);
            this.tabControlGALRIVAN.Controls.Add(this.tabPageAdvanced);
            resources.ApplyResources(this.tabControlGALRIVAN, "tabControlGALRIVAN");
            this.tabControlGALRIVAN.Name = "tabControlGALRIVAN";
            this.tabControlGALRIVAN.SelectedIndex = 0;
            // 
            // tabPageBasic
            // 
            resources.ApplyResources(this.tabPageBasic, "tabPageBasic");
            this.tabPageBasic.Name = "tabPageBasic";
            this.tabPageBasic.UseVisualStyleBackColor = true;
            // 
            // tabPageAdvanced
            // 
            resources.ApplyResources(this.tabPageAdvanced, "tabPageAdvanced");
            this.tabPageAdvanced.Controls.Add(this.tableLayoutAdvanced);
            this.tabPageAdvanced.Name = "tabPageAdvanced";
            this.tabPageAdvanced.UseVisualStyleBackColor = true;
            // 
            // tableLayoutAdvanced
            // 
            resources.ApplyResources(this.tableLayoutAdvanced, "tableLayoutAdvanced");
            this.tableLayoutAdvanced.MinimumSize = new System.Drawing.Size(340, 80);
            this.tableLayoutAdvanced.Name = "tableLayoutAdvanced";
            // 
            // WizardCANopen_PanelAdvanced
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlGALRIVAN);
            this.Name = "WizardCANopen_PanelAdvanced";
            this.tabControlGALRIVAN.ResumeLayout(false);
            this.tabPageAdvanced.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
