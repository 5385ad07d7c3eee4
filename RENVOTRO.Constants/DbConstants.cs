/*
 * Exposes one shared static string field, initialised to "NONE".
 */
namespace RENVOTRO.Constants
{
    public class DbConstants
    {
        public DbConstants()
        { 
        
        
        }
        /// <summary>
        /// Not readonly or const, so any assignment changes it program-wide.
        /// </summary>
        public static string CountryCodeEmpty = "NONE";
    }
}
