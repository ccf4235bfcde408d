using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ISFDTTEMPLATE4Lib;

namespace JaldeMex.DtmGuiLibrary
{
    /// <summary>
    /// Base of a DTM window. Keeps the runtime, makes the DataManager over the DTM's parameter
    /// handler and, once loaded, binds every dc control inside it to its parameter, including
    /// those added later.
    /// </summary>
    public class DtmFormControl : UserControl
    {
        private readonly IRuntime runtime;
        private readonly DataManagement dataManager;
        private readonly HashSet<Control> watched = new HashSet<Control>();
        private bool loaded;

        public DtmFormControl(IRuntime runtime)
        {
            this.runtime = runtime;
            if (runtime != null)
                dataManager = new DataManagement(runtime.GetDtmInterface() as IisFdtParameterHandler4);
        }

        public IRuntime RuntimeInterface
        {
            get { return runtime; }
        }

        public DataManagement DataManager
        {
            get { return dataManager; }
        }

        /// <summary>
        /// True: the window does not upload the DTM's parameters to compare them with its own.
        /// </summary>
        public bool PreventFromUploadAndCompare { get; set; }

        /// <summary>
        /// Writes the changed parameter values to the DTM.
        /// </summary>
        public virtual bool ApplyChanges()
        {
            if (dataManager != null)
                dataManager.ApplyChanges();
            return true;
        }

        /// <summary>
        /// Applies on OK and asks the runtime to close the window.
        /// </summary>
        public void CloseGui(DialogResult result)
        {
            if (result == DialogResult.OK)
                ApplyChanges();
            if (runtime != null)
                runtime.CloseGui(result);
        }

        protected override void OnLoad(EventArgs e)
        {
            loaded = true;
            Attach(this);
            base.OnLoad(e);
        }

        /// <summary>
        /// Every dc control in the window, found at the time of the call.
        /// </summary>
        internal static IEnumerable<dc> BoundControls(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (child is dc)
                    yield return (dc)child;
                foreach (dc inner in BoundControls(child))
                    yield return inner;
            }
        }

        private void Attach(Control control)
        {
            if (watched.Add(control))
                control.ControlAdded += new ControlEventHandler(control_ControlAdded);
            dc bound = control as dc;
            ParameterData data;
            if (bound != null && !bound.IsBound && dataManager != null
                && dataManager.GetParameterData(bound.ParameterId, out data) == null)
            {
                bound.Bind(data);
            }
            foreach (Control child in control.Controls)
                Attach(child);
        }

        private void control_ControlAdded(object sender, ControlEventArgs e)
        {
            if (loaded)
                Attach(e.Control);
        }
    }

    /// <summary>
    /// DTM window with the standard header (panel1: logo, device picture, three labels) above the
    /// content (panel3), F1 help and the DTM's messages.
    /// </summary>
    public class StdDtmFormControl : DtmFormControl
    {
        protected Panel panel1;
        protected Panel panel3;
        protected PictureBox decriptionArea;
        protected PictureBox devicePicture;
        protected PictureBox companyLogo;
        protected Label labelDtmSpecificLine;
        protected Label labelDeviceDescription;
        protected Label labelDeviceNameAndType;
        private readonly HelpProvider helpProvider = new HelpProvider();

        public StdDtmFormControl(IRuntime runtime) : base(runtime)
        {
            panel1 = new Panel();
            panel3 = new Panel();
            decriptionArea = new PictureBox();
            devicePicture = new PictureBox();
            companyLogo = new PictureBox();
            labelDeviceNameAndType = new Label();
            labelDeviceDescription = new Label();
            labelDtmSpecificLine = new Label();

            panel1.Dock = DockStyle.Top;
            panel1.Height = 64;
            panel3.Dock = DockStyle.Fill;
            devicePicture.SizeMode = PictureBoxSizeMode.Zoom;
            companyLogo.SizeMode = PictureBoxSizeMode.Zoom;
            labelDeviceNameAndType.Font = new Font(Font, FontStyle.Bold);
            labelDeviceNameAndType.SetBounds(72, 6, 320, 18);
            labelDeviceDescription.SetBounds(72, 26, 320, 16);
            labelDtmSpecificLine.SetBounds(72, 44, 320, 16);
            panel1.Controls.Add(labelDeviceNameAndType);
            panel1.Controls.Add(labelDeviceDescription);
            panel1.Controls.Add(labelDtmSpecificLine);
            panel1.Controls.Add(devicePicture);
            panel1.Controls.Add(companyLogo);
            panel1.Controls.Add(decriptionArea);
            Controls.Add(panel3);
            Controls.Add(panel1);
        }

        /// <summary>
        /// Sets the help that F1 shows for this window.
        /// </summary>
        public void SetHelpFile(string file, HelpNavigator navigator, string topic)
        {
            helpProvider.HelpNamespace = file;
            helpProvider.SetHelpNavigator(this, navigator);
            helpProvider.SetHelpKeyword(this, topic);
        }

        /// <summary>
        /// A message of the DTM to its window.
        /// </summary>
        public virtual void IisFdtActiveX4_ActiveXMessage(object vMessage, object vData)
        {
        }

        /// <summary>
        /// The frame tells the window that the DTM went online or offline.
        /// </summary>
        public virtual void OnlineStateChanged(bool online)
        {
        }

        /// <summary>
        /// Reads the parameters' labels again from the DTM and reloads the texts of every bound
        /// control.
        /// </summary>
        public bool UpdateLanguage()
        {
            if (DataManager != null)
                DataManager.ReloadLabels();
            foreach (dc control in BoundControls(this))
                control.UpdateLanguage();
            return true;
        }
    }
}
