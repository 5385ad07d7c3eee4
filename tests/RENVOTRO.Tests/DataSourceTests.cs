/*
 * Integration tests of the RENVOTRO data layer against the configured storage. Parallel runs are
 * turned off because every test shares the same tables and queues. Rows and messages outlive a
 * run, so tests use fresh GUID keys, country codes or queue names to see only their own data.
 * TakeMessage passes over messages that earlier runs left behind.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;
using RENVOTRO.Data.WindowsAzure;
using RENVOTRO.Data.WindowsAzure.DataSources;
using RENVOTRO.Data.WindowsAzure.Entities;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RENVOTRO.Tests
{
    /// <summary>
    /// The setting publisher that each start registers, the tables that the front end creates at its
    /// start, and the queue that the worker creates.
    /// </summary>
    public abstract class StorageTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this setup runs before every test and the
        /// publisher is set before any data source is used.
        /// </summary>
        protected StorageTests()
        {
            CloudStorageAccount.SetConfigurationSettingPublisher((configName, configSetter) =>
                configSetter(ConfigurationManager.AppSettings[configName]));
            TableCreator.CreateTables();
            new QueueStorage().EnsureQueueExists(QueueStorage.ThumbnailsQueueName);
        }
    }

    public class DataSourceTests : StorageTests
    {

        [Fact]
        public void NewLocalityGetsGuidRowKeyAndCountryPartition()
        {
            var source = new LocalityDataSource();
            // A random country code gives this test a partition of its own, so GetLocalities
            // returns only this locality even when earlier runs left rows.
            var country = "T" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var locality = new LocalityEntity { Name = "Pond", CountryCode = country, RowKey = "mine" };
            source.AddOrUpdate(locality);

            // Guid.Parse throws FormatException and fails the test unless AddOrUpdate replaced the
            // given row key "mine" with a GUID.
            Guid.Parse(locality.RowKey);
            Assert.Equal(country, locality.PartitionKey);
            Assert.Equal("Pond", source.GetLocality(locality.RowKey, country).Name);
            // The one-argument overload is expected to find the locality by its row key without
            // being told the partition.
            Assert.Equal("Pond", source.GetLocality(locality.RowKey).Name);
            Assert.Equal(new[] { locality.RowKey }, source.GetLocalities(country).Select(l => l.RowKey));
        }

        [Fact]
        public void LocalityWithoutCountryGoesToPartitionNone()
        {
            var locality = new LocalityEntity { Name = "Nowhere", CountryCode = string.Empty };
            new LocalityDataSource().AddOrUpdate(locality);

            Assert.Equal("NONE", locality.PartitionKey);
            Assert.NotNull(new LocalityDataSource().GetLocality(locality.RowKey, "NONE"));
        }

        [Fact]
        public void StoredLocalityIsUpdatedEvenWhenLoadedByAnotherDataSource()
        {
            var locality = new LocalityEntity { Name = "Old", CountryCode = "CZ" };
            new LocalityDataSource().AddOrUpdate(locality);

            // Each step uses a new LocalityDataSource, so the update is checked on an entity that
            // the writing data source did not load itself.
            var loaded = new LocalityDataSource().GetLocality(locality.RowKey, "CZ");
            loaded.Name = "New";
            var writer = new LocalityDataSource();
            writer.AddOrUpdate(loaded);

            var stored = new LocalityDataSource().GetLocality(locality.RowKey, "CZ");
            Assert.Equal("New", stored.Name);
            Assert.Equal(locality.RowKey, stored.RowKey);
        }

        [Fact]
        public void PhotoRowIsStoredListedFoundAndUpdated()
        {
            var localityRowKey = Guid.NewGuid().ToString();
            var source = new LocalityPhotoDataSource();
            source.AddOrUpdate(PhotoEntity.CreatePhotoEntity(localityRowKey, "blob1", "a.jpg", "lake", DateTime.UtcNow));
            source.AddOrUpdate(PhotoEntity.CreatePhotoEntity(localityRowKey, "blob2", "b.jpg", "shore", DateTime.UtcNow));

            // Sorted before comparing, so the test does not depend on the order in which the
            // partition query returns rows.
            Assert.Equal(new[] { "blob1", "blob2" }, new LocalityPhotoDataSource().GetPhotoInfo(localityRowKey).Select(p => p.RowKey).OrderBy(k => k));
            var photo = new LocalityPhotoDataSource().GetPhotoInfo("blob2", localityRowKey);
            Assert.Equal("shore", photo.Description);
            // A blob name with no row gives null, the case that makes AddOrUpdate insert.
            Assert.Null(source.GetPhotoInfo("blob3", localityRowKey));

            photo.PhotoThumbnailUri = "thumb";
            // Written through a data source that did not load photo, then read back through the
            // first one.
            new LocalityPhotoDataSource().Update(photo);
            Assert.Equal("thumb", source.GetPhotoInfo("blob2", localityRowKey).PhotoThumbnailUri);
        }

        [Fact]
        public void UploadPhotoStoresOriginalRowAndThumbnailJob()
        {
            var localityRowKey = Guid.NewGuid().ToString();
            var storage = new PhotoStorage();
            var blobName = storage.UploadPhoto(localityRowKey, new MemoryStream(new byte[] { 1, 2, 3 }), "a.jpg", "lake");

            var original = new MemoryStream();
            storage.GetPhotoBlob(blobName, localityRowKey).DownloadToStream(original);
            Assert.Equal(new byte[] { 1, 2, 3 }, original.ToArray());
            var row = new LocalityPhotoDataSource().GetPhotoInfo(blobName, localityRowKey);
            Assert.Equal(PhotoStorage.GetPhotoUrl(localityRowKey, blobName), row.PhotoOriginalUri);
            // The upload is expected to queue the thumbnail job as "localityRowKey,blobName"; with
            // the locality "L" and the blob "B", the content is "L,B".
            Assert.True(TakeMessage(QueueStorage.ThumbnailsQueueName, localityRowKey + "," + blobName));
        }

        [Fact]
        public void QueueMessageComesBackOnceAndIsGoneAfterDelete()
        {
            // A queue of its own, so no message from another test or an earlier run is handed out
            // here.
            var queueName = "test" + Guid.NewGuid().ToString("N");
            var queue = new QueueStorage();
            queue.EnsureQueueExists(queueName);
            queue.AddMessage(queueName, "job");

            var message = queue.GetMessage(queueName);
            Assert.Equal("job", message.Content);
            // The message just taken stays hidden while claimed, so a second GetMessage finds
            // nothing.
            Assert.Null(queue.GetMessage(queueName));
            queue.DeleteMessage(message);
            // A second delete of the same message fails with StorageClientException because the
            // message is already gone.
            Assert.Throws<StorageClientException>(() => queue.DeleteMessage(message));
        }

        /// <summary>
        /// Takes the given message off the queue, passing over the others that earlier runs left there.
        /// </summary>
        internal static bool TakeMessage(string queueName, string content)
        {
            var queue = new QueueStorage();
            // The loop ends when no visible message remains. Messages that don't match are not
            // deleted, so they stay on the queue.
            for (var message = queue.GetMessage(queueName); message != null; message = queue.GetMessage(queueName))
            {
                if (message.Content == content)
                {
                    queue.DeleteMessage(message);
                    return true;
                }
            }
            return false;
        }
    }
}
