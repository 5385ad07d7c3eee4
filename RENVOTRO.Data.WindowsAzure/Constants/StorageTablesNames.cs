/*
 * Holds table names for photos and localities in static fields that any code may reassign.
 */
using Microsoft.WindowsAzure;

namespace RENVOTRO.Data.WindowsAzure.Constants
{
    public class StorageTablesNames
    {
        public StorageTablesNames()
        {
        }

        public static string photoTableName = "Photos";

        public static string localityTableName = "Localities";
    }
}
