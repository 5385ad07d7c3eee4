using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;
using RENVOTRO_Storage.Tables.DataServiceContext;

namespace RENVOTRO_Storage
{
  public class TableCreator
  {
    /// <summary>
    /// Creates one table per IQueryable property of RenvotroDataContext, so adding such a property adds
    /// a table on the next call.
    /// </summary>
    public static void CreateTables()
    {
      CloudStorageAccount account = CloudStorageAccount.FromConfigurationSetting("DataConnectionString");
      CloudTableClient.CreateTablesFromModel
        (typeof(RenvotroDataContext), account.TableEndpoint.AbsoluteUri, account.Credentials);
    }
  }
}
