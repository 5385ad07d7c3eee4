/*
 * Stores and reads locality rows in table storage through the context supplied by BaseDataSource.
 * Each row is partitioned by country code and keyed by a new GUID. AddOrUpdate looks up the
 * caller's keys and inserts a new row when nothing matches. Otherwise it drops the loaded copy and
 * passes the caller's object to Update, which attaches it if untracked and saves with retries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENVOTRO.Data.WindowsAzure.DataContext;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;
using RENVOTRO.Data.WindowsAzure.Entities;
using RENVOTRO.Data.Entities;
using RENVOTRO.Data.DataSources;
using ILocality = RENVOTRO.Data.Entities.ILocality;

namespace RENVOTRO.Data.WindowsAzure.DataSources
{
	public class LocalityDataSource : BaseDataSource, ILocalityDataSource
	{
		public void AddOrUpdate(ILocality locality)
		{
			var query = (from l in context.Localities where l.PartitionKey == locality.PartitionKey && l.RowKey == locality.RowKey select l);
			ILocality existing = null;
			// The lookup runs only for a non-empty RowKey, so a null or empty RowKey always leads
			// to an insert.
			if (!string.IsNullOrEmpty(locality.RowKey)) existing = query.FirstOrDefault();
			
			if(existing == null){
				// A RowKey the caller supplied that matched no row is replaced, so the stored key
				// differs from the one passed in.
				locality.RowKey = GenerateRowKey();
				locality.PartitionKey = GeneratePartitionKey(locality);
				context.AddObject(context.LocalityTableName, locality);
				context.SaveChangesWithRetries(defaultSaveChangesOptions);
			}else{
				// The stored row was loaded as another object; the caller's object is written instead.
				context.Detach(existing);
				Update(locality);
			}
		}
		
		
		public void Update(ILocality localityEntity)
		{
			// An object loaded by another data source or kept in the cache is not tracked here.
			if (context.GetEntityDescriptor(localityEntity) == null) context.AttachTo(context.LocalityTableName, localityEntity, "*");
			context.UpdateObject(localityEntity);
			context.SaveChangesWithRetries(defaultSaveChangesOptions);
		}
		
		public ILocality GetLocality(string rowKey, string partitionKey)
		{
			var query = (from l in context.Localities where l.RowKey == rowKey && l.PartitionKey == partitionKey select l);
			return RenvotroDataContext.GetSingleRecord(query);
		}
		
		public static string GenerateRowKey()
		{
			return Guid.NewGuid().ToString();
		}
		
		/// <summary>
		/// CountryCode "ES" gives partition "ES"; null or "" gives LocalityCountryCodeNoCountry.
		/// </summary>
		public static string GeneratePartitionKey(ILocality localityEntity)
		{
			if(localityEntity.CountryCode != null && !localityEntity.CountryCode.Equals(string.Empty)){
				return localityEntity.CountryCode;
			}else{
				return LocalityEntity.LocalityCountryCodeNoCountry;
			}
		}
		
		public ILocality GetLocality(string rowKey)
		{
			// Filters on row key alone, so the query is not limited to one partition.
			var query = (from l in context.Localities where l.RowKey == rowKey select l);
			return RenvotroDataContext.GetSingleRecord(query);
		}
		
		public IList<ILocality> GetLocalities(string countryCode)
		{
			// Localities saved without a country sit under LocalityCountryCodeNoCountry, so pass
			// that constant rather than null to list them.
			var query = (from l in context.Localities where l.PartitionKey == countryCode select l);
			return RenvotroDataContext.GetMultipleRecords(query);
		}
		
		public IList<ILocality> GetAllLocalities()
		{
			var query = from l in context.Localities select l;
			return RenvotroDataContext.GetMultipleRecords(query);
		}
	}
}
