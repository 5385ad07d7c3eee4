/*
 * Queue handler for photo jobs whose message text is "localityRowKey,blobName". For each job it
 * downloads the original photo blob and overwrites it with a copy whose longer side is at most 800
 * px. It then downloads that stored copy again and writes a version of at most 128 px to the
 * matching thumbnail blob. Storage and other exceptions are traced and swallowed, so BaseHandler
 * sees success and deletes the message.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;
using Solvetor.Azure.Storage.API;
using Solvetor.Azure.Storage.DataSources;
using Solvetor.Azure.Storage.Utils.Image;

namespace Solvetor.Azure.Storage.WorkerRole.Handler
{
    public class PhotoThumbnailHandler : BaseHandler
    {
        private const int defaultThumbnailSize = 128;
        private const int defaultOriginalImageSize = 800;

        private IPhotoStorage photoStorage;

        public PhotoThumbnailHandler(int sleepInterval, IQueueStorage queue, string queueName)
            : base(sleepInterval, queue, queueName)
        {
            this.photoStorage = new PhotoStorage();
        }

        /// <summary>
        /// Defaults to a new QueueStorage that polls QueueStorage.ThumbnailsQueueName.
        /// </summary>
        public PhotoThumbnailHandler(int sleepInterval)
            : this(sleepInterval, new QueueStorage(), QueueStorage.ThumbnailsQueueName)
        {
            this.photoStorage = new PhotoStorage();
        }

        public override void ProcessMessage(string messageContent)
        {
            try
            {
                // the queue message should contain a reference to the blob
                string[] parts = messageContent.Split(new char[] { ',' });
                // A message without a comma makes parts[1] throw IndexOutOfRangeException, which
                // the general catch below traces. Any parts after the second are ignored.
                string localityRowKey = parts[0];
                string blobName = parts[1];

                Trace.TraceInformation(String.Format("Dequeued thumbnail job message LocalityRowId: '{0}' BlobName:'{1}'", localityRowKey, blobName));

        
                CloudBlob blob = photoStorage.GetPhotoBlob(blobName, localityRowKey);

                // load them into thumbnail 
                MemoryStream imageStreamOriginal = new MemoryStream();
                blob.DownloadToStream(imageStreamOriginal);
                // DownloadToStream leaves the position at the end, and the image is read from the
                // current position, so the stream must be rewound first.
                imageStreamOriginal.Seek(0, SeekOrigin.Begin);

                blob.UploadFromStream(ImageUtils.CreateThumbnail(imageStreamOriginal, defaultOriginalImageSize));

                CloudBlob blobPhotoThumbnail = photoStorage.GetPhotoThumbnailBlob(blobName, localityRowKey);

                MemoryStream imageTempThumbnailStream = new MemoryStream();
                // The blob is fetched again so the thumbnail is made from the resized copy just
                // uploaded, not from the full-size image.
                blob = photoStorage.GetPhotoBlob(blobName, localityRowKey);
                blob.DownloadToStream(imageTempThumbnailStream);
                imageTempThumbnailStream.Seek(0, SeekOrigin.Begin);

                blobPhotoThumbnail.UploadFromStream(ImageUtils.CreateThumbnail(imageTempThumbnailStream, defaultThumbnailSize));

                Trace.TraceInformation(String.Format("Done with '{0}'", PhotoStorage.CreatePhotoThumbnailBlobName(localityRowKey, blobName)));
            }
            catch (StorageClientException e)
            {
                Trace.TraceError("THUMBNAIL HANDLER: Storage exception when creating thumbnail", e);
            }
            catch (Exception e)
            {
                Trace.TraceError("THUMBNAIL HANDLER: Unknown exception when creating thumbnail", e);
            }

        }
    }
}
