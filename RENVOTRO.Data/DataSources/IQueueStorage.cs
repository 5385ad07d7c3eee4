/*
 * Contract for named message queues: make sure one exists, add text messages, then get and delete
 * them.
 */
using RENVOTRO.Data.Entities;

namespace RENVOTRO.Data.DataSources
{
    public interface IQueueStorage
    {
        void EnsureQueueExists(string queueName);

        void AddMessage(string queueName, string message);

        QueueMessage GetMessage(string queueName);

        void DeleteMessage(QueueMessage message);
    }
}
