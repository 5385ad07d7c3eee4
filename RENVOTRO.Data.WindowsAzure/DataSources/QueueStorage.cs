/*
 * Wraps the Azure queue client behind IQueueStorage so callers send, read and remove text messages
 * by queue name. Every call looks the queue up by name on the single client built in the
 * constructor, whose requests retry under a fixed policy. GetMessage packs the storage message
 * into a QueueMessage and keeps the original so DeleteMessage can remove it later.
 */
using System;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;
using RENVOTRO.Data.Entities;
using RENVOTRO.Data.DataSources;

namespace RENVOTRO.Data.WindowsAzure.DataSources
{
    public class QueueStorage : IQueueStorage
    {
        public static readonly string ThumbnailsQueueName = "thumbnailphotoqueue";

        private readonly CloudQueueClient client;

        public QueueStorage()
            : this(CloudStorageAccount.FromConfigurationSetting(ConfigurationConstants.DataConnectionStringKey))
        {
        }

        public QueueStorage(CloudStorageAccount account)
        {
            this.client = account.CreateCloudQueueClient();
            // Up to 3 retries, 5 seconds apart, before a failure reaches the caller.
            this.client.RetryPolicy = RetryPolicies.Retry(3, TimeSpan.FromSeconds(5));
        }

        public void EnsureQueueExists(string queueName)
        {
            // AddMessage and GetMessage never create a queue; this is the only member that does.
            this.client.GetQueueReference(queueName).CreateIfNotExist();
        }

        public void AddMessage(string queueName, string message)
        {
            var queue = this.client.GetQueueReference(queueName);
            queue.AddMessage(new CloudQueueMessage(message));
        }

        public QueueMessage GetMessage(string queueName)
        {
            var queue = this.client.GetQueueReference(queueName);
            var msg = queue.GetMessage();
            // Null means the queue had no visible message to hand out.
            if (msg == null)
                return null;

            return new QueueMessage(queueName)
            {
                Id = msg.Id,
                Content = msg.AsString,
                OriginalMessage = msg
            };
        }

        public void DeleteMessage(QueueMessage message)
        {
            // A message not produced by GetMessage carries no CloudQueueMessage and is skipped
            // without error.
            var msg = message.OriginalMessage as CloudQueueMessage;
            if (msg != null)
            {
                var queue = this.client.GetQueueReference(message.QueueName);
                queue.DeleteMessage(msg);
            }
        }
    }
}
