/*
 * Holds a locality row key with the URIs of its photo's original and thumbnail blobs.
 */
using Microsoft.WindowsAzure.StorageClient;

namespace Solvetor.Azure.Storage.Entities
    {
    public class BDOLocalityPhoto
        {
        public string LocalityRowKey { get; set; }
        public string OriginalUri { get; set; }
        public string ThumbUri { get; set; }
        }
    }
