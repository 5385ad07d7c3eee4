/*
 * Runs the storage path end to end against the account named in App.config. It adds a locality and
 * uploads a generated 1600 x 1200 JPEG as its photo. A PhotoThumbnailHandler then runs until it is
 * stopped from its OnIdle event. After that, the photo's thumbnail blob is downloaded and its
 * pixel size printed. The setting publisher is registered first, before anything else touches
 * storage.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Microsoft.WindowsAzure;
using Solvetor.Azure.Storage.DataSources;
using Solvetor.Azure.Storage.IMPL;
using Solvetor.Azure.Storage.WorkerRole.Handler;

namespace Solvetor.Azure.Storage.Example
{
    /// <summary>
    /// Adds a locality, uploads its photo and makes the photo's thumbnail, on the storage that
    /// App.config's DataConnectionString names.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            CloudStorageAccount.SetConfigurationSettingPublisher((configName, configSetter) =>
                configSetter(ConfigurationManager.AppSettings[configName]));
            var controller = LocalityController.CreateLocalityController();
            var locality = controller.AddNewLocality(controller.CreateLocality("Black pond", "Oil on the water",
                "reporter@example.org", "Contamined", "50.10", "14.42", "CZ", "Praha", "Praha", "Stromovka"));
            Console.WriteLine("Locality: partition key {0}, row key {1}", locality.PartitionKey, locality.RowKey);

            var image = new MemoryStream();
            using (var bitmap = new Bitmap(1600, 1200))
                bitmap.Save(image, ImageFormat.Jpeg);
            // Saving left the position at the end of the stream, so this rewinds it and the upload
            // reads the image from its first byte.
            image.Seek(0, SeekOrigin.Begin);
            var photoStorage = new PhotoStorage();
            var photo = photoStorage.UploadPhoto(locality.RowKey, image, "pond.jpg", "The pond");
            Console.WriteLine("Photo: {0}", photo.OriginalUri);
            Console.WriteLine("Thumbnail: {0}", photo.ThumbUri);

            var handler = new PhotoThumbnailHandler(100);
            handler.OnIdle += (sender, e) => handler.Stop();
            handler.Run();

            var thumbnail = new MemoryStream();
            photoStorage.GetPhotoThumbnailBlob("pond.jpg", locality.RowKey).DownloadToStream(thumbnail);
            // Rewinds the downloaded thumbnail so Bitmap decodes it from the start.
            thumbnail.Seek(0, SeekOrigin.Begin);
            using (var bitmap = new Bitmap(thumbnail))
                Console.WriteLine("Thumbnail size: {0} x {1} px", bitmap.Width, bitmap.Height);
        }
    }
}
