using System;

namespace Solvetor.Azure.Storage.Entities
    {
    /// <summary>
    /// Represents a simple queue message.
    /// </summary>
    public class QueueMessage
        {
        private string queueName;

        /// <summary>
        /// Initializes a new instance of the <see cref="QueueMessage"/> class.
        /// </summary>
        public QueueMessage(string queueName)
            {
            // Empty names are rejected as well as null, though both raise ArgumentNullException.
            if (string.IsNullOrEmpty(queueName))
                {
                throw new ArgumentNullException("queueName");
                }
            this.queueName = queueName;
            }

        /// <summary>
        /// Gets or sets the message identifier.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the content of the string.
        /// </summary>
        /// <value>
        /// The content.
        /// </value>
        public string Content { get; set; }

        /// <summary>
        /// Gets or sets the original message in case the underlying provider
        /// returns a custom structure.
        /// </summary>
        public object OriginalMessage { get; set; }

        /// <summary>
        /// Gets the name of the queue.
        /// </summary>
        public string QueueName
            {
            get
                {
                return this.queueName;
                }
            }
        }
    }
