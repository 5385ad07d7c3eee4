/*
 * Exercises the locality controllers, the locality cache, photo, blob and queue storage, and the
 * XML helper directly, both for the RENVOTRO layers and for the classes under the Library alias.
 * Tests that count cache entries use a country code made of "T" plus six GUID hex digits, so they
 * work in a partition no other row shares. StoreWithoutCache writes through the table data source
 * alone, which lets tests tell reads served by the cache apart from reads served by storage.
 * Together runs a cache update and a cache read on two threads, 20000 times each, and fails the
 * test with whatever either side threw.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.WindowsAzure.StorageClient;
using RENVOTRO.Bussiness.Locality.Cache;
using RENVOTRO.Bussiness.Locality.Controllers;
using RENVOTRO.Data.WindowsAzure;
using RENVOTRO.Data.WindowsAzure.DataSources;
using RENVOTRO.Data.WindowsAzure.Entities;
using RENVOTRO.Data.WindowsAzure.Utils;
using Xunit;
using BusinessLocalityController = RENVOTRO.Bussiness.Controllers.LocalityController;
using Library = Solvetor.Azure.Storage;

namespace RENVOTRO.Tests
{
    public class LibraryTests : StorageTests
    {
        /// <summary>
        /// Writes the row through the data source only, going around the cache-aware controllers,
        /// and returns the stored instance so that callers can look the row up by its RowKey.
        /// </summary>
        private static LocalityEntity StoreWithoutCache(string name, string countryCode)
        {
            var locality = new LocalityEntity { Name = name, CountryCode = countryCode };
            new LocalityDataSource().AddOrUpdate(locality);
            return locality;
        }

        [Fact]
        public void BusinessLocalityControllerAddsGetsAndUploadsPhoto()
        {
            var controller = new BusinessLocalityController();
            var locality = new LocalityEntity { Name = "Quarry", CountryCode = "PL" };
            controller.AddLocality(locality);
            // The photo is filed under the RowKey that the locality has after AddLocality.
            controller.AddLocalityPhoto(locality.RowKey, ThumbnailTests.Image(20, 10), "q.png", "quarry");

            Assert.Equal("Quarry", controller.GetLocality(locality.RowKey, "PL").Name);
            // The photo info row keeps the file name that was passed in.
            Assert.Equal("q.png", new LocalityPhotoDataSource().GetPhotoInfo(locality.RowKey).Single().Filename);
        }

        [Fact]
        public void LocalityControllerReadsCacheFirstThenStorageAndUpdatesBoth()
        {
            var controller = LocalityController.CreateLocalityController();
            // For example, "T" followed by "3f9a0c" gives "T3f9a0c", a partition that no earlier
            // run has written to.
            var country = "T" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var added = controller.CreateLocality("Cached", "", "", "Clean", "1", "2", country, "", "", "");
            controller.AddNewLocality(added);
            // This row reaches the table but not the cache.
            var stored = StoreWithoutCache("Stored", country);

            // Getting the same instance back shows that the cached object is returned, not a fresh
            // read from the table.
            Assert.Same(added, controller.GetLocality(added.RowKey, country));
            // The row that only the table holds is still found, so GetLocality answers a cache
            // miss from storage.
            Assert.Equal("Stored", controller.GetLocality(stored.RowKey, country).Name);
            // The country list holds only the cached locality, not the one written straight to the
            // table.
            Assert.Equal(new[] { added }, controller.GetLocalities(country));

            added.Name = "Renamed";
            // A separate controller instance does the update, and the re-read name proves that it
            // reached the table.
            LocalityController.CreateLocalityController().UpdateLocality(added);
            Assert.Equal("Renamed", new LocalityDataSource().GetLocality(added.RowKey, country).Name);
        }

        [Fact]
        public void CacheIsActualizedFromStorageForCountryAndForOneLocality()
        {
            var cache = LocalityCache.GetLocalityCache();
            var country = "T" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var first = StoreWithoutCache("First", country);
            var second = StoreWithoutCache("Second", country);

            // Reloads the whole country partition from the table, so both rows written around the
            // cache appear; keys are compared sorted because no order is asserted.
            cache.ActualizeCacheFromStorage(country);
            Assert.Equal(new[] { first.RowKey, second.RowKey }.OrderBy(k => k), cache.GetLocalities(country).Select(l => l.RowKey).OrderBy(k => k));

            first.Name = "First renamed";
            new LocalityDataSource().Update(first);
            // Refreshes just this one locality from its stored row, which picks up the rename made
            // directly in the table.
            cache.ActualizeCacheFromStorage(first.RowKey, country);
            Assert.Equal("First renamed", cache.GetLocality(first.RowKey, country).Name);
            // Refreshing a key that has no row must leave the country with its two entries.
            cache.ActualizeCacheFromStorage(Guid.NewGuid().ToString(), country);
            Assert.Equal(2, cache.GetLocalities(country).Count);
            Assert.True(cache.IsCacheValid);

            // Re-adding second while another thread lists the country; any exception from either
            // thread fails the test.
            Together(() => cache.ActualizeCache(second), () => cache.GetLocalities(country));
            // Adding a locality the cache already holds, 20000 times over, must not create
            // duplicates.
            Assert.Equal(2, cache.GetLocalities(country).Count);
        }

        /// <summary>
        /// Runs the two actions side by side, many times each, and throws what either threw.
        /// </summary>
        internal static void Together(Action first, Action second)
        {
            // The other thread writes this, and it is read only after Join, which makes that write
            // visible here.
            Exception error = null;
            var other = new Thread(() => { try { for (var i = 0; i < 20000; i++) second(); } catch (Exception e) { error = e; } });
            other.Start();
            // The finally block joins the thread even when first throws, and in that case first's
            // exception propagates instead of error.
            try { for (var i = 0; i < 20000; i++) first(); }
            finally { other.Join(); }
            if (error != null) throw error;
        }

        [Fact]
        public void PhotoControllerAddsListsAndSetsMainPhotoOnStoredAndCachedLocality()
        {
            var locality = LocalityController.CreateLocalityController().CreateLocality("Lake", "", "", "Clean", "", "", "AT", "", "", "");
            LocalityController.CreateLocalityController().AddNewLocality(locality);
            // The photo controller is bound to this one locality.
            var photos = PhotoController.Create(locality);
            photos.AddLocalityPhoto(locality.RowKey, ThumbnailTests.Image(20, 10), "l.png", "lake");

            var photo = photos.GetPhotos().Single();
            // The thumbnail URI is set by hand because no thumbnail handler runs in this test.
            photo.PhotoThumbnailUri = "thumb";
            // SetMainPhoto must copy both URIs into the stored row and into the cached locality,
            // as the assertions below check.
            photos.SetMainPhoto(photo);

            var stored = new LocalityDataSource().GetLocality(locality.RowKey, "AT");
            Assert.Equal(photo.PhotoOriginalUri, stored.PhotoOrigUrl);
            Assert.Equal("thumb", stored.PhotoThumbUrl);
            Assert.Equal("thumb", LocalityCache.GetLocalityCache().GetLocality(locality.RowKey, "AT").PhotoThumbUrl);
        }

        [Fact]
        public void SerializeHelperWritesXmlAndReadsItBack()
        {
            var photo = new BDOLocalityPhoto { LocalityRowKey = "rk", OriginalUri = "o", ThumbUri = "t" };

            // The output starts with the "<?xml" declaration and ends with a closing tag named
            // after the type.
            var xml = SerializeHelper.SerializeToXml(photo, typeof(BDOLocalityPhoto));
            Assert.StartsWith("<?xml", xml);
            Assert.EndsWith("</BDOLocalityPhoto>", xml);
            var back = (BDOLocalityPhoto)SerializeHelper.DeserializeFromXml(xml, typeof(BDOLocalityPhoto));
            Assert.Equal("t", back.ThumbUri);
        }

        [Fact]
        public void StorageManagerCreatesContainersAndQueueThatExistsFinds()
        {
            // Creates the storage containers and queues that the checks below rely on.
            StorageManager.CreateStorageObjects();
            var blobs = new PhotoStorage();
            var client = Microsoft.WindowsAzure.CloudStorageAccount.FromConfigurationSetting("DataConnectionString").CreateCloudBlobClient();

            Assert.True(client.GetContainerReference(RENVOTRO.Data.WindowsAzure.Constants.StorageBlobContainersNames.LocalityPhotoOriginal).Exists());
            // A random container name shows that Exists does not answer true for every name.
            Assert.False(client.GetContainerReference("missing" + Guid.NewGuid().ToString("N")).Exists());
            var blobName = Guid.NewGuid().ToString();
            // The blob does not exist before the upload, and writing a single byte is enough to
            // make Exists true.
            Assert.False(blobs.GetPhotoBlob(blobName, "rk").Exists());
            blobs.GetPhotoBlob(blobName, "rk").UploadFromStream(new MemoryStream(new byte[] { 1 }));
            Assert.True(blobs.GetPhotoBlob(blobName, "rk").Exists());
            // Adding to the thumbnails queue has no assertion; it passes as long as it does not
            // throw.
            new QueueStorage().AddMessage(RENVOTRO.Data.WindowsAzure.Constants.StorageQueuesNames.PhotoThumbnailsQueue, "created");
        }

        [Fact]
        public void SolvetorLocalityControllerAndCacheKeepLocalities()
        {
            var controller = Library.IMPL.LocalityController.CreateLocalityController();
            var country = "T" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // AddNewLocality returns the locality, and its PartitionKey is the country code.
            var locality = controller.AddNewLocality(controller.CreateLocality("Mine", "", "", "Contamined", "", "", country, "", "", ""));

            Assert.Equal(country, locality.PartitionKey);
            // The lookup returns the very instance that was added.
            Assert.Same(locality, controller.GetLocality(locality.RowKey, country));
            Assert.Equal(new[] { locality }, controller.GetLocalities(country));
            locality.Name = "Old mine";
            controller.UpdateLocality(locality);
            Assert.Equal("Old mine", new Library.DataSources.LocalityDataSource().GetLocality(locality.RowKey, country).Name);
            locality.Name = "Mine again";
            // AddOrUpdate on a row that already exists overwrites it, shown by the name read back.
            new Library.DataSources.LocalityDataSource().AddOrUpdate(locality);
            Assert.Equal("Mine again", new Library.DataSources.LocalityDataSource().GetLocality(locality.RowKey, country).Name);

            var cache = Library.IMPL.LocalityCache.GetLocalityCache();
            // Reloads the partition; GetAllLocalities must then hold this RowKey exactly once with
            // the stored name.
            cache.ActualizeCacheFromStorage(country);
            Assert.Equal("Mine again", controller.GetAllLocalities().Single(l => l.RowKey == locality.RowKey).Name);
            // Refreshing an unknown key leaves the country with its single locality.
            cache.ActualizeCacheFromStorage(Guid.NewGuid().ToString(), country);
            Assert.Single(controller.GetLocalities(country));
            // The same two-thread race between update and read as in the other cache test.
            Together(() => cache.ActualizeCache(locality), () => controller.GetLocalities(country));
        }

        [Fact]
        public void SolvetorPhotoStorageUploadsMakesThumbnailListsAndDeletes()
        {
            var localityRowKey = Guid.NewGuid().ToString();
            Library.StorageManager.CreateStorageObjects();
            var storage = new Library.DataSources.PhotoStorage();
            var image = ThumbnailTests.Image(300, 200);
            // The upload returns the photo's URIs, and the thumbnail URI must be the one derived
            // from the original URI.
            var photo = storage.UploadPhoto(localityRowKey, new MemoryStream(image.ToArray()), "p.png", "pond");
            Assert.Equal(Library.DataSources.PhotoStorage.GetThumbUriFromOriginalUri(photo.OriginalUri), photo.ThumbUri);

            var handler = new Library.WorkerRole.Handler.PhotoThumbnailHandler(10);
            // No assertion wraps this call, so this handler must handle a message without a comma
            // without throwing.
            handler.ProcessMessage("no-comma");
            // Stopping from the OnIdle handler makes Run return once the handler reports idle,
            // instead of looping on.
            handler.OnIdle += (sender, e) => handler.Stop();
            handler.Run();

            var original = new MemoryStream();
            storage.GetPhotoBlob("p.png", localityRowKey).DownloadToStream(original);
            // The original comes back byte for byte, so a 300x200 image is stored unchanged.
            Assert.Equal(image.ToArray(), original.ToArray());
            // The thumbnail is scaled to width 128: the height is 200 * 128 / 300 = 85.3, stored
            // as 85.
            Assert.Equal(new Size(128, 85), ThumbnailTests.SizeOf(storage.GetPhotoThumbnailBlob("p.png", localityRowKey)));
            // Listing returns exactly one blob per kind, with the URIs the upload reported.
            Assert.Equal(new Uri(photo.OriginalUri), storage.GetPhotos(localityRowKey).Single().Uri);
            Assert.Equal(new Uri(photo.ThumbUri), storage.GetPhotoThumbnails(localityRowKey).Single().Uri);

            // Deleting the photo removes both the original and the thumbnail.
            storage.DeletePhoto(photo);
            Assert.Empty(storage.GetPhotos(localityRowKey));
            Assert.Empty(storage.GetPhotoThumbnails(localityRowKey));
        }

        [Fact]
        public void SolvetorQueueMessageComesBackOnceAndIsGoneAfterDelete()
        {
            // A fresh queue per run, so no other messages interfere.
            var queueName = "test" + Guid.NewGuid().ToString("N");
            var queue = new Library.DataSources.QueueStorage();
            queue.EnsureQueueExists(queueName);
            queue.AddMessage(queueName, "job");

            var message = queue.GetMessage(queueName);
            Assert.Equal("job", message.Content);
            // A message that has been fetched and not yet deleted is not returned by a second
            // GetMessage.
            Assert.Null(queue.GetMessage(queueName));
            queue.DeleteMessage(message);
            // A second delete of the same message throws StorageClientException.
            Assert.Throws<StorageClientException>(() => queue.DeleteMessage(message));
        }
    }
}
