using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Services.Client;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;
using Solvetor.Azure.Storage;
using Solvetor.Azure.Storage.API;
using Solvetor.Azure.Storage.DataContext;
using Solvetor.Azure.Storage.Entities;
using Solvetor.Azure.Storage.Constants;

namespace Solvetor.Azure.Storage.DataSources
    {
    public class QueueStorage : IQueueStorage
        {
        /// <summary>
        /// Queue name for thumbnail maker
        /// </summary>
        public static readonly string ThumbnailsQueueName = StorageQueuesNames.PhotoThumbnailsQueue;

        /// <summary>
        /// Holds the retrieved client.
        /// </summary>
        private readonly CloudQueueClient client = null;


        /// <summary>
        /// Initializes a new instance of the <see cref="QueueStorage"/> class.
        /// </summary>
        public QueueStorage()
            : this(CloudStorageAccount.FromConfigurationSetting(ConfigurationConstants.DataConnectionStringKey))
            {
            }

        /// <summary>
        /// Initializes a new instance of the <see cref="QueueStorage"/> class.
        /// </summary>
        /// <param name="account">The account.</param>
        public QueueStorage(CloudStorageAccount account)
            {
            client = account.CreateCloudQueueClient();
            // Each queue call is retried up to three times, five seconds apart.
            client.RetryPolicy = RetryPolicies.Retry(3, TimeSpan.FromSeconds(5));
            }

        /// <summary>
        /// Ensures the queue exists.
        /// </summary>
        /// <param name="queueName">Name of the queue.</param>
        public void EnsureQueueExists(string queueName)
            {
            CloudQueue queue = this.client.GetQueueReference(queueName);
            queue.CreateIfNotExist();
            }

        /// <summary>
        /// Adds the message.
        /// </summary>
        /// <param name="queueName">Name of the queue.</param>
        /// <param name="message">The message.</param>
        public void AddMessage(string queueName, string message)
            {
            CloudQueue queue = this.client.GetQueueReference(queueName);
            // Message text is "rowKey,blobName"; the first comma splits it, so a row key must not
            // hold a comma.
            queue.AddMessage(new CloudQueueMessage(message));
            }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <returns></returns>
        public QueueMessage GetMessage(string queueName)
            {
            CloudQueue queue = this.client.GetQueueReference(queueName);
            // Returns null when the queue is empty; a received message stays hidden only for the
            // visibility timeout and reappears unless deleted.
            CloudQueueMessage rawMessage = queue.GetMessage();

            if (rawMessage != null)
                {
                return new QueueMessage(queueName)
                    {
                    Id = rawMessage.Id,
                    Content = rawMessage.AsString,
                    OriginalMessage = rawMessage
                    };
                }
            else
                {
                return null;
                }
            }

        /// <summary>
        /// Deletes the message.
        /// </summary>
        /// <param name="message">The message.</param>
        public void DeleteMessage(QueueMessage message)
            {
            // Messages not obtained from this class carry no cloud message and are silently
            // skipped.
            CloudQueueMessage cloudMsg = message.OriginalMessage as CloudQueueMessage;

            if (cloudMsg != null)
                {
                CloudQueue queue = this.client.GetQueueReference(message.QueueName);
                queue.DeleteMessage(cloudMsg);
                }
            }
        }
    }
