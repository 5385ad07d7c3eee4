/*
 * Exposes the photo and locality tables of Azure table storage as LINQ queries and runs such
 * queries with not-found failures turned into empty results. Each query property calls CreateQuery
 * with a table name copied from the storage constants into a readonly field. The two static
 * helpers take a query built on any context and return default(T) or an empty array instead of
 * throwing when the service reports nothing found.
 */
using System.Linq;
using RENVOTRO.Data.WindowsAzure.Entities;
using Microsoft.WindowsAzure.StorageClient;
using Microsoft.WindowsAzure;
using System.Data.Services.Client;

namespace RENVOTRO.Data.WindowsAzure.DataContext
{
	public class RenvotroDataContext : TableServiceContext
	{
		public RenvotroDataContext(string baseAddress, StorageCredentials credentials) : base(baseAddress, credentials) { }

		private readonly string photoTableName = Constants.StorageTablesNames.photoTableName;
		public IQueryable<PhotoEntity> Photos
		{
			get
			{
				return CreateQuery<PhotoEntity>(PhotoTableName);
			}
		}
		private readonly string localityTableName = Constants.StorageTablesNames.localityTableName;
		public IQueryable<LocalityEntity> Localities
		{
			get
			{
				return CreateQuery<LocalityEntity>(LocalityTableName);
			}
		}

        public string PhotoTableName
		{
			get
			{
                return photoTableName;
            }
        }

		public string LocalityTableName
		{
			get
			{
				return localityTableName;
			}
		}

		public static T GetSingleRecord<T>(IQueryable<T> query)
		{
			try
			{
				return query.FirstOrDefault();
			}
			catch (DataServiceQueryException ex)
			{
				// A 404 status or either listed inner-message text means no record; any other
				// query error is rethrown unchanged.
				if (ex.InnerException.Message.Contains("ResourceNotFound") || ex.Response.StatusCode == (int)System.Net.HttpStatusCode.NotFound || ex.InnerException.Message.Contains("Input"))
					return default(T);
				else
					throw;
			}
		}

		public static T[] GetMultipleRecords<T>(IQueryable<T> query)
		{
			try
			{
				return query.ToArray();
			}
			catch (DataServiceQueryException ex)
			{
				if (ex.InnerException.Message.Contains("Resource not found") || ex.Response.StatusCode == (int)System.Net.HttpStatusCode.NotFound || ex.InnerException.Message.Contains("Input"))
					return new T[0];
				else
					throw;
			}
		}

	}
}
