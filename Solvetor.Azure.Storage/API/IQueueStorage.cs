/*
 * Declares operations on named queues: ensure one exists, add a text message, fetch one message,
 * and delete a fetched message.
 */
using Solvetor.Azure.Storage.Entities;

namespace Solvetor.Azure.Storage.API
{
    public interface IQueueStorage
    {
        void EnsureQueueExists(string queueName);
        void AddMessage(string queueName, string message);
        QueueMessage GetMessage(string queueName);
        void DeleteMessage(QueueMessage message);
    }
}
