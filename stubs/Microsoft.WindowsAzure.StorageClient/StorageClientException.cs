// Stand-in for the Azure SDK 1.x storage client: its errors, and the folder writes they guard.
using System;
using System.IO;

namespace Microsoft.WindowsAzure.StorageClient
{
    public enum StorageErrorCode
    {
        ResourceNotFound,
        ResourceAlreadyExists
    }

    public class StorageClientException : Exception
    {
        public StorageClientException(StorageErrorCode errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public StorageErrorCode ErrorCode { get; private set; }

        internal static StorageClientException NotFound(string what)
        {
            return new StorageClientException(StorageErrorCode.ResourceNotFound, what + " does not exist.");
        }
    }

    /// <summary>
    /// A folder on this machine has no transient faults, so the clients keep the policy and retry nothing.
    /// </summary>
    public class RetryPolicy
    {
    }

    public static class RetryPolicies
    {
        public static RetryPolicy Retry(int retryCount, TimeSpan intervalBetweenRetries)
        {
            return new RetryPolicy();
        }
    }

    internal static class Store
    {
        /// <summary>
        /// Writes a whole file and then moves it into place, so other processes never read half of it.
        /// </summary>
        internal static void Write(string file, Action<Stream> write)
        {
            var temporary = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".devstore");
            using (var stream = File.Create(temporary))
                write(stream);
            if (File.Exists(file))
                File.Replace(temporary, file, null);
            else
                File.Move(temporary, file);
        }
    }
}
