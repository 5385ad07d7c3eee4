/*
 * Stores locality photos as blobs and queues them for thumbnail creation. Each locality has its
 * own pair of containers, named from the original and thumbnail base names plus "-" and the
 * locality row key. UploadPhoto writes the original blob, enqueues "rowKey,blobName" and returns
 * URIs for both images. The thumbnail URI is derived by swapping the container base name in the
 * original URI, and deletion and URI conversion use the same swap. Every container obtained
 * through GetPhotoContainer is created if missing and set to public container-level access.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;
using Solvetor.Azure.Storage;
using Solvetor.Azure.Storage.API;
using Solvetor.Azure.Storage.Entities;
using Solvetor.Azure.Storage.Constants;

namespace Solvetor.Azure.Storage.DataSources
    {
    public class PhotoStorage : IPhotoStorage
        {
        private static readonly string PhotoOrigContainerName = StorageBlobContainersNames.LocalityPhotoOriginal;
        private static readonly string PhotoThumbnailsContainerName = StorageBlobContainersNames.LocalityPhotoThumbnails;

        private CloudStorageAccount storageAccount;
        private IQueueStorage queueStorage;
        private CloudBlobClient blobStorage;

        public PhotoStorage()
            {
            storageAccount = CloudStorageAccount.FromConfigurationSetting(ConfigurationConstants.DataConnectionStringKey);
            blobStorage = storageAccount.CreateCloudBlobClient();
            queueStorage = new QueueStorage(storageAccount);
            }

        /// <summary>
        /// The file name is used unchanged as the blob name. Uploading the same name again for the
        /// same locality overwrites the earlier blob.
        /// </summary>
        public BDOLocalityPhoto UploadPhoto(string localityRowKey, Stream fileStream, string filename, string description)
            {
            //upload to azure blob storage
            string blobName = filename;

            string containerName = CreateOriginalPhotoContainerName(localityRowKey);
            CloudBlobContainer container = GetPhotoContainer(containerName);
            CloudBlockBlob photoBlob = container.GetBlockBlobReference(blobName);

            photoBlob.UploadFromStream(fileStream);

            //enqueue message to thumbnail maker
            queueStorage.AddMessage(QueueStorage.ThumbnailsQueueName, localityRowKey + "," + blobName);

            Trace.WriteLine(string.Format("Enqueued '{0}' into thumbnail maker queue. LocalityRowKey: '{1}'", blobName, localityRowKey));

            BDOLocalityPhoto localityPhoto = new BDOLocalityPhoto();
            localityPhoto.LocalityRowKey = localityRowKey;
            localityPhoto.OriginalUri = photoBlob.Uri.ToString();
            // The thumbnail URI is computed from the original URI; nothing in this method creates
            // the thumbnail blob.
            localityPhoto.ThumbUri = GetThumbUriFromOriginalUri(localityPhoto.OriginalUri);

            return localityPhoto;
            }

        /// <summary>
        /// DeletePhotoUri also removes the thumbnail that matches the URI it is given. The second
        /// call therefore targets the thumbnail twice, and DeleteIfExists ignores it once it is
        /// gone.
        /// </summary>
        public void DeletePhoto(BDOLocalityPhoto bdo)
            {
            DeletePhotoUri(new Uri(bdo.OriginalUri));
            DeletePhotoUri(new Uri(bdo.ThumbUri));
            }

        /// <summary>
        /// Returns only a reference, which may point to a blob that does not exist; the Exists
        /// extension can check it. GetPhotoContainer still creates the container if it is missing.
        /// </summary>
        public CloudBlob GetPhotoBlob(string blobName, string localityRowKey)
            {
            string containerName = CreateOriginalPhotoContainerName(localityRowKey);
            CloudBlobContainer container = GetPhotoContainer(containerName);
            return container.GetBlockBlobReference(blobName);
            }

        public CloudBlob GetPhotoThumbnailBlob(string blobName, string localityRowKey)
            {
            string containerName = CreateThumbnailContainerName(localityRowKey);
            CloudBlobContainer container = GetPhotoContainer(containerName);
            return container.GetBlockBlobReference(blobName);
            }

        public List<IListBlobItem> GetPhotos(string localityRowKey)
            {
            CloudBlobDirectory directory = blobStorage.GetBlobDirectoryReference(CreateOriginalPhotoContainerName(localityRowKey));

            IEnumerable<IListBlobItem> blobSegment;
            List<IListBlobItem> result;
            try
                {
                blobSegment = directory.ListBlobs();
                result = new List<IListBlobItem>(blobSegment);
                }
            catch (Exception ex)
                {
                // Any failure, including a missing container, is logged and results in an empty
                // list.
                Trace.TraceError(string.Format("Exception when getting photos from blob container in http handler. Message: '{0}'", ex.Message));
                return new List<IListBlobItem>();
                }

            return result;
            }

        public List<IListBlobItem> GetPhotoThumbnails(string localityRowKey)
            {
            CloudBlobDirectory directory = blobStorage.GetBlobDirectoryReference(CreateThumbnailContainerName(localityRowKey));

            // Unlike GetPhotos, this method lets listing errors reach the caller.
            IEnumerable<IListBlobItem> blobSegment = directory.ListBlobs();
            return new List<IListBlobItem>(blobSegment);
            }

        public void DeletePhotoUri(Uri uri)
            {
            CloudBlob _blob = blobStorage.GetBlobReference(uri.ToString());
            _blob.DeleteIfExists();

            // Swapping the base name maps ".../locality-photos-originals-k1/a.jpg" to
            // ".../locality-photos-thumbnails-k1/a.jpg". A URI that lacks the original base name
            // is left unchanged.
            CloudBlob _thumb = blobStorage.GetBlobReference(uri.ToString().Replace(StorageBlobContainersNames.LocalityPhotoOriginal, StorageBlobContainersNames.LocalityPhotoThumbnails));
            _thumb.DeleteIfExists();
            }

        public static string GetThumbUriFromOriginalUri(string originalUri)
            {
            // Replace changes every occurrence, so a file name that contains the original base
            // name is rewritten too.
            return originalUri.Replace(StorageBlobContainersNames.LocalityPhotoOriginal, StorageBlobContainersNames.LocalityPhotoThumbnails);
            }

        public static string GetOriginalUriFromThumbUri(string thumbUri)
            {
            return thumbUri.Replace(StorageBlobContainersNames.LocalityPhotoThumbnails, StorageBlobContainersNames.LocalityPhotoOriginal);
            }

        private static string CreatePhotoBlobName(string localityRowId, string imageName)
            {
            return CreateOriginalPhotoContainerName(localityRowId) + "/" + imageName;
            }

        public static string CreatePhotoThumbnailBlobName(string localityRowId, string imageName)
            {
            return CreateThumbnailContainerName(localityRowId) + "/" + imageName;
            }

        private static string CreateOriginalPhotoContainerName(string localityRowId)
            {
            // Row key "k1" gives "locality-photos-originals-k1". With a 36-character lowercase
            // GUID row key, the original name has 62 characters and the thumbnail name has 63,
            // which is the storage limit for container names.
            return PhotoOrigContainerName + "-" + localityRowId;
            }

        private static string CreateThumbnailContainerName(string localityRowId)
            {
            return PhotoThumbnailsContainerName + "-" + localityRowId;
            }

        public CloudBlobContainer GetPhotoContainer(string containerName)
            {
            // This reassigns the shared blobStorage field on every call. GetPhotos,
            // GetPhotoThumbnails and DeletePhotoUri use whichever client is current.
            blobStorage = storageAccount.CreateCloudBlobClient();
            CloudBlobContainer container = blobStorage.GetContainerReference(containerName);
            // Each call checks for the container's existence, then reads and rewrites its
            // permissions, so it costs several service calls every time.
            container.CreateIfNotExist();
            BlobContainerPermissions permissions = container.GetPermissions();
            // Container-level public access lets anonymous clients list the container and read its
            // blobs through their URIs.
            permissions.PublicAccess = BlobContainerPublicAccessType.Container;
            container.SetPermissions(permissions);
            return container;
            }
        }
    }
