/*
 * Declares a class with only an empty constructor and no state.
 */
namespace CANopen.UDB_objects
{
    class PDOMapping
    {
        public PDOMapping()
        {

        }
    }
}
