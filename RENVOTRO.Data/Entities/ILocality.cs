/*
 * Contract for a locality record: row and partition keys, name and description, founder email,
 * status, coordinates held as strings, original and thumbnail photo URLs, country fields, and a
 * check for belonging to any country.
 */
namespace RENVOTRO.Data.Entities
{
    public interface ILocality
    {
        string RowKey { get; set; }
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
