using System;
using HL7.Common;
using HL7.DataLayer.AdvantageDL;
using HL7.DataLayer.PervasiveDL;
using HL7.DataLayer.SqlServerDL;

namespace HL7.DataLayer.DLMain
{
	/// <summary>
	/// Chooses the data layer for the database type at run time; every later GetDB call returns
	/// the layer chosen by the last SetDB.
	/// </summary>
	public class DLMain
	{
		private static IHL7Data m_DB;
		private static eDatabaseType m_DatabaseType = eDatabaseType.NoValue;

		public static void SetDB(eDatabaseType DatabaseType)
		{
			switch (DatabaseType)
			{
				case eDatabaseType.SQLServer:
					m_DB = new CSqlServer();
					break;
				case eDatabaseType.Advantage:
					m_DB = new CAdvantage();
					break;
				case eDatabaseType.Pervasive:
					m_DB = new CPervasive();
					break;
				default:
					throw new HL7Exception("Unknown database type: " + DatabaseType);
			}
			m_DatabaseType = DatabaseType;
		}

		public static IHL7Data GetDB()
		{
			if (m_DB == null)
				throw new HL7Exception("No data layer selected.");
			return m_DB;
		}

		public static eDatabaseType GetDatabaseType()
		{
			return m_DatabaseType;
		}
	}
}
