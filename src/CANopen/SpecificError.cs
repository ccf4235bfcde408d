/*
 * Pairs a specific error description with a write-access string. The description is stored through
 * SpecificErrorDesc and is the first constructor argument.
 */
namespace CANopen
{
    class SpecificError
    {
        string s_specificError;
        string s_writeAccess;

        public string WriteAccess
        {
            get { return s_writeAccess; }
            set { s_writeAccess = value; }
        }

        public string SpecificErrorDesc
        {
            get { return s_specificError; }
            set { s_specificError = value; }
        }

        public SpecificError(string specificError, string writeAccess)
        {
            s_specificError = specificError;
            s_writeAccess = writeAccess;
        }

        public SpecificError()
        {
        }
    }
}
