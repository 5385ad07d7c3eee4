/*
 * Contract for the business operations on localities: building a new locality from its fields,
 * saving and updating it, and finding localities by keys or by country.
 */
using RENVOTRO.Data.Entities;
namespace RENVOTRO.Bussiness.Locality.API
{
	public interface ILocalityController
	{
            ILocality CreateLocality(string name,
                               string description,
                               string founderEmail,
                               string localityStatus,
                               string latitude,
                               string longitude,
                               string countryCode,
                               string countryAdministrativeArea,
                               string countryCity,
                               string place);

            void AddNewLocality(ILocality locality);
            void UpdateLocality(ILocality locality);
            /// <summary>
            /// Takes the row key first and the partition key second, the same order the cache uses.
            /// </summary>
            ILocality GetLocality(string rowKey, string partitionKey);
            System.Collections.Generic.IList<ILocality> GetLocalities(string countryCode);
            System.Collections.Generic.IList<ILocality> GetAllLocalities();
        }
}
