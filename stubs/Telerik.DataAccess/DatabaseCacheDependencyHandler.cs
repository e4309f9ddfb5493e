/*
 * Stand-in for the database cache dependency handler that ships outside this library and that
 * CacheDependencyHandler.Current creates in the InDatabase mode. It does not watch a database:
 * its notifications stay in this process, as those of the base handler do.
 */
using Telerik.Caching;

namespace Telerik.DataAccess
{
    public class DatabaseCacheDependencyHandler : CacheDependencyHandler
    {
        private int checkExpiredInterval;
        private string connectionStringName;

        public DatabaseCacheDependencyHandler(int checkExpiredInterval, string connectionStringName)
        {
            this.checkExpiredInterval = checkExpiredInterval;
            this.connectionStringName = connectionStringName;
        }
    }
}
