/*
 * Table row describing one uploaded photo, keyed by its locality and its blob name.
 */
using System;
using Microsoft.WindowsAzure.StorageClient;

namespace RENVOTRO_Storage.Tables.Entity
{
  public class PhotoEntity : TableServiceEntity
  {
    string _Description;
    public string Description
    {
      get { return _Description; }
      set { _Description = value; }
    }


    /// <summary>
    /// UploadPhoto sets this from DateTime.UtcNow, so the value is in UTC.
    /// </summary>
    DateTime _InsertedDate;
    public DateTime InsertedDate
    {
      get { return _InsertedDate; }
      set { _InsertedDate = value; }
    }

    string _Filename;
    public string Filename
    {
      get { return _Filename; }
      set { _Filename = value; }
    }

    /// <summary>
    /// CreatePhotoEntity does not set this, so it stays null until other code fills it.
    /// </summary>
    string _PhotoThumbnailUri;
    public string PhotoThumbnailUri
    {
      get { return _PhotoThumbnailUri; }
      set { _PhotoThumbnailUri = value; }
    }

    string _PhotoOriginalUri;
    public string PhotoOriginalUri
    {
      get { return _PhotoOriginalUri; }
      set { _PhotoOriginalUri = value; }
    }



    public PhotoEntity()
    {
      
    }

    public static PhotoEntity CreatePhotoEntity(string localityRowId, string blobName, string filename, string description, DateTime dateOfUpload)
    {
      // The partition key is the locality row key and the row key is the blob name, so one
      // locality's photos share a partition. A second entity with the same blob name would address
      // the same row.
      return new PhotoEntity()
      {
        RowKey = blobName,
        PartitionKey = localityRowId,
        Filename = filename,
        Description = description,
        InsertedDate = dateOfUpload
      };      
    }

  }
}
