/*
 * Gives derived data sources a table context bound to the storage account named in configuration.
 * The constructor points the context at that account's table endpoint and makes it ignore
 * properties absent from entity classes and resource-not-found errors.
 */
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;
using RENVOTRO.Data.WindowsAzure.DataContext;
using System.Data.Services.Client;

namespace RENVOTRO.Data.WindowsAzure.DataSources
{
    public abstract class BaseDataSource
    {
        protected CloudStorageAccount account;
        protected RenvotroDataContext context;
        protected SaveChangesOptions defaultSaveChangesOptions = SaveChangesOptions.ReplaceOnUpdate;

        public BaseDataSource()
        {
            this.account = CloudStorageAccount.FromConfigurationSetting(ConfigurationConstants.DataConnectionStringKey);
            this.context = new RenvotroDataContext(this.account.TableEndpoint.ToString(), account.Credentials);
            this.context.IgnoreMissingProperties = true;
            this.context.IgnoreResourceNotFoundException = true;
        }
    }
}
