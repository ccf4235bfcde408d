using System.ComponentModel;

namespace JaldeMex.DtmGuiLibrary
{
    /// <summary>
    /// Sits between a control and its parameter: may transform the string both ways, check the
    /// user's input and supply the enum entries of a list.
    /// </summary>
    public class CustomDataFilter : Component, IParameterData
    {
        private IParameterData dataConnector;

        public virtual void SetDataConnector(IParameterData dataConnector)
        {
            this.dataConnector = dataConnector;
        }

        public virtual IComplexDatatype GetDatatypeInterface()
        {
            return null;
        }

        public virtual DatatypeDescriptor GetComplexDatatype()
        {
            return null;
        }

        public virtual string GetControlString()
        {
            return dataConnector == null ? string.Empty : dataConnector.GetControlString();
        }

        public virtual ErrorItem SetControlString(string value)
        {
            return dataConnector == null ? new ErrorItem("No parameter connected") : dataConnector.SetControlString(value);
        }

        /// <summary>
        /// Accepts any input; tells whether it differs from the parameter's value.
        /// </summary>
        public virtual ErrorItem CheckUserInput(string value, out bool isChangedForApply, out ValueState valueState)
        {
            valueState = ValueState.VALUE_DEFAULT;
            isChangedForApply = dataConnector == null || value != dataConnector.GetControlString();
            return null;
        }

        public string GetLabel()
        {
            return dataConnector == null ? string.Empty : dataConnector.GetLabel();
        }
    }

    /// <summary>
    /// A data type built at run time by a filter.
    /// </summary>
    public interface IComplexDatatype
    {
    }

    public class DatatypeDescriptor
    {
        public string SimpleTypeName;
        public string datatypeID;
    }

    public class DatatypeDescriptorStruct : DatatypeDescriptor
    {
    }

    /// <summary>
    /// An enum over a simple type: the stored values and the labels shown for them.
    /// </summary>
    public class DatatypeDescriptorEnum : DatatypeDescriptor
    {
        public DatatypeDescriptorEnum(string datatype, string[] enumValues, string[] enumLabels, string[] enumMultilanguageLabels, string simpleTypeName, string datatypeID)
        {
            EnumValues = enumValues;
            EnumMultilanguageLabels = enumMultilanguageLabels;
            SimpleTypeName = simpleTypeName;
            this.datatypeID = datatypeID;
        }

        public string[] EnumValues { get; private set; }
        public string[] EnumMultilanguageLabels { get; private set; }
    }
}
