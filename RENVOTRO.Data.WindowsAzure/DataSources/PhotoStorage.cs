/*
 * Stores uploaded photos as blobs, records each one in table storage, then posts a queue message
 * asking for its thumbnail. UploadPhoto writes the stream under photos/originals/{locality}, saves
 * a PhotoEntity keyed by locality and blob name, and enqueues "locality,blob" text. The static
 * path helpers build every blob address, so the URI saved on the entity matches the path the blob
 * was written to. The shared photos container is created and made public once per process, guarded
 * by a static flag and lock.
 */
using System;
using System.IO;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;
using RENVOTRO.Data.DataSources;
using RENVOTRO.Data.WindowsAzure.Entities;
using System.Diagnostics;

namespace RENVOTRO.Data.WindowsAzure.DataSources
{
	public class PhotoStorage : IPhotoStorage
	{
		public static string PhotoContainerName = "photos";
		public static string PhotoOrigContainer = "originals";
		public static string PhotoThumbnailsContainer = "thumbnails";
		public static string PhotoThumbnailQueueName = "photo-thumbnail-queue";
		private CloudStorageAccount storageAccount;
		private IQueueStorage queueStorage;
		/// <summary>
		/// Shared by all instances; once true, later GetPhotoContainer calls skip the
		/// create-and-permissions round trips.
		/// </summary>
		private static bool s_createdContainer = false;
		private static object s_lock = new Object();
		private CloudBlobClient blobStorage;

		public PhotoStorage()
		{
			this.storageAccount = CloudStorageAccount.FromConfigurationSetting(ConfigurationConstants.DataConnectionStringKey);
			this.blobStorage = storageAccount.CreateCloudBlobClient();
			this.queueStorage = new QueueStorage(storageAccount);
		}

		/// <summary>
		/// Only builds a reference from the path; no request is made here and the blob need not
		/// exist yet.
		/// </summary>
		public CloudBlob GetPhotoBlob(string blobName, string localityRowKey)
		{
			return this.blobStorage.GetBlobReference(GetPhotoUrl(localityRowKey, blobName));
		}

		public CloudBlob GetPhotoThumbnailBlob(string blobName, string localityRowKey)
		{
			return this.blobStorage.GetBlobReference(GetPhotoThumbnailUrl(localityRowKey, blobName));
		}

		public CloudBlob GetPhotoThumbnail(string blobName, string localityRowId)
		{
			return this.blobStorage.GetBlobReference(GetPhotoThumbnailUrl(localityRowId, blobName));
		}

		public string UploadPhoto(string localityRowKey, Stream fileStream, string filename, string description)
		{
			// The name is new for every upload and becomes the entity's row key, so uploading the
			// same file twice makes two records rather than replacing one.
			var blobName = CreateBlobName(localityRowKey);

			var photoContainerName = CreateOriginalPhotoContainerName(localityRowKey);
			var container = GetPhotoContainer(photoContainerName);
			var blob = container.GetBlockBlobReference(blobName);
			// The blob is written before the table row, so if the insert below throws, this blob
			// stays in storage without a record.
			blob.UploadFromStream(fileStream);

			var entity = PhotoEntity.CreatePhotoEntity(localityRowKey, blobName, filename, description, DateTime.UtcNow);
			entity.PhotoOriginalUri = GetPhotoUrl(localityRowKey, blobName);

			// create the record

			var dataSource = new LocalityPhotoDataSource();
			dataSource.AddOrUpdate(entity);

			// Put message onto queue that original photo is uploaded and ready to get thumbnail made
			queueStorage.AddMessage(QueueStorage.ThumbnailsQueueName, localityRowKey + "," + blobName);
			Trace.WriteLine(string.Format("Enqueued '{0}' into thumbnail maker queue. LocalityRowKey: '{1}'", blobName, localityRowKey));
			// The returned name is the row key and the last path segment, so callers can reach
			// both the record and the blob with it.
			return blobName;
		}

		public static string GetPhotoUrl(string localityRowId, string imageName)
		{
			// For locality "L1" and blob "B" this gives "photos/originals/L1/B".
			return CreateOriginalPhotoContainerName(localityRowId) + "/" + imageName;
		}

		public static string GetPhotoThumbnailUrl(string localityRowId, string imageName)
		{
			// Same layout under thumbnails, e.g. "photos/thumbnails/L1/B".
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
			// "{0:10}" is a custom format, so the ticks print after a literal "1"; the GUID alone
			// keeps names unique. The localityRowId argument is not used.
			return String.Format("{0:10}_{1}", DateTime.Now.Ticks, Guid.NewGuid());
		}

		private void CreateOnceContainer()
		{
			// Unlocked read lets every call after the first return without taking the lock.
			if (s_createdContainer) return;
			lock (s_lock)
			{
				if (s_createdContainer) // check to prevent multiple threads from creating container
				{
					return;
				}

				try
				{
					this.blobStorage = this.storageAccount.CreateCloudBlobClient();
					var container = this.blobStorage.GetContainerReference(PhotoContainerName);
					container.CreateIfNotExist();
					var containerPermissions = container.GetPermissions();
					// Container-level access lets the blobs and the blob list be read anonymously
					// over HTTP.
					containerPermissions.PublicAccess = BlobContainerPublicAccessType.Container;
					container.SetPermissions(containerPermissions);
				}
				catch (System.Net.WebException)
				{
					// The network error is swapped for one with setup guidance; the flag stays
					// false, so the next call tries creation again.
					throw new System.Net.WebException("The Windows Azure storage services cannot be contacted via the current account configuration or the local development storage tool is not running. Please start the development storage tool if you run the service locally!");
				}

				s_createdContainer = true;
			}
		}

		public CloudBlobContainer GetPhotoContainer(string containerName)
		{
			CreateOnceContainer();
			// Only the shared photos container is ensured; the name passed in is turned into a
			// reference with no further check.
			return this.blobStorage
				.GetContainerReference(containerName);
		}
	}
}
