/*
 * Parameter-bound input controls: a combo box, a text box and a check box that derive from dc,
 * plus a radio button group that does not. The three dc-derived controls pass a setter to the
 * inherited LoadValue to show a value, and call WriteValue on user changes unless the inherited
 * loading flag is set. The combo and text controls lay out label, input and icon in a one-row
 * TableLayoutPanel and set the label from boundData.GetLabel() in UpdateLanguage. dscRadioButton
 * instead keeps its own ParameterData and writes to it directly through SetControlString.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace JaldeMex.DtmGuiLibrary
{
    /// <summary>
    /// A label, a combo box of the parameter's enum entries (or the filter's) and the state icon.
    /// </summary>
    public class dcComboBoxLabel : dc
    {
        private readonly TableLayoutPanel table = new TableLayoutPanel();
        private readonly Label label = new Label();
        private readonly ComboBox comboBox = new ComboBox();
        private readonly dci icon = new dci();
        /// <summary>
        /// Holds the raw enum entries; combo item i stands for values[i], so both are always
        /// refilled together.
        /// </summary>
        private string[] values = new string[0];

        public dcComboBoxLabel()
        {
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Dock = DockStyle.Fill;
            label.Dock = DockStyle.Fill;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            table.Dock = DockStyle.Fill;
            table.RowCount = 1;
            table.ColumnCount = 3;
            table.Controls.Add(label, 0, 0);
            table.Controls.Add(comboBox, 1, 0);
            table.Controls.Add(icon, 2, 0);
            Controls.Add(table);
            // Setting this here builds the initial column styles.
            EnableLabel = true;
            comboBox.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
        }

        public string Prefix { get; set; }
        public string Postfix { get; set; }

        public bool EnableLabel
        {
            get { return label.Visible; }
            set
            {
                label.Visible = value;
                table.ColumnStyles.Clear();
                // With the label hidden, its column gets a width of 0 pixels, so the combo box
                // takes the space. The icon column is always a fixed 21 pixels, and the label and
                // combo share the rest 45 : 55.
                table.ColumnStyles.Add(value ? new ColumnStyle(SizeType.Percent, 45F) : new ColumnStyle(SizeType.Absolute, 0F));
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55F));
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 21F));
            }
        }

        /// <summary>
        /// Fills the list from the filter's enum where a filter is set, else from the parameter.
        /// </summary>
        public override void UpdateLanguage()
        {
            // Nothing can be listed before a parameter is bound.
            if (boundData == null)
                return;
            string[] entries = null, labels = null;
            // A set filter always wins: if its datatype is not an enum, entries stays null and the
            // list ends up empty, even when the parameter has entries of its own.
            if (CustomFilter != null)
            {
                DatatypeDescriptorEnum descriptor = CustomFilter.GetComplexDatatype() as DatatypeDescriptorEnum;
                if (descriptor != null)
                {
                    entries = descriptor.EnumValues;
                    labels = descriptor.EnumMultilanguageLabels;
                }
            }
            else
            {
                entries = boundData.EnumValues;
                labels = boundData.EnumLabels;
            }
            values = entries ?? new string[0];
            label.Text = Prefix + boundData.GetLabel() + Postfix;
            // Set so that SelectedIndexChanged, raised while the items are cleared and refilled,
            // is not written back.
            loading = true;
            comboBox.Items.Clear();
            for (int i = 0; i < values.Length; i++)
                comboBox.Items.Add(labels != null && i < labels.Length ? labels[i] : values[i]);
            loading = false;
            // The list was just rebuilt, so the current value has to be selected again.
            UpdateValue();
        }

        public override bool UpdateValue()
        {
            // Array.IndexOf returns -1 for a value not in the list, which clears the selection.
            return LoadValue(comboBox, value => comboBox.SelectedIndex = Array.IndexOf(values, value));
        }

        public override void SetTooltipText(string tooltipText)
        {
            base.SetTooltipText(tooltipText);
            toolTipHelper.AddToolTip(comboBox, tooltipText);
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index range check skips the cleared state (-1) as well as any index without an
            // entry.
            if (!loading && comboBox.SelectedIndex >= 0 && comboBox.SelectedIndex < values.Length)
                WriteValue(comboBox, values[comboBox.SelectedIndex]);
        }
    }

    /// <summary>
    /// The text box inside a dcTextBox.
    /// </summary>
    public class dscTextBox : TextBox
    {
    }

    /// <summary>
    /// A label, a text box, a unit and the state icon. A value typed by the user is written when
    /// the box is left or Enter is pressed; text set by code is written at once.
    /// </summary>
    public class dcTextBox : dc
    {
        private readonly TableLayoutPanel table = new TableLayoutPanel();
        private readonly Label label = new Label();
        private readonly Label unit = new Label();
        private readonly dci icon = new dci();
        /// <summary>
        /// Public, so callers can reach the inner text box directly.
        /// </summary>
        public dscTextBox dscTextBox1 = new dscTextBox();
        private ColumnStyle columnStyleLabel = new ColumnStyle(SizeType.Percent, 45F);
        /// <summary>
        /// The label, text box and unit widths are percentages; the icon width is in pixels.
        /// </summary>
        private float iconWidth = 21F, labelWidth = 45F, textBoxWidth = 55F, unitWidth = 0F;
        private bool enableLabel = true, enableUnit;

        public dcTextBox()
        {
            label.Dock = DockStyle.Fill;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            unit.Dock = DockStyle.Fill;
            dscTextBox1.Dock = DockStyle.Fill;
            table.Dock = DockStyle.Fill;
            table.RowCount = 1;
            table.ColumnCount = 4;
            table.Controls.Add(label, 0, 0);
            table.Controls.Add(dscTextBox1, 1, 0);
            table.Controls.Add(unit, 2, 0);
            table.Controls.Add(icon, 3, 0);
            Controls.Add(table);
            ApplyColumns();
            dscTextBox1.TextChanged += new EventHandler(dscTextBox1_TextChanged);
            dscTextBox1.Leave += new EventHandler(dscTextBox1_Commit);
            dscTextBox1.KeyDown += new KeyEventHandler(dscTextBox1_KeyDown);
        }

        public string Prefix { get; set; }
        public string Postfix { get; set; }
        public ColumnStyle ColumnStyleLabel { get { return columnStyleLabel; } set { columnStyleLabel = value; ApplyColumns(); } }
        public bool EnableLabel { get { return enableLabel; } set { enableLabel = value; ApplyColumns(); } }
        public bool EnableTextBox { get { return dscTextBox1.Visible; } set { dscTextBox1.Visible = value; } }
        public bool EnableUnit { get { return enableUnit; } set { enableUnit = value; ApplyColumns(); } }
        public float IconWidth { get { return iconWidth; } set { iconWidth = value; ApplyColumns(); } }
        public float LabelWidth { get { return labelWidth; } set { labelWidth = value; ApplyColumns(); } }
        public float TextBoxWidth { get { return textBoxWidth; } set { textBoxWidth = value; ApplyColumns(); } }
        public float UnitWidth { get { return unitWidth; } set { unitWidth = value; ApplyColumns(); } }
        public bool Multiline { get { return dscTextBox1.Multiline; } set { dscTextBox1.Multiline = value; } }
        public bool ReadOnly { get { return dscTextBox1.ReadOnly; } set { dscTextBox1.ReadOnly = value; } }
        public ScrollBars ScrollBars { get { return dscTextBox1.ScrollBars; } set { dscTextBox1.ScrollBars = value; } }

        public override void UpdateLanguage()
        {
            if (boundData != null)
                label.Text = Prefix + boundData.GetLabel() + Postfix;
        }

        public override bool UpdateValue()
        {
            return LoadValue(dscTextBox1, value => dscTextBox1.Text = value);
        }

        public override void SetTooltipText(string tooltipText)
        {
            base.SetTooltipText(tooltipText);
            toolTipHelper.AddToolTip(dscTextBox1, tooltipText);
        }

        private void ApplyColumns()
        {
            table.ColumnStyles.Clear();
            table.ColumnStyles.Add(enableLabel ? new ColumnStyle(SizeType.Percent, labelWidth) : new ColumnStyle(SizeType.Absolute, 0F));
            // A text box width of 0 or less becomes 100 percent, so the box never collapses.
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, textBoxWidth > 0 ? textBoxWidth : 100F));
            table.ColumnStyles.Add(enableUnit ? new ColumnStyle(SizeType.Percent, unitWidth) : new ColumnStyle(SizeType.Absolute, 0F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, iconWidth));
        }

        private void Commit()
        {
            // Writes only when the text differs from the parameter's current string, so leaving an
            // unchanged box writes nothing.
            if (!loading && parameterData != null && dscTextBox1.Text != parameterData.GetControlString())
                WriteValue(dscTextBox1, dscTextBox1.Text);
        }

        private void dscTextBox1_TextChanged(object sender, EventArgs e)
        {
            // Text typed into the focused box waits for Leave or Enter; a change made by code
            // while the box is not focused is committed at once.
            if (!dscTextBox1.Focused)
                Commit();
        }

        private void dscTextBox1_Commit(object sender, EventArgs e)
        {
            Commit();
        }

        private void dscTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits the text but is not marked handled, so the key still reaches the box.
            if (e.KeyCode == Keys.Enter)
                Commit();
        }
    }

    /// <summary>
    /// A text box for an IP address.
    /// </summary>
    public class dcIPAddress : dcTextBox
    {
    }

    /// <summary>
    /// The check box inside a dcCheckBox.
    /// </summary>
    public class dscCheckBox : CheckBox
    {
        public dscCheckBox()
        {
        }

        public dscCheckBox(IContainer container)
        {
            // Registers the check box with the container, so the check box is disposed when the
            // container is.
            container.Add(this);
        }

        public string DscId { get; set; }
    }

    /// <summary>
    /// A check box bound to a True/False parameter. The check box is the dscCheckBox added to it.
    /// </summary>
    public class dcCheckBox : dc
    {
        private CheckBox checkBox;

        /// <summary>
        /// Only "True", in any case, checks the box; for example, "true" checks it while "1"
        /// unchecks it.
        /// </summary>
        public override bool UpdateValue()
        {
            return LoadValue(checkBox, value => checkBox.Checked = value.Equals("True", StringComparison.OrdinalIgnoreCase));
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Only the first CheckBox added is bound; a dscCheckBox qualifies because it derives
            // from CheckBox.
            if (checkBox == null && e.Control is CheckBox)
            {
                checkBox = (CheckBox)e.Control;
                checkBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            }
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the same two strings that UpdateValue reads back.
            if (!loading)
                WriteValue(checkBox, checkBox.Checked ? "True" : "False");
        }
    }

    /// <summary>
    /// A group of radio buttons, one per enum entry of the parameter it shows; the chosen entry is
    /// written back to the parameter.
    /// </summary>
    public class dscRadioButton : UserControl
    {
        protected RadioButton[] radioButtons;
        private ParameterData parameterData;

        public dscRadioButton()
        {
        }

        public dscRadioButton(IContainer container)
        {
            // Registers the group with the container, so it is disposed with it.
            container.Add(this);
        }

        /// <summary>
        /// Shows the parameter: a button per enum entry, the one of the current value checked.
        /// </summary>
        public void SetParameterData(ParameterData data)
        {
            parameterData = data;
            // Each call removes the previous buttons and builds the group again.
            Controls.Clear();
            string[] values = data.EnumValues ?? new string[0];
            radioButtons = new RadioButton[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                RadioButton button = new RadioButton();
                // EnumLabels must hold at least as many entries as EnumValues, because it is
                // indexed by the same i.
                button.Text = data.EnumLabels[i];
                button.Tag = values[i];
                // Buttons are stacked 24 pixels apart: button i sits at y = 3 + 24 * i, so the
                // third is at 51. The width comes from the control's width at this call, so size
                // the control first.
                button.SetBounds(3, 3 + i * 24, Width - 6, 22);
                // Checked is set before the handler is attached, so showing the current value
                // writes nothing back.
                button.Checked = values[i] == data.GetControlString();
                button.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
                radioButtons[i] = button;
                Controls.Add(button);
            }
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = (RadioButton)sender;
            // CheckedChanged fires both for the button being unchecked and for the one being
            // checked; only the checked one writes.
            if (button.Checked)
                parameterData.SetControlString((string)button.Tag);
        }
    }
}
