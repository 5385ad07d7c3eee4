/*
 * Runs a background worker that polls a storage queue for thumbnail jobs and turns each referenced
 * photo blob into a thumbnail blob. Run first calls InicializeWorker, which builds blob and queue
 * clients from the "DataConnectionString" setting and then makes sure the photo container and job
 * queue exist; the shared client fields hold usable references only after that. Each dequeued XML
 * message is deserialized into a PhotoThumbnailJobMessage and handed to StartThumbnailJob, which
 * downloads the source blob, shrinks it and uploads the result. Configure is a separate helper
 * that applies a role setting and applies it again whenever that setting changes.
 */
namespace RENVOTRO_Worker1
{
	using Microsoft.WindowsAzure.ServiceRuntime;
	using System.Diagnostics;
    using System.Linq;
    using System.Threading;
    using Microsoft.WindowsAzure;
    using Microsoft.WindowsAzure.StorageClient;
    using RENVOTRO_Storage.Blobs;
    using RENVOTRO_Storage.Queues.Messages;
    using RENVOTRO_Core.Utils.Image;
    using System;
    using System.IO;
    using RENVOTRO_Core.Utils;
    using RENVOTRO_Storage.Queues;

    public class WorkerRole : RoleEntryPoint
    {
        private const int defaultThumbnailSize = 128;

        private CloudStorageAccount storageAccount; // Windows Azure account info

        // The following contain references to the required storage queues and blob containers.
        private CloudBlobClient photoBlobStorage;
        private CloudBlobContainer photoContainer;
        private CloudQueueClient queueStorage;
        private CloudQueue photoThumbnailJobQueue;

        public override void Run()
        {
            Trace.WriteLine("RENVOTRO_Worker1 entry point called", "Information");
            InicializeWorker();

            Trace.TraceInformation("Listening for queue messages...");

            while (true)
            {
                try
                {
                    // GetMessage hides the message for the queue's visibility timeout rather than
                    // removing it. It is deleted only after StartThumbnailJob returns, so a job
                    // that throws leaves the message to reappear and be picked up again.
                    CloudQueueMessage msg = photoThumbnailJobQueue.GetMessage();

                    if (null != msg)
                    {
                        PhotoThumbnailJobMessage jobRequest = (PhotoThumbnailJobMessage)SerializeHelper.DeserializeFromXml(msg.AsString, typeof(PhotoThumbnailJobMessage));

                        StartThumbnailJob(jobRequest);
                        photoThumbnailJobQueue.DeleteMessage(msg);
                    }
                    else
                    {
                        // An empty queue waits one second before the next poll, so the loop does
                        // not spin.
                        Thread.Sleep(1000);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, such as a malformed message or a failed download, is logged
                    // after a five-second pause, and the loop keeps running.
                    Thread.Sleep(5000);

                    Trace.TraceError(string.Format("Exception when processing queue item. Message: '{0}'", ex.Message));
                }
            }
        }

        private void StartThumbnailJob(PhotoThumbnailJobMessage jobMsg)
        {
            Trace.TraceInformation(string.Format("Dequeued thumbnail job message LocalityRowId: '{0}' BlobName:'{1}'", jobMsg.LocalityRowId, jobMsg.PhotoBlobName));

            // Both blob paths come from the same LocalityRowId and PhotoBlobName, so each
            // thumbnail is tied to its source photo through the naming scheme in PhotoBlobService.
            CloudBlockBlob photoBlobSource = photoBlobStorage.GetBlockBlobReference(PhotoBlobService.GetPhotoUrl(jobMsg.LocalityRowId, jobMsg.PhotoBlobName));
            CloudBlockBlob photoBlobThumb = photoBlobStorage.GetBlockBlobReference(PhotoBlobService.GetPhotoThumbnailUrl(jobMsg.LocalityRowId, jobMsg.PhotoBlobName));

            MemoryStream stream = new MemoryStream();
            photoBlobSource.DownloadToStream(stream);

            // DownloadToStream leaves the position at the end of the stream. Rewinding lets
            // CreateThumbnail read the image from its first byte.
            stream.Seek(0, SeekOrigin.Begin);

            Stream photoThumbStream = ImageUtils.CreateThumbnail(stream, defaultThumbnailSize);

            photoBlobThumb.UploadFromStream(photoThumbStream);

            photoBlobThumb.DownloadByteArray();

            Trace.TraceInformation(string.Format("Done with '{0}'", PhotoBlobService.GetPhotoThumbnailUrl(jobMsg.LocalityRowId, jobMsg.PhotoBlobName)));
        }

        private void InicializeWorker()
        {
            storageAccount = CloudStorageAccount.FromConfigurationSetting("DataConnectionString");

            photoBlobStorage = storageAccount.CreateCloudBlobClient();
            queueStorage = storageAccount.CreateCloudQueueClient();

            InicializePhotoThumbnailJob();
        }

        private void InicializePhotoThumbnailJob()
        {
            photoContainer = photoBlobStorage.GetContainerReference(PhotoBlobService.PhotoContainerName);
            photoThumbnailJobQueue = queueStorage.GetQueueReference(PhotoBlobService.PhotoThumbnailQueueName);

            Trace.TraceInformation("Creating container and queue...");
            bool storageInitialized = false;
            // A TransportError, such as an unreachable storage endpoint, is retried every five
            // seconds. Any other StorageClientException is rethrown and leaves Run before polling
            // starts.
            while (!storageInitialized)
            {
                try
                {
                    photoContainer.CreateIfNotExist();

                    // Enable public access on the photo container.
                    BlobContainerPermissions containerPermissions = photoContainer.GetPermissions();
                    // Container-level public access lets anonymous clients read the blobs and list
                    // the container.
                    containerPermissions.PublicAccess = BlobContainerPublicAccessType.Container;
                    photoContainer.SetPermissions(containerPermissions);
                    containerPermissions = photoContainer.GetPermissions();

                    photoThumbnailJobQueue.CreateIfNotExist();

                    storageInitialized = true;
                }
                catch (StorageClientException e)
                {
                    if (e.ErrorCode == StorageErrorCode.TransportError)
                    {
                        Trace.TraceError(string.Format("Connect failure! The most likely reason is that the local Development Storage tool is not running or your storage account configuration is incorrect. Message: '{0}'", e.Message));
                        System.Threading.Thread.Sleep(5000);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }


        private static void Configure(string configName, Func<string, bool> configSetter)
        {
            // The current value is applied once here. After that, each Changed event that includes
            // this setting applies the new value, and a false return from the setter asks for the
            // role instance to be recycled.
            configSetter(RoleEnvironment.GetConfigurationSettingValue(configName));

            RoleEnvironment.Changed += (sender, arg) =>
            {
                if (
                    arg
                        .Changes
                        .OfType<RoleEnvironmentConfigurationSettingChange>()
                        .Any((change) => (change.ConfigurationSettingName == configName))
                    )
                {
                    if (!configSetter(RoleEnvironment.GetConfigurationSettingValue(configName)))
                    {
                        RoleEnvironment.RequestRecycle();
                    }
                }
            };
        }
    }
}
