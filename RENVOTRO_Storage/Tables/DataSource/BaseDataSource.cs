/*
 * Base for table data sources, where each instance reads the "DataConnectionString" setting and
 * owns its own RenvotroDataContext.
 */
using Microsoft.WindowsAzure;
using RENVOTRO_Storage.Tables.DataServiceContext;
using System.Data.Services.Client;

namespace RENVOTRO_Storage.Tables.DataSource
{
  public abstract class BaseDataSource
  {
    protected CloudStorageAccount account;
    protected SaveChangesOptions defaultSaveChangesOptions = SaveChangesOptions.ReplaceOnUpdate;

    protected RenvotroDataContext context;

    public BaseDataSource()
    {
      account = CloudStorageAccount.FromConfigurationSetting("DataConnectionString");
      context = new RenvotroDataContext(account.TableEndpoint.ToString(), account.Credentials);
      // Table properties that the entity class lacks are skipped, and a query for an absent entity
      // yields no result instead of throwing.
      context.IgnoreMissingProperties = true;
      context.IgnoreResourceNotFoundException = true;
    }
  }
}
