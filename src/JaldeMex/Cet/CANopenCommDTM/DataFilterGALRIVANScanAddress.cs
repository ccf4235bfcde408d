using System;
using System.ComponentModel;
using System.Windows.Forms;

using JaldeMex.DtmGuiLibrary;

namespace JaldeMex.Cet.CANopenCommDTM
{
    /// <summary>
    /// Customized filter for devices on requested Addresses bits
    /// </summary>
    

    public class DataFilterGALRIVANScanAddress : CustomDataFilter
    {
        private IContainer components;

        public DataFilterGALRIVANScanAddress()
        {
        }

        private string[] GetValueArray(string inputString)
        {
            string[] sa = inputString.Split(';');
            return sa;
        }

        /// <summary>
        /// Returns the second field, or an empty string when there are fewer than two fields.
        /// </summary>
        private string GetValue(string[] sa)
        {
            string outputString = string.Empty;
            if (sa.Length >= 2)
            {
                outputString = sa[1];
            }
            return outputString;
        }

        /// <summary>
        /// Rebuilds the full control string around the new middle text, keeping the number and unit
        /// from the current base string. For example, base "5;17;ms;" with input "20" gives
        /// "5;20;ms;". Missing parts become empty, so an empty base string gives ";20;;".
        /// </summary>
        private string MakeSetValue(string middleText)
        {
            string number = string.Empty;
            string unit = string.Empty;
            string controlString = base.GetControlString();
            string[] sa = GetValueArray(controlString);
            if (sa.Length >= 1)
            {
                number = sa[0];
            }
            if (sa.Length >= 3)
            {
                unit = sa[2];
            }
            string retVal = string.Format("{0};{1};{2};", number, middleText, unit);
            return retVal;
        }

        /// <summary>
        /// Returns the controlstring as the middle text
        /// without the meta information
        /// </summary>
        /// <returns>The middle text</returns>
        public override string GetControlString()
        {
            // The base string "5;17;ms;" splits into four fields because of the trailing ';', and
            // only "17" is returned.
            string middleText = base.GetControlString();
            string[] sa = GetValueArray(middleText);
            return GetValue(sa);
        }

        /// <summary>
        /// Lets the controlstring contain the meta information and the
        /// middle text
        /// </summary>
        /// <param name="middleText">The text to set</param>
        /// <returns>For error handling</returns>
        public override ErrorItem SetControlString(string middleText)
        {
            // The base always receives the full form, so the number and unit survive a set.
            ErrorItem retVal = base.SetControlString(MakeSetValue(middleText));
            return retVal;
        }

        /// <summary>
        /// Do the check for valid user input
        /// </summary>
        /// <param name="middleText">The text to check</param>
        /// <param name="isChangedForApply">For REX compatibility</param>
        /// <param name="valueStateTemp">For the state of the control</param>
        /// <returns>For error handling</returns>
        public override ErrorItem CheckUserInput(string middleText, out bool isChangedForApply,
            out ValueState valueStateTemp)
        {
            // Validation runs on the rebuilt full string, not the bare text. The check therefore
            // sees the same form that SetControlString stores.
            ErrorItem retVal =  base.CheckUserInput(MakeSetValue(middleText), out isChangedForApply,
            out valueStateTemp);
            return retVal;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
