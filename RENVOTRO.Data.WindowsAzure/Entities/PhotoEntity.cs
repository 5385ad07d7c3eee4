/*
 * Table row for one uploaded photo, also exposed through ILocalityPhoto. CreatePhotoEntity puts
 * the locality id in PartitionKey and the blob name in RowKey, so all photos of a locality share a
 * partition and each one is found by its blob name.
 */
using System;
using RENVOTRO.Data.Entities;
using Microsoft.WindowsAzure.StorageClient;

namespace RENVOTRO.Data.WindowsAzure.Entities
{
	public class PhotoEntity : TableServiceEntity, ILocalityPhoto
	{
		private string _description;
		private DateTime _dateInserted;
		private string _filename;
		private string _photoThumbnailUri;

		/// <summary>
		/// Creates an photo entity instance that can be inserted into the azure storage
		/// </summary>
		public static PhotoEntity CreatePhotoEntity(string localityRowId, string blobName, string filename, string description, DateTime dateOfUpload)
		{
			// Neither URI is set here; UploadPhoto fills in the original URI afterwards, and the
			// thumbnail URI stays null until something assigns it.
			return new PhotoEntity
			{
				RowKey = blobName,
				PartitionKey = localityRowId,
				Filename = filename,
				Description = description,
				InsertedDate = dateOfUpload
			};
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public DateTime InsertedDate
		{
			get { return _dateInserted; }
			set { _dateInserted = value; }
		}

		public String Filename
		{
			get { return _filename; }
			set { _filename = value; }
		}

		public String PhotoThumbnailUri
		{
			get { return _photoThumbnailUri; }
			set { _photoThumbnailUri = value; }
		}

		private string _photoOriginalUri;
		public string PhotoOriginalUri
		{
			get { return _photoOriginalUri; }
			set { _photoOriginalUri = value; }
		}
	}
}
