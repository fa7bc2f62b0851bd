/*
 * Wraps MessageBox.Show: Show captions the box with Application.ProductName, while ShowWithOwner
 * takes the caller's caption and buttons and parents the box to Owner.
 */
using System;
using System.Windows.Forms;

namespace HL7.Common
{
	/// <summary>
	/// Message boxes with the application's title.
	/// </summary>
	public class HL7MessageBox
	{
		public static DialogResult Show(string Text)
		{
			return MessageBox.Show(Text, Application.ProductName);
		}

		public static DialogResult ShowWithOwner(string Text, string Caption, MessageBoxButtons Buttons, IWin32Window Owner)
		{
			return MessageBox.Show(Owner, Text, Caption, Buttons);
		}
	}
}
