using System;
using System.Text;
using Advantage.Data.Provider;
using HL7.Common;

namespace HL7.DataLayer.AdvantageDL
{
	/// <summary>
	/// CReports counts the messages and triggers behind the summary reports.
	/// </summary>
	public class CReports
	{
		private AdsConnection adsPracticeConnection;
		private static CReports Instance;

		private CReports()
		{
		}

		public static CReports GetReports()
		{
			if (Instance == null)
				Instance = new CReports();
			return Instance;
		}

		public void SetConnection(string Con)
		{
			adsPracticeConnection = new AdsConnection(Con);
		}

		/// <summary>
		/// Outbound messages whose trigger was created in the window; the window opens at the
		/// start of Sd's day. Status 1 counts as success and above 1 as failure.
		/// </summary>
		public int GetMessageTransferCount(DateTime Sd, DateTime Ed, string ConName, bool SuccessfulFlag)
		{
			StringBuilder sb = new StringBuilder("select count(*) from [HL7Messages] m");
			sb.Append(" inner join [HL7Trigger] t on m.TriggerID=t.ID");
			sb.Append(" where m.Direction=0");
			if (ConName != "")
				sb.Append(" and m.Connection=:Connection");
			sb.Append(" and t.CreateDt between :StartDate and :EndDate");
			sb.Append(SuccessfulFlag ? " and m.Status=1" : " and m.Status>1");
			return RunCount("GetMessageTransferCount", new AdsCommand(sb.ToString(), adsPracticeConnection), Sd, Ed, ConName);
		}

		/// <summary>
		/// With Direction 0, successes are messages whose trigger of this event type was processed
		/// (or is still new for a repeating appointment) and failures are failed triggers of the
		/// type; otherwise messages of that direction by transfer date.
		/// </summary>
		public int GetMessageConversionCount(DateTime Sd, DateTime Ed, string ConName, int Direction, eHL7EventType eType, bool SuccessfulFlag)
		{
			StringBuilder sb = new StringBuilder();
			if (Direction == 0)
			{
				if (SuccessfulFlag)
				{
					sb.Append("select count(*) from [HL7Messages] m");
					sb.Append(" inner join [HL7Trigger] t on m.TriggerID=t.ID");
					sb.Append(" where m.Direction=:Direction");
					if (ConName != "")
						sb.Append(" and m.Connection=:Connection");
					sb.Append(" and ((t.Status=1) or (t.Status=0 and t.TableType=2))");
				}
				else
				{
					sb.Append("select count(*) from [HL7Trigger] t");
					sb.Append(" where t.Status>1");
					ConName = "";
				}
				sb.Append(" and t.EventType=:EventType");
				sb.Append(" and t.CreateDt between :StartDate and :EndDate");
			}
			else
			{
				sb.Append("select count(*) from [HL7Messages] m");
				sb.Append(" where m.Direction=:Direction");
				if (ConName != "")
					sb.Append(" and m.Connection=:Connection");
				sb.Append(SuccessfulFlag ? " and m.Status=1" : " and m.Status>1");
				sb.Append(" and m.xferDate between :StartDate and :EndDate");
			}
			AdsCommand cmd = new AdsCommand(sb.ToString(), adsPracticeConnection);
			if (Direction != 0 || SuccessfulFlag)
				cmd.Parameters.Add(new AdsParameter("Direction", Direction));
			if (Direction == 0)
				cmd.Parameters.Add(new AdsParameter("EventType", (int)eType));
			return RunCount("GetMessageConversionCount", cmd, Sd, Ed, ConName);
		}

		private int RunCount(string Name, AdsCommand cmd, DateTime Sd, DateTime Ed, string ConName)
		{
			cmd.Parameters.Add(new AdsParameter("StartDate", Utils.AdvDTString(Sd.Date)));
			cmd.Parameters.Add(new AdsParameter("EndDate", Utils.AdvDTString(Ed)));
			if (ConName != "")
				cmd.Parameters.Add(new AdsParameter("Connection", ConName ?? ""));
			try
			{
				cmd.Connection.Open();
				return (int)cmd.ExecuteScalar();
			}
			catch (Exception e)
			{
				throw new HL7DBException(Name, e);
			}
			finally
			{
				cmd.Connection.Close();
				cmd.Dispose();
			}
		}
	}
}
