// Stand-in for the Azure SDK 1.x queue client: a queue is a folder of messages, one file each,
// named "{ticks when visible}-{id}", so the oldest visible message sorts first.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.WindowsAzure.StorageClient
{
    public class CloudQueueClient
    {
        private readonly Uri baseUri;

        public CloudQueueClient(Uri baseUri)
        {
            this.baseUri = baseUri;
        }

        public RetryPolicy RetryPolicy { get; set; }

        public CloudQueue GetQueueReference(string queueAddress)
        {
            return new CloudQueue(Path.Combine(baseUri.LocalPath, queueAddress));
        }
    }

    public class CloudQueueMessage
    {
        public CloudQueueMessage(string content)
        {
            AsString = content;
        }

        public string Id { get; internal set; }
        public string AsString { get; private set; }
        internal string File { get; set; }
    }

    public class CloudQueue
    {
        private static readonly TimeSpan VisibilityTimeout = TimeSpan.FromSeconds(30);
        private readonly string folder;

        internal CloudQueue(string folder)
        {
            this.folder = folder;
        }

        private string FileOf(long visibleTicks, string id)
        {
            return Path.Combine(folder, visibleTicks.ToString("D19") + "-" + id);
        }

        private void CheckExists()
        {
            if (!Directory.Exists(folder))
                throw StorageClientException.NotFound("The queue '" + Path.GetFileName(folder) + "'");
        }

        public bool CreateIfNotExist()
        {
            if (Directory.Exists(folder))
                return false;
            Directory.CreateDirectory(folder);
            return true;
        }

        public void AddMessage(CloudQueueMessage message)
        {
            CheckExists();
            var bytes = Encoding.UTF8.GetBytes(message.AsString);
            Store.Write(FileOf(DateTime.UtcNow.Ticks, Guid.NewGuid().ToString("N")), s => s.Write(bytes, 0, bytes.Length));
        }

        /// <summary>
        /// Hands out the oldest visible message and hides it for 30 seconds; renaming the file
        /// claims it, so two processes never get the same message at once. Null when none is visible.
        /// </summary>
        public CloudQueueMessage GetMessage()
        {
            CheckExists();
            var now = DateTime.UtcNow.Ticks;
            foreach (var file in Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal))
            {
                var parts = Path.GetFileName(file).Split('-');
                if (long.Parse(parts[0]) > now)
                    break;
                var claimed = FileOf(now + VisibilityTimeout.Ticks, parts[1]);
                try
                {
                    System.IO.File.Move(file, claimed);
                }
                catch (IOException)
                {
                    continue;
                }
                return new CloudQueueMessage(System.IO.File.ReadAllText(claimed, Encoding.UTF8)) { Id = parts[1], File = claimed };
            }
            return null;
        }

        /// <summary>
        /// Fails with ResourceNotFound when the message came back and was handed out again since.
        /// </summary>
        public void DeleteMessage(CloudQueueMessage message)
        {
            if (message.File == null || !System.IO.File.Exists(message.File))
                throw StorageClientException.NotFound("The message '" + message.Id + "'");
            System.IO.File.Delete(message.File);
        }
    }
}
