/*
 * Stores uploaded photos as blobs and schedules thumbnail generation for them. UploadPhoto writes
 * the original under a per-locality path, queues an XML job naming the locality key and blob name,
 * and then records a PhotoEntity row that points at the original. The blob and queue clients live
 * in static fields shared by all instances, and each public accessor first calls
 * CreateOnceContainerAndQueue to build them and ensure the "photos" container and the thumbnail
 * queue exist. The path helpers only join strings, so "loc1" and "a.jpg" give
 * "photos/originals/loc1/a.jpg" or "photos/thumbnails/loc1/a.jpg".
 */
using System;
using System.Text;
using Microsoft.WindowsAzure;
using System.IO;
using Microsoft.WindowsAzure.StorageClient;
using RENVOTRO_Storage.Tables.Entity;
using System.Data.Services.Client;
using RENVOTRO_Storage.Tables.DataSource;
using System.Diagnostics;
using RENVOTRO_Storage.Queues.Messages;
using RENVOTRO_Core.Utils;

namespace RENVOTRO_Storage.Blobs
{
  public class PhotoBlobService
  {
    public static string PhotoContainerName = "photos";
    public static string PhotoOrigContainer = "originals";
    public static string PhotoThumbnailsContainer = "thumbnails";
    public static string PhotoThumbnailQueueName = "photo-thumbnail-queue";

    /// <summary>
    /// Assigned only inside CreateOnceContainerAndQueue and null until that has run.
    /// </summary>
    private static CloudBlobClient blobStorage;
    private static CloudQueueClient queueStorage;

    /// <summary>
    /// Set true only after the container, its permissions and the queue were all set up without a
    /// WebException, so a failed setup is tried again on the next call.
    /// </summary>
    private static bool s_createdContainerAndQueue = false;
    private static object s_lock = new object();

    public CloudBlob GetPhotoThumbnail(string localityRowId, string blobName)
    {
      CreateOnceContainerAndQueue();
      return blobStorage.GetBlobReference(GetPhotoThumbnailUrl(localityRowId, blobName));
    }

    public string UploadPhoto(string localityRowKey, Stream fileStream, string filename, string description)
    {
      // Ticks plus a new GUID make the name unique, so it can also serve as the photo's table row
      // key.
      string blobName = CreateBlobName(localityRowKey);
      string container = CreateOriginalPhotoContainerName(localityRowKey);
      CloudBlobContainer photos = GetPhotoContainer(container);
      CloudBlockBlob imageBlob = photos.GetBlockBlobReference(blobName);
      // The original is uploaded before the job is queued, so the blob exists by the time the
      // message is in the queue.
      imageBlob.UploadFromStream(fileStream);

      GetThumbnailMakerQueue().AddMessage(
        new CloudQueueMessage(Encoding.UTF8.GetBytes(
          SerializeHelper.SerializeToXml(new PhotoThumbnailJobMessage(localityRowKey, blobName), typeof(PhotoThumbnailJobMessage))
        )));
      Trace.WriteLine(string.Format("Enqueued '{0}' into thumbnail maker queue. LocalityRowKey: '{1}'", blobName, localityRowKey));

      // The table row is written last, and its thumbnail URI is left unset here.
      PhotoEntity photoEntity = PhotoEntity.CreatePhotoEntity
        (localityRowKey, blobName, filename, description, DateTime.UtcNow);
      // This is a path relative to the storage endpoint, such as
      // "photos/originals/loc1/<blobName>", not a full URL.
      photoEntity.PhotoOriginalUri = GetPhotoUrl(localityRowKey, blobName);
      PhotoDataSource photoDS = new PhotoDataSource();
      photoDS.AddOrUpdate(photoEntity);

      return blobName;
    }

    public static string GetPhotoUrl(string localityRowId, string imageName)
    {
      return CreateOriginalPhotoContainerName(localityRowId) + "/" + imageName; 
    }

    public static string GetPhotoThumbnailUrl(string localityRowId, string imageName)
    {
      return CreateThumbnailContainerName(localityRowId) + "/" + imageName;
    }

    public static string CreateOriginalPhotoContainerName(string localityRowId)
    {
      return PhotoContainerName + "/" + PhotoOrigContainer + "/" + localityRowId;
    }

    public static string CreateThumbnailContainerName(string localityRowId)
    {
      return PhotoContainerName + "/" + PhotoThumbnailsContainer + "/" + localityRowId;
    }

    private static string CreateBlobName(string localityRowId)
    {
      // The format "{0:10}" is a custom numeric format, not a width, so the ticks print after a
      // literal "1".
      return string.Format("{0:10}_{1}", DateTime.Now.Ticks, Guid.NewGuid());
    }

    private void CreateOnceContainerAndQueue()
    {
      // This check takes no lock, so calls after setup skip the lock.
      if (s_createdContainerAndQueue)
        return;

      lock (s_lock)
      {
        // The flag is checked again under the lock, so a thread that waited while another finished
        // setup does not repeat it.
        if (s_createdContainerAndQueue)
        {
          return;
        }
        try
        {
          CloudStorageAccount account = CloudStorageAccount.FromConfigurationSetting("DataConnectionString");
          blobStorage = account.CreateCloudBlobClient();
          CloudBlobContainer container = blobStorage.GetContainerReference(PhotoContainerName);
          container.CreateIfNotExist();
          BlobContainerPermissions permissions = container.GetPermissions();
          // Container-level public access lets anonymous clients read the blobs and list the
          // container.
          permissions.PublicAccess = BlobContainerPublicAccessType.Container;
          container.SetPermissions(permissions);

          queueStorage = account.CreateCloudQueueClient();
          CloudQueue queue = queueStorage.GetQueueReference(PhotoThumbnailQueueName);
          queue.CreateIfNotExist();
        }
        catch (System.Net.WebException)
        {
          // The original exception is replaced by one that carries a setup hint, and its details
          // are not kept as an inner exception.
          throw new System.Net.WebException("The Windows Azure storage services cannot be contacted via the current account configuration or the local development storage tool is not running. Please start the development storage tool if you run the service locally!");
        }
        s_createdContainerAndQueue = true;
      }
    }

    public CloudQueue GetThumbnailMakerQueue()
    {
      CreateOnceContainerAndQueue();
      return queueStorage.GetQueueReference(PhotoThumbnailQueueName);
    }

    public CloudBlobContainer GetPhotoContainer(string containerName)
    {
      CreateOnceContainerAndQueue();
      return blobStorage.GetContainerReference(containerName);
    }
  }
}
