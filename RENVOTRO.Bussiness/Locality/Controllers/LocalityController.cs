/*
 * Runs the business operations on localities by pairing storage with the shared cache. Writes go
 * to storage first and then replace the matching cache entry. Reads try the cache and fall back to
 * storage. Every controller uses the same cache singleton, so a write through one is seen by reads
 * through any other.
 */
using RENVOTRO.Bussiness.Locality.API;
using RENVOTRO.Data.Entities;
using RENVOTRO.Data.WindowsAzure.DataSources;
using RENVOTRO.Data.WindowsAzure.Entities;
using ILocality = RENVOTRO.Data.Entities.ILocality;

namespace RENVOTRO.Bussiness.Locality.Controllers
{
    public class LocalityController : ILocalityController
    {

        private LocalityDataSource localityDataSource = new LocalityDataSource();
        private PhotoStorage _photoStorage = new PhotoStorage();
        /// <summary>
        /// The singleton, so this controller's writes change the same list that other controllers
        /// read.
        /// </summary>
        private ILocalityCache cache = Cache.LocalityCache.GetLocalityCache();

        private LocalityController() 
        { 
        }

        /// <summary>
        /// Each call returns a new controller; all of them share the cache singleton.
        /// </summary>
        public static ILocalityController CreateLocalityController()
        {
            return new LocalityController();
        }

        /// <summary>
        /// Only fills a new entity in memory; nothing is stored until it is passed to
        /// AddNewLocality.
        /// </summary>
        public ILocality CreateLocality(string name,
                                            string description,
                                            string founderEmail,
                                            string localityStatus,
                                            string latitude,
                                            string longitude,
                                            string countryCode,
                                            string countryAdministrativeArea,
                                            string countryCity,
                                            string place)
        {

            ILocality locality = CreateLocality();
            locality.Name = name;
            locality.Description = description;
            locality.EmailFounder = founderEmail;
            locality.LocalityStatus = localityStatus;
            locality.Latitude = latitude;
            locality.Longitude = longitude;
            locality.CountryCode = countryCode;
            locality.CountryAdministrativeArea = countryAdministrativeArea;
            locality.CountryCity = countryCity;
            locality.Place = place;

            return locality;
        }

        /// <summary>
        /// Returns a blank entity from LocalityEntity; the ten-argument overload calls it and then
        /// sets the fields.
        /// </summary>
        public ILocality CreateLocality()
        {
            return LocalityEntity.CreateLocalityEntity();
        }

        /// <summary>
        /// Storage is written first, so if AddOrUpdate throws, the cache holds no locality that
        /// storage does not.
        /// </summary>
        public void AddNewLocality(ILocality locality)
        {
            localityDataSource.AddOrUpdate(locality);

            cache.ActualizeCache(locality);
        }

        /// <summary>
        /// As with AddNewLocality, storage is written first and the cache only after it.
        /// </summary>
        public void UpdateLocality(ILocality locality)
        {
            localityDataSource.Update(locality);

            cache.ActualizeCache(locality);
        }

        /// <summary>
        /// Returns a copy of the cache's list, so changes by the caller do not alter the cache.
        /// </summary>
        public System.Collections.Generic.IList<ILocality> GetAllLocalities()
        {
            return cache.Localities;
        }

        public ILocality GetLocality(string rowKey, string partitionKey)
        {
            // A locality found in storage after a cache miss is returned but is not added to the
            // cache.
            ILocality locality = cache.GetLocality(rowKey, partitionKey);
            if (locality != null)
                return locality;

            return localityDataSource.GetLocality(rowKey, partitionKey);
        }

        public System.Collections.Generic.IList<ILocality> GetLocalities(string countryCode)
        {
            // Falls back to storage only when the cache gives null; an empty list from the cache
            // is returned as it is.
            System.Collections.Generic.IList<ILocality> localities = cache.GetLocalities(countryCode);
            if (localities != null)
                return localities;

            return localityDataSource.GetLocalities(countryCode);
        }

    }
}
