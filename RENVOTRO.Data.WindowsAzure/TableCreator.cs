using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.StorageClient;
using RENVOTRO.Data.WindowsAzure.DataContext;

namespace RENVOTRO.Data.WindowsAzure
{
	public class TableCreator
	{
		/// <summary>
		/// Makes a table for each IQueryable property on RenvotroDataContext, so a new entity set
		/// needs only a property there.
		/// </summary>
		public static void CreateTables()
		{
			var account = CloudStorageAccount.FromConfigurationSetting(ConfigurationConstants.DataConnectionStringKey);
			CloudTableClient.CreateTablesFromModel(typeof(RenvotroDataContext), account.TableEndpoint.AbsoluteUri, account.Credentials);
		}
	}
}
