/*
 * A form control with a main panel and a button panel. OK and Cancel each call CloseGui with the
 * matching DialogResult.
 */
#region Using directives
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using JaldeMex.DtmGuiLibrary;
#endregion

namespace JaldeMex.Cet.CANopenCommDTM
{
	/// <summary>
	/// Description of WizardScanCANopen.
	/// </summary> 
	public class WizardScanCANopen : DtmFormControl
	{
		private IContainer components;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button cancel;
		#region Ctor and Init
		/// <summary>
		/// Passes a null runtime to the base constructor.
		/// </summary>
		public WizardScanCANopen() : this(null)
		{
		}

		public WizardScanCANopen(IRuntime runtime) : base(runtime)
		{
			//Basic Initialization
			InitializeComponent();
			
			Init();
		}

		/// <summary>
		/// Initialization of the wizard control.
		/// </summary>
		private void Init()
		{
			
			
			this.ResumeLayout(false);
		}
		#endregion

		private void ok_Click(object sender, EventArgs e)
		{
			CloseGui( DialogResult.OK);
		}

		private void cancel_Click(object sender, EventArgs e)
		{
			CloseGui(DialogResult.Cancel);	
		}

        protected System.Windows.Forms.Panel panelMain;
        protected override void Dispose(bool disposing)
		{
			if ( disposing)
			{
				if (components != null)
				{
                    components.Dispose();
				}
			}
			
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Layout and text are loaded from the resources of WizardCANopen, not of this class. The
		/// control's Name is also set to "WizardCANopen".
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardCANopen));
			this.panelButtons = new System.Windows.Forms.Panel();
			this.ok = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
            this.panelMain = new System.Windows.Forms.Panel();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.ok);
			this.panelButtons.Controls.Add(this.cancel);
			resources.ApplyResources(this.panelButtons, "panelButtons");
			this.panelButtons.Name = "panelButtons";
			// 
			// ok
			// 
			resources.ApplyResources(this.ok, "ok");
			this.ok.Name = "ok";
			this.ok.UseVisualStyleBackColor = true;
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// cancel
			// 
			resources.ApplyResources(this.cancel, "cancel");
			this.cancel.Name = "cancel";
			this.cancel.UseVisualStyleBackColor = true;
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
            // 
            // panelMain
            // 
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // WizardScanCANopen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelButtons);
			this.Name = "WizardCANopen";
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		
		
	}
}
