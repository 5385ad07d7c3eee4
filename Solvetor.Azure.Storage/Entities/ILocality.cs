/*
 * Declares the locality record shared by cache, controller and storage: the table keys RowKey and
 * PartitionKey, descriptive fields, coordinates and photo URLs held as strings, and address parts.
 */
using System.Data.Services.Common;
using Microsoft.WindowsAzure.StorageClient;
using Solvetor.Azure.Storage.API;

namespace Solvetor.Azure.Storage.Entities
{
    public interface ILocality
    {
        string RowKey { get; set; }

        /// <summary>
        /// The locality cache treats PartitionKey as the country code when it filters and replaces
        /// entries.
        /// </summary>
        string PartitionKey { get; set; }

        string Name { get; set; }

        string Description { get; set; }

        string EmailFounder { get; set; }

        string LocalityStatus { get; set; }

        string Latitude { get; set; }

        string Longitude { get; set; }

        string PhotoOrigUrl { get; set; }
        string PhotoThumbUrl { get; set; }

        string CountryCode { get; set; }

        string CountryAdministrativeArea { get; set; }

        string CountryCity { get; set; }

        string Place { get; set; }

        bool IsLocalityInAnyCountry();
    }
}
