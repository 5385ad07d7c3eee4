/*
 * Describes a locality record with its table keys, name, description, founder email, status,
 * coordinates stored as strings, photo URLs, and country, area, city and place fields, plus a
 * country check that implementers define.
 */
namespace RENVOTRO.Data.WindowsAzure.Entities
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
