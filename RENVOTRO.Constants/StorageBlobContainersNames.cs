/*
 * Holds the storage blob container names for original locality photos and their thumbnails.
 */
namespace RENVOTRO.Constants
{
    public class StorageBlobContainersNames
    {
        public static string LocalityPhotoOriginal = "locality-photos-originals";
        public static string LocalityPhotoThumbnails = "locality-photos-thumbnails";
    }
}
