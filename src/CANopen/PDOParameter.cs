/*
 * Carries the values of one PDO parameter entry: index, name, transmission type, inhibit time,
 * compatibility entry, event timer and sync start value as strings, plus a COBID object. Nothing
 * is parsed or checked, so every value comes back exactly as it was set. An instance is filled
 * either through the eight-argument constructor or, after the parameterless constructor, through
 * the property setters; fields not set stay null.
 */
using System;

namespace CANopen
{
    class PDOParameter
    {
        string s_index;
        string s_name;
        COBID ci_Cobid;
        string s_TransmitionType;
        string s_InhibitTime;
        string s_CompatibilityEntry;
        string s_Eventtimer;
        string s_SyncStartValue;

        public string SyncStartValue
        {
            get { return s_SyncStartValue; }
            set { s_SyncStartValue = value; }
        }

        public string Eventtimer
        {
            get { return s_Eventtimer; }
            set { s_Eventtimer = value; }
        }
        public string CompatibilityEntry
        {
            get { return s_CompatibilityEntry; }
            set { s_CompatibilityEntry = value; }
        }
        public string InhibitTime
        {
            get { return s_InhibitTime; }
            set { s_InhibitTime = value; }
        }
        public string TransmitionType
        {
            get { return s_TransmitionType; }
            set { s_TransmitionType = value; }
        }
        public COBID COBId
        {
            get { return ci_Cobid; }
            set { ci_Cobid = value; }
        }
        public string Name
        {
            get { return s_name; }
            set { s_name = value; }
        }
        public string Index
        {
            get { return s_index; }
            set { s_index = value; }
        }

        /// <summary>
        /// Seven of the eight parameters are strings, so two of them passed in the wrong order
        /// still compile. The argument order must match the parameter list exactly.
        /// </summary>
        public PDOParameter(string index, string name, COBID cobid, string transmitionType, string inhibitTime, string compatibilityEntry, string eventtimer, string syncStartValue)
        {
            s_index = index;
            s_name = name;
            ci_Cobid = cobid;
            s_TransmitionType = transmitionType;
            s_InhibitTime = inhibitTime;
            s_CompatibilityEntry = compatibilityEntry;
            s_Eventtimer = eventtimer;
            s_SyncStartValue = syncStartValue;
        }

        public PDOParameter()
        {
        }
    }
}
