using System.Collections.Generic;
using System.Globalization;
using ISFDTTEMPLATE4Lib;

namespace JaldeMex.DtmGuiLibrary
{
    /// <summary>
    /// An error of a data access; null stands for success.
    /// </summary>
    public class ErrorItem
    {
        public ErrorItem(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    public interface IParameterData
    {
        string GetControlString();
        ErrorItem SetControlString(string value);
        string GetLabel();
    }

    public interface INumberValue
    {
        double GetValueNumber();
    }

    /// <summary>
    /// The DTM's parameters as the window edits them. Edits stay here until ApplyChanges.
    /// </summary>
    public class DataManagement
    {
        private readonly IisFdtParameterHandler4 handler;
        private readonly Dictionary<string, ParameterData> parameters = new Dictionary<string, ParameterData>();

        public DataManagement(IisFdtParameterHandler4 handler)
        {
            this.handler = handler;
        }

        /// <summary>
        /// Returns null and the parameter, or an error for an id the DTM does not know. A parameter
        /// without pending edits is read again from the DTM.
        /// </summary>
        public ErrorItem GetParameterData(string id, out ParameterData data)
        {
            data = null;
            string value = handler == null || id == null ? null : handler.GetParameterValue(id);
            if (value == null)
                return new ErrorItem("Unknown parameter " + id);

            if (!parameters.TryGetValue(id, out data))
            {
                string[] values, labels;
                handler.GetParameterEnumeration(id, out values, out labels);
                data = new ParameterData(id, value, handler.GetParameterLabel(id), values, labels);
                parameters.Add(id, data);
            }
            else if (!data.IsChanged)
            {
                data.Reload(value);
            }
            return null;
        }

        /// <summary>
        /// Reads every parameter's label and enum labels again from the DTM, as it answers them
        /// after a language switch. Values and pending edits stay.
        /// </summary>
        public void ReloadLabels()
        {
            foreach (ParameterData data in parameters.Values)
            {
                string[] values, labels;
                handler.GetParameterEnumeration(data.Id, out values, out labels);
                data.Relabel(handler.GetParameterLabel(data.Id), labels);
            }
        }

        /// <summary>
        /// Writes every changed parameter to the DTM.
        /// </summary>
        public void ApplyChanges()
        {
            foreach (ParameterData data in parameters.Values)
            {
                if (data.IsChanged)
                {
                    handler.SetParameterValue(data.Id, data.GetControlString());
                    data.Applied();
                }
            }
        }
    }

    /// <summary>
    /// One parameter: its current value, its last applied value, label and enum entries. The
    /// controls bound to it show a new value as soon as it is set.
    /// </summary>
    public class ParameterData : IParameterData, INumberValue
    {
        private string value;
        private string lastValue;
        private string label;
        private readonly List<dc> controls = new List<dc>();
        private bool notifying;

        internal ParameterData(string id, string value, string label, string[] enumValues, string[] enumLabels)
        {
            Id = id;
            this.value = value;
            this.lastValue = value;
            this.label = label;
            EnumValues = enumValues;
            EnumLabels = enumLabels;
        }

        internal string Id { get; private set; }
        internal string[] EnumValues { get; private set; }
        internal string[] EnumLabels { get; private set; }
        internal StatesOverride StatesOverride { get; private set; }
        internal bool IsChanged { get { return value != lastValue; } }

        public string GetControlString()
        {
            return value;
        }

        public ErrorItem SetControlString(string newValue)
        {
            value = newValue ?? string.Empty;
            Notify();
            return null;
        }

        public string GetLastValueString()
        {
            return lastValue;
        }

        public string GetLabel()
        {
            return label;
        }

        /// <summary>
        /// The number view of the value, or null when the value is not a number.
        /// </summary>
        public INumberValue GetNumberValueInterface()
        {
            double number;
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? this : null;
        }

        public double GetValueNumber()
        {
            return double.Parse(value, CultureInfo.InvariantCulture);
        }

        public void SetStatesOverride(StatesOverride states)
        {
            StatesOverride = states;
            foreach (dc control in controls.ToArray())
                control.ShowStates(states);
        }

        internal void AddControl(dc control)
        {
            controls.Add(control);
        }

        internal void Reload(string newValue)
        {
            lastValue = newValue;
            if (value != newValue)
                SetControlString(newValue);
        }

        internal void Relabel(string newLabel, string[] enumLabels)
        {
            label = newLabel;
            EnumLabels = enumLabels;
        }

        internal void Applied()
        {
            lastValue = value;
        }

        private void Notify()
        {
            if (notifying)
                return;
            notifying = true;
            try
            {
                foreach (dc control in controls.ToArray())
                    control.UpdateValue();
            }
            finally
            {
                notifying = false;
            }
        }
    }
}
