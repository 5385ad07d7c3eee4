/*
 * Gives each data source a table-service context for the storage account named in configuration.
 * Updates default to replacing whole entities.
 */
using Microsoft.WindowsAzure;
using Solvetor.Azure.Storage;
using Solvetor.Azure.Storage.Constants;
using Solvetor.Azure.Storage.DataContext;
using Solvetor.Azure.Storage.Entities;

namespace Solvetor.Azure.Storage.DataSources
    {
    public abstract class BaseDataSource
        {

        protected CloudStorageAccount account;
        protected RenvotroDataContext context = null;
        /// <summary>
        /// With ReplaceOnUpdate the stored entity is replaced as a whole, so any property the
        /// object lacks is dropped from the stored row.
        /// </summary>
        protected System.Data.Services.Client.SaveChangesOptions defaultSaveChangesOptions = System.Data.Services.Client.SaveChangesOptions.ReplaceOnUpdate;

        public BaseDataSource()
            {
            account = CloudStorageAccount.FromConfigurationSetting(ConfigurationConstants.DataConnectionStringKey);
            context = new RenvotroDataContext(account.TableEndpoint.ToString(), account.Credentials);
            // Rows with properties the entity class lacks still load. A query for a missing entity
            // yields no rows instead of throwing.
            context.IgnoreMissingProperties = true;
            context.IgnoreResourceNotFoundException = true;
            }
        }
    }
