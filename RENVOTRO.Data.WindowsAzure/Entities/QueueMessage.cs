using System;
using RENVOTRO.Data.WindowsAzure.Entities;


namespace RENVOTRO.Data.WindowsAzure.Entities
{
    /// <summary>
    /// A storage-neutral queue message that keeps the queue name it came from, so it can later be
    /// deleted from that same queue.
    /// </summary>
    public class QueueMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QueueMessage"/> class.
        /// </summary>
        /// <param name="queueName">Name of the queue.</param>
        public QueueMessage(string queueName)
        {
            // An empty name is rejected too, even though the exception thrown is
            // ArgumentNullException.
            if (string.IsNullOrEmpty(queueName))
            {
                throw new ArgumentNullException("queueName");
            }
            
            this.queueName = queueName;
        }

        /// <summary>
        /// Gets or sets the message id.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Set only by the constructor, so the queue a message belongs to cannot change afterwards.
        /// </summary>
        private string queueName;

        /// <summary>
        /// Gets the name of the queue.
        /// </summary>
        /// <value>The name of the queue.</value>
        public string QueueName
        {
            get { return queueName; }
        }

        /// <summary>
        /// Gets or sets the message text.
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// Gets or sets the original message.
        /// </summary>
        public object OriginalMessage { get; set; }

    }
}
