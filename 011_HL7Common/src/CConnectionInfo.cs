/*
 * Holds one connection's settings and schedule state, and decides from them whether a transmission
 * is due. The constructor sets defaults, with ADT as the only message type to send.
 * IsConnectionReadyToTransmit reads SendIntervalType, SendInterval, LastTransmission, SendTime and
 * SendIntervalDays, and uses IsDayInCollection for once-per-day schedules. Nothing here updates
 * LastTransmission, so the schedule only advances when it is set elsewhere.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace HL7.Common {
  /// <summary>
  /// Class <C>CConnectionInfo</C>
  /// </summary>
  public class CConnectionInfo {

    public int ConnectionID;
    public eConnectionStatus Status;
    public DateTime CreateDt;
    public DateTime UpdateDt;
    public DateTime SynchronizedDt;
    public bool IsSynchronized;
    public long Sequence;

    // Database variables
    public string Server;
    public string ServerType;
    public string Database;
    public string PracticeName;
    public string ConnectionName;
    public string PracticeID;
    public eTargetSystem TargetSystemType;
    public string TargetURL;
    public int TargetInputPort;
    public int TargetOutputPort;
    public int ConnectionTimeout;
    public eTransportType TransportType;
    public string FilePath;
    public string FileRootName;
    public bool FileOverwrite;
    public eFileNameQualifier FileNameQualifier;
    public string PostingName = "";
    public int AppointmentWindow;
    public bool SendAppointments;
    public eSendInterval SendIntervalType;
    public int SendInterval;
    public StringCollection SendIntervalDays;
    public DateTime SendTime;
    public StringCollection MessageTypesToSend;
    public StringCollection MessageTypesToReceive;
    public DateTime LastTransmission;
    public string ExtraChar1 = "";
    public string ExtraChar2 = "";
    public int ExtraInt1;
    public int ExtraInt2;
    public string LoginName = "";
    public string LoginPassword = "";

    /// <summary>
    /// SendTime defaults to the moment of construction, so a once-per-day schedule fires at that
    /// time of day unless changed.
    /// </summary>
    public CConnectionInfo() {
      MessageTypesToSend = new StringCollection();
      MessageTypesToSend.Add("ADT");
      MessageTypesToReceive = new StringCollection();
      SendIntervalDays = new StringCollection();
      LastTransmission = DateTime.MinValue;
      SendTime = System.DateTime.Now;

      Status = eConnectionStatus.Unregistered;
      ConnectionTimeout = 15;
      AppointmentWindow = 10;
      SendInterval = 1;
      SendAppointments = false;
      TargetURL = "127.0.0.1";
      PracticeID = "0";
    }
    /// <summary>
    /// Any interval type other than OncePerDay counts SendInterval as minutes; only EveryXHours
    /// scales it. With LastTransmission at DateTime.MinValue the first check always returns true.
    /// </summary>
    public bool IsConnectionReadyToTransmit() {
      DateTime dtNow = System.DateTime.Now;

      if (SendIntervalType != eSendInterval.OncePerDay) {
        Double nSendInterval = (Double)SendInterval;
        if (SendIntervalType == eSendInterval.EveryXHours) {
          nSendInterval = nSendInterval * 60;  // convert hours to minutes
        }
        // Example: EveryXHours with SendInterval 2 gives 120 minutes, so the connection is due two
        // hours after LastTransmission.
        DateTime NextSendTime = LastTransmission.AddMinutes(nSendInterval);
        if (dtNow >= NextSendTime) {
          return true;
        }

      } else {  // Once per day
        // Walks day by day from the day after the last transmission up to today, and returns true
        // on the first listed weekday. The time check compares SendTime with the current time of
        // day even for earlier days. Example: last sent Monday, days {"Wed"}, now Wednesday 09:00,
        // SendTime 08:00: Tuesday is not listed, Wednesday is, and 08:00 <= 09:00, so the result
        // is true.
        DateTime DayToCheck = LastTransmission.AddDays(1);
        while (DayToCheck.Date <= dtNow.Date) {
          if (IsDayInCollection(DayToCheck.DayOfWeek) && SendTime.TimeOfDay <= dtNow.TimeOfDay) {
            return true;
          }
          DayToCheck = DayToCheck.AddDays(1);
        }
      }
      return false;
    }

    private bool IsDayInCollection(DayOfWeek Day) {

      char[] trimChars = { ' ' };

      // Matches on the first three letters of the DayOfWeek name, so Wednesday gives "Wed".
      // Entries have trailing spaces trimmed and both sides are uppercased, so "wed " matches but
      // " Wed" does not.
      string DayText = Day.ToString().Substring(0, 3);

      foreach (string day in SendIntervalDays) {
        if (day.TrimEnd(trimChars).ToUpper() == DayText.ToUpper()) {
          return true;
        }
      }
      return false;
    }



  }
}
