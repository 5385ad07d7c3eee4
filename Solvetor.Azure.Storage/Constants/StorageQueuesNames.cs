/*
 * Names the queue that PhotoStorage.UploadPhoto posts to for thumbnail creation.
 */
namespace Solvetor.Azure.Storage.Constants
    {
    public class StorageQueuesNames
        {
        public StorageQueuesNames()
            { }

        public static string PhotoThumbnailsQueue = "locality-photo-thumbnail-queue";
        }
    }
