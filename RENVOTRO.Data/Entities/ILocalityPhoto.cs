/*
 * Contract for a photo's metadata: keys that callers only read, description, insertion time, file
 * name, and thumbnail and original URIs.
 */
using System;

namespace RENVOTRO.Data.Entities
{
    public interface ILocalityPhoto
    {
        string RowKey { get; }
        string PartitionKey { get; }
        string Description { get; set; }
        DateTime InsertedDate { get; set; }
        string Filename { get; set; }
        string PhotoThumbnailUri { get; set; }
        string PhotoOriginalUri { get; set; }
    }

}
