// Stand-in for the Azure SDK 1.x storage client (not served by any registry): development storage
// only, kept in one folder on this machine, <temp folder>/devstoreaccount1, shared by every process.
using System;
using System.Configuration;
using System.IO;
using Microsoft.WindowsAzure.StorageClient;

namespace Microsoft.WindowsAzure
{
    public class StorageCredentials
    {
    }

    public class CloudStorageAccount
    {
        private CloudStorageAccount(string folder)
        {
            BlobEndpoint = new Uri(Path.Combine(folder, "blob") + "/");
            QueueEndpoint = new Uri(Path.Combine(folder, "queue") + "/");
            TableEndpoint = new Uri(Path.Combine(folder, "table") + "/");
            Credentials = new StorageCredentials();
        }

        public Uri BlobEndpoint { get; private set; }
        public Uri QueueEndpoint { get; private set; }
        public Uri TableEndpoint { get; private set; }
        public StorageCredentials Credentials { get; private set; }

        /// <summary>
        /// Reads the connection string from the running process's appSettings.
        /// </summary>
        public static CloudStorageAccount FromConfigurationSetting(string settingName)
        {
            var value = ConfigurationManager.AppSettings[settingName];
            if (value == null)
                throw new InvalidOperationException("The configuration setting '" + settingName + "' is missing.");
            if (value.Replace(" ", "") != "UseDevelopmentStorage=true")
                throw new NotSupportedException("This stand-in keeps development storage only, not '" + value + "'.");
            return new CloudStorageAccount(Path.Combine(Path.GetTempPath(), "devstoreaccount1"));
        }

        public CloudBlobClient CreateCloudBlobClient()
        {
            return new CloudBlobClient(BlobEndpoint);
        }

        public CloudQueueClient CreateCloudQueueClient()
        {
            return new CloudQueueClient(QueueEndpoint);
        }
    }
}
