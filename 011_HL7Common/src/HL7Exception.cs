using System;

namespace HL7.Common
{
	public class HL7Exception : Exception
	{
		public HL7Exception(string Message) : base(Message)
		{
		}

		public HL7Exception(string Message, Exception Inner) : base(Message, Inner)
		{
		}

		/// <summary>
		/// The message followed by the messages of the inner exceptions.
		/// </summary>
		public string ExceptionText
		{
			get
			{
				string text = Message;
				for (Exception e = InnerException; e != null; e = e.InnerException)
					text += ": " + e.Message;
				return text;
			}
		}
	}

	/// <summary>
	/// A failure of the data layers.
	/// </summary>
	public class HL7DBException : HL7Exception
	{
		public HL7DBException(string Message) : base(Message)
		{
		}

		public HL7DBException(string Message, Exception Inner) : base(Message, Inner)
		{
		}
	}
}
