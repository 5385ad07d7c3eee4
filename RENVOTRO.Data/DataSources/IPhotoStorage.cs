/*
 * Contract for uploading a locality's photo stream and getting its original or thumbnail blob by
 * blob name and locality.
 */
using System.IO;
using Microsoft.WindowsAzure.StorageClient;

namespace RENVOTRO.Data.DataSources
{
    public interface IPhotoStorage
    {
        CloudBlob GetPhotoBlob(string blobName, string localityRowKey);
        CloudBlob GetPhotoThumbnailBlob(string blobName, string localityRowKey);
        string UploadPhoto(string localityRowKey, Stream fileStream, string filename, string description);
    }
}
