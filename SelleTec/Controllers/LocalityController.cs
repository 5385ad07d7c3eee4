/*
 * Forwards place records to a table data source and photos to a blob service, adding no checks of
 * its own.
 */
using RENVOTRO_Storage.Tables.DataSource;
using RENVOTRO_Storage.Blobs;
using RENVOTRO_Storage.Tables.Entity;
using System.IO;

namespace SelleTec.Controllers
{
    public class LocalityController
    {
        /// <summary>
        /// Each controller instance creates its own data source and blob service.
        /// </summary>
        LocalityDataSource localityDataSource = new LocalityDataSource();
        PhotoBlobService photoBlobService = new PhotoBlobService();

        public void AddLocality( LocalityEntity locality )
        {
            localityDataSource.AddOrUpdate( locality );
        }

        public void AddLocalityPhoto( string localityRowKey, Stream photoStream, string filename, string description )
        {
            // The returned photo URI is not kept, so no place record is updated with it here.
            photoBlobService.UploadPhoto( localityRowKey, photoStream, filename, description );
        }

        /// <summary>
        /// Row key comes before partition key here, and both are passed on in that order, so
        /// callers must not swap them.
        /// </summary>
        public LocalityEntity GetLocality( string rowKey, string partitionKey )
        {
            return localityDataSource.GetLocality(rowKey, partitionKey);
        }
    }
}
