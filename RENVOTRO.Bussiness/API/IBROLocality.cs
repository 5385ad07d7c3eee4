/*
 * Contract for locality data: inserting, reading and updating localities, searching them by
 * distance, and attaching photos and comments. Localities are identified by a Guid row key, which
 * the photo and comment methods take as a string.
 */
using System;
using System.Collections.Generic;
using RENVOTRO.Bussiness.API.BDO;
using RENVOTRO.Data.Sql;
using Solvetor.Azure.Storage.Entities;
using System.IO;

namespace RENVOTRO.Bussiness.API
{
    public interface IBROLocality
    {
        Locality InsertLocality(Locality locality);

        Locality GetLocality(Guid rowKey);

        Locality UpdateLocality(Locality locality);

        IList<Locality> GetLocalities(string countryCode);

        IList<Locality> GetAllLocalities();
                
        /// <summary>
        /// maxDistance is in kilometres; the implementation returns matches nearest first, each
        /// with its Distance in kilometres.
        /// </summary>
        List<BDOLocalityWithDistance> FindLocalityByDistance(double latitude, double longitude, double maxDistance);

        BDOLocalityPhoto AddPhoto(string localityRowKey, Stream fileStream, string filename, string description, Guid userId);

        void SetMainPhoto(string localityRowKey, string origImageUri);   
      
        IList<BDOLocalityPhoto> GetPhotos(string localityRowKey);

        BDOComment AddComment(string localityRowKey, string text, Guid userId);

        IList<BDOComment> GetComments(string localityRowKey);
    }
}
