using System;
using System.Windows.Forms;

namespace CANopen
{
    /// <summary>
    /// Debug page: the process channels of the devices in the address table.
    /// </summary>
    public class PageProcessChannelValidation : UserControl
    {
        public void Init(string guid)
        {
            throw new NotImplementedException();
        }

        internal void AddEntry(string systemTag)
        {
            throw new NotImplementedException();
        }

        internal void ChangeEntry(string systemTag)
        {
            throw new NotImplementedException();
        }

        internal void RemoveEntry(string systemTag)
        {
            throw new NotImplementedException();
        }
    }
}
