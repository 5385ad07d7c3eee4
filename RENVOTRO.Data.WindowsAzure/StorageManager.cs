/*
 * Provisions storage for the account named by the DataConnectionString setting: tables derived
 * from the RenvotroDataContext model, the original and thumbnail photo containers opened to public
 * reads, and the thumbnail job queue. FromConfigurationSetting needs a configuration setting
 * publisher to be registered on CloudStorageAccount before the call. The containers and the queue
 * are created with CreateIfNotExist, so repeated runs do not fail on them.
 */
using System.Data.Services.Client;
using System.Linq;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;
using RENVOTRO.Data.WindowsAzure.DataContext;

namespace RENVOTRO.Data.WindowsAzure
{
    public class StorageManager
    {

        /// <summary>
        /// Creates all storage artifacts (containers, tables and queues) necessary for the job.
        /// </summary>
        public static void CreateStorageObjects()
        {
            // Create all Azure Storage artifacts.
            CloudStorageAccount storageAccount = CloudStorageAccount.FromConfigurationSetting(ConfigurationConstants.DataConnectionStringKey);


            // Create tables from model.
            CloudTableClient.CreateTablesFromModel(typeof(RenvotroDataContext),
                storageAccount.TableEndpoint.AbsoluteUri, storageAccount.Credentials);


            // Create blob containers.
            CloudBlobClient blobStorage = storageAccount.CreateCloudBlobClient();

            CreatePublicContainer(blobStorage, Constants.StorageBlobContainersNames.LocalityPhotoThumbnails);

            CreatePublicContainer(blobStorage, Constants.StorageBlobContainersNames.LocalityPhotoOriginal);


            // Create queue.
            CloudQueueClient queueStorage = storageAccount.CreateCloudQueueClient();
            CloudQueue thumbnailJobQueue = queueStorage.GetQueueReference(Constants.StorageQueuesNames.PhotoThumbnailsQueue);
            thumbnailJobQueue.CreateIfNotExist();
        }

        /// <summary>
        /// Creates the container when it is missing, then sets Container-level public access, which
        /// lets anonymous clients read and list its blobs; the permissions are rewritten even when
        /// the container already existed.
        /// </summary>
        private static void CreatePublicContainer(CloudBlobClient blobStorage, string containerName)
        {
            CloudBlobContainer container = blobStorage.GetContainerReference(containerName);
            container.CreateIfNotExist();

            BlobContainerPermissions permissions = container.GetPermissions();
            permissions.PublicAccess = BlobContainerPublicAccessType.Container;
            container.SetPermissions(permissions);
        }
    }

}
