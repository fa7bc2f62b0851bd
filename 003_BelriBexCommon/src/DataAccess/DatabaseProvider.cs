/*
 * Database kinds; DataAccessTasks opens Medisoft through Advantage and all others through ODBC.
 */
namespace BelriBex.Shared.DataAccess
{
	public enum DatabaseProvider
	{
		other = 0,
		Medisoft,
		Lytec
	}
}
