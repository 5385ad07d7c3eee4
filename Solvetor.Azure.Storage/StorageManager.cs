/*
 * Creates the storage objects the application needs, using the account from the configured
 * connection string: tables from RenvotroDataContext's model, two publicly readable blob
 * containers for locality photo thumbnails and originals, and the thumbnail job queue.
 * RenvotroDataContext calls CreateStorageObjects once per process before its first query. Each
 * creation step only creates what is missing, so repeating it leaves existing data in place.
 */
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;
using Solvetor.Azure.Storage.Constants;

using Solvetor.Azure.Storage.DataContext;

namespace Solvetor.Azure.Storage
{
    public class StorageManager
    {
        public static void CreateStorageObjects() 
        { 
            var storageAccount = CloudStorageAccount.FromConfigurationSetting(ConfigurationConstants.DataConnectionStringKey);

            //Tables
            CloudTableClient.CreateTablesFromModel(typeof(RenvotroDataContext), storageAccount.TableEndpoint.AbsoluteUri, storageAccount.Credentials);
            var blobStorage = storageAccount.CreateCloudBlobClient();

            //Blobs
            CreatePublicContainer(blobStorage, StorageBlobContainersNames.LocalityPhotoThumbnails);
            CreatePublicContainer(blobStorage, StorageBlobContainersNames.LocalityPhotoOriginal);

            var queueStorage = storageAccount.CreateCloudQueueClient();
            var queue = queueStorage.GetQueueReference(StorageQueuesNames.PhotoThumbnailsQueue);
            queue.CreateIfNotExist();
        }
        
        /// <summary>
        /// Creates blob container with public access
        /// </summary>
        private static void CreatePublicContainer(CloudBlobClient blobStorage, string containerName)
        {
            // Get container reference
            CloudBlobContainer container = blobStorage.GetContainerReference(containerName);

            // Create the container if it doesnt exist
            container.CreateIfNotExist();

            // Enable public access on the container
            var permissions = container.GetPermissions();
            // Container-level access lets anyone list and read the container's blobs by URL
            // without credentials.
            permissions.PublicAccess = BlobContainerPublicAccessType.Container;
            container.SetPermissions(permissions);
        }

    }
}
