/*
 * Handles the photos of one locality bound at creation. It lists the photo records stored under
 * that locality's row key and uploads new photos. It sets the main photo by copying the photo's
 * URIs onto the locality and saving it through a locality controller, which also updates the
 * shared cache.
 */
using System.IO;
using RENVOTRO.Bussiness.Locality.API;
using RENVOTRO.Data.WindowsAzure;
using RENVOTRO.Data.Entities;
using RENVOTRO.Data.DataSources;
using RENVOTRO.Data.WindowsAzure.DataSources;

namespace RENVOTRO.Bussiness.Locality.Controllers
{
    public class PhotoController : IPhotoController
    {

        public static IPhotoController instance = null;

        ILocality locality;
	private ILocalityPhotoDataSource photoDs = new LocalityPhotoDataSource();
	private IPhotoStorage photoStorage = new PhotoStorage();
        private ILocalityController locController = LocalityController.CreateLocalityController();

	private PhotoController(ILocality locality)
	{
            this.locality = locality;
	}

	/// <summary>
	/// While instance is null, each call builds a new controller for the given locality; a non-null
	/// instance is returned unchanged and the argument is ignored.
	/// </summary>
	public static IPhotoController Create(ILocality locality)
	{
            if (instance == null)
                return new PhotoController(locality);
            else
		return instance;
	}

	public void SetMainPhoto(ILocalityPhoto photo)
        {
            locality.PhotoOrigUrl = photo.PhotoOriginalUri;
            locality.PhotoThumbUrl = photo.PhotoThumbnailUri;
            locController.UpdateLocality(locality);
        }

	public System.Collections.Generic.IList<ILocalityPhoto> GetPhotos()
        {
            return photoDs.GetPhotoInfo(locality.RowKey);
        }

	/// <summary>
	/// Uploads under the row key passed in, not the bound locality's, and leaves the main photo
	/// unchanged.
	/// </summary>
	public void AddLocalityPhoto(string localityRowKey, Stream photoStream, string filename, string description)
	{
            photoStorage.UploadPhoto(localityRowKey, photoStream, filename, description);
	}
    }
}
