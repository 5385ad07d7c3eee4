/*
 * Declares photo operations on blob storage, keyed by a locality's row key: getting the original
 * or thumbnail blob of a named photo, uploading a stream with a filename and description, listing
 * both kinds, and deleting by record or by blob URI.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.WindowsAzure.StorageClient;
using Solvetor.Azure.Storage.Entities;

namespace Solvetor.Azure.Storage.API
{
    public interface IPhotoStorage
    {
        CloudBlob GetPhotoBlob(string blobName, string localityRowKey);
        CloudBlob GetPhotoThumbnailBlob(string blobName, string localityRowKey);
        BDOLocalityPhoto UploadPhoto(string localityRowKey, Stream fileStream, string filename, string description);
        void DeletePhoto(BDOLocalityPhoto bdo);
        List<IListBlobItem> GetPhotos(string localityRowKey);
        List<IListBlobItem> GetPhotoThumbnails(string localityRowKey);
        void DeletePhotoUri(Uri uri);
    }
}
