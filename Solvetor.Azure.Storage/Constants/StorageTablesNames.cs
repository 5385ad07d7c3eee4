/*
 * Holds the storage table names for photo and locality records as static string fields.
 */
namespace Solvetor.Azure.Storage.Constants
    {
    public class StorageTablesNames
        {
        public StorageTablesNames()
            { }

        public static string photoTableName = "Photos";
        public static string localityTableName = "Localities";
        }
    }
