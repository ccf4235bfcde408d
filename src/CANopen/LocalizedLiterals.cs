/*
 * Gives typed access to the localized window texts kept in the resource set
 * "CANopen.LocalizedLiterals" of this assembly. One ResourceManager is created on first use and
 * shared. Each property reads its own key through it, in Culture, every time it is called.
 */
using System.Globalization;
using System.Resources;

namespace CANopen
{
    /// <summary>
    /// The localized texts of the windows, read from LocalizedLiterals.resx in the current UI
    /// culture.
    /// </summary>
    public static class LocalizedLiterals
    {
        /// <summary>
        /// Created on first read of ResourceManager and reused by every property after that.
        /// </summary>
        private static ResourceManager resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                    resourceManager = new ResourceManager("CANopen.LocalizedLiterals", typeof(LocalizedLiterals).Assembly);
                return resourceManager;
            }
        }

        /// <summary>
        /// While null, ResourceManager uses the current UI culture of the calling thread. Once set,
        /// every lookup uses this culture instead, and keys missing from it fall back to the
        /// neutral resources.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// Each key is exactly its property name. Renaming a property without also renaming the
        /// resx entry makes GetString return null, since no lookup is cached here and a fresh one
        /// runs on every read.
        /// </summary>
        public static string Advanced_logging_has_been_activated { get { return ResourceManager.GetString("Advanced_logging_has_been_activated", Culture); } }
        public static string Advanced_logging_has_been_deactivated { get { return ResourceManager.GetString("Advanced_logging_has_been_deactivated", Culture); } }
        public static string Baudrate_to_be_used { get { return ResourceManager.GetString("Baudrate_to_be_used", Culture); } }
        public static string Communication_mode_to_be_used { get { return ResourceManager.GetString("Communication_mode_to_be_used", Culture); } }
        /// <summary>
        /// Because each read is a new lookup, a Culture change is seen by the next read of any of
        /// these texts, without rebuilding anything.
        /// </summary>
        public static string Do_you_want_to_create_this_path { get { return ResourceManager.GetString("Do_you_want_to_create_this_path", Culture); } }
        /// <summary>
        /// Short keys such as "Error" and "OK" follow the same rule: the resx entry must carry
        /// exactly this name.
        /// </summary>
        public static string Error { get { return ResourceManager.GetString("Error", Culture); } }
        public static string File_already_exist_override { get { return ResourceManager.GetString("File_already_exist_override", Culture); } }
        /// <summary>
        /// Read like any other text, so each culture's resource file can give its own value under
        /// this key.
        /// </summary>
        public static string HelpFile { get { return ResourceManager.GetString("HelpFile", Culture); } }
        public static string IP_address_of_the_Modbus_TCPCANopen_Gateway { get { return ResourceManager.GetString("IP_address_of_the_Modbus_TCPCANopen_Gateway", Culture); } }
        public static string Insufficient_Data_to_Display { get { return ResourceManager.GetString("Insufficient_Data_to_Display", Culture); } }
        public static string Interfaces_to_be_used { get { return ResourceManager.GetString("Interfaces_to_be_used", Culture); } }
        public static string Log_file_path { get { return ResourceManager.GetString("Log_file_path", Culture); } }
        public static string Logfile_could_not_be_opened { get { return ResourceManager.GetString("Logfile_could_not_be_opened", Culture); } }
        public static string Logfiles_All_files { get { return ResourceManager.GetString("Logfiles_All_files", Culture); } }
        public static string No_CANopen_USB_Adapter { get { return ResourceManager.GetString("No_CANopen_USB_Adapter", Culture); } }
        public static string Not_yet_implemented { get { return ResourceManager.GetString("Not_yet_implemented", Culture); } }
        /// <summary>
        /// Keys are used exactly as spelled here; the resx entry has to use the same spelling.
        /// </summary>
        public static string Number_of_EMCY_subriptions { get { return ResourceManager.GetString("Number_of_EMCY_subriptions", Culture); } }
        public static string Number_of_SDO_downloads { get { return ResourceManager.GetString("Number_of_SDO_downloads", Culture); } }
        public static string Number_of_SDO_uploads { get { return ResourceManager.GetString("Number_of_SDO_uploads", Culture); } }
        public static string Number_of_connections_established { get { return ResourceManager.GetString("Number_of_connections_established", Culture); } }
        public static string Number_of_errors { get { return ResourceManager.GetString("Number_of_errors", Culture); } }
        public static string Number_of_received_EMCY { get { return ResourceManager.GetString("Number_of_received_EMCY", Culture); } }
        public static string Number_of_sent_NMT { get { return ResourceManager.GetString("Number_of_sent_NMT", Culture); } }
        public static string OK { get { return ResourceManager.GetString("OK", Culture); } }
        public static string Odd_length_not_allowed { get { return ResourceManager.GetString("Odd_length_not_allowed", Culture); } }
        public static string Opens_the_file_browser { get { return ResourceManager.GetString("Opens_the_file_browser", Culture); } }
        public static string Passed { get { return ResourceManager.GetString("Passed", Culture); } }
        public static string Please_enter_a_filename { get { return ResourceManager.GetString("Please_enter_a_filename", Culture); } }
        public static string Please_enter_an_absolute_filename { get { return ResourceManager.GetString("Please_enter_an_absolute_filename", Culture); } }
        public static string Readonly { get { return ResourceManager.GetString("Readonly", Culture); } }
        public static string Resets_all_communication_parameters { get { return ResourceManager.GetString("Resets_all_communication_parameters", Culture); } }
        public static string Resets_all_counters_to_zero { get { return ResourceManager.GetString("Resets_all_counters_to_zero", Culture); } }
        public static string Select_data_to_be_displayed { get { return ResourceManager.GetString("Select_data_to_be_displayed", Culture); } }
        public static string Specifies_logging_mode { get { return ResourceManager.GetString("Specifies_logging_mode", Culture); } }
        public static string Specifies_the_scan_range { get { return ResourceManager.GetString("Specifies_the_scan_range", Culture); } }
        public static string Specifies_the_time_until_a_timeout_error_is_detected { get { return ResourceManager.GetString("Specifies_the_time_until_a_timeout_error_is_detected", Culture); } }
        public static string Specify_Logfile { get { return ResourceManager.GetString("Specify_Logfile", Culture); } }
        public static string Start { get { return ResourceManager.GetString("Start", Culture); } }
        public static string The_drive_X1_does_not_exist { get { return ResourceManager.GetString("The_drive_X1_does_not_exist", Culture); } }
        public static string The_path_X1_could_not_be_created { get { return ResourceManager.GetString("The_path_X1_could_not_be_created", Culture); } }
        public static string The_path_X1_does_not_exist { get { return ResourceManager.GetString("The_path_X1_does_not_exist", Culture); } }
        public static string Updates_list_of_interfaces { get { return ResourceManager.GetString("Updates_list_of_interfaces", Culture); } }
        /// <summary>
        /// ResourceManager compares keys case-sensitively unless IgnoreCase is set, so the entry
        /// must be named in lower case exactly like this.
        /// </summary>
        public static string pointerexception { get { return ResourceManager.GetString("pointerexception", Culture); } }
        /// <summary>
        /// As with every property here, the string comes back as stored, and any formatting of it
        /// is left to the caller.
        /// </summary>
        public static string value_out_of_range { get { return ResourceManager.GetString("value_out_of_range", Culture); } }
    }
}
