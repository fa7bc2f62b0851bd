/*
 * Modal prompt that sets CodeAccepted and closes with OK only when the MD5 hash of the typed text
 * matches a fixed value; otherwise it closes with Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using HL7.Common;
using System.Security.Cryptography;

namespace HL7.Administration.Forms
{
	/// <summary>
	/// Summary description for frmSecCode.
	/// </summary>
	public class CSecCode : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private HL7.Common.HL7Button button1;
		private System.ComponentModel.Container components = null;
		public bool CodeAccepted;

		public CSecCode()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button1 = new HL7.Common.HL7Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Enter Security code to proceed";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(40, 40);
			this.textBox1.Name = "textBox1";
			this.textBox1.PasswordChar = '*';
			this.textBox1.Size = new System.Drawing.Size(136, 20);
			this.textBox1.TabIndex = 1;
			this.textBox1.Text = "";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(72, 72);
			this.button1.Name = "button1";
			this.button1.TabIndex = 2;
			this.button1.Text = "Ok";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// CSecCode
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(232, 110);
			this.ControlBox = false;
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.KeyPreview = true;
			this.Name = "CSecCode";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Security override";
			this.TopMost = true;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CSecCode_KeyDown);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Hashes the text's UTF-16 bytes and compares BitConverter's form, uppercase hex pairs
		/// joined by hyphens, so bytes 0x0A, 0xFF give "0A-FF". Setting DialogResult closes the
		/// dialog either way; a wrong code leaves CodeAccepted false.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			string s = textBox1.Text;
			Byte[] b = ConvertStringToByteArray(s);
			MD5 md5 = new MD5CryptoServiceProvider();
			Byte[] hash;
			hash = md5.ComputeHash(b);
			string s2 = BitConverter.ToString(hash);
			if(s2 == "C4-A0-7C-D3-E6-A9-2B-8A-99-D4-77-A1-E7-D1-71-0B")
			{
				CodeAccepted = true;
				DialogResult = DialogResult.OK;
			}
			else
				DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// UnicodeEncoding gives two little-endian bytes per UTF-16 code unit and no byte order
		/// mark, so "A" becomes 0x41, 0x00.
		/// </summary>
		public static Byte[] ConvertStringToByteArray(String s)
		{
			System.Text.UnicodeEncoding encoding = new System.Text.UnicodeEncoding();
			return encoding.GetBytes(s);
		}

		/// <summary>
		/// KeyPreview lets Enter typed in the text box reach this handler, which runs the Ok logic
		/// with null arguments that the click handler ignores.
		/// </summary>
		private void CSecCode_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
				button1_Click(null, null);
		}
	}
}
