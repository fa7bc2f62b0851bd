/*
 * Checks when a connection counts as due to transmit under each send-interval type, and that
 * message text survives compression and comes back unchanged, empty text included.
 */
using System;
using HL7.Common;
using Xunit;

namespace HL7.Tests
{
	public class CommonTests
	{
		private static CConnectionInfo Connection(eSendInterval type, int interval, DateTime last)
		{
			CConnectionInfo ci = new CConnectionInfo();
			ci.SendIntervalType = type;
			ci.SendInterval = interval;
			ci.LastTransmission = last;
			return ci;
		}

		[Fact]
		public void MinuteIntervalIsDueOnceTheMinutesHavePassed()
		{
			// Ten minutes after the last send, a 5-minute interval is due and a 30-minute one is
			// not.
			Assert.True(Connection(eSendInterval.EveryXMinutes, 5, DateTime.Now.AddMinutes(-10)).IsConnectionReadyToTransmit());
			Assert.False(Connection(eSendInterval.EveryXMinutes, 30, DateTime.Now.AddMinutes(-10)).IsConnectionReadyToTransmit());
		}

		[Fact]
		public void HourIntervalCountsHours()
		{
			// The hour count is exceeded only after 61 minutes, not 30.
			Assert.False(Connection(eSendInterval.EveryXHours, 1, DateTime.Now.AddMinutes(-30)).IsConnectionReadyToTransmit());
			Assert.True(Connection(eSendInterval.EveryXHours, 1, DateTime.Now.AddMinutes(-61)).IsConnectionReadyToTransmit());
		}

		[Fact]
		public void OncePerDaySendsOnListedDaysAfterSendTime()
		{
			// Today's day as three capitals; a trailing space is added and the day should still
			// match.
			string today = DateTime.Now.DayOfWeek.ToString().Substring(0, 3).ToUpper();
			CConnectionInfo ci = Connection(eSendInterval.OncePerDay, 1, DateTime.Now.AddDays(-1));
			ci.SendTime = DateTime.Today;
			ci.SendIntervalDays.Add(today + " ");
			Assert.True(ci.IsConnectionReadyToTransmit());

			ci.LastTransmission = DateTime.Now;
			Assert.False(ci.IsConnectionReadyToTransmit());

			ci.LastTransmission = DateTime.Now.AddDays(-1);
			ci.SendIntervalDays.Clear();
			// Tomorrow's day, in the case DayOfWeek gives, is not today, so nothing is sent.
			ci.SendIntervalDays.Add(DateTime.Now.AddDays(1).DayOfWeek.ToString().Substring(0, 3));
			Assert.False(ci.IsConnectionReadyToTransmit());
		}

		[Fact]
		public void MessageDataIsStoredCompressedAndReadBack()
		{
			string hl7 = "MSH|^~\\&|HL7|PRACTICE|||20261213||ADT^A04|1|P|2.3\rPID|1||AAAAA000||DOE^JOHN\r";
			CMessage m = new CMessage();
			m.MessageData = hl7;
			Assert.NotEqual(hl7, m.CompressedMessageData);

			CMessage stored = new CMessage();
			stored.CompressedMessageData = m.CompressedMessageData;
			Assert.Equal(hl7, stored.MessageData);

			m.MessageData = "";
			// Empty text gives empty compressed data and reads back as empty.
			Assert.Equal("", m.CompressedMessageData);
			Assert.Equal("", m.MessageData);
		}
	}
}
