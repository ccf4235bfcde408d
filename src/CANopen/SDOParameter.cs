/*
 * Holds one SDO parameter entry as four strings: index, CAN node ID, receive COB-ID and transmit
 * COB-ID. Values come from the four-argument constructor or from the setters after the
 * parameterless constructor, and nothing is checked.
 */
using System;

namespace CANopen
{
    class SDOParameter
    {
        string s_index;
        string s_canNodeID;
        string s_COBIdRx;
        string s_COBIdTx;

        public string COBIdRx
        {
            get { return s_COBIdRx; }
            set { s_COBIdRx = value; }
        }
        public string COBIdTx
        {
            get { return s_COBIdTx; }
            set { s_COBIdTx = value; }
        }
        public string CanNodeID
        {
            get { return s_canNodeID; }
            set { s_canNodeID = value; }
        }
        public string Index
        {
            get { return s_index; }
            set { s_index = value; }
        }

        /// <summary>
        /// The order is index, node ID, receive, then transmit; all four are strings, so a swap
        /// still compiles.
        /// </summary>
        public SDOParameter(string index, string canNodeID, string COBIdRx, string COBIdTx)
        {
            s_index = index;
            s_canNodeID = canNodeID;
            s_COBIdRx = COBIdRx;
            s_COBIdTx =COBIdTx;
        }

        public SDOParameter()
        {
        }
    }
}
