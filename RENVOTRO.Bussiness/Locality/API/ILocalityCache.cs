/*
 * Contract for a shared in-memory store of localities, found by row key and partition key, and
 * refreshed from storage by country or by a single locality.
 */
using System.Collections.Generic;
using RENVOTRO.Data.Entities;

namespace RENVOTRO.Bussiness.Locality.API
{
    public interface ILocalityCache
    {
        IList<ILocality> Localities { get; }
        bool IsCacheValid { get; set; }
        void ActualizeCacheFromStorage(string countryCode);
        void ActualizeCacheFromStorage(string localityRowKey, string countryCode);
        void ActualizeCache(ILocality locality);
        ILocality GetLocality(string rowKey, string partitionKey);
        List<ILocality> GetLocalities(string partitionKey);


    }
}
