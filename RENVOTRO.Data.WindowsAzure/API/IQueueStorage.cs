using RENVOTRO.Data.WindowsAzure.Entities;


namespace RENVOTRO.Data.WindowsAzure.API
{
    /// <summary>
    /// Queue operations keyed by queue name; messages are plain strings.
    /// </summary>
    public interface IQueueStorage
    {
        /// <summary>
        /// Ensures the queue exists.
        /// </summary>
        /// <param name="queueName">Name of the queue.</param>
        void EnsureQueueExists(string queueName);

        /// <summary>
        /// Adds the message.
        /// </summary>
        /// <param name="queueName">Name of the queue.</param>
        /// <param name="message">The message.</param>
        void AddMessage(string queueName, string message);

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <param name="queueName">Name of the queue.</param>
        QueueMessage GetMessage(string queueName);

        /// <summary>
        /// Deletes the message.
        /// </summary>
        /// <param name="message">The message.</param>
        void DeleteMessage(QueueMessage message);


    }
}
