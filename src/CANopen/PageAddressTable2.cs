/*
 * Supplies a CANopen address table page and plain holders for CANopen parameter data.
 * PageAddressTable2 reuses PageAddressTable and changes only where results go. StoreAddressResults
 * looks up a comm channel in GlobalDataManager under guid + "CommChannel" and passes it the
 * address table string. CanOpenCommunicationError, COBID and DataObject only hold strings, with
 * COBID also holding one DataObject. None of them parses or checks that text.
 */
namespace CANopen
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using ToolLib;
    using AddressTableLib;
    using CANOPENCOMMUNICATIONDTMLib;
    using JaldeMex.DtmGuiLibrary;

    public class PageAddressTable2 : PageAddressTable
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The base constructor runs first, then InitializeComponent creates the container that
        /// Dispose later frees.
        /// </summary>
        public PageAddressTable2()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If nothing is stored under that key, or the entry is not an ICANopenCommChannel, the as
        /// cast yields null and the InitAddressTable call throws a NullReferenceException. The
        /// string is passed on unchanged.
        /// </summary>
        public override void StoreAddressResults(string addressTable)
        {
            ICANopenCommChannel commChannel = GlobalDataManager.GetEntry(guid + "CommChannel") as ICANopenCommChannel;
            commChannel.InitAddressTable(addressTable);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is freed only on an explicit Dispose, while the base class is given its
            // turn in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}

namespace CANopen
{
    /// <summary>
    /// Holds two strings that are set through the constructor or the properties.
    /// </summary>
    class CanOpenCommunicationError
    {
        string s_communicationError;
        string s_writeAccess;

        public CanOpenCommunicationError(string communicationError, string writeAccess)
        {
            s_communicationError = communicationError;
            s_writeAccess = writeAccess;
        }
        /// <summary>
        /// Leaves both strings null until the properties are set.
        /// </summary>
        public CanOpenCommunicationError()
        {
        }
        public string WriteAccess
        {
            get
            {
                return s_writeAccess;
            }

            set
            {
                s_writeAccess = value;
            }
        }

        public string CommunicationError
        {
            get
            {
                return s_communicationError;
            }

            set
            {
                s_communicationError = value;
            }
        }
    }


    class COBID
    {
        string s_dependsOnNodeId;
        string s_offset;
        DataObject do_dataobject = new DataObject();
        /// <summary>
        /// The constructor replaces the empty DataObject from the field initializer with the
        /// argument, stored as is even when null.
        /// </summary>
        public COBID(string dependsOnNodeId, string offset, DataObject dataobject)
        {
            s_dependsOnNodeId = dependsOnNodeId;
            s_offset = offset;
            do_dataobject = dataobject;
        }
        public string DependsOnNodeId
        {
            get
            {
                return s_dependsOnNodeId;
            }

            set
            {
                s_dependsOnNodeId = value;
            }
        }

        public string Offset
        {
            get
            {
                return s_offset;
            }

            set
            {
                s_offset = value;
            }
        }

        public DataObject DataObject
        {
            get
            {
                return do_dataobject;
            }

            set
            {
                do_dataobject = value;
            }
        }
    }

    /// <summary>
    /// Limits, value and default are all kept as text; nothing here compares AtrValue with
    /// AtrMinValue or AtrMaxValue.
    /// </summary>
    class DataObject
    {
        string s_atrminValue;
        string s_atrmaxValue;
        string s_atrvalue;
        string s_atrdefault;
        string s_atrwriteAccess;

        public string AtrMinValue
        {
            get
            {
                return s_atrminValue;
            }

            set
            {
                s_atrminValue = value;
            }
        }

        public string AtrMaxValue
        {
            get
            {
                return s_atrmaxValue;
            }

            set
            {
                s_atrmaxValue = value;
            }
        }

        public string AtrValue
        {
            get
            {
                return s_atrvalue;
            }

            set
            {
                s_atrvalue = value;
            }
        }

        public string AtrDefault
        {
            get
            {
                return s_atrdefault;
            }

            set
            {
                s_atrdefault = value;
            }
        }

        public string AtrWriteAccess
        {
            get
            {
                return s_atrwriteAccess;
            }

            set
            {
                s_atrwriteAccess = value;
            }
        }

        public DataObject(string atrminValue, string atrmaxValue, string atrvalue, string atrdefault, string atrwriteAccess)
        {
            s_atrminValue = atrminValue;
            s_atrmaxValue = atrmaxValue;
            s_atrvalue = atrvalue;
            s_atrdefault = atrdefault;
            s_atrwriteAccess = atrwriteAccess;
        }
        /// <summary>
        /// Leaves all five strings null until the properties are set.
        /// </summary>
        public DataObject()
        {
        }
    }
}
