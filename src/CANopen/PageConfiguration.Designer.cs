namespace CANopen
{
	partial class PageConfiguration
	{
		/// <summary>
		/// Required designer variable.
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageConfiguration));
			this.groupBoxConnectionParameters = new System.Windows.Forms.GroupBox();
			this.labelRemoteGateway = new System.Windows.Forms.Label();
			this.labelConnectionType = new System.Windows.Forms.Label();
			this.dcIPAddress1 = new JaldeMex.DtmGuiLibrary.dcIPAddress();
			this.dcComboBoxCommMode = new JaldeMex.DtmGuiLibrary.dcComboBoxLabel();
			this.buttonUpdate = new System.Windows.Forms.Button();
			this.labelTimeout = new System.Windows.Forms.Label();
			this.labelBaudrate = new System.Windows.Forms.Label();
			this.labelInterfaces = new System.Windows.Forms.Label();
			this.buttonDefault = new System.Windows.Forms.Button();
			this.dcComboBoxInterface = new JaldeMex.DtmGuiLibrary.dcComboBoxLabel();
			this.dataFilterInterface = new CANopen.DataFilterDynamicEnum(this.components);
			this.dcComboBoxBaudrate = new JaldeMex.DtmGuiLibrary.dcComboBoxLabel();
			this.dataFilterBaudrate = new CANopen.DataFilterDynamicEnum(this.components);
			this.dcTextBoxTimeout = new JaldeMex.DtmGuiLibrary.dcTextBox();
			this.groupBoxConnectionParameters.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxConnectionParameters
			// 
			resources.ApplyResources(this.groupBoxConnectionParameters, "groupBoxConnectionParameters");
			this.groupBoxConnectionParameters.Controls.Add(this.labelRemoteGateway);
			this.groupBoxConnectionParameters.Controls.Add(this.labelConnectionType);
			this.groupBoxConnectionParameters.Controls.Add(this.dcIPAddress1);
			this.groupBoxConnectionParameters.Controls.Add(this.dcComboBoxCommMode);
			this.groupBoxConnectionParameters.Controls.Add(this.buttonUpdate);
			this.groupBoxConnectionParameters.Controls.Add(this.labelTimeout);
			this.groupBoxConnectionParameters.Controls.Add(this.labelBaudrate);
			this.groupBoxConnectionParameters.Controls.Add(this.labelInterfaces);
			this.groupBoxConnectionParameters.Controls.Add(this.buttonDefault);
			this.groupBoxConnectionParameters.Controls.Add(this.dcComboBoxInterface);
			this.groupBoxConnectionParameters.Controls.Add(this.dcComboBoxBaudrate);
			this.groupBoxConnectionParameters.Controls.Add(this.dcTextBoxTimeout);
			this.groupBoxConnectionParameters.MinimumSize = new System.Drawing.Size(536, 187);
			this.groupBoxConnectionParameters.Name = "groupBoxConnectionParameters";
			this.groupBoxConnectionParameters.TabStop = false;
			// 
			// labelRemoteGateway
			// 
			resources.ApplyResources(this.labelRemoteGateway, "labelRemoteGateway");
			this.labelRemoteGateway.Name = "labelRemoteGateway";
			// 
			// labelConnectionType
			// 
			resources.ApplyResources(this.labelConnectionType, "labelConnectionType");
			this.labelConnectionType.Name = "labelConnectionType";
			// 
			// dcIPAddress1
			// 
			this.dcIPAddress1.ColumnStyleLabel = new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F);
			this.dcIPAddress1.CustomFilter = null;
			this.dcIPAddress1.EnableLabel = false;
			this.dcIPAddress1.EnableTextBox = true;
			this.dcIPAddress1.IconWidth = 21F;
			this.dcIPAddress1.LabelWidth = 0F;
			resources.ApplyResources(this.dcIPAddress1, "dcIPAddress1");
			this.dcIPAddress1.MonitoringRefreshTime = System.TimeSpan.Parse("00:00:00");
			this.dcIPAddress1.Name = "dcIPAddress1";
			this.dcIPAddress1.ParameterId = "P_RemoteGatewayIP_ID";
			this.dcIPAddress1.Postfix = null;
			this.dcIPAddress1.Prefix = null;
			this.dcIPAddress1.ReadOnly = false;
			this.dcIPAddress1.TextBoxWidth = 50F;
			this.dcIPAddress1.UnitWidth = 20F;
			// 
			// dcComboBoxCommMode
			// 
			this.dcComboBoxCommMode.CustomFilter = null;
			this.dcComboBoxCommMode.EnableLabel = false;
			resources.ApplyResources(this.dcComboBoxCommMode, "dcComboBoxCommMode");
			this.dcComboBoxCommMode.MonitoringRefreshTime = System.TimeSpan.Parse("00:00:00");
			this.dcComboBoxCommMode.Name = "dcComboBoxCommMode";
			this.dcComboBoxCommMode.ParameterId = "P_CommMode_ID";
			this.dcComboBoxCommMode.Postfix = null;
			this.dcComboBoxCommMode.Prefix = null;
			this.dcComboBoxCommMode.OnControlEvent += new JaldeMex.DtmGuiLibrary.DtmControlEventHandler(this.dcComboBoxCommMode_OnControlEvent);
			// 
			// buttonUpdate
			// 
			this.buttonUpdate.Image = global::CANopen.Properties.Resources.refresh;
			resources.ApplyResources(this.buttonUpdate, "buttonUpdate");
			this.buttonUpdate.Name = "buttonUpdate";
			this.buttonUpdate.UseVisualStyleBackColor = true;
			this.buttonUpdate.Click += new System.EventHandler(this.updateButton_Click);
			// 
			// labelTimeout
			// 
			resources.ApplyResources(this.labelTimeout, "labelTimeout");
			this.labelTimeout.Name = "labelTimeout";
			// 
			// labelBaudrate
			// 
			resources.ApplyResources(this.labelBaudrate, "labelBaudrate");
			this.labelBaudrate.Name = "labelBaudrate";
			// 
			// labelInterfaces
			// 
			resources.ApplyResources(this.labelInterfaces, "labelInterfaces");
			this.labelInterfaces.Name = "labelInterfaces";
			// 
			// buttonDefault
			// 
			resources.ApplyResources(this.buttonDefault, "buttonDefault");
			this.buttonDefault.Name = "buttonDefault";
			this.buttonDefault.UseVisualStyleBackColor = true;
			this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
			// 
			// dcComboBoxInterface
			// 
			this.dcComboBoxInterface.CustomFilter = this.dataFilterInterface;
			this.dcComboBoxInterface.EnableLabel = false;
			resources.ApplyResources(this.dcComboBoxInterface, "dcComboBoxInterface");
			this.dcComboBoxInterface.MonitoringRefreshTime = System.TimeSpan.Parse("00:00:00");
			this.dcComboBoxInterface.Name = "dcComboBoxInterface";
			this.dcComboBoxInterface.ParameterId = "P_SelectedDevice_ID";
			this.dcComboBoxInterface.Postfix = null;
			this.dcComboBoxInterface.Prefix = null;
			// 
			// dataFilterInterface
			// 
			this.dataFilterInterface.EnumMultilanguageValues = new string[0];
			this.dataFilterInterface.EnumValues = new string[0];
			// 
			// dcComboBoxBaudrate
			// 
			this.dcComboBoxBaudrate.CustomFilter = this.dataFilterBaudrate;
			this.dcComboBoxBaudrate.EnableLabel = false;
			resources.ApplyResources(this.dcComboBoxBaudrate, "dcComboBoxBaudrate");
			this.dcComboBoxBaudrate.MonitoringRefreshTime = System.TimeSpan.Parse("00:00:00");
			this.dcComboBoxBaudrate.Name = "dcComboBoxBaudrate";
			this.dcComboBoxBaudrate.ParameterId = "P_BaudRate_ID";
			this.dcComboBoxBaudrate.Postfix = null;
			this.dcComboBoxBaudrate.Prefix = null;
			// 
			// dataFilterBaudrate
			// 
			this.dataFilterBaudrate.EnumMultilanguageValues = new string[0];
			this.dataFilterBaudrate.EnumValues = new string[0];
			// 
			// dcTextBoxTimeout
			// 
			this.dcTextBoxTimeout.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.dcTextBoxTimeout.ColumnStyleLabel = new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0F);
			this.dcTextBoxTimeout.CustomFilter = null;
			this.dcTextBoxTimeout.EnableLabel = false;
			this.dcTextBoxTimeout.EnableTextBox = true;
			this.dcTextBoxTimeout.EnableUnit = false;
			this.dcTextBoxTimeout.IconWidth = 21F;
			this.dcTextBoxTimeout.LabelWidth = 0F;
			resources.ApplyResources(this.dcTextBoxTimeout, "dcTextBoxTimeout");
			this.dcTextBoxTimeout.MonitoringRefreshTime = System.TimeSpan.Parse("00:00:00");
			this.dcTextBoxTimeout.Multiline = false;
			this.dcTextBoxTimeout.Name = "dcTextBoxTimeout";
			this.dcTextBoxTimeout.ParameterId = "P_Timeout_ID";
			this.dcTextBoxTimeout.Postfix = null;
			this.dcTextBoxTimeout.Prefix = null;
			this.dcTextBoxTimeout.ReadOnly = false;
			this.dcTextBoxTimeout.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.dcTextBoxTimeout.TextBoxWidth = 45F;
			this.dcTextBoxTimeout.UnitWidth = 0F;
			// 
			// PageConfiguration
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxConnectionParameters);
			this.MinimumSize = new System.Drawing.Size(580, 205);
			this.Name = "PageConfiguration";
			this.groupBoxConnectionParameters.ResumeLayout(false);
			this.groupBoxConnectionParameters.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.GroupBox groupBoxConnectionParameters;
		private JaldeMex.DtmGuiLibrary.dcComboBoxLabel dcComboBoxInterface;
		private JaldeMex.DtmGuiLibrary.dcComboBoxLabel dcComboBoxBaudrate;
		private JaldeMex.DtmGuiLibrary.dcTextBox dcTextBoxTimeout;
		private System.Windows.Forms.Button buttonDefault;
		private System.Windows.Forms.Label labelTimeout;
		private System.Windows.Forms.Label labelBaudrate;
		private System.Windows.Forms.Label labelInterfaces;
		private DataFilterDynamicEnum dataFilterInterface;
		private DataFilterDynamicEnum dataFilterBaudrate;
		private System.Windows.Forms.Button buttonUpdate;
		private JaldeMex.DtmGuiLibrary.dcComboBoxLabel dcComboBoxCommMode;
		private JaldeMex.DtmGuiLibrary.dcIPAddress dcIPAddress1;
		private System.Windows.Forms.Label labelConnectionType;
		private System.Windows.Forms.Label labelRemoteGateway;
	}
}
