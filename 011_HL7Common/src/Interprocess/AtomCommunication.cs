using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace HL7.Common.Interprocess
{
	/// <summary>
	/// Talks to the practice-management application ("atom") that launched this program, through
	/// Win32 window messages. A request is posted to every top-level window under a registered
	/// message; the launching application answers WhoAmI with its window handle, and each data
	/// request with a WM_COPYDATA whose dwData is the eAtomMessage and whose data is the text.
	/// </summary>
	public class AtomCommunication
	{
		public enum eMessageType
		{
			NoReply,
			ReplyRequired,
			Reply
		}

		public enum eAtomMessage
		{
			WhoAmI,
			LoggedInUserName,
			PracticeName,
			PracticeDataSource,
			PracticeInitialCatalog,
			PracticeUserID,
			PracticeUserPassword,
			SharedDataSource,
			SharedInitialCatalog,
			SharedDatabaseUserID,
			SharedDatabasePassword,
			DatabaseType,
			RequestLoggedInUserName,
			RequestPracticeName,
			RequestPracticeDataSource,
			RequestPracticeInitialCatalog,
			RequestPracticeUserID,
			RequestPracticeUserPassword,
			RequestSharedDataSource,
			RequestSharedInitialCatalog,
			RequestSharedDatabaseUserID,
			RequestSharedDatabasePassword,
			RequestDatabaseType
		}

		private const int WM_COPYDATA = 0x004A;
		private static readonly IntPtr HWND_BROADCAST = (IntPtr)0xffff;

		[StructLayout(LayoutKind.Sequential)]
		private struct COPYDATASTRUCT
		{
			public IntPtr dwData;
			public int cbData;
			public IntPtr lpData;
		}

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern int RegisterWindowMessage(string Name);

		[DllImport("user32.dll")]
		private static extern bool PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

		private IntPtr m_Handle;
		private int m_AtomMessage;
		private Hashtable m_Values = new Hashtable();
		private ArrayList m_Required = new ArrayList();

		/// <summary>
		/// Handle is the window whose WndProc passes its messages to ProcessReceivedBroadcast.
		/// </summary>
		public AtomCommunication(IntPtr Handle)
		{
			m_Handle = Handle;
			m_AtomMessage = RegisterWindowMessage("HL7.Common.Interprocess.AtomCommunication");
		}

		/// <summary>
		/// The launching application's window handle, 0 until it has answered WhoAmI.
		/// </summary>
		public int LaunchingApplicationID;

		/// <summary>
		/// Posts Message to the launching application, or to every top-level window while it is
		/// not yet known. wParam carries this window's handle, lParam the type and message.
		/// </summary>
		public void SendAtomMessage(eMessageType Type, eAtomMessage Message)
		{
			IntPtr target = (LaunchingApplicationID == 0) ? HWND_BROADCAST : (IntPtr)LaunchingApplicationID;
			PostMessage(target, m_AtomMessage, m_Handle, (IntPtr)(((int)Type << 16) | (int)Message));
		}

		/// <summary>
		/// Takes the launching application's replies out of the window's message stream.
		/// </summary>
		public void ProcessReceivedBroadcast(ref Message m)
		{
			if (m.Msg == m_AtomMessage && ((int)m.LParam & 0xffff) == (int)eAtomMessage.WhoAmI
				&& ((int)m.LParam >> 16) == (int)eMessageType.Reply)
			{
				LaunchingApplicationID = (int)m.WParam;
			}
			else if (m.Msg == WM_COPYDATA && LaunchingApplicationID != 0 && m.WParam == (IntPtr)LaunchingApplicationID)
			{
				COPYDATASTRUCT data = (COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(COPYDATASTRUCT));
				m_Values[(eAtomMessage)(int)data.dwData] = Marshal.PtrToStringUni(data.lpData, data.cbData / 2);
				m.Result = (IntPtr)1;
			}
		}

		public void AddRequiredMessage(eAtomMessage Message)
		{
			m_Required.Add(Message);
		}

		public bool AllRequiredMessagesReceived()
		{
			foreach (eAtomMessage message in m_Required)
			{
				if (!m_Values.ContainsKey(message))
					return false;
			}
			return true;
		}

		private string Value(eAtomMessage Message)
		{
			object value = m_Values[Message];
			return (value == null) ? "" : (string)value;
		}

		public string LoggedInUserName { get { return Value(eAtomMessage.LoggedInUserName); } }
		public string PracticeName { get { return Value(eAtomMessage.PracticeName); } }
		public string PracticeDataSource { get { return Value(eAtomMessage.PracticeDataSource); } }
		public string PracticeInitialCatalog { get { return Value(eAtomMessage.PracticeInitialCatalog); } }
		public string PracticeUserID { get { return Value(eAtomMessage.PracticeUserID); } }
		public string PracticeUserPassword { get { return Value(eAtomMessage.PracticeUserPassword); } }
		public string SharedDataSource { get { return Value(eAtomMessage.SharedDataSource); } }
		public string SharedInitialCatalog { get { return Value(eAtomMessage.SharedInitialCatalog); } }
		public string SharedDatabaseUserID { get { return Value(eAtomMessage.SharedDatabaseUserID); } }
		public string SharedDatabasePassword { get { return Value(eAtomMessage.SharedDatabasePassword); } }

		/// <summary>
		/// The database type the launching application sent, as the DatabaseType setting names it
		/// (SQLSERVER, ADVANTAGE, PERVASIVE).
		/// </summary>
		public eDatabaseType DatabaseType
		{
			get
			{
				foreach (eDatabaseType type in Enum.GetValues(typeof(eDatabaseType)))
				{
					if (Utils.GetDatabaseTypeString(type) == Value(eAtomMessage.DatabaseType))
						return type;
				}
				return eDatabaseType.NoValue;
			}
		}
	}
}
