// Stand-in for the Communications Messenger (HL7Messaging.exe), another program that Commgr's
// configuration screen starts, finds by process name and stops. It only shows a window: it records
// the window's handle where Commgr looks for it and ends when it receives WM_ENDSESSION. It sends
// no messages.
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace HL7Messaging
{
	public class MessengerFrm : Form
	{
		private const int WM_ENDSESSION = 0x16;

		public MessengerFrm()
		{
			Text = "Communications Messenger";
			Controls.Add(new Label { Text = "Communications Messenger (stand-in)", Dock = DockStyle.Fill });
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			RegistryKey k = Registry.CurrentUser.CreateSubKey("Software\\Communications Manager");
			k.SetValue("MessengerHandle", Handle.ToInt64().ToString());
			k.Close();
		}

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_ENDSESSION && m.WParam != IntPtr.Zero)
				Close();
			base.WndProc(ref m);
		}

		[STAThread]
		private static void Main()
		{
			Application.Run(new MessengerFrm());
		}
	}
}
