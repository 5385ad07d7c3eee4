/*
 * Adds Exists checks for blobs and containers by fetching their attributes from the service:
 * success means the item exists, a not-found storage error means it does not, and any other
 * failure propagates to the caller.
 */
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;

namespace RENVOTRO.Data.WindowsAzure
{
    public static class BlobExtensions
    {
    
        /// <summary>
        /// An extension method to check if a CloudBlob exists.
        /// </summary>
        public static bool Exists(this CloudBlob blob)
        {
            try
            {
                // Each call costs one request to the storage service.
                blob.FetchAttributes();
                return true;
            }
            catch (StorageClientException ex)
            {
                // Only ResourceNotFound maps to false; other errors, such as denied access, are
                // rethrown with their original stack.
                if (ex.ErrorCode == StorageErrorCode.ResourceNotFound)
                {
                    return false;
                }
                else { throw; }
            }
        }

        /// <summary>
        /// Uses the same check as the blob overload, applied to a container.
        /// </summary>
        public static bool Exists(this CloudBlobContainer container)
        {
            try
            {
                container.FetchAttributes();
                return true;
            }
            catch (StorageClientException ex)
            {
                if (ex.ErrorCode == StorageErrorCode.ResourceNotFound)
                {
                    return false;
                }
                else { throw; }
            }
        }
    }
}
