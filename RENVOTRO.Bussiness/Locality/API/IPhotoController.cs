/*
 * Contract for the photos of one locality: listing them, uploading one and choosing the main
 * photo.
 */
using System.Collections.Generic;
using RENVOTRO.Data.Entities;
using System.IO;

namespace RENVOTRO.Bussiness.Locality.API
{
    public interface IPhotoController
    {
	void SetMainPhoto(ILocalityPhoto photo);
	IList<ILocalityPhoto> GetPhotos();
	void AddLocalityPhoto(string localityRowKey, Stream photoStream, string filename, string description);
    }
}
