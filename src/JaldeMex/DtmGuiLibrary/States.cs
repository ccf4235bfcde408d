using System;

namespace JaldeMex.DtmGuiLibrary
{
    public enum ControlState
    {
        NoOperation,
        Valid,
        New,
        Invalid,
        Error,
        STATE_NOK,
        UNAVAILABLE
    }

    public enum ValueState
    {
        VALUE_DEFAULT,
        VALUE_IRREGULAR,
        VALUE_NOK
    }

    public enum ToolTipState
    {
        NoToolTipTextExists,
        TOOLTIP_NOK,
        UNAVAILABLE
    }

    public enum ParameterDataState
    {
        Available,
        PARAMETERDATA_NOK,
        PAR_UNAVAILABLE
    }

    /// <summary>
    /// States and a message that a handler or the page puts on a control in place of its own.
    /// </summary>
    public class StatesOverride
    {
        public StatesOverride(ControlState controlState, ValueState valueState, ToolTipState toolTipState, ParameterDataState parameterDataState, string message)
        {
            ControlState = controlState;
            ValueState = valueState;
            ToolTipState = toolTipState;
            ParameterDataState = parameterDataState;
            Message = message;
        }

        public ControlState ControlState { get; private set; }
        public ValueState ValueState { get; private set; }
        public ToolTipState ToolTipState { get; private set; }
        public ParameterDataState ParameterDataState { get; private set; }
        public string Message { get; private set; }
    }

    /// <summary>
    /// Raised by a control when its value is loaded or changed.
    /// </summary>
    public class DtmEventArg : EventArgs
    {
        private readonly bool isUpdateValue;

        public DtmEventArg(bool isUpdateValue, string value)
        {
            this.isUpdateValue = isUpdateValue;
            Value = value;
        }

        public string Value { get; private set; }

        public bool IsUpdateValue()
        {
            return isUpdateValue;
        }
    }

    /// <summary>
    /// A returned StatesOverride is shown on the control and keeps the value from being written.
    /// </summary>
    public delegate StatesOverride DtmControlEventHandler(object sender, EventArgs e);

    public interface IDtmControlIconStatus
    {
        ErrorItem ErrorItem { get; set; }
        ControlState ControlState { get; set; }
        void SetValueState(ParameterData parameterData, ValueState valueState);
    }
}
