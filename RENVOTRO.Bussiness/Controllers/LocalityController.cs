/*
 * Hands locality records and photos straight to one data source and one photo store, which each
 * controller instance creates once and reuses for every call.
 */
namespace RENVOTRO.Bussiness.Controllers
{
    using RENVOTRO.Data.WindowsAzure.DataSources;
    using RENVOTRO.Data.WindowsAzure.Entities;
    using System.IO;


    public class LocalityController
    {
        LocalityDataSource localityDataSource = new LocalityDataSource();
        PhotoStorage _photoStorage = new PhotoStorage();
        public void AddLocality(LocalityEntity locality)
        {
            localityDataSource.AddOrUpdate(locality);
        }

        public void AddLocalityPhoto(string localityRowKey, Stream photoStream, string filename, string description)
        {
            // The locality's row key is passed as the first argument, linking the uploaded photo
            // to that locality.
            _photoStorage.UploadPhoto(localityRowKey, photoStream, filename, description);
        }

        public LocalityEntity GetLocality(string rowKey, string partitionKey)
        {
            // The explicit cast throws InvalidCastException if the data source returns an object
            // that is not a LocalityEntity.
            return (LocalityEntity)localityDataSource.GetLocality(rowKey, partitionKey);
        }
    }
}
