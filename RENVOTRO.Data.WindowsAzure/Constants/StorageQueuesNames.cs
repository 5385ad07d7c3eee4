/*
 * Names the thumbnail job queue that StorageManager creates when it is missing.
 */
using Microsoft.WindowsAzure;

namespace RENVOTRO.Data.WindowsAzure.Constants
{
    public class StorageQueuesNames
    {
        public StorageQueuesNames()
        {
        }

        public static string PhotoThumbnailsQueue = "locality-photo-thumbnail-queue";

    }
}
