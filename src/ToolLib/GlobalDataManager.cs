using System.Collections;
using System.Collections.Generic;

namespace ToolLib
{
    /// <summary>
    /// One store shared by every window of the process. Keys are prefixed with the window's guid.
    /// </summary>
    public static class GlobalDataManager
    {
        private static readonly Hashtable entries = Hashtable.Synchronized(new Hashtable());

        public static void SetEntry(string key, object value)
        {
            entries[key] = value;
        }

        /// <summary>
        /// The stored value, or null when the key is unknown.
        /// </summary>
        public static object GetEntry(string key)
        {
            return entries[key];
        }

        public static void RemoveEntriesStartingWithId(string prefix)
        {
            lock (entries.SyncRoot)
            {
                List<string> keys = new List<string>();
                foreach (string key in entries.Keys)
                {
                    if (key.StartsWith(prefix, System.StringComparison.Ordinal))
                        keys.Add(key);
                }
                foreach (string key in keys)
                    entries.Remove(key);
            }
        }
    }
}
