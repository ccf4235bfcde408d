namespace CANopen
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ToolLib;
    using JaldeMex.DtmGuiLibrary;

    /// <summary>
    /// dcCANopenAddressRanges represents a Device Detail Control to manage addresses for devices.
    /// </summary>
    public class dcCANopenAddressRanges : dc
    {
        private System.ComponentModel.IContainer components;

        private dci dci1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonAll;
        private System.Windows.Forms.RadioButton radioButtonRange;
        private System.Windows.Forms.TextBox textBoxMax;
        private System.Windows.Forms.TextBox textBoxMin;
        private System.Windows.Forms.TextBox textBoxSingle;
        private System.Windows.Forms.RadioButton radioButtonSingle;
        /// <summary>
        /// These limits apply until SetMinMax is called.
        /// </summary>
        private long min = 1;
        private long max = 126;
        // Boolean flag to indicate whether the private dialog is enabled
        private bool isPrivateDialogEnabled = true;
        // Timer used to force visualization of the message when inserted value is out of range
        private Timer timer1;

        public dcCANopenAddressRanges()
        {
            InitializeComponent();
        }

        /// <summary>
        /// IsPrivateDialogEnabled is used to specify whether the private dialog is enabled or not
        /// </summary>
        /// <value>
        /// IsPrivateDialogEnabled boolean status
        /// </value>
        public bool IsPrivateDialogEnabled
        {
            set
            {
                isPrivateDialogEnabled = value;
            }

            get
            {
                return isPrivateDialogEnabled;
            }
        }

        /// <summary>
        /// Keystroke filtering starts only after this runs. Calling it again attaches each handler
        /// a second time.
        /// </summary>
        internal void Init()
        {
            this.textBoxMax.KeyPress += new KeyPressEventHandler(textBoxMax_KeyPress);
            this.textBoxMin.KeyPress += new KeyPressEventHandler(textBoxMin_KeyPress);
            this.textBoxSingle.KeyPress += new KeyPressEventHandler(textBoxSingle_KeyPress);
        }

        /// <summary>
        /// Allows to set the minimum and maximum values required for the input vaule validation
        /// </summary>
        /// <param name="min">The minimum value allowed</param>
        /// <param name="max">The maximum value allowed</param>
        public void SetMinMax(long min, long max)
        {
            this.min = min;
            this.max = max;
        }

        /// <summary> Update visualized data </summary>
        public override bool UpdateValue()
        {
            try
            {
                base.UpdateValue();
                if (parameterData != null && IconStatus.ErrorItem == null)
                {
                    string para = parameterData.GetControlString();
                    bool valid = Validate(para);
                    // The chosen mode shows its box even while its number is still empty, for the
                    // user to fill in.
                    SetValue(para);
                    IconStatus.ControlState = valid ? ControlState.New : ControlState.Error;
                }

            }
            catch (Exception)
            {
            }
            return true;
        }

        /// <summary>
        /// SetValue sets visalized value
        /// </summary>
        /// <param name="paramString">value string from EDD</param>
        private void SetValue(string paramString)
        {
            // The text is set before Checked because checking a radio button raises
            // radioButton_CheckedChanged. That handler writes GetParaString back to parameterData,
            // so it must read the new text. A string with too few fields throws at the index and
            // is swallowed. An unknown mode changes nothing.
            try
            {
                string[] paras = paramString.Split(';');
                SetMode(paras[0]);
                switch (paras[0])
                {
                    case "S":
                        textBoxSingle.Text = paras[1];
                        radioButtonSingle.Checked = true;
                        break;
                    case "R":
                        textBoxMin.Text = paras[1];
                        textBoxMax.Text = paras[2];
                        radioButtonRange.Checked = true;
                        break;
                    case "A":
                        radioButtonAll.Checked = true;
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Validate validates value from EDD
        /// </summary>
        /// <param name="para">value string from EDD</param>
        /// <returns>true value change accepted</returns>
        private bool Validate(string para)
        {
            // While the selected mode still has an empty number, the other radio buttons are
            // disabled so the mode cannot be left half filled. "A" and unknown modes return true
            // without touching them.
            string[] paras = para.Split(';');

            switch (paras[0])
            {
                case "S": // Single
                    if (paras[1].Length == 0)
                    {
                        radioButtonRange.Enabled = false;
                        radioButtonAll.Enabled = false;
                        return false;
                    }
                    else
                    {
                        radioButtonRange.Enabled = true;
                        radioButtonAll.Enabled = true;
                    }
                    break;

                case "R": // Range
                    if (paras[1].Length == 0 || paras[2].Length == 0)
                    {
                        radioButtonSingle.Enabled = false;
                        radioButtonAll.Enabled = false;
                        return false;
                    }
                    else
                    {
                        radioButtonSingle.Enabled = true;
                        radioButtonAll.Enabled = true;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// UpdateLanguage updates langage settings
        /// </summary>
        public override void UpdateLanguage()
        {
            this.Enabled = dc.CalculateEnableForAccess(parameterData);
            if (parameterData != null)
            {
                base.UpdateLanguage();
                groupBox1.Text = parameterData.GetLabel();
            }
        }

        /// <summary>
        /// SetMode sets UI elements visibilites
        /// </summary>
        /// <param name="mode">mode from the value string from EDD</param>
        private void SetMode(string mode)
        {
            switch (mode)
            {
                case "S": // Single
                    textBoxSingle.Visible = true;
                    textBoxMin.Visible = false;
                    textBoxMax.Visible = false;
                    break;
                case "R": // Range
                    textBoxSingle.Visible = false;
                    textBoxMin.Visible = true;
                    textBoxMax.Visible = true;
                    break;
                case "A": // All
                    textBoxSingle.Visible = false;
                    textBoxMin.Visible = false;
                    textBoxMax.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// GetParaString creates the string to be sent to the device according to the selected values
        /// </summary>
        /// <returns>The generated string</returns>
        private string GetParaString()
        {
            // The output always has four ';'-separated fields, for example "S;12;;" or "A;;;".
            // Empty boxes pass the range check and give "S;;;", which Validate then rejects. The
            // result is "ERROR" if a filled box is outside min..max, and empty if no button is
            // checked.
            string paraString = string.Empty;
            if (radioButtonSingle.Checked)
            {
                if (textBoxSingle.Text.Length > 0 && !Tools.IsValueInRange(textBoxSingle.Text, min, max))
                    return "ERROR";
                paraString = "S;" + textBoxSingle.Text + ";;";
            }
            if (radioButtonRange.Checked)
            {
                if (textBoxMin.Text.Length > 0 && textBoxMax.Text.Length > 0)
                    if (!Tools.IsValueInRange(textBoxMin.Text, min, max) || !Tools.IsValueInRange(textBoxMax.Text, min, max))
                        return "ERROR";
                paraString = "R;" + textBoxMin.Text + ";" + textBoxMax.Text + ";";
            }
            if (radioButtonAll.Checked)
            {
                paraString = "A;;;";
            }
            return paraString;
        }

        /// <summary>
        /// Event handler for the radioButton_CheckedChanged event
        /// It is used to generate and pass the value - contained in the textboxes - to the EDD/DTM
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // This fires for the button being cleared as well as for the one being set, so one
            // switch can send the string more than once. A box out of range sends nothing and
            // marks the control as in error.
            if (parameterData != null)
            {
                string paraString = GetParaString();
                if (paraString.Equals("ERROR"))
                    IconStatus.ControlState = ControlState.Error;
                else
                    parameterData.SetControlString(paraString);
            }
        }

        /// <summary>
        /// Event handler for the textBox_TextChanged event
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            SendValue();
        }

        /// <summary>
        /// Method used to generate and pass the value - contained in the textboxes - to the EDD/DTM
        /// </summary>
        private void SendValue()
        {
            // "ERROR" means a value is out of range, and the message is shown only while the
            // private dialog is enabled. An empty string means no mode is selected, and nothing is
            // sent.
            string paraString = GetParaString();
            if (!paraString.Equals("ERROR"))
            {
                if (parameterData != null && paraString.Length > 0)
                {
                    if (Validate(paraString))
                    {
                        parameterData.SetControlString(paraString);
                        IconStatus.ControlState = ControlState.New;
                    }
                    else
                    {
                        IconStatus.ControlState = ControlState.Error;
                    }
                }
            }
            else
            {
                if (IsPrivateDialogEnabled)
                {
                    MessageBox.Show(LocalizedLiterals.value_out_of_range);
                }
            }
        }

        /// <summary>
        /// Event handler for the textBoxSingle_KeyPress event
        /// It is called when the visualized text changes by finally issuing the KeyPress event.
        /// It is used to check the validity of the input values: only numbers are allowed, till a
        /// given maximum and a given minimum
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void textBoxSingle_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled discards the key. KeyPress fires before the character reaches Text,
            // so sending waits for the timer tick, when Text already holds the new digit.
            e.Handled = !IsInputValid(e.KeyChar, (TextBox)sender);
            if (!e.Handled)
                this.timer1.Start();
        }

        /// <summary>
        /// Event handler for the textBoxMin_KeyPress event
        /// It is called when the visualized text changes by finally issuing the KeyPress event.
        /// It is used to check the validity of the input value: only numbers are allowed, till a
        /// given maximum and a given minimum
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void textBoxMin_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !IsInputValid(e.KeyChar, (TextBox)sender);
            if (!e.Handled)
                this.timer1.Start();
        }

        /// <summary>
        /// Event handler for the textBoxMax_KeyPress event
        /// It is called when the visualized text changes by finally issuing the KeyPress event.
        /// It is used to check the validity of the input value: only numbers are allowed, till a
        /// given maximum and a given minimum
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void textBoxMax_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !IsInputValid(e.KeyChar, (TextBox)sender);
            if (!e.Handled)
                this.timer1.Start();
        }

        /// <summary>
        /// Method that check the validity of the input value: only numbers are allowed, till a
        /// given maximum and a given minimum
        /// </summary>
        /// <param name="c">Character being inserted, corresponding to the keyboard key being pressed</param>
        /// <param name="textbox">The textbox, to evaluate its text and the current changing value</param>
        /// <returns>
        /// true if the input value is valid
        /// false if the input value is not valid
        /// </returns>
        private bool IsInputValid(char c, TextBox textbox)
        {
            // Backspace is always accepted, so a box can be emptied or left below min. The
            // candidate text is built as it will look after the key: the selection is replaced, or
            // else the key is inserted at the caret. For example, "12" with the caret at 1 and the
            // key '5' gives "152", which is rejected for 1..126.
            if ((c != '\b') && (!Char.IsDigit(c)))
                return false; // Only digits (0-9) and backspace key allowed

            string value = null; ;
            if (c != '\b')
            {
                if (textbox.SelectedText.Length > 0) // There is something selected
                {
                    string fullText = textbox.Text; // Take the complete text being visualized
                    value = fullText.Remove(textbox.SelectionStart, textbox.SelectionLength).Insert(textbox.SelectionStart, "" + c); // Replace the selected part by the new pressed input key, getting the new value
                }
                else
                {
                    value = textbox.Text; // Take the complete text being visualized, that will be the value
                    value = value.Insert(textbox.SelectionStart, "" + c); // Get the new value, inserting the newest pressed input key that is the input char
                }
                if (!Tools.IsValueInRange(value, this.min, this.max)) // Check (against maximum and minimum) if such value is acceptable or not
                    return false; // Such value is not acceptable
            }
            return true; // Such value is acceptable
        }

        /// <summary>
        /// Event handler for the timer1_Tick event.
        /// This method is called when the timer elapses
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each accepted key lead to a single send.
            this.timer1.Stop();
            SendValue();
        }

        #region Component Designer generated code
        /// <summary>
        /// SetTooltipText sets tooltip text
        /// </summary>
        /// <param name="tooltipText">tooltip text</param>
        public override void SetTooltipText(string tooltipText)
        {
            base.SetTooltipText(tooltipText);

            this.toolTipHelper.AddToolTip(this.groupBox1, tooltipText);
        }
        /// <summary>
        /// Clean up any resources being used.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dcCANopenAddressRanges));
            this.dci1 = new JaldeMex.DtmGuiLibrary.dci();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonAll = new System.Windows.Forms.RadioButton();
            this.radioButtonRange = new System.Windows.Forms.RadioButton();
            this.textBoxMax = new System.Windows.Forms.TextBox();
            this.textBoxMin = new System.Windows.Forms.TextBox();
            this.textBoxSingle = new System.Windows.Forms.TextBox();
            this.radioButtonSingle = new System.Windows.Forms.RadioButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dci1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dci1
            // 
            resources.ApplyResources(this.dci1, "dci1");
            this.dci1.ControlState = JaldeMex.DtmGuiLibrary.ControlState.NoOperation;
            this.dci1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dci1.ErrorItem = null;
            this.dci1.Name = "dci1";
            this.dci1.ParameterDataState = JaldeMex.DtmGuiLibrary.ParameterDataState.Available;
            this.dci1.TabStop = false;
            this.dci1.ToolTipState = JaldeMex.DtmGuiLibrary.ToolTipState.NoToolTipTextExists;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.radioButtonAll);
            this.groupBox1.Controls.Add(this.radioButtonRange);
            this.groupBox1.Controls.Add(this.textBoxMax);
            this.groupBox1.Controls.Add(this.textBoxMin);
            this.groupBox1.Controls.Add(this.textBoxSingle);
            this.groupBox1.Controls.Add(this.radioButtonSingle);
            this.groupBox1.Controls.Add(this.dci1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioButtonAll
            // 
            resources.ApplyResources(this.radioButtonAll, "radioButtonAll");
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.TabStop = true;
            this.radioButtonAll.UseVisualStyleBackColor = true;
            this.radioButtonAll.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonRange
            // 
            resources.ApplyResources(this.radioButtonRange, "radioButtonRange");
            this.radioButtonRange.Name = "radioButtonRange";
            this.radioButtonRange.TabStop = true;
            this.radioButtonRange.UseVisualStyleBackColor = true;
            this.radioButtonRange.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // textBoxMax
            // 
            resources.ApplyResources(this.textBoxMax, "textBoxMax");
            this.textBoxMax.Name = "textBoxMax";
            // 
            // textBoxMin
            // 
            resources.ApplyResources(this.textBoxMin, "textBoxMin");
            this.textBoxMin.Name = "textBoxMin";
            // 
            // textBoxSingle
            // 
            resources.ApplyResources(this.textBoxSingle, "textBoxSingle");
            this.textBoxSingle.Name = "textBoxSingle";
            // 
            // radioButtonSingle
            // 
            resources.ApplyResources(this.radioButtonSingle, "radioButtonSingle");
            this.radioButtonSingle.Name = "radioButtonSingle";
            this.radioButtonSingle.TabStop = true;
            this.radioButtonSingle.UseVisualStyleBackColor = true;
            this.radioButtonSingle.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // timer1
            // 
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // dcCANopenAddressRanges
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "dcModbusAddressRanges";
            ((System.ComponentModel.ISupportInitialize)(this.dci1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
