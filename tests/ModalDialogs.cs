using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace HL7.Tests
{
	/// <summary>
	/// Runs an action that may open modal dialogs, answering each message box (and any other
	/// dialog) with the given result, and collects the message boxes' texts.
	/// </summary>
	public static class ModalDialogs
	{
		public static ArrayList Answer(DialogResult Result, Action Action)
		{
			ArrayList texts = new ArrayList();
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form f in new ArrayList(Application.OpenForms))
				{
					if (!f.Modal)
						continue;
					FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					texts.Add(text != null ? text.GetValue(f) : f.Text);
					f.DialogResult = Result;
				}
			};
			timer.Start();
			try
			{
				Action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			return texts;
		}
	}
}
