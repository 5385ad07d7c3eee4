/*
 * Adds Exists checks for blobs and containers by fetching their attributes from storage. A
 * successful fetch means the item exists, and a StorageClientException with ResourceNotFound means
 * it does not. Any other storage error is rethrown to the caller.
 */
using System.Drawing.Imaging;
using Microsoft.WindowsAzure.StorageClient;
using Solvetor.Azure.Storage;
using Solvetor.Azure.Storage.Constants;
using Solvetor.Azure.Storage.DataContext;
using Solvetor.Azure.Storage.DataSources;
using Solvetor.Azure.Storage.Entities;

namespace Solvetor.Azure.Storage
    {
    public static class BlobExtensions
        {
        public static bool Exists(this CloudBlob blob)
            {
            try
                {
                // This makes a call to the storage service each time; no result is cached.
                blob.FetchAttributes();
                return true;
                }
            catch (StorageClientException ex)
                {
                if (ex.ErrorCode == StorageErrorCode.ResourceNotFound)
                    {
                    return false;
                    }
                // Errors other than not-found, such as authorization failures, reach the caller
                // instead of being read as absence.
                throw;
                }
            }

        public static bool Exists(this CloudBlobContainer container)
            {
            try
                {
                container.FetchAttributes();
                return true;
                }
            catch (StorageClientException ex)
                {
                if (ex.ErrorCode == StorageErrorCode.ResourceNotFound)
                    {
                    return false;
                    }
                throw;
                }
            }
        }
    }
