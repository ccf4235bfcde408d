/*
 * Shows a numeric parameter, bound to P_NbBusMsgs_ID in InitializeComponent, as the fill level of
 * a progress bar. ConnectParameterData stores the parameter and icon status, then refreshes
 * language and value and enables the control. UpdateValue reads the parameter's control string,
 * converts it to an integer for the bar and marks the icon status valid or invalid. Conversion and
 * range failures are swallowed, so the bar keeps its previous value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JaldeMex.DtmGuiLibrary;
using ToolLib;


namespace CANopen
{
	public class dcBusLoad : dc
	{
		
        private JaldeMex.DtmGuiLibrary.IParameterData iParameterData;
        private IDtmControlIconStatus iDtmIconStatus;

        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label label1;

		public dcBusLoad()
		{
		        this.InitializeComponent();
		}

        public override void SetTooltipText(string tooltipText)
        {
            base.SetTooltipText(tooltipText);
            // The tooltip is also attached to the progress bar, so it appears when hovering over
            // the bar.
            this.toolTipHelper.AddToolTip(this.progressBar1, tooltipText);
        }
		
		
        #region Control Management

        /// <summary>
        /// Always returns null as its ErrorItem, and the eventList argument is not stored.
        /// </summary>
        public JaldeMex.DtmGuiLibrary.ErrorItem ConnectParameterData
            (JaldeMex.DtmGuiLibrary.IParameterData iParameterData, IDtmControlIconStatus iDtmIconStatus, DtmControlEventHandler eventList)
        {

            this.iParameterData = iParameterData;
            this.iDtmIconStatus = iDtmIconStatus;
            UpdateLanguage();
            UpdateValue();
            base.Enabled = true;

            return null;
        }

        /// <summary>
        /// Skips reading while the icon status carries an error item, and returns true in every
        /// case, including when nothing was read.
        /// </summary>
        public override bool UpdateValue()
        {
          
            try
            {
                if (iParameterData != null && this.IconStatus.ErrorItem == null)
                {
                    string value = iParameterData.GetControlString();

                    if (Validate(value))
                    {
                        SetValue(value);
                        this.IconStatus.ControlState = ControlState.Valid;
                    }
                    else
                        this.IconStatus.ControlState = ControlState.Invalid;
                }
              }
            catch (Exception)
            {
            }
            return true;
        }
        
        /// <summary>
        /// Unlike the override, this overload reads from the parameter passed in and touches
        /// neither the icon status nor the stored parameter.
        /// </summary>
        public bool UpdateValue(JaldeMex.DtmGuiLibrary.ParameterData iParameterData)
        {
        	
            try
            {            	
                if (iParameterData != null)
                {
                    string value = iParameterData.GetControlString();
                    if (Validate(value))
                    {
                        SetValue(value);
                    }
                }
            }
            catch (Exception)
            {
            }
            return true;
        }

        private void SetValue(string paramString)
        {
            try
            {
                   // Convert.ToInt32 of "42" sets the bar to 42; non-numeric text, or a number
                   // outside the bar's Minimum to Maximum, throws and the bar keeps its old value.
                   progressBar1.Value = Convert.ToInt32(paramString);
            }
            catch (Exception)
            {
            }
        }
        
        private bool Validate(string para)
        {
        	return true;
        }

        #endregion
		 
		
        #region Language
        public override void UpdateLanguage()
        {
            if (parameterData != null)
            {
                base.UpdateLanguage();
            }
        }

        #endregion
        
        public string DscId
        {
            get
            {
            	return null;
            }
        }
        
        
		#region " Component Designer generated code "

		/// <summary>
		/// Dispose the component
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dcBusLoad));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dcBusLoad
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.Name = "dcBusLoad";
            this.ParameterId = "P_NbBusMsgs_ID";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        #endregion
        
		
	}
}
