namespace RENVOTRO.Constants
{
    public class ConfigurationConstants
    {
        /// <summary>
        /// This is the lookup key for the connection string setting, not the connection string
        /// itself.
        /// </summary>
        public static string DataConnectionStringKey  = "DataConnectionString";
    }
}
