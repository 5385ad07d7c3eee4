/*
 * Holds one queue message: its id, text content, the underlying message object, and a queue name
 * that is set only at construction.
 */
using System;

namespace RENVOTRO.Data.Entities
{
    public class QueueMessage
    {
        private string queueName;

        public QueueMessage(string queueName)
        {
            // Empty names are rejected as well, though they are still reported as
            // ArgumentNullException.
            if (String.IsNullOrEmpty(queueName))
            {
                throw new ArgumentNullException("queueName");
            }
            this.queueName = queueName;
        }

        public string Id { get; set; }

        public string Content { get; set; }

        public object OriginalMessage { get; set; }

        public string QueueName
        {
            get { return queueName; }
        }
    }
}
