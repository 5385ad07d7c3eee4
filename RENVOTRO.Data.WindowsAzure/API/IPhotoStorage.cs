/*
 * Declares per-locality photo storage keyed by locality row key: blob references for originals and
 * thumbnails, uploading a stream that yields a BDOLocalityPhoto, listing originals or thumbnails,
 * and deleting by record or by URI.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.WindowsAzure.StorageClient;
using RENVOTRO.Data.WindowsAzure.Entities;


namespace RENVOTRO.Data.WindowsAzure.API
{
    public interface IPhotoStorage
    {
        CloudBlob GetPhotoBlob(string blobName, string localityRowKey);
        CloudBlob GetPhotoThumbnailBlob(string blobName, string localityRowKey);

        BDOLocalityPhoto UploadPhoto(string localityRowKey, Stream fileStream,
                                    string filename, string description);

        void DeletePhoto(BDOLocalityPhoto bdo);

        List<IListBlobItem> GetPhotos(string localityRowKey);

        List<IListBlobItem> GetPhotoThumbnails(string localityRowKey);

        void DeletePhotoUri(Uri uri);

    }
}
