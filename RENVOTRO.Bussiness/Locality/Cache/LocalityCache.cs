/*
 * Keeps one process-wide list of localities in memory. The list is filled from storage when the
 * single instance is built. It is then refreshed by partition key (the country code), by a single
 * row, or by a locality handed in after a write. The methods that change the list are marked
 * Synchronized, so they lock on the instance. Queries filter a copy taken under that same lock by
 * the Localities getter. isCacheValid is set false at the start of each change and true at its
 * end.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using RENVOTRO.Bussiness.Locality.API;
using RENVOTRO.Data.Entities;
using RENVOTRO.Data.WindowsAzure.DataSources;
using RENVOTRO.Bussiness.Locality.Controllers;

namespace RENVOTRO.Bussiness.Locality.Cache
{
    public class LocalityCache : ILocalityCache
    {

        public static ILocalityCache GetLocalityCache()
        {
            return instance;
        }

        /// <summary>
        /// Built when the type is initialized, so the constructor's full load from storage runs
        /// once, on first use of the class.
        /// </summary>
        static ILocalityCache instance = new LocalityCache();
        private bool isCacheValid = false;
        private LocalityDataSource localityDataSource = new LocalityDataSource();
        private ILocalityController localityController = LocalityController.CreateLocalityController();

        private IList<ILocality> localities;

        /// <summary>
        /// Protected, so outside code reaches the cache only through GetLocalityCache.
        /// </summary>
        protected LocalityCache()
        {
            localities = new List<ILocality>();
            localityDataSource.GetAllLocalities().ToList().ForEach(s => this.localities.Add(s));
        }

        /// <summary>
        /// A copy, taken under the cache's lock, so that readers never meet a list being changed.
        /// </summary>
        public IList<ILocality> Localities
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return new List<ILocality>(this.localities); }
        }

        public bool IsCacheValid
        {
            get { return this.isCacheValid; }
            set {this.isCacheValid = value;}
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ActualizeCacheFromStorage(string countryCode)
        {
            // If storage throws below, the flag stays false and the entries already removed for
            // this country are not put back.
            this.isCacheValid = false;
            var tobeRemoved = (from l in localities
                              where l.PartitionKey == countryCode
                              select l).ToList();
            
            foreach (var localityToBeRemoved in tobeRemoved)
            {
                localities.Remove(localityToBeRemoved);
            }
            
            // Example: with three localities in partition ES and two in FR, refreshing ES when
            // storage returns four leaves the two FR entries plus the four new ones, six in all.
            var newList = localityDataSource.GetLocalities(countryCode);
            foreach (var locality in newList)
            {
                localities.Add(locality);
            }
            
            this.isCacheValid = true;
        }
        
        /// <summary>
        /// Removes at most one match, then adds what storage returns for the key, if anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ActualizeCacheFromStorage(string localityRowKey, string countryCode)
        {
            this.isCacheValid = false;
            var result = from l in localities
                where l.PartitionKey == countryCode && l.RowKey == localityRowKey
                select l;

            if (result.Count() > 0) this.localities.Remove(result.First());

            var locality = localityDataSource.GetLocality(localityRowKey, countryCode);
            if (locality != null) localities.Add(locality);
            
            this.isCacheValid = true;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ActualizeCache(ILocality locality)
        {
            this.isCacheValid = false;
            // Replaces the first entry with the same partition and row keys by the given object,
            // or appends it when none matches; the object itself is stored, so later changes to it
            // show in the cache.
            var result = from l in localities
                                         where l.PartitionKey == locality.PartitionKey && l.RowKey == locality.RowKey
                                         select l;

            if (result.Count() > 0) this.localities.Remove(result.FirstOrDefault());

            localities.Add(locality);
            this.isCacheValid = true;
            
        }

        public ILocality GetLocality(string rowKey, string partitionKey)
        {
            // Reads through Localities, so the query runs on a copy and takes no lock of its own;
            // returns null when no entry matches.
            var result = from l in Localities
                         where l.RowKey == rowKey && l.PartitionKey == partitionKey
                         select l;

            return result.FirstOrDefault<ILocality>();
        }

        public List<ILocality> GetLocalities(string partitionKey)
        {
            var result = from l in Localities
                         where l.PartitionKey == partitionKey
                         select l;

            return result.ToList<ILocality>();
        }

    }
}
