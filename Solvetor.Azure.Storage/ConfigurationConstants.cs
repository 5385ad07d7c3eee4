/*
 * Names the configuration setting that StorageManager reads to build the storage account.
 */
namespace Solvetor.Azure.Storage
{
    public class ConfigurationConstants
    {
        public ConfigurationConstants() { }
        public static string DataConnectionStringKey = "DataConnectionString";
    }
}
