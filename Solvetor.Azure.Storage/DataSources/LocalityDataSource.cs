/*
 * Stores and reads locality rows. The partition key is the country code, and the row key is a new
 * GUID. AddOrUpdate inserts when no stored row matches the caller's keys; otherwise it passes the
 * caller's object to Update. Update attaches the object if the context does not already track it,
 * then writes it back. Reads query by both keys, by row key alone, by partition, or over the whole
 * table, and hand the query to the data context's single-record or multiple-record helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.WindowsAzure.StorageClient;
using Solvetor.Azure.Storage;
using Solvetor.Azure.Storage.Constants;
using Solvetor.Azure.Storage.DataContext;
using Solvetor.Azure.Storage.Entities;

namespace Solvetor.Azure.Storage.DataSources
    {
    public class LocalityDataSource : BaseDataSource
        {
        public ILocality AddOrUpdate(ILocality locality)
            {
            IQueryable<LocalityEntity> _query = from e in context.Localities
                    where e.PartitionKey == locality.PartitionKey &&
                          e.RowKey == locality.RowKey
                    select e;

            ILocality _existingLocality = null;

            // A null or empty row key marks a new locality, so the lookup is skipped and an insert
            // follows.
            if (!string.IsNullOrEmpty(locality.RowKey))
                {
                _existingLocality = _query.FirstOrDefault();
                }

            if (_existingLocality == null)
                {
                // On insert, any keys the caller set are replaced. A locality whose row key was
                // given but not found is therefore stored under a fresh GUID, not under the given
                // keys.
                locality.RowKey = GenerateRowKey();
                locality.PartitionKey = GeneratePartitionKey(locality);

                context.AddObject(context.LocalityTableName, locality);
                context.SaveChangesWithRetries(defaultSaveChangesOptions);
                }
            else
                {
                // The query above loaded the stored row as another object; the caller's object is
                // written instead.
                context.Detach(_existingLocality);
                Update(locality);
                }

            return locality;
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
            IQueryable<LocalityEntity> _query = from l in context.Localities
                    where (l.RowKey == rowKey && l.PartitionKey == partitionKey)
                    select l;

            return Solvetor.Azure.Storage.DataContext.RenvotroDataContext.GetSingleRecord(_query);
            }

        public static string GenerateRowKey()
            {
            return Guid.NewGuid().ToString();
            }

        /// <summary>
        /// An entity with CountryCode "FR" gets partition "FR". A null or empty CountryCode gets
        /// "NONE".
        /// </summary>
        public static string GeneratePartitionKey(ILocality localityEntity)
            {
            if (localityEntity.CountryCode != null && !localityEntity.CountryCode.Equals(string.Empty))
                return localityEntity.CountryCode;
            else
                return LocalityEntity.LocalityCountryCodeNoCountry;
            }

        /// <summary>
        /// Without a partition key this query scans every partition. Row keys are GUIDs from
        /// GenerateRowKey, so at most one row is expected.
        /// </summary>
        public ILocality GetLocality(string rowKey)
            {
            IQueryable<LocalityEntity> _query = from l in context.Localities
                    where (l.RowKey == rowKey)
                    select l;

            return Solvetor.Azure.Storage.DataContext.RenvotroDataContext.GetSingleRecord(_query);
            }

        /// <summary>
        /// The country code is matched against the partition key, so passing "NONE" returns the
        /// localities that have no country.
        /// </summary>
        public IList<ILocality> GetLocalities(string countryCode)
            {
            IQueryable<LocalityEntity> _query = from l in context.Localities
                    where (l.PartitionKey == countryCode)
                    select l;

            return Solvetor.Azure.Storage.DataContext.RenvotroDataContext.GetMultipleRecords(_query);
            }

        public IList<ILocality> GetAllLocalities()
            {
            IQueryable<LocalityEntity> _query = from l in context.Localities
                    select l;

            return Solvetor.Azure.Storage.DataContext.RenvotroDataContext.GetMultipleRecords(_query);
            }
        }
    }
