/*
 * Processes queued photo jobs. Each message names a locality row key and a blob: the stored photo
 * is replaced by a resized copy, a thumbnail blob is made from that copy, and the photo's table
 * row gets the thumbnail URL. BaseHandler's Run loop dequeues each message, calls ProcessMessage,
 * and deletes the message only when it returns without throwing.
 */
namespace RENVOTRO.Handlers
{
    using System;
    using System.Diagnostics;
    using System.IO;

    using RENVOTRO.Core.Utils.Image;
    using RENVOTRO.Data.DataSources;
    using RENVOTRO.Data.WindowsAzure.DataSources;
    using RENVOTRO.Data.Entities;

    public class PhotoThumbnailHandler : BaseHandler
    {
        #region Members
        /// <summary>
        /// Sizes passed to ImageUtils.CreateThumbnail: 128 for the thumbnail blob, 800 for the copy
        /// that replaces the original photo.
        /// </summary>
        const int defaultThumbnailSize = 128;
        const int defaultOriginalImageSize = 800;
        IPhotoStorage photoStorage; // dependency
        #endregion

        #region Constructor
        public PhotoThumbnailHandler(int sleepInterval, IQueueStorage queue, string queueName) : base(sleepInterval, queue, queueName)
        {
            this.photoStorage = new PhotoStorage();
        }

        public PhotoThumbnailHandler(int sleepInterval) : this(sleepInterval, new QueueStorage(), QueueStorage.ThumbnailsQueueName)
        {
            this.photoStorage = new PhotoStorage();
        }
        #endregion

        #region BaseHandler Members
        public override void ProcessMessage(string messageContent)
        {
            // Content is expected as "localityRowKey,blobName". With no comma, split[1] throws;
            // Run then logs a warning and leaves the message on the queue.
            var split = messageContent.Split(',');
            var localityRowKey = split[0];
            var blobName = split[1];

            Trace.TraceInformation(string.Format("Dequeued thumbnail job message LocalityRowId: '{0}' BlobName:'{1}'", localityRowKey, blobName));

            // Original picture

            var blob = this.photoStorage.GetPhotoBlob(blobName, localityRowKey);
            var blobStream = new MemoryStream();

            blob.DownloadToStream(blobStream);
            // DownloadToStream leaves the position at the end, so the stream is rewound for
            // CreateThumbnail to read the image from its first byte.
            blobStream.Seek(0, SeekOrigin.Begin);

            blob.UploadFromStream(ImageUtils.CreateThumbnail(blobStream, defaultOriginalImageSize));

            // thumbnail
            var thumbnailBlob = this.photoStorage.GetPhotoThumbnailBlob(blobName, localityRowKey);
            var thumbnailStream = new MemoryStream();

            // The photo is fetched again after the upload above, so the thumbnail is built from
            // the 800 copy rather than the first download.
            blob = this.photoStorage.GetPhotoBlob(blobName, localityRowKey);
            blob.DownloadToStream(thumbnailStream);
            thumbnailStream.Seek(0, SeekOrigin.Begin);

            thumbnailBlob.UploadFromStream(ImageUtils.CreateThumbnail(thumbnailStream, defaultThumbnailSize));

            // update blob info row to update the thumb uri
            var localityPhotoDataSource = new LocalityPhotoDataSource();
            ILocalityPhoto photoInfo = localityPhotoDataSource.GetPhotoInfo(blobName, localityRowKey);
            
            // A missing row is only logged. The method still returns normally, so Run deletes the
            // message and counts it as processed.
            if (photoInfo != null)
            {
                photoInfo.PhotoThumbnailUri = PhotoStorage.GetPhotoThumbnailUrl(localityRowKey, blobName);
                localityPhotoDataSource.Update(photoInfo);

                Trace.TraceInformation("Photo information entity for blob (RowKey): {0} has been updated by thumbnail URI: {1}", blobName, photoInfo.PhotoThumbnailUri);
            }
            else
            {
                Trace.TraceError("No photo information row found in localityPhoto table for blobname (rowKey): {0} and localityRowKey: {1}", blobName, localityRowKey);
            }

            Trace.TraceInformation(string.Format("Done with '{0}'", PhotoStorage.GetPhotoThumbnailUrl(localityRowKey, blobName)));
        }
        #endregion
    }
}
