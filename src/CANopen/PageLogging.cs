/*
 * A Windows Forms page where the user picks a log file and a logging mode and applies them to the
 * communication channel. Init looks up the DTM, channel, data manager, parameter handler and event
 * sink by guid, then locks or unlocks the controls from the channel's log status. Apply runs
 * SetLogging: it reads the file and mode parameters, checks the drive and folder, may create the
 * folder, asks before overwriting, and calls channel.SetLogging. Each message goes to a MessageBox
 * when isPrivateDialogEnabled is 1 and to the DTM error event otherwise. Init must run before
 * Apply, because SetLogging uses the fields that Init fills.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using CANopen.Properties;
using Jigfdt.Fdt100;
using JaldeMex.DtmGuiLibrary;

using ISFDTTEMPLATE4Lib;
using CANOPENCOMMUNICATIONDTMLib;
using Jigfdt;
using ToolLib;

namespace CANopen
{
    /// <summary>
    /// Class which corresponds to a page in the DTM for the logging information.
		/// </summary>
    public class PageLogging : UserControl
    {
        /// <summary>
        /// The dialog used to choose the logfile
        /// </summary>
        private SaveFileDialog fileDialog;
        /// <summary>
        /// Instance of the master DTM
        /// </summary>
        private IUSB_to_CANopenCommunicationDTM dtm;
        /// <summary>
        /// Instance of the master channel
        /// </summary>
        private ICANopenCommChannel channel;
        /// <summary>
        /// Instance of the parameter handler
        /// </summary>
        private IisFdtParameterHandler4 paraHandler;
        /// <summary>
        /// Instance of the eventhandler for logging
        /// </summary>
        private IDtmEvents dtmEvents;
        /// <summary>
        /// Data management class
        /// </summary>
        private DataManagement manager;

        /// <summary>
        /// flag to remember if the FDT can display messages or not
        /// </summary>
        int isPrivateDialogEnabled;
        /// <summary>
        /// the guid of this process (used for distinguishing instances of different DTMs)
        /// </summary>
        string guid;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Timer timer1;
        private JaldeMex.DtmGuiLibrary.dcComboBoxLabel dcComboBoxErrorLevel;
        private JaldeMex.DtmGuiLibrary.dcTextBox dcTextBoxLogfile;
        /// <summary>
        /// The browse button is a plain Button, so its tooltip goes through this helper, while the
        /// dc controls use their own SetTooltipText.
        /// </summary>
        private ToolTipHelper tooltipHelper = new ToolTipHelper();

        /// <summary>
        /// Constructor, sets isPrivateDialogEnabled flag to false.
        /// </summary>
        public PageLogging()
        {
            InitializeComponent();
            // Stays 0 until Init reads the DTM's value. Until then the browse button stays
            // disabled and messages go to LogMessage.
            isPrivateDialogEnabled = 0;
        }

        /// <summary>
        /// Initializes the instance variables. Has to be called before it is used.
        /// </summary>
        public void Init(string guid)
        {
            this.guid = guid;
            // Any exception in the lookups or reads is caught and dropped. Fields not yet assigned
            // stay null, the control state stays unchanged, and the tooltip lines below still run.
            try
            {
                // Each key is the guid plus a fixed suffix, so each DTM instance gets its own
                // objects. The as cast yields null when an entry has another type.
                this.dtm = GlobalDataManager.GetEntry(guid + "DTM") as IUSB_to_CANopenCommunicationDTM;
                this.channel = GlobalDataManager.GetEntry(guid + "CommChannel") as ICANopenCommChannel;
                this.manager = GlobalDataManager.GetEntry(guid + "DataManager") as DataManagement;
                this.paraHandler = GlobalDataManager.GetEntry(guid + "ParaHandler") as IisFdtParameterHandler4;
                this.dtmEvents = GlobalDataManager.GetEntry(guid + "IDtmEvents") as IDtmEvents;
                
                ParameterData logFilenameObject;
                this.manager.GetParameterData("P_LogFile_ID", out logFilenameObject);

                String filename = logFilenameObject.GetControlString();

                // Only the value 1 is treated as dialogs allowed; every other value routes
                // messages to LogMessage and keeps the browse button disabled.
                this.isPrivateDialogEnabled = this.dtm.IsPrivateDialogEnabled();

                int logStatus = this.channel.GetLogStatus();
                // 1: logging active
                if (logStatus == 1 && filename.Length > 0)
                {
                    // Logging is running on a named file, so the file and browse controls are
                    // locked. A status of 1 with an empty filename, or any status other than 0 and
                    // 1, leaves the controls unchanged.
                    this.EnableLogControls(false);
                }

                // 0: logging inactive
                if (logStatus == 0)
                {
                    this.EnableLogControls(true);
                }
            }
            catch(Exception ex)
            {

            }
            dcComboBoxErrorLevel.SetTooltipText(LocalizedLiterals.Specifies_logging_mode);
            dcTextBoxLogfile.SetTooltipText(LocalizedLiterals.Log_file_path);
            tooltipHelper.SetToolTip(buttonBrowse, LocalizedLiterals.Opens_the_file_browser);
        }

        /// <summary>
        /// With enable true, the text box becomes editable and the browse button is enabled only
        /// when dialogs are allowed. With enable false, both are locked.
        /// </summary>
        public void EnableLogControls(bool enable)
        {
            if (enable)
            {
                //On Logging no change at control
                dcTextBoxLogfile.ReadOnly = false;

                if (this.isPrivateDialogEnabled == 1)
                {
                    this.buttonBrowse.Enabled = true;
                }
                else
                {
                    this.buttonBrowse.Enabled = false;
                }
            }
            else
            {
                dcTextBoxLogfile.ReadOnly = true;
                this.buttonBrowse.Enabled = false;
            }
        }

        void buttonBrowse_Click(object sender, EventArgs e)
        {
            // The dialog is built once and reused. The starting folder and name come from the text
            // box only on this first call; later calls keep the dialog's previous state.
            if (this.fileDialog == null)
            {
                this.fileDialog = new SaveFileDialog();

                this.fileDialog.Filter = LocalizedLiterals.Logfiles_All_files;
                this.fileDialog.Title = LocalizedLiterals.Specify_Logfile;

                if (!String.IsNullOrEmpty(this.dcTextBoxLogfile.dscTextBox1.Text))
                {
                    FileInfo fi = new FileInfo(this.dcTextBoxLogfile.dscTextBox1.Text);
                    this.fileDialog.InitialDirectory = fi.DirectoryName;
                    this.fileDialog.FileName = fi.Name;
                }
            }

            // block until something happens with the dialog
            DialogResult res = this.fileDialog.ShowDialog();
            // Only OK writes the chosen path into the text box; Cancel leaves the current text
            // unchanged.
            if (res == DialogResult.OK)
            {
                // set the filename in the textbox, update the data manager
                this.dcTextBoxLogfile.dscTextBox1.Text = this.fileDialog.FileName;
            }
        }
        /// <summary>
        /// The method for applying the new filename to the device.
        /// </summary>
        /// <returns>If it was possible to apply the values</returns>
        internal bool  Apply()
        {
            return SetLogging();
        }

        /// <summary>
        /// Gets the filename from FDT, if the file is empty, logging is not started,
        /// if the folder which the file should be in does not exist, it will
        /// be created, logging will be activated in every other case.
        /// </summary>
        private bool SetLogging()
        {
            ParameterData logFilenameObject;
            this.manager.GetParameterData("P_LogFile_ID", out logFilenameObject);
            String filename = logFilenameObject.GetControlString();

            // An empty filename resets the mode control to its last value and returns false, so a
            // mode chosen without a file is undone.
            if ( filename.Equals(String.Empty) )
            {
                ParameterData oldLogModeObject;
                this.manager.GetParameterData("P_LogMode_ID", out oldLogModeObject);
                oldLogModeObject.SetControlString(oldLogModeObject.GetLastValueString());
                return false;
            }

            FileInfo settingsFile = new FileInfo(filename);
            // Root of the target path, e.g. "D:\logs\run.log" gives "D:\", checked before the
            // folder so a missing drive gets its own message.
            String drive = settingsFile.Directory.Root.FullName;

            // Check whether drive exists
            if (!Directory.Exists(drive))
            {
                if ( this.isPrivateDialogEnabled == 1 )
                {
                    MessageBox.Show(LocalizedLiterals.The_drive_X1_does_not_exist.Replace("X1", settingsFile.Directory.Root.FullName));
                }
                else
                {
                    this.LogMessage(LocalizedLiterals.The_drive_X1_does_not_exist.Replace("X1", settingsFile.Directory.Root.FullName));
                }
                return false;
            }

            // With dialogs, Yes tries to create the folder and goes on even if creation fails; No
            // or Cancel reverts the mode and returns false. Without dialogs, the folder is created
            // silently and the method goes on either way.
            if ( !Directory.Exists(settingsFile.DirectoryName) )
            {
                if ( this.isPrivateDialogEnabled == 1 )
                {
                    string message = LocalizedLiterals.The_path_X1_does_not_exist.Replace("X1", settingsFile.DirectoryName);
                    message += LocalizedLiterals.Do_you_want_to_create_this_path;

                    DialogResult res = MessageBox.Show(message, LocalizedLiterals.Error, MessageBoxButtons.YesNoCancel);
                    if (res == DialogResult.Yes)
                    {
                        try
                        {
                            Directory.CreateDirectory(settingsFile.DirectoryName);
                        }
                        catch (Exception e1)
                        {
                            message = LocalizedLiterals.The_path_X1_could_not_be_created.Replace("X1", settingsFile.DirectoryName);
                            MessageBox.Show(message, LocalizedLiterals.Error, MessageBoxButtons.OK);
                        }
                    }
                    else
                    {
                        ParameterData oldLogModeObject;
                        this.manager.GetParameterData("P_LogMode_ID", out oldLogModeObject);
                        oldLogModeObject.SetControlString(oldLogModeObject.GetLastValueString());
                        return false;
                    }
                }
                else
                {
                    this.LogMessage(LocalizedLiterals.The_path_X1_does_not_exist.Replace("X1", settingsFile.DirectoryName));
                    try
                    {
                        Directory.CreateDirectory(settingsFile.DirectoryName);
                    }
                    catch (Exception e1)
                    {
                        this.LogMessage(LocalizedLiterals.The_path_X1_could_not_be_created.Replace("X1", settingsFile.DirectoryName));
                    }
                }
            }

            ParameterData logModeObject;
            this.manager.GetParameterData("P_LogMode_ID", out logModeObject);
            String mode = logModeObject.GetControlString();

            // short.Parse throws FormatException on a non-numeric mode string, and nothing in this
            // method catches it.
            int mainMode = short.Parse(mode);
            // logging inactive and a logging mode selected
            if (File.Exists(filename)  &&
                this.channel.GetLogStatus() == 0 && 
                (mainMode > 0) &&
                this.isPrivateDialogEnabled == 1)
            {
                DialogResult res = MessageBox.Show(LocalizedLiterals.File_already_exist_override, LocalizedLiterals.Error, MessageBoxButtons.YesNo);
                if (res != DialogResult.Yes)
                {
                    ParameterData oldLogModeObject;
                    this.manager.GetParameterData("P_LogMode_ID", out oldLogModeObject);
                    oldLogModeObject.SetControlString(oldLogModeObject.GetLastValueString());
                    return false;
                }
            }    
        
            // The channel call gets the path and the numeric mode. Only a return of 1 counts as
            // success here.
            int ret = this.channel.SetLogging(filename, mainMode);

            if (ret == 1)
            {
                // The status is read again after the call and the same lock rules as in Init are
                // applied, so the controls follow the channel's real state.
                int logStatus = this.channel.GetLogStatus();
                if (logStatus == 1 && filename.Length > 0)
                {
                    this.EnableLogControls(false);
                }

                if (logStatus == 0)
                {
                    this.EnableLogControls(true);
                }
            }
            else
            {
                // Any result other than 1 sets the mode control back to "0" before the user is
                // told.
                logModeObject.SetControlString("0"); // turn logging off
                if ( this.isPrivateDialogEnabled == 1 )
                {
                    MessageBox.Show(LocalizedLiterals.Logfile_could_not_be_opened);
                }
                else
                {
                    this.LogMessage(LocalizedLiterals.Logfile_could_not_be_opened);
                }
            }

            // Returns true whenever the channel was called, even if it reported failure. False
            // comes only from the early exits above.
            return true;
        }

        /// <summary>
        /// Does nothing when no event sink was found in Init. The first argument is always the
        /// fixed tag "Systag".
        /// </summary>
        private void LogMessage(string message)
        {
            if ( this.dtmEvents != null )
            {
                this.dtmEvents.OnErrorMessage("Systag", message);
            }
        }
                
        /// <summary>
        /// Validates only value updates from the file text box; any other event returns null,
        /// meaning no state override.
        /// </summary>
        private StatesOverride dcTextBoxLogfile_OnControlEvent(object sender, EventArgs e)
        {
            DtmEventArg evArg = (DtmEventArg)e;
            if (evArg.IsUpdateValue())
            {
                String filename = (String)evArg.Value;
                // If no filename was given
                if (filename.Equals(String.Empty))
                {
                    return new StatesOverride(ControlState.STATE_NOK, ValueState.VALUE_NOK,
                        ToolTipState.TOOLTIP_NOK, ParameterDataState.PARAMETERDATA_NOK, LocalizedLiterals.Please_enter_a_filename);
                }

                // FileInfo resolves a relative path against the current directory. "logs\a.log"
                // with current directory "C:\app" gives directory "C:\app\logs", which the input
                // does not start with, so it is rejected. "C:\logs\a.log" gives "C:\logs" and
                // passes.
                FileInfo settingsFile = new FileInfo(filename);

                // Filename is not absolute
                if (!filename.StartsWith(settingsFile.Directory.FullName))
                {
                    return new StatesOverride(ControlState.STATE_NOK, ValueState.VALUE_NOK,
                        ToolTipState.TOOLTIP_NOK, ParameterDataState.PARAMETERDATA_NOK, LocalizedLiterals.Please_enter_an_absolute_filename);
                }

                // everything is ok, return the "null" control state and let every value pass  
                return null;
            }
            return null;
        }

        /// <summary>
        /// Set the device Online / Offline
        /// Used to indicate that the device is online
        /// </summary>
        /// <param name="online">true if online</param>
        internal void SetOnline(bool online)
        {
            // The page is disabled while the device is online and enabled when offline, so log
            // settings can only be edited offline.
            if (online)
            {
                this.Enabled = false;
            }
            else
            {
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Disable the page
        /// Used to indicate after the rebuild is completed that the connection
        /// is no longer established 
        /// </summary>
        internal void PageDisable()
        {
            this.Enabled = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container holds timer1, so disposing it also disposes the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Binds the combo box to "P_LogMode_ID" and the text box to "P_LogFile_ID", the same IDs
        /// that Init and SetLogging read. It also wires the text box validation handler and the
        /// browse click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageLogging));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dcComboBoxErrorLevel = new JaldeMex.DtmGuiLibrary.dcComboBoxLabel();
            this.dcTextBoxLogfile = new JaldeMex.DtmGuiLibrary.dcTextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.dcComboBoxErrorLevel);
            this.groupBox2.Controls.Add(this.dcTextBoxLogfile);
            this.groupBox2.Controls.Add(this.buttonBrowse);
            this.groupBox2.MinimumSize = new System.Drawing.Size(569, 152);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // dcComboBoxErrorLevel
            // 
            this.dcComboBoxErrorLevel.BackColor = System.Drawing.Color.Transparent;
            this.dcComboBoxErrorLevel.CustomFilter = null;
            this.dcComboBoxErrorLevel.EnableLabel = true;
            resources.ApplyResources(this.dcComboBoxErrorLevel, "dcComboBoxErrorLevel");
            this.dcComboBoxErrorLevel.MonitoringRefreshTime = System.TimeSpan.Parse("00:00:00");
            this.dcComboBoxErrorLevel.Name = "dcComboBoxErrorLevel";
            this.dcComboBoxErrorLevel.ParameterId = "P_LogMode_ID";
            this.dcComboBoxErrorLevel.Postfix = " : ";
            this.dcComboBoxErrorLevel.Prefix = null;
            // 
            // dcTextBoxLogfile
            // 
            this.dcTextBoxLogfile.BackColor = System.Drawing.Color.Transparent;
            this.dcTextBoxLogfile.ColumnStyleLabel = new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F);
            this.dcTextBoxLogfile.CustomFilter = null;
            this.dcTextBoxLogfile.EnableLabel = true;
            this.dcTextBoxLogfile.EnableTextBox = true;
            this.dcTextBoxLogfile.EnableUnit = false;
            this.dcTextBoxLogfile.IconWidth = 21F;
            this.dcTextBoxLogfile.LabelWidth = 45F;
            resources.ApplyResources(this.dcTextBoxLogfile, "dcTextBoxLogfile");
            this.dcTextBoxLogfile.MonitoringRefreshTime = System.TimeSpan.Parse("00:00:00");
            this.dcTextBoxLogfile.Multiline = false;
            this.dcTextBoxLogfile.Name = "dcTextBoxLogfile";
            this.dcTextBoxLogfile.ParameterId = "P_LogFile_ID";
            this.dcTextBoxLogfile.Postfix = " :";
            this.dcTextBoxLogfile.Prefix = null;
            this.dcTextBoxLogfile.ReadOnly = false;
            this.dcTextBoxLogfile.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dcTextBoxLogfile.TextBoxWidth = 140F;
            this.dcTextBoxLogfile.UnitWidth = 0F;
            this.dcTextBoxLogfile.OnControlEvent += new JaldeMex.DtmGuiLibrary.DtmControlEventHandler(this.dcTextBoxLogfile_OnControlEvent);
            // 
            // buttonBrowse
            // 
            resources.ApplyResources(this.buttonBrowse, "buttonBrowse");
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 5000;
            // 
            // PageLogging
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(592, 176);
            this.Name = "PageLogging";
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
