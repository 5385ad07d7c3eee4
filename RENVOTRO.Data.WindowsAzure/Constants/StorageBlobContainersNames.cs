/*
 * Names the blob containers for original and thumbnail locality photos; StorageManager creates
 * both with public access.
 */
using Microsoft.WindowsAzure;

namespace RENVOTRO.Data.WindowsAzure.Constants
{
    public class StorageBlobContainersNames
    {
        public StorageBlobContainersNames()
        {
        }

       

        public static string LocalityPhotoOriginal = "locality-photos-originals";

        public static string LocalityPhotoThumbnails = "locality-photos-thumbnails";

 
    }
}
