using System;
using System.Data.SqlClient;
using System.Text;
using HL7.Common;

namespace HL7.DataLayer.SqlServerDL
{
   /// <summary>
   /// CReports wraps the functionality required to access the Reports and History tables
   /// </summary>
   public class CReports
   {
      private SqlConnection
        sqlPracticeConnection; // all DB reads and writes use the same SqlConnection

      // singleton, private constructor, lazy instantiation
      private CReports() { }
      private static CReports Instance;

      /// <summary>
      /// GetReports
      /// </summary>
      public static CReports GetReports()
      {
         // Lazy creation is not locked, so two threads racing here can each build an instance.
         if (Instance == null)
         {
            Instance = new CReports();
         }
         return Instance;
      }

      /// <summary>
      /// SetConnection
      /// </summary>
      public void SetConnection(string Con)
      {
         // set the shared connections
         sqlPracticeConnection = new SqlConnection(Con);
      }

      /// <summary>
      /// GetMessageTransferCount
      /// </summary>
      public int GetMessageTransferCount(DateTime Sd, DateTime Ed, string ConName, bool SuccessfulFlag)
      {
         Int32 iCount = 0;
         StringBuilder sb = new StringBuilder();
         // The window opens at the start of Sd's day, so the whole start day counts whatever its
         // time of day; BETWEEN includes both end points.
         Sd = Sd.Date;
         string fd = HL7.Common.Utils.SqlDTString(Sd);
         string td = HL7.Common.Utils.SqlDTString(Ed);

         sb.Append("select count(*) from [HL7Messages] m");
         sb.Append(" inner join [HL7Trigger] t");
         sb.Append(" on m.TriggerID=t.ID");
         sb.Append(" where m.Direction=0");
         // An empty ConName drops the connection filter and counts every connection; a null
         // ConName is not empty, so it adds the filter and binds an empty string.
         if (ConName != "")
         {
            sb.Append(" and m.Connection=@Connection");
         }
         sb.Append(" and t.CreateDt between '" + fd + "' and '" + td + "'");
         // Status 1 counts as success and anything above 1 as failure; status 0 rows fall in
         // neither count.
         if (SuccessfulFlag == true)
         {
            sb.Append(" and m.Status=1");
         }
         else
         {
            sb.Append(" and m.Status>1");
         }
         string cmd = sb.ToString();

         SqlCommand cm = new SqlCommand(cmd, sqlPracticeConnection);
         if (ConName != "")
         {
            cm.Parameters.AddWithValue("@Connection", ConName ?? "");
         }

         try
         {
            cm.Connection.Open();
            // COUNT(*) returns an int, so the cast holds; it yields zero rather than null when
            // nothing matches.
            iCount = (int)cm.ExecuteScalar();
         }
         catch (Exception e)
         {
            throw new HL7DBException("GetMessageTransferCount", e);
         }
         finally
         {
            // The connection is closed after every call, so each count opens and closes it
            // and calls cannot overlap on this instance.
            cm.Connection.Close();
         }
         return iCount;
      }

      /// <summary>
      /// GetMessageConversionCount
      /// </summary>
      public int GetMessageConversionCount(DateTime Sd, DateTime Ed, string ConName, int Direction, eHL7EventType eType, bool SuccessfulFlag)
      {
         Int32 iCount = 0;
         SqlDataReader dr = null;
         StringBuilder sb = new StringBuilder();
         // Opened at the start of Sd's day as in GetMessageTransferCount, so both reports cover the
         // same window for the same dates.
         Sd = Sd.Date;
         string fd = HL7.Common.Utils.SqlDTString(Sd);
         string td = HL7.Common.Utils.SqlDTString(Ed);

         if (Direction == 0)
         {
            if (SuccessfulFlag)
            {
               sb.Append("select count(*) from [HL7Messages] m");
               sb.Append(" inner join [HL7Trigger] t");
               sb.Append(" on m.TriggerID=t.ID");
               sb.Append(" where m.Direction=" + Direction.ToString());
               if (ConName != "")
               {
                  sb.Append(" and m.Connection=@Connection");
               }
               // Inbound success also takes triggers still at status 0 when their TableType is 2.
               sb.Append(" and ((t.Status=1) or (t.Status=0 and t.TableType=2))");
               sb.Append(" and t.EventType=" + (int)eType);
               sb.Append(" and t.CreateDt between '" + fd + "' and '" + td + "'");
            }
            else  // get failures
            {
               // Inbound failures come from the trigger table alone, so ConName is ignored here
               // even though the parameter is still bound below.
               sb.Append("select count(*) from [HL7Trigger] t");
               sb.Append(" where t.Status>1");
               sb.Append(" and t.EventType=" + (int)eType);
               sb.Append(" and t.CreateDt between '" + fd + "' and '" + td + "'");
            }
         }
         else // Outbound
         {
            sb.Append("select count(*) from [HL7Messages] m");
            sb.Append(" where m.Direction=" + Direction.ToString());
            if (ConName != "")
            {
               sb.Append(" and m.Connection=@Connection");
            }
            if (SuccessfulFlag)
            {
               sb.Append(" and m.Status=1");
            }
            else
            {
               sb.Append(" and m.Status>1");
            }
            // Outbound counts filter on the transfer date, not the trigger creation date, and do
            // not filter by event type.
            sb.Append(" and m.xferDate between '" + fd + "' and '" + td + "'");
         }

         // build the command object and execute it
         string cmd = sb.ToString();
         SqlCommand cm = new SqlCommand(cmd, sqlPracticeConnection);
         if (ConName != "")
         {
            cm.Parameters.AddWithValue("@Connection", ConName ?? "");
         }

         try
         {
            cm.Connection.Open();
            iCount = (int)cm.ExecuteScalar();
         }
         catch (Exception e)
         {
            throw new HL7DBException("GetMessageConversionCount", e);
         }
         finally
         {
            if (dr != null)
            {
               dr.Close();
            }
            cm.Connection.Close();
         }
         return iCount;
      }
   }
}
