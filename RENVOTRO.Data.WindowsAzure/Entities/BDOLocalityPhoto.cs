/*
 * Pairs a locality's row key with the URIs of its original and thumbnail photos.
 */
namespace RENVOTRO.Data.WindowsAzure.Entities
{
    public class BDOLocalityPhoto
    {
        public string LocalityRowKey { get; set; }
        public string OriginalUri { get; set; }
        public string ThumbUri { get; set; }
    }
}
