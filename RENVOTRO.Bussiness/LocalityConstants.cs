/*
 * A class with no members except its public parameterless constructor.
 */
namespace RENVOTRO.Bussiness
{
    public class LocalityConstants
    {
        public LocalityConstants()
        {
        }
    }
}
