/*
 * Serializable pair of locality id and photo blob name describing one thumbnail job, marked
 * obsolete; UploadPhoto instead enqueues the same two values joined by a comma. Both properties
 * are plain wrappers over private fields, and either may be null.
 */
using System;

namespace RENVOTRO.Data.WindowsAzure.Entities.QueueMessages
{
    [Serializable]
    [Obsolete]
    public class PhotoThumbnailJobMessage
    {
        private string _localityRowId;
        private string _photoBlobName;

        public PhotoThumbnailJobMessage()
        {
        }

        public PhotoThumbnailJobMessage(string localityRowId, string photoBlobName)
        {
            LocalityRowId = localityRowId;
            PhotoBlobName = photoBlobName;
        }

        public string LocalityRowId
        {
            get { return _localityRowId; }
            set { _localityRowId = value; }
        }

        public string PhotoBlobName
        {
            get { return _photoBlobName; }
            set { _photoBlobName = value; }
        }
    }
}
