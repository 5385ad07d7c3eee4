/*
 * Queue payload that tells the thumbnail job which photo to process: the locality row key and the
 * blob name that UploadPhoto produced.
 */
using System;

namespace RENVOTRO_Storage.Queues.Messages
{
  [Serializable]
  public class PhotoThumbnailJobMessage
  {
    private string _LocalityRowId;
    public string LocalityRowId
    {
      get { return _LocalityRowId; }
      set { _LocalityRowId = value; }
    }

    private string _PhotoBlobName;
    public string PhotoBlobName
    {
      get { return _PhotoBlobName; }
      set { _PhotoBlobName = value; }
    }


    /// <summary>
    /// The empty constructor and public setters let the object be rebuilt from its XML form.
    /// </summary>
    public PhotoThumbnailJobMessage(){ }

    public PhotoThumbnailJobMessage(string localityRowId, string photoBlobName)
    {
      LocalityRowId = localityRowId;
      PhotoBlobName = photoBlobName;
    }
  }
}
