// Stand-in for the Azure SDK 1.x storage client (not served by any registry): development storage
// only, kept in one folder on this machine, <temp folder>/devstoreaccount1, shared by every process.
using System;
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

        private static Action<string, Func<string, bool>> configurationSettingPublisher;

        /// <summary>
        /// Sets what FromConfigurationSetting asks for a setting's value: it is handed the setting's
        /// name and a setter that takes the value.
        /// </summary>
        public static void SetConfigurationSettingPublisher(Action<string, Func<string, bool>> configurationSettingPublisher)
        {
            CloudStorageAccount.configurationSettingPublisher = configurationSettingPublisher;
        }

        /// <summary>
        /// Gets the connection string through the publisher set with SetConfigurationSettingPublisher.
        /// </summary>
        public static CloudStorageAccount FromConfigurationSetting(string settingName)
        {
            if (configurationSettingPublisher == null)
                throw new InvalidOperationException("SetConfigurationSettingPublisher needs to be called before FromConfigurationSetting can be used.");
            string value = null;
            configurationSettingPublisher(settingName, setValue =>
            {
                value = setValue;
                return true;
            });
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
