/*
 * Holds the locality photo thumbnail queue name in an assignable static field.
 */
namespace RENVOTRO.Constants
{
    public class StorageQueuesNames
    {
        public static string PhotoThumbnailsQueue = "locality-photo-thumbnail-queue";
    }
}
