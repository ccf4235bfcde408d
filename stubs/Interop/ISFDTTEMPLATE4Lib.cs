// Stand-in for the FDT DTM template's COM type library (interop interfaces only).
namespace ISFDTTEMPLATE4Lib
{
    /// <summary>The DTM's parameters, read and written by the GUI framework's DataManagement.</summary>
    public interface IisFdtParameterHandler4
    {
        /// <summary>The parameter's value, or null for an unknown id.</summary>
        string GetParameterValue(string parameterId);
        void SetParameterValue(string parameterId, string value);
        string GetParameterLabel(string parameterId);
        /// <summary>Enum entries of the parameter; both arrays are null when it has none.</summary>
        void GetParameterEnumeration(string parameterId, out string[] values, out string[] labels);
    }

    public interface IisFdtBaseDTM
    {
        string GetSystemTag();
    }

    public interface IUserInfo
    {
        void GetUserLevel(out int level);
    }

    public enum UserLevel
    {
        Observer = 0,
        Operator = 1,
        Maintenance = 2,
        Planning = 3,
        Designer = 4,
        Administrator = 5
    }
}
