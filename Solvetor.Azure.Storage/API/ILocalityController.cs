using System.Collections.Generic;
using Solvetor.Azure.Storage.Entities;
namespace Solvetor.Azure.Storage.API
{
    public interface ILocalityController
    {
        /// <summary>
        /// Factory method which creates Locality with the given values and returns it to caller
        /// </summary>
        ILocality CreateLocality(string name, string description, string founderEmail,
            string localityStatus, string latitude, string longitude, string countryCode,
            string countryAdministrativeArea, string countryCity, string place);

        /// <summary>
        /// Method to add new Locality from UI to Azure and cache
        /// </summary>
        ILocality AddNewLocality(ILocality locality);

        /// <summary>
        /// Method to update existing Locality from UI to Azure and cache
        /// </summary>
        void UpdateLocality(ILocality locality);

        /// <summary>
        /// Method to return requested locality from cache, or from Azure if it is not cached
        /// </summary>
        ILocality GetLocality(string rowKey, string partitionKey);

        /// <summary>
        /// Method to return Localities of specific country
        /// </summary>
        IList<ILocality> GetLocalities(string countryCode);

        /// <summary>
        /// Method to return all localities from cache
        /// </summary>
        IList<ILocality> GetAllLocalities();
    }
}
