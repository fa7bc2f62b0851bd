/*
 * Holds one HL7 message record in public fields and keeps the message text only in compressed form
 * behind MessageData; a new record starts outbound, ready and untransferred.
 */
using System;

namespace HL7.Common
{
    public class CMessage
    {
        public int ID;
        public string TriggerID;

		/// <summary>
		/// Each read decompresses CompressedMessageData again and each write replaces it, so
		/// setting CompressedMessageData directly also changes what this returns.
		/// </summary>
		public string MessageData
		{
			get	{	return	HL7Compression.Decompress(this.CompressedMessageData);	}
			set	{	this.CompressedMessageData = HL7Compression.Compress(value);	}
		}

        public string MessageDataID;
        public string Connection;
        public DateTime AptRepeatDate;
        public string ErrorMsg;
        public DateTime xferDate;
        public int xferCount;

        public eMessageDirection Direction;
        public Byte Ignore;
        public eMessageStatus Status;

		public string CompressedMessageData;
        public int EvtCode;
        public DateTime EvtDate;

        public CMessage()
        {
            this.AptRepeatDate = DateTime.MinValue;
            this.xferDate = DateTime.MinValue;
            this.EvtDate = DateTime.MinValue;

            this.Status = eMessageStatus.Ready;
            this.xferCount = 0;
            this.Direction = eMessageDirection.Outbound;
            this.Ignore = 0;
            this.Connection = "";
            this.MessageData = "";
            // Runs after the MessageData assignment, so the field ends as an empty string rather
            // than compressed output.
            this.CompressedMessageData = "";
            this.TriggerID = "";
        }
    }
}
