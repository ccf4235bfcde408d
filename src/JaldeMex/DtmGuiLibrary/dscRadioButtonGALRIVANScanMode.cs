using System.Windows.Forms;
using System.ComponentModel;

namespace JaldeMex.DtmGuiLibrary
{
    public class dscRadioButtonGALRIVANScanMode : dscRadioButton
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Multipoint mode starts enabled.
        /// </summary>
        private bool isMultipointEnabled = true;

        public dscRadioButtonGALRIVANScanMode()
            : base()
        {
            InitializeComponent();
        }

        public dscRadioButtonGALRIVANScanMode(System.ComponentModel.IContainer container)
            : base(container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            InitializeComponent();
        }

        #region Public Functions

        /// <summary>
        /// Enables or disables only the button at index 1. When radioButtons is null, only the flag
        /// is stored.
        /// </summary>
        public void EnableMultimode(bool enable)
        {
            if (radioButtons != null)
            {
                radioButtons[1].Enabled = enable;
            }

            isMultipointEnabled = enable;
        }


        #endregion

        #region Component Designer generated code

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // dscRadioButtonGALRIVANScanMode
            // 
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
