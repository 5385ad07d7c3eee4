namespace RENVOTRO.Constants
{
    public class ConfigurationConstants
    {
        /// <summary>
        /// This is the lookup key for the connection string setting, not the connection string
        /// itself.
        /// </summary>
        public static string DataConnectionStringKey  = "DataConnectionString";

        /// <summary>
        /// Name of the connection string entry for the entity model's database, which the locality
        /// service reads too.
        /// </summary>
        public static string DbConnectionString = "LocalityModelContainer";
    }
}
