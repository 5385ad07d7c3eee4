/*
 * Holds one locality row read from a raw SQL query, plus its distance from a search point.
 * FindLocalityByDistance fills it and puts empty strings in place of null text columns.
 */
using System;

namespace RENVOTRO.Bussiness.API.BDO
{
    public class BDOLocalityWithDistance
    {
        public Guid RowKey { get; set; }
        public string PartitionKey { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Status { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string PhotoOrigUrl { get; set; }
        public string PhotoThumbUrl { get; set; }
        public string CountryCode { get; set; }
        public string AdministrativeArea { get; set; }
        public string SubAdministrativeArea { get; set; }
        public string Adress { get; set; }
        public DateTime InsertDate { get; set; }
        public Guid UserId { get; set; }
        /// <summary>
        /// Kilometres from the search point, rounded to one decimal place; 1234.5 metres from the
        /// query becomes 1.2.
        /// </summary>
        public double Distance { get; set; }
        public string Country { get; set; }
    }
}
