/*
 * Tests the thumbnail path on the worker side: upload a photo, run PhotoThumbnailHandler until it
 * goes idle, then read back blob sizes and the photo info row. Image makes a blank PNG of a given
 * size, and SizeOf decodes a stored blob back to its pixel size; the other test classes use both
 * helpers. DeleteRecordingQueue passes every call through to a real QueueStorage and logs message
 * contents on delete, so a test can see which messages the handler removed and which it left in
 * the queue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Microsoft.WindowsAzure.StorageClient;
using RENVOTRO.Core.Utils.Image;
using RENVOTRO.Data.DataSources;
using RENVOTRO.Data.Entities;
using RENVOTRO.Data.WindowsAzure;
using RENVOTRO.Data.WindowsAzure.DataSources;
using RENVOTRO.Handlers;
using Xunit;

namespace RENVOTRO.Tests
{
    public class ThumbnailTests : StorageTests
    {
        internal static MemoryStream Image(int width, int height)
        {
            var stream = new MemoryStream();
            using (var bitmap = new Bitmap(width, height))
                bitmap.Save(stream, ImageFormat.Png);
            // Rewinds so that readers start at the PNG header rather than at the end of the
            // written data.
            stream.Seek(0, SeekOrigin.Begin);
            return stream;
        }

        internal static Size SizeOf(CloudBlob blob)
        {
            var stream = new MemoryStream();
            blob.DownloadToStream(stream);
            // Rewinds before decoding; the Bitmap is disposed once its Size has been read.
            stream.Seek(0, SeekOrigin.Begin);
            using (var bitmap = new Bitmap(stream))
                return bitmap.Size;
        }

        [Fact]
        public void WorkerHandlerShrinksOriginalWritesThumbnailAndSetsRowUri()
        {
            var localityRowKey = Guid.NewGuid().ToString();
            var storage = new PhotoStorage();
            var blobName = storage.UploadPhoto(localityRowKey, Image(1600, 1200), "a.png", "lake");

            var handler = new PhotoThumbnailHandler(10);
            handler.OnIdle += (sender, e) => handler.Stop();
            // Run returns after the handler first reports idle, having processed the queued upload
            // message.
            handler.Run();

            // The 1600x1200 original is halved to 800x600; the thumbnail keeps the 4:3 ratio at
            // width 128, so 1200 * 128 / 1600 = 96.
            Assert.Equal(new Size(800, 600), SizeOf(storage.GetPhotoBlob(blobName, localityRowKey)));
            Assert.Equal(new Size(128, 96), SizeOf(storage.GetPhotoThumbnailBlob(blobName, localityRowKey)));
            // The photo info row must carry the thumbnail URL built from the locality key and blob
            // name.
            Assert.Equal(PhotoStorage.GetPhotoThumbnailUrl(localityRowKey, blobName),
                new LocalityPhotoDataSource().GetPhotoInfo(blobName, localityRowKey).PhotoThumbnailUri);
        }

        [Fact]
        public void ImageUnderTheSizeIsKeptAsItIs()
        {
            var input = Image(100, 50);
            // A 100x50 image already fits within 128, so the same stream object comes back without
            // being re-encoded.
            var output = ImageUtils.CreateThumbnail(input, 128);

            Assert.Same(input, output);
            var read = new MemoryStream();
            // CopyTo reads from the current position, so the full byte match also shows that
            // CreateThumbnail left the stream at its start.
            output.CopyTo(read);
            Assert.Equal(input.ToArray(), read.ToArray());
        }

        [Fact]
        public void MessageWithoutCommaThrowsAndStaysWhileTheLoopGoesOn()
        {
            var localityRowKey = Guid.NewGuid().ToString();
            var blobName = new PhotoStorage().UploadPhoto(localityRowKey, Image(300, 200), "a.png", "lake");
            var queueName = "test" + Guid.NewGuid().ToString("N");
            var queue = new DeleteRecordingQueue();
            queue.EnsureQueueExists(queueName);
            // The bad message is queued ahead of the good one, so the loop meets it first.
            queue.AddMessage(queueName, "no-comma");
            queue.AddMessage(queueName, localityRowKey + "," + blobName);

            // The handler gets the recording queue and the test queue name instead of its
            // defaults.
            var handler = new PhotoThumbnailHandler(10, queue, queueName);
            // Called directly, a message with no comma throws.
            Assert.ThrowsAny<Exception>(() => handler.ProcessMessage("no-comma"));
            handler.OnIdle += (sender, e) => handler.Stop();
            handler.Run();

            // Only the good message was deleted: the bad one stays in the queue, and Run still
            // went on to process the next one.
            Assert.Equal(new[] { localityRowKey + "," + blobName }, queue.Deleted);
            // 300x200 scaled to width 128 gives a height of 200 * 128 / 300 = 85.3, stored as 85.
            Assert.Equal(new Size(128, 85), SizeOf(new PhotoStorage().GetPhotoThumbnailBlob(blobName, localityRowKey)));
        }

        private class DeleteRecordingQueue : IQueueStorage
        {
            private readonly QueueStorage queue = new QueueStorage();
            public readonly List<string> Deleted = new List<string>();

            public void EnsureQueueExists(string queueName) { queue.EnsureQueueExists(queueName); }
            public void AddMessage(string queueName, string message) { queue.AddMessage(queueName, message); }
            public QueueMessage GetMessage(string queueName) { return queue.GetMessage(queueName); }

            public void DeleteMessage(QueueMessage message)
            {
                // The content is logged before the real delete, so it is recorded even if that
                // delete throws.
                Deleted.Add(message.Content);
                queue.DeleteMessage(message);
            }
        }
    }
}
