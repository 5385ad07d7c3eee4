using System.Collections.Generic;
using Solvetor.Azure.Storage.Entities;

namespace Solvetor.Azure.Storage.API
{
    public interface ILocalityCache
    {
        
        IList<ILocality> Localities
        {
            get;
        }

        /// <summary>
        /// Writable by callers, and the cache's own methods overwrite it on every update.
        /// </summary>
        bool IsCacheValid { get; set; }
        /// <summary>
        /// Actualize Cache for specific country from storage
        /// </summary>
        /// <param name="countryCode">Country code (PartitionKey)</param>
        void ActualizeCacheFromStorage(string countryCode);

        /// <summary>
        /// Actualize Cache for specific Locality from storage
        /// </summary>
        /// <param name="localityRowKey">Locality RowKey</param>
        /// <param name="countryCode">Country code (PartitionKey)</param>
        void ActualizeCacheFromStorage(string localityRowKey, string countryCode);

        /// <summary>
        /// Actualize Cache with new Locality
        /// </summary>
        /// <param name="locality">Locality to put into cache</param>
        void ActualizeCache(ILocality locality);

        /// <summary>
        /// Get specific Locality from cache
        /// </summary>
        ILocality GetLocality(string rowKey, string partitionKey);

        /// <summary>
        /// Get Localities in specific country (PartitionKey) from Cache
        /// </summary>
        List<ILocality> GetLocalities(string partitionKey);
    }
}
