/*
 * Holds one device parameter entry as three strings: index, subindex and value. They are filled
 * either through the full constructor or, after the parameterless one, through the property
 * setters.
 */
using System;

namespace CANopen
{
    class DeviceParam
    {
        string s_index;
        string s_subIndex;
        string s_deviceParamValue;

        public string Index
        {
            get { return s_index; }
            set { s_index = value; }
        }

        public string SubIndex
        {
            get { return s_subIndex; }
            set { s_subIndex = value; }
        }

        public string DeviceParamValue
        {
            get { return s_deviceParamValue; }
            set { s_deviceParamValue = value; }
        }

        /// <summary>
        /// Arguments are stored in the order index, subindex, value. All three are strings, so
        /// swapped arguments still compile.
        /// </summary>
        public DeviceParam(string index, string subindex, string deviceParamValue)
        {
            s_index = index;
            s_subIndex = subindex;
            s_deviceParamValue = deviceParamValue;
        }

        public DeviceParam()
        {
        }
    }
}
