/*
 * Represents a locality row, storing every field as a string, including latitude and longitude.
 * PartitionKey and RowKey come from TableServiceEntity. A CountryCode of "NONE" marks a locality
 * with no country and doubles as its partition key.
 */
using System;
using System.Data.Services.Common;
using Microsoft.WindowsAzure.StorageClient;
using Solvetor.Azure.Storage.Constants;

namespace Solvetor.Azure.Storage.Entities
    {
    public class LocalityEntity : TableServiceEntity, ILocality
        {
        #region properties

        public string Name { get; set; }
        public string Description { get; set; }
        public string EmailFounder { get; set; }

        public string LocalityStatus { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }

        public string PhotoOrigUrl { get; set; }
        public string PhotoThumbUrl { get; set; }

        public string CountryCode { get; set; }
        public string CountryAdministrativeArea { get; set; }
        public string CountryCity { get; set; }
        public string Place { get; set; }

        #endregion
        public static LocalityEntity CreateLocalityEntity()
            {
            return new LocalityEntity();
            }

        #region methods
        public bool IsLocalityInAnyCountry()
            {
            // The exact comparison with "NONE" throws NullReferenceException when CountryCode is
            // null. An empty CountryCode counts as being in a country here, although
            // GeneratePartitionKey treats an empty code as no country.
            return !this.CountryCode.Equals(LocalityCountryCodeNoCountry);
            }
        #endregion
        #region constructors
        public LocalityEntity()
            {
            }
        #endregion

        public static readonly string LocalityCountryCodeNoCountry = "NONE";
        }
    }
