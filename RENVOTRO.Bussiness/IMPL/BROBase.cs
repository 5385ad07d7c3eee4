/*
 * Gives each business object its own database context. It is created on the first read of
 * DbContext from the configured connection string and reused for every later call on that
 * instance.
 */
using System.Configuration;
using RENVOTRO.Data.Sql;
using RENVOTRO.Constants;

namespace RENVOTRO.Bussiness.IMPL
{
    public abstract class BROBase
    {
        private LocalityModelContainer dbContext;
        // připojení k databázi

        protected LocalityModelContainer DbContext
        {
            get
            {                
                if (dbContext == null)
                    dbContext = new LocalityModelContainer(ConfigurationManager.ConnectionStrings[ConfigurationConstants.DbConnectionString].ConnectionString);
                
                return dbContext;
            }
        }
    }
}
