using System.Collections.Generic;
using Solvetor.Azure.Storage.DataSources;
using Solvetor.Azure.Storage.API;
using System.Linq;
using System.Runtime.CompilerServices;
using Solvetor.Azure.Storage.Entities;

namespace Solvetor.Azure.Storage.IMPL
{
    /// <summary>
    /// Process-wide in-memory copy of all locality records, loaded once from storage at type
    /// initialisation. Its changes and reads of the list are synchronized.
    /// </summary>
    public class LocalityCache : ILocalityCache
    {
        
        /// <summary>
        /// Protected Constructor to prevent creation of LocalityCache object from outside; for Singleton use
        /// </summary>
        protected LocalityCache()
        {
            localities = new List<ILocality>();
            // Runs during static initialisation, so a storage failure here makes the type unusable
            // for the rest of the process.
            localityDataSource.GetAllLocalities().ToList().ForEach(locality => localities.Add(locality)); 
        }

        /// <summary>
        /// Method for obtaining instance of LocalityCache class
        /// </summary>
        public static ILocalityCache GetLocalityCache()
        {
            return instance;
        }

        /// <summary>
        /// Actualize Cache for specific country from storage
        /// </summary>
        /// <param name="countryCode">Country code (PartitionKey)</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ActualizeCacheFromStorage(string countryCode)
        {
            // The flag is false only while the list is being changed; the class itself never reads
            // it.
            isCacheValid = false;

            //Remove all entries with specific countryCode (PartitionKey)
            var localitiesToRemove = localities.Where<ILocality>(l => l.PartitionKey == countryCode).ToList();

            foreach (var locality in localitiesToRemove)
            {
                localities.Remove(locality);
            }
            
            //Add 
            var storedLocalities = localityDataSource.GetLocalities(countryCode);

            foreach (var locality in storedLocalities)
            {
                localities.Add(locality);
            }

            isCacheValid = true;
        }

        /// <summary>
        /// Actualize Cache for specific Locality from storage
        /// </summary>
        /// <param name="localityRowKey">Locality RowKey</param>
        /// <param name="countryCode">Country code (PartitionKey)</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ActualizeCacheFromStorage(string localityRowKey, string countryCode)
        {
            isCacheValid = false;
            var localitiesToRemove = localities.Where<ILocality>(l => l.PartitionKey== countryCode 
                                                              && l.RowKey == localityRowKey);

            // Removes only the first match; duplicates with the same keys would stay.
            if (localitiesToRemove.Count() > 0)
                localities.Remove(localitiesToRemove.First());

            var storedLocality = localityDataSource.GetLocality(localityRowKey, countryCode);
            // Adds what storage returns, nothing if the record no longer exists.
            if (storedLocality != null) localities.Add(storedLocality);

            isCacheValid = true;
        }

        /// <summary>
        /// Actualize Cache with new Locality
        /// </summary>
        /// <param name="locality">Locality to put into cache</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ActualizeCache(ILocality locality)
        {
            isCacheValid = false;

            //Remove entry with the same PartitionKey and RowKey
            var localitiesToRemove = localities.Where<ILocality>(l => l.PartitionKey == locality.PartitionKey
                                                              && l.RowKey == locality.RowKey); 
            if (localitiesToRemove.Count() > 0)
                localities.Remove(localitiesToRemove.FirstOrDefault());

            // The caller's object is stored as is, so later changes to it show up in the cache.
            this.localities.Add(locality);

            isCacheValid = true;
        }

        /// <summary>
        /// Get specific Locality from cache
        /// </summary>
        public ILocality GetLocality(string rowKey, string partitionKey)
        {
            var query = from l in Localities
                        where l.RowKey == rowKey && l.PartitionKey == partitionKey
                        select l;

            return query.FirstOrDefault();
        }

        /// <summary>
        /// Get Localities in specific country (PartitionKey) from Cache
        /// </summary>
        public List<ILocality> GetLocalities(string partitionKey)
        {
            var query = from l in Localities
                        where l.PartitionKey == partitionKey
                        select l;

            return query.ToList<ILocality>();
        }

        public IList<ILocality> Localities
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                // Returns a copy, so readers never meet the list being changed.
                return new List<ILocality>(localities);
            }
        }
        
        private static ILocalityCache instance = new LocalityCache();
        private IList<Solvetor.Azure.Storage.Entities.ILocality> localities;
        private LocalityDataSource localityDataSource = new LocalityDataSource();

        public bool IsCacheValid
        {
            get { return isCacheValid; }
            set { isCacheValid = value; }
        }
        private bool isCacheValid = false;
    }

}
