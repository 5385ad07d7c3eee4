using System.Collections.Generic;
using Solvetor.Azure.Storage.DataSources;
using Solvetor.Azure.Storage.API;
using Solvetor.Azure.Storage.Entities;


namespace Solvetor.Azure.Storage.IMPL
{

    public class LocalityController : ILocalityController
    {
        private LocalityDataSource localityDataSource = new LocalityDataSource();
        private PhotoStorage _photoStorage = new PhotoStorage();
        /// <summary>
        /// Shares the process-wide cache singleton, so every controller sees the same list.
        /// </summary>
        private ILocalityCache cache = LocalityCache.GetLocalityCache();

        private LocalityController(){}

        public static ILocalityController CreateLocalityController()
        {
            return new LocalityController();
        }

        /// <summary>
        /// Only builds an object in memory; nothing is saved until AddNewLocality.
        /// </summary>
        public ILocality CreateLocality(string name, string description, string founderEmail,
            string localityStatus, string latitude, string longitude, string countryCode,
            string countryAdministrativeArea, string countryCity, string place)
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
        /// Method which creates empty Locality and returns it to caller
        /// </summary>
        public ILocality CreateLocality()
        {
            return LocalityEntity.CreateLocalityEntity();
        }

        /// <summary>
        /// Method to add new Locality from UI to Azure and cache
        /// </summary>
        public ILocality AddNewLocality(ILocality locality)
        {
            // Storage is written first, so if the write throws, the cache does not hold the unsaved
            // locality.
            var added = localityDataSource.AddOrUpdate(locality);
            cache.ActualizeCache(added);
            return added;
        }

        /// <summary>
        /// Method to update existing Locality from UI to Azure and cache
        /// </summary>
        public void UpdateLocality(ILocality locality)
        {
            localityDataSource.Update(locality);
            cache.ActualizeCache(locality);
        }

        /// <summary>
        /// Method to return all localities from cache
        /// </summary>
        public IList<ILocality> GetAllLocalities()
        {
            return cache.Localities;
        }

        /// <summary>
        /// Method to return requested locality from cache, or from Azure if it is not cached
        /// </summary>
        public ILocality GetLocality(string rowKey, string partitionKey)
        {
            ILocality locality = cache.GetLocality(rowKey, partitionKey);
            if (locality != null)
                return locality;
            else
                return localityDataSource.GetLocality(rowKey, partitionKey);
        }

        /// <summary>
        /// Method to return Localities of specific country from cache, or from Azure if none are returned
        /// </summary>
        public IList<ILocality> GetLocalities(string countryCode)
        {
            IList<ILocality> localities = cache.GetLocalities(countryCode);
            // The cache returns an empty list rather than null, so this fallback is never taken
            // and a country missing from the cache gives an empty result.
            if (localities != null)
                return localities;
            else
                return localityDataSource.GetLocalities(countryCode);

            
        }
    }
}
