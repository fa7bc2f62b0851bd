using System.Data;
using System.Data.Odbc;
using Advantage.Data.Provider;

namespace BelriBex.Shared.DataAccess
{
	public class DataAccessTasks
	{
		/// <summary>
		/// The unopened connection of the provider's database: Medisoft keeps its data in
		/// Advantage; for the others the connection string is taken as ODBC.
		/// </summary>
		public static IDbConnection CreateDbConnection(string connectionString, DatabaseProvider provider)
		{
			IDbConnection connection;
			if (provider == DatabaseProvider.Medisoft)
			{
				connection = new AdsConnection(connectionString);
			}
			else
			{
				connection = new OdbcConnection(connectionString);
			}
			return connection;
		}
	}
}
