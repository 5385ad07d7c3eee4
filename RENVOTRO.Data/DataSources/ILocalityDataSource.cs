/*
 * Contract for fetching one locality by id, or all localities in a country.
 */
using System.Collections.Generic;
using RENVOTRO.Data.Entities;

namespace RENVOTRO.Data.DataSources
{
    public interface ILocalityDataSource
    {
        ILocality GetLocality(string localityId);
        IList<ILocality> GetLocalities(string countryCode);
    }
}
