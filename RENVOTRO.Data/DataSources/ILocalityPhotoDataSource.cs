/*
 * Contract for saving and querying photo metadata records, looked up by locality row key alone or
 * together with a blob name.
 */
using System.Collections.Generic;
using RENVOTRO.Data.Entities;

namespace RENVOTRO.Data.DataSources
{
    public interface ILocalityPhotoDataSource
    {
        void AddOrUpdate(ILocalityPhoto photoEntity);
        void Update(ILocalityPhoto photoEntity);
        IList<ILocalityPhoto> GetPhotoInfo(string localityRowKey);
        ILocalityPhoto GetPhotoInfo(string blobName, string localityRowKey);
    }
}
