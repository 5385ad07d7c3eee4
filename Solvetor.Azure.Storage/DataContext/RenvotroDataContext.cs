/*
 * Table service context for locality records. Its constructor makes sure the account's tables,
 * blob containers and queue exist before any query runs. Creation happens once per process,
 * guarded by a static flag and a lock. The flag is set only after
 * StorageManager.CreateStorageObjects succeeds, so a failed attempt is retried by the next
 * construction. Localities builds queries over the locality table. The two static helpers run a
 * query, turn a not-found response into a default value or an empty array, and rethrow other query
 * errors.
 */
using System;
using System.Data.Services.Client;
using System.Linq;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;
using Solvetor.Azure.Storage.Constants;

namespace Solvetor.Azure.Storage.DataContext
{
    public class RenvotroDataContext : Microsoft.WindowsAzure.StorageClient.TableServiceContext
    {
        private readonly string localityTableName = StorageTablesNames.localityTableName;

        public RenvotroDataContext(string baseAddress, StorageCredentials credentials) : base(baseAddress, credentials)
        {
            InitializeStorage();
        }

        private void InitializeStorage()
        {
            if (storageInitialized)
            {
                return;
            }

            // Second check inside the lock: a thread that waited here while another one
            // initialised returns without creating the objects again.
            lock (gate)
            {
                if (storageInitialized)
                {
                    return;
                }

                try
                {
                    StorageManager.CreateStorageObjects();
                }
                catch (Exception e)
                {
                    // Any failure is wrapped with a hint about the account settings, and the
                    // original exception stays as the inner exception.
                    throw new Exception("Storage services initialization failure. "
                                        + "Check your storage account configuration settings. If running locally, "
                                        + "ensure that the Development Storage service is running.", e);
                }

                storageInitialized = true;
            }
        }


        /// <summary>
        /// Static, so the flag is shared by every context instance in the process, not kept per
        /// object.
        /// </summary>
        private static bool storageInitialized = false;
        private static object gate = new Object();



        /*Localities*/

        public IQueryable<Solvetor.Azure.Storage.Entities.LocalityEntity> Localities
        {
            get
            {
                return base.CreateQuery<Solvetor.Azure.Storage.Entities.LocalityEntity>(this.LocalityTableName);
            }
        }

        public string LocalityTableName
        {
            get { return this.localityTableName; }
        }
        /* End of Localities region */

        public static T GetSingleRecord<T>(IQueryable<T> query)
        {
            try
            {
                return query.FirstOrDefault<T>();
            }
            catch (DataServiceQueryException ex)
            {
                // A missing table or entity counts as no result, so callers get default(T), which
                // is null for reference types, instead of an exception.
                if (ex.InnerException.Message.Contains("ResourceNotFound")
                    || ex.Response.StatusCode == (int)System.Net.HttpStatusCode.NotFound // Table service
                    || ex.InnerException.Message.Contains("Input")) // Blob service
                {
                    return default(T);
                }

                throw;

            }

        }


        public static T [] GetMultipleRecords<T>(IQueryable<T> query)
        {
            try
            {
                return query.ToArray<T>();
            }
            catch (DataServiceQueryException ex)
            {
                if (ex.InnerException.Message.Contains("Resource not found")
                    || ex.Response.StatusCode == (int)System.Net.HttpStatusCode.NotFound // Table service
                    || ex.InnerException.Message.Contains("Input")) // Blob service
                {
                    // Same not-found handling as GetSingleRecord, but answered with an empty array
                    // so callers can iterate without a null check.
                    return new T[0];
                }

                throw;

            }

        }
    }

    }
