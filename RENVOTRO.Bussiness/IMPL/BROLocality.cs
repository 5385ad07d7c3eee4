/*
 * Stores localities through the Entity Framework context from BROBase. Inserts, updates and
 * queries of localities, photos and comments go through tracked entities and SaveChanges. The
 * distance search bypasses the model and runs SQL Server geography SQL on the context's underlying
 * store connection. Photo files go to PhotoStorage first, and only their URIs are recorded in the
 * database. String row keys are parsed to Guids: methods that use Guid.Parse throw on a malformed
 * key, while those that use TryParse fall back to an empty Guid. Instance creates a fresh object,
 * and with it a fresh context, on each read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.EntityClient;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using RENVOTRO.Bussiness.API;
using RENVOTRO.Bussiness.API.BDO;
using RENVOTRO.Constants;
using RENVOTRO.Data.Sql;
using RENVOTRO.Data.Sql.Extensions;
using Solvetor.Azure.Storage.DataSources;
using Solvetor.Azure.Storage.Entities;
using System.Diagnostics;
using System.IO;

namespace RENVOTRO.Bussiness.IMPL
{
    public class BROLocality : BROBase, IBROLocality
    {
        /// <summary>
        /// Each BROLocality owns its own PhotoStorage; AddPhoto uploads through it, while
        /// SetMainPhoto uses only a static helper of the type.
        /// </summary>
        private PhotoStorage photoStorage = new PhotoStorage(); 
        /// <summary>
        /// Every read builds a new instance with its own context, so entities loaded through one
        /// read are tracked only by that instance; keep one instance for related calls.
        /// </summary>
        public static IBROLocality Instance
        {
            get
            {
                return new BROLocality();
            }
        }

        /// <summary>
        /// Exposes the context's locality set as IQueryable, so the LINQ filters below are
        /// translated to SQL rather than run in memory.
        /// </summary>
        public IQueryable<Locality> Localities
        {
            get 
            { 
                return this.DbContext.Localities; 
            }
        }

        /// <summary>
        /// Private, so instances come only from Instance.
        /// </summary>
        private BROLocality()
        {
        }

        // úpravy lokalit
        public Locality InsertLocality(Locality locality)
        {
            // A key supplied by the caller is kept; only an empty Guid gets a new one.
            if (locality.RowKey == Guid.Empty)
                locality.RowKey = Guid.NewGuid();

            // The insert time uses local server time, and ModifyDate is cleared so a new row
            // starts without a modification date.
            locality.InsertDate = DateTime.Now;
            locality.ModifyDate = null;

            // AddObject marks the entity as Added, SaveChanges writes the row, and the same
            // object, now with its key and dates, is returned.
            DbContext.Localities.AddObject(locality);
            DbContext.SaveChanges();
            DbContext.AcceptAllChanges();

            return locality;
        }

        public Locality GetLocality(Guid rowKey)
        {
            // Returns null when no locality has this key.
            var localities = from l in Localities where l.RowKey == rowKey select l;

            return localities.FirstOrDefault();
        }

        public Locality UpdateLocality(Locality locality)
        {
            // The stored entity is loaded into this context first, so the values are copied onto it
            // and saved.
            DbContext.Localities.Get(locality.RowKey);
            // ApplyCurrentValues copies scalar values onto the entity tracked under the same key
            // and throws if none is tracked, which is why the Get call above must come first;
            // navigation properties are not copied.
            DbContext.Localities.ApplyCurrentValues(locality);
            DbContext.SaveChanges();
            DbContext.AcceptAllChanges();

            // Returns the caller's object, not the tracked entity that was saved.
            return locality;
        }

        public IList<Locality> GetLocalities(string countryCode)
        {            
            // Matches PartitionKey exactly against the argument; a value with no match yields an
            // empty list.
            var localities = from l in Localities where l.PartitionKey == countryCode select l;

            return localities.ToList();
        }        

        public IList<Locality> GetAllLocalities() 
        {
            // Loads every locality into memory in one query.
            var localities = from l in Localities select l;

            return localities.ToList();
        }

        public List<BDOLocalityWithDistance> FindLocalityByDistance(double latitude, double longitude, double maxDistance)
        {
            // Stays empty when no locality is within range.
            var result = new List<BDOLocalityWithDistance>();

            SqlConnection sqlConnection = null;
            try
            {
                SqlDataReader reader = null;
                SqlCommand command = null;

                // The EF connection wraps a SqlConnection. The query uses it directly because the
                // geography distance is written in raw SQL; it is opened here and closed in
                // finally.
                EntityConnection conn = (EntityConnection)this.DbContext.Connection;
                sqlConnection = (SqlConnection)conn.StoreConnection;
                sqlConnection.Open();

                // The column order is fixed and the reader below reads by ordinal, so any change
                // to this list must shift the indexes there. STDistance with SRID 4326 returns
                // metres, and rows come back nearest first.
                const string sqlQuery = "select RowKey, PartitionKey, Name, Description, Status, GeoLocation.Lat Lat, GeoLocation.Long Long, " +
                                       "PhotoOrigUrl, PhotoThumbUrl, CountryCode, AdministrativeArea, SubAdministrativeArea, Adress, " +
                                       "InsertDate, ModifyDate, User_Id, Country, " +
                                       "geography::Point(@lat, @lng, 4326).STDistance(GeoLocation) as Distance " +                                       
                                       "from dbo.Locality " +
                                       "where geography::Point(@latt, @lngg, 4326).STDistance(GeoLocation) < @distance order by distance";

                // The search point appears twice in the query under two names, so both parameter
                // pairs get the same latitude and longitude.
                command = new SqlCommand(sqlQuery);
                command.Parameters.Add(new SqlParameter("@lat", SqlDbType.Float));
                command.Parameters.Add(new SqlParameter("@latt", SqlDbType.Float));
                command.Parameters["@lat"].Value = latitude;
                command.Parameters["@latt"].Value = latitude;

                command.Parameters.Add(new SqlParameter("@lng", SqlDbType.Float));
                command.Parameters.Add(new SqlParameter("@lngg", SqlDbType.Float));
                command.Parameters["@lng"].Value = longitude;
                command.Parameters["@lngg"].Value = longitude;

                command.Parameters.Add(new SqlParameter("@distance", SqlDbType.Float));

                // maxDistance is taken in kilometres and compared against metres: 5 becomes 5000,
                // so rows less than 5 km away match.
                command.Parameters["@distance"].Value = maxDistance * 1000;
                command.Connection = sqlConnection;

                // spuštění cmd

                reader = command.ExecuteReader();

                if (reader != null)
                {
                    while (reader.Read())
                    {
                        var item = new BDOLocalityWithDistance();
                        item.RowKey = reader.GetGuid(0);
                        item.PartitionKey = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
                        item.Name = reader.IsDBNull(2) ? string.Empty : reader.GetString(2);
                        item.Description = reader.IsDBNull(3) ? string.Empty : reader.GetString(3);
                        item.Status = reader.IsDBNull(4) ? string.Empty : reader.GetString(4);
                        // Latitude, longitude, key, insert date and user id are read without a
                        // null check, unlike the text columns.
                        item.Latitude = reader.GetDouble(5);
                        item.Longitude = reader.GetDouble(6);
                        item.PhotoOrigUrl = reader.IsDBNull(7) ? string.Empty : reader.GetString(7);
                        item.PhotoThumbUrl = reader.IsDBNull(8) ? string.Empty : reader.GetString(8);
                        item.CountryCode = reader.IsDBNull(9) ? string.Empty : reader.GetString(9);
                        item.AdministrativeArea = reader.IsDBNull(10) ? string.Empty : reader.GetString(10);
                        item.SubAdministrativeArea = reader.IsDBNull(11) ? string.Empty : reader.GetString(11);
                        item.Adress = reader.IsDBNull(12) ? string.Empty : reader.GetString(12);
                        item.InsertDate = reader.GetDateTime(13);
                        // Ordinal 14, ModifyDate, is selected but not read, so the user id comes
                        // from 15.
                        item.UserId = reader.GetGuid(15);  
                        item.Country = reader.IsDBNull(16) ? string.Empty : reader.GetString(16);
                        // Converts metres back to kilometres with one decimal: 1234.5 m gives 1.2.
                        item.Distance = Math.Round(reader.GetDouble(17)/1000, 1);
                        result.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including opening the connection or reading a column, is traced
                // with the search arguments and rethrown as ApplicationException carrying the
                // original as its inner exception.
                var sqlMsg = "Error running query localities by distance Parameters " +
                             "Lat: " + latitude + " " +
                             "Lng: " + longitude + " " +
                             "Distance: " + maxDistance;
                Trace.TraceError(sqlMsg, ex);

                throw new ApplicationException("Došlo k chybě při načítání lokalit podle vzdálenosti. Zkuste to prosím znovu.", ex);
            }
            finally
            {
                // sqlConnection is null only if the failure came before the store connection was
                // obtained; otherwise it is closed whether or not the query succeeded.
                if (sqlConnection != null)
                {
                    sqlConnection.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Přidání nové fotky k lokalitě.
        /// </summary>
        /// <param name="localityRowKey">Identifikátor lokality.</param>
        /// <param name="fileStream">Proud fotky.</param>
        /// <param name="filename">Název souboru.</param>
        /// <param name="description">Popis obrázku</param>
        /// <returns>Adresy nahrané fotky.</returns>
        public BDOLocalityPhoto AddPhoto(string localityRowKey, Stream fileStream, string filename, string description, Guid user)
        {
            // The file is uploaded before any database work, and the URIs it returns are what the
            // new photo row records.
            var ctx = DbContext;

            var photoAddresses = photoStorage.UploadPhoto(localityRowKey, fileStream, filename, description);

            // CreateObject does not add the photo to the context; it is saved only because it is
            // added below to a tracked user's or locality's collection.
            var photo = ctx.LocalityPhoto.CreateObject();
            photo.OriginalUri = photoAddresses.OriginalUri;
            photo.ThumbUri = photoAddresses.ThumbUri;
            // Guid.Parse throws FormatException for a key that is not a Guid, so the TryParse
            // below only ever receives a valid key.
            photo.LocalityRowKey = Guid.Parse(localityRowKey);
            photo.User_Id = user;
            photo.InsertDate = DateTime.Now;

            // Zkontrolujeme, zda existuje lokalita, ke které je fotka asociovaná
            Guid guid;
            Guid.TryParse(localityRowKey, out guid);
            var localities = from l in ctx.Localities where l.RowKey == guid select l;

            Locality locality = localities.FirstOrDefault();

            // get user
            var users = from c in ctx.User where c.Id == user select c;
            UserInfo userInfo = users.FirstOrDefault();
            if (userInfo != null)
            {
                // Linking the photo to a found user attaches it to the context.
                userInfo.LocalityPhoto.Add(photo);
            }
            
            // Upravíme navigační vlastnnost
            if (locality != null)
            {                
                locality.LocalityPhotoes.Add(photo);

                // Only a locality without a main photo takes this photo as its main one; later
                // photos leave the main photo unchanged.
                if (string.IsNullOrEmpty(locality.PhotoOrigUrl))
                {
                    locality.PhotoOrigUrl = photo.OriginalUri;
                    locality.PhotoThumbUrl = photo.ThumbUri;
                }
            }
            else
            {
                // A missing locality is only traced; the photo row is still saved if a user was
                // found.
                Trace.TraceWarning("Locality with rowKey " + guid + " not found for adding photo.");
            }

            ctx.SaveChanges();
            ctx.AcceptAllChanges();

            // Returns the storage result, not the saved entity.
            return photoAddresses;
        }

        public void SetMainPhoto(string localityRowKey, string origImageUri)
        {
            // Guid.Parse throws on a malformed key.
            var locality = DbContext.Localities.Get(Guid.Parse(localityRowKey));
            locality.PhotoOrigUrl = origImageUri;
            // The thumbnail URI is derived from the original URI rather than looked up in the
            // photo rows.
            locality.PhotoThumbUrl = PhotoStorage.GetThumbUriFromOriginalUri(origImageUri);
            DbContext.SaveChanges();
            DbContext.AcceptAllChanges();
        }

        public IList<BDOLocalityPhoto> GetPhotos(string localityRowKey)
        {
            var locality = DbContext.Localities.Get(Guid.Parse(localityRowKey));
            // An unknown locality gives an empty list rather than null.
            if (locality == null) return new List<BDOLocalityPhoto>();
            // Runs in memory over the locality's navigation collection; only the key and the two
            // URIs are filled.
            var photos = from c in locality.LocalityPhotoes
                         select new BDOLocalityPhoto
                         {
                             LocalityRowKey = c.LocalityRowKey.ToString(),
                             OriginalUri = c.OriginalUri,
                             ThumbUri = c.ThumbUri,
                         };
            return photos.ToList();

        }

        public BDOComment AddComment(string localityRowKey, string text, Guid userId)
        {
            // Parse to Guid
            Guid guid;
            // An invalid key leaves guid empty, so no locality matches and the call fails after a
            // warning.
            Guid.TryParse(localityRowKey, out guid);

            // get db
            var ctx = DbContext;

            // get locality
            var localities = from l in ctx.Localities where l.RowKey == guid select l;
            Locality locality = localities.FirstOrDefault();


            // Created unattached; adding it to the locality's Comments below is what puts it in
            // the context.
            var comment = ctx.CreateObject<Comment>();


            comment.InsertDate = DateTime.Now;
            comment.Locality = locality;
            comment.Text = text;
            comment.User_Id = userId;


            if (locality != null)
            {
                // The foreign key is set explicitly as well as the navigation property.
                comment.LocalityRowKey = locality.RowKey;

                locality.Comments.Add(comment);
            }
            else
            {
                Trace.TraceWarning("Locality with rowKey " + guid + " not found for adding photo.");
                // A missing locality ends the call before SaveChanges, so nothing is written.
                throw new ApplicationException("Locality with rowKey " + guid + " not found for adding comment.");
            }

            ctx.SaveChanges();
            ctx.AcceptAllChanges();
            
            // Built after SaveChanges, so Id reflects whatever key the store set on insert;
            // UserName is left unset.
            return new BDOComment()
                       {
                            Id = comment.Id,
                            InsertDate = comment.InsertDate,
                            LocalityRowKey = comment.LocalityRowKey,
                            Text = comment.Text,
                            UserId = comment.User_Id
                       };
        }

        public IList<BDOComment> GetComments(string localityRowKey)
        {
            // Unlike AddComment, a malformed key throws here instead of ending as not found.
            var locality = DbContext.Localities.Get(Guid.Parse(localityRowKey));
            if (locality == null) return new List<BDOComment>();
            // UserName is not filled, and comments keep collection order with no sort applied.
            var comments = from c in locality.Comments
                         select new BDOComment
                         {
                             Id = c.Id,
                             InsertDate = c.InsertDate,
                             LocalityRowKey = c.LocalityRowKey,
                             Text = c.Text,
                             UserId = c.User_Id
                         };
            return comments.ToList();
        }
    }
}
