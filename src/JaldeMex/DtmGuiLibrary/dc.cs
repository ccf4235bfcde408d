using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace JaldeMex.DtmGuiLibrary
{
    /// <summary>
    /// Tooltips of a page or control.
    /// </summary>
    public class ToolTipHelper : ToolTip
    {
        public void AddToolTip(Control control, string text)
        {
            SetToolTip(control, text);
        }
    }

    /// <summary>
    /// The state icon of a control: red while a state is not OK, its message as tooltip.
    /// </summary>
    public class dci : PictureBox, IDtmControlIconStatus
    {
        private readonly ToolTip toolTip = new ToolTip();
        private ControlState controlState;
        private ValueState valueState;

        public dci()
        {
            Size = new Size(16, 16);
        }

        public ErrorItem ErrorItem { get; set; }
        public ParameterDataState ParameterDataState { get; set; }
        public ToolTipState ToolTipState { get; set; }

        public ControlState ControlState
        {
            get { return controlState; }
            set { controlState = value; ShowState(); }
        }

        /// <summary>The message shown as tooltip, empty when there is none.</summary>
        internal string Message { get; private set; }

        public void SetValueState(ParameterData parameterData, ValueState valueState)
        {
            this.valueState = valueState;
            ShowState();
        }

        internal void ShowStates(StatesOverride states)
        {
            Message = states == null ? string.Empty : states.Message;
            ToolTipState = states == null ? ToolTipState.NoToolTipTextExists : states.ToolTipState;
            ParameterDataState = states == null ? ParameterDataState.Available : states.ParameterDataState;
            valueState = states == null ? ValueState.VALUE_DEFAULT : states.ValueState;
            toolTip.SetToolTip(this, Message);
            ControlState = states == null ? ControlState.Valid : states.ControlState;
        }

        private void ShowState()
        {
            bool bad = controlState == ControlState.Error || controlState == ControlState.Invalid
                || controlState == ControlState.STATE_NOK || controlState == ControlState.UNAVAILABLE
                || valueState != ValueState.VALUE_DEFAULT;
            BackColor = bad ? Color.Red : Color.Transparent;
        }
    }

    /// <summary>
    /// A control bound to one DTM parameter by its ParameterId. The form binds it; the control
    /// shows the value (through CustomFilter where one is set), writes the user's edits back and
    /// raises OnControlEvent whenever its value is loaded or changed.
    /// </summary>
    public class dc : UserControl
    {
        /// <summary>The parameter as the control reads and writes it: the filter where one is set.</summary>
        protected IParameterData parameterData;
        protected ToolTipHelper toolTipHelper = new ToolTipHelper();
        internal ParameterData boundData;
        private CustomDataFilter customFilter;
        private dci iconStatus;

        public event DtmControlEventHandler OnControlEvent;

        public string ParameterId { get; set; }
        public TimeSpan MonitoringRefreshTime { get; set; }

        public CustomDataFilter CustomFilter
        {
            get { return customFilter; }
            set { customFilter = value; Connect(); }
        }

        public IDtmControlIconStatus IconStatus
        {
            get
            {
                if (iconStatus == null)
                    iconStatus = FindIcon(this) ?? new dci();
                return iconStatus;
            }
        }

        /// <summary>
        /// A control is enabled only when it has a parameter to show.
        /// </summary>
        public static bool CalculateEnableForAccess(IParameterData parameterData)
        {
            return parameterData != null;
        }

        public virtual bool UpdateValue()
        {
            return true;
        }

        public virtual void UpdateLanguage()
        {
        }

        public virtual void SetTooltipText(string tooltipText)
        {
            toolTipHelper.AddToolTip(this, tooltipText);
        }

        internal bool IsBound
        {
            get { return boundData != null; }
        }

        /// <summary>
        /// Binds the control to its parameter. A control with its own ConnectParameterData is
        /// handed the parameter through it.
        /// </summary>
        internal void Bind(ParameterData data)
        {
            boundData = data;
            data.AddControl(this);
            Connect();
            MethodInfo connect = GetType().GetMethod("ConnectParameterData",
                new Type[] { typeof(IParameterData), typeof(IDtmControlIconStatus), typeof(DtmControlEventHandler) });
            if (connect != null)
            {
                connect.Invoke(this, new object[] { parameterData, IconStatus, OnControlEvent });
            }
            else
            {
                UpdateLanguage();
                UpdateValue();
            }
            if (data.StatesOverride != null)
                ShowStates(data.StatesOverride);
        }

        internal void ShowStates(StatesOverride states)
        {
            dci icon = IconStatus as dci;
            if (icon != null)
                icon.ShowStates(states);
        }

        /// <summary>True while the parameter's value is being put into the inner control.</summary>
        protected bool loading;

        /// <summary>
        /// Puts the parameter's value into the inner control, then tells the handlers that it was
        /// loaded.
        /// </summary>
        protected bool LoadValue(Control inner, Action<string> show)
        {
            if (parameterData == null || inner == null)
                return true;
            string value = parameterData.GetControlString();
            loading = true;
            show(value);
            loading = false;
            StatesOverride states = RaiseControlEvent(inner, value);
            ShowStates(states ?? (boundData == null ? null : boundData.StatesOverride));
            return true;
        }

        /// <summary>
        /// Writes the user's edit to the parameter unless a handler or the filter refuses it.
        /// </summary>
        protected bool WriteValue(object sender, string value)
        {
            if (parameterData == null)
                return false;
            StatesOverride states = RaiseControlEvent(sender, value);
            if (states == null && customFilter != null)
            {
                bool isChangedForApply;
                ValueState valueState;
                ErrorItem error = customFilter.CheckUserInput(value, out isChangedForApply, out valueState);
                if (error != null)
                    states = new StatesOverride(ControlState.Error, valueState, ToolTipState.TOOLTIP_NOK, ParameterDataState.Available, error.Message);
            }
            ShowStates(states);
            if (states != null)
                return false;
            parameterData.SetControlString(value);
            return true;
        }

        private StatesOverride RaiseControlEvent(object sender, string value)
        {
            StatesOverride result = null;
            if (OnControlEvent != null)
            {
                foreach (DtmControlEventHandler handler in OnControlEvent.GetInvocationList())
                {
                    StatesOverride states = handler(sender, new DtmEventArg(true, value));
                    if (result == null)
                        result = states;
                }
            }
            return result;
        }

        private void Connect()
        {
            if (boundData == null)
                return;
            if (customFilter != null)
                customFilter.SetDataConnector(boundData);
            parameterData = customFilter != null ? (IParameterData)customFilter : boundData;
        }

        private static dci FindIcon(Control control)
        {
            foreach (Control child in control.Controls)
            {
                dci icon = child as dci ?? FindIcon(child);
                if (icon != null)
                    return icon;
            }
            return null;
        }
    }
}
