/*
 * Holds the base names for the original and thumbnail photo containers. PhotoStorage appends "-"
 * and a locality row key to each one.
 */
namespace Solvetor.Azure.Storage.Constants
    {
    public class StorageBlobContainersNames
        {
        public StorageBlobContainersNames()
            { }

        public static string LocalityPhotoOriginal = "locality-photos-originals";
        public static string LocalityPhotoThumbnails = "locality-photos-thumbnails";
        }
    }
