/*
 * Holds the photo and locality storage table names as assignable static fields.
 */
namespace RENVOTRO.Constants
{
    public class StorageTablesNames
    {
        public static string photoTableName = "Photos";
        public static string localityTableName = "Localities";
    }
}
