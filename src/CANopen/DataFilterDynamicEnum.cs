using System.ComponentModel;
using JaldeMex.DtmGuiLibrary;
using System.Windows.Forms;

namespace CANopen
{
	/// <summary>
	/// Filter that feeds a combo box with a list built at runtime from EnumValues (the stored
	/// values) and EnumMultilanguageValues (the shown names).
	/// </summary>
	public class DataFilterDynamicEnum : CustomDataFilter
	{
		private IParameterData dataConnector = null;

		private ComplexDatatypeDynamicEnum _dynmicEnumDescription = null;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Built lazily on first access, and only once a data connector is set; before
		/// SetDataConnector this returns null.
		/// </summary>
		private ComplexDatatypeDynamicEnum DynmicEnumDescription
		{
			get
			{
				if (_dynmicEnumDescription == null && dataConnector != null)
				{
					_dynmicEnumDescription = new ComplexDatatypeDynamicEnum(dataConnector, enumValues, enumMultilanguageValues);
				}
				return _dynmicEnumDescription;
			}
		}
		#region private parameter
		private string[] enumValues = new string[0];
		private string[] enumMultilanguageValues = new string[0];
		#endregion

		public DataFilterDynamicEnum()
		{

			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
		}


		public DataFilterDynamicEnum(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public override void SetDataConnector(IParameterData dataConnector)
		{
			base.SetDataConnector(dataConnector);
			// Kept here so DynmicEnumDescription can build the description; until this runs,
			// GetDatatypeInterface returns null.
			this.dataConnector = dataConnector;
		}

		/// <summary>
		/// This method has to return the parameter-specific dynamic datatype
		/// </summary>
		/// <returns></returns>
		public override IComplexDatatype GetDatatypeInterface()
		{
			return DynmicEnumDescription;
		}

		#region DTM specific Properties
		public string[] EnumValues
		{
			get { return enumValues; }
			// Assigning a new array drops the cached description, so the next access rebuilds it
			// from the new values.
			set { enumValues = value; _dynmicEnumDescription = null; }

		}

		public string[] EnumMultilanguageValues
		{
			get { return enumMultilanguageValues; }
			set { enumMultilanguageValues = value; _dynmicEnumDescription = null; }

		}
		#endregion


		//--------------------Additional methodes to handle Design-Time Interface---------------------------
		/// <summary>
		/// It returns the same datatypedescriptiion as in GetDatatypeInterface(),
		/// using the implementation in the class ComplexDatatypeDynamicEnum.
		/// </summary>
		/// <returns></returns>
		public override DatatypeDescriptor GetComplexDatatype()
		{
			// myType is filled only by GetParameterComplexDatatype, so that method is called once
			// here to build it; it does not use the handle value. Before SetDataConnector there is
			// no description, and null is returned as GetDatatypeInterface does.
			if (DynmicEnumDescription == null)
				return null;
			if (DynmicEnumDescription.myType == null)
			{
				DatatypeDescriptor tmp;
				DynmicEnumDescription.GetParameterComplexDatatype(1, out tmp);
			}
			return DynmicEnumDescription.myType;
		}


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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion // Component Designer generated code
	}

	/// <summary>
	/// Describes the list as an enum over WSTRING. The descriptor is built once per instance and
	/// then reused.
	/// </summary>
	public class ComplexDatatypeDynamicEnum : IComplexDatatype
	{
		private IParameterData iParameterData;
		private string[] enumValues;
		private string[] enumMultilanguageValues;

		public DatatypeDescriptorEnum myType = null;
		public ComplexDatatypeDynamicEnum(IParameterData iParameterData, string[] enumValues, string[] enumMultilanguageValues)
		{
			this.iParameterData = iParameterData;
			this.enumValues = enumValues;
			this.enumMultilanguageValues = enumMultilanguageValues;
		}

		#region IComplexDatatype Members
		public ErrorItem GetParameterComplexDatatype(int parameterHandle, out DatatypeDescriptor datatypeDescriptor)
		{
			// cache structure in class to avoid object instance flooding
			if (myType == null)
			{
				string datatype = "WSTRING"; // basic datatype 
				myType = new DatatypeDescriptorEnum(datatype, enumValues, enumMultilanguageValues, enumMultilanguageValues, datatype, "0");
			}
			datatypeDescriptor = myType;
			return null;
		}

		public ErrorItem GetNestedComplexDatatype(int parameterHandle, string datatypeID, out DatatypeDescriptor datatypeDescriptor)
		{
			// Returns null until GetParameterComplexDatatype has built myType.
			datatypeDescriptor = myType;
			return null;
		}

		public ErrorItem GetDatatypeSimplified(int parameterHandle, out string datatype, out bool isSimple)
		{
			isSimple = false;
			// Needs myType already built; the result has the form "SimpleTypeName[SimpleTypeName]
			// datatypeID".
			datatype = myType.SimpleTypeName + "[" + myType.SimpleTypeName + "] " + myType.datatypeID;
			return null;
		}

		public ErrorItem GetLabel(DatatypeDescriptorStruct dts, string elementName, out string label)
		{
			label = null;
			return null;
		}
		#endregion

	}

}
