/*
 * Asks, in a borderless dialog with no control box, whether to ignore or reprocess, and reports
 * the answer through DialogResult: Ignore or Retry after Ok, and Cancel after Cancel. Ignore
 * starts selected. The start position is Manual, so whoever shows the form must set its location.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using HL7.Common;

namespace HL7.Administration.UserControls
{
	/// <summary>
	/// Summary description for PickActionFrm.
	/// </summary>
	public class PickActionFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private HL7.Common.HL7Button OkBtn;
		private HL7.Common.HL7Button CancelBtn;
		private System.Windows.Forms.RadioButton ResendRb;
		private System.Windows.Forms.RadioButton IgnoreRb;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PickActionFrm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.OkBtn = new HL7.Common.HL7Button();
			this.CancelBtn = new HL7.Common.HL7Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ResendRb = new System.Windows.Forms.RadioButton();
			this.IgnoreRb = new System.Windows.Forms.RadioButton();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// OkBtn
			// 
			this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkBtn.Location = new System.Drawing.Point(116, 16);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.Size = new System.Drawing.Size(75, 23);
			this.OkBtn.TabIndex = 0;
			this.OkBtn.Text = "Ok";
			this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(116, 48);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 1;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.ResendRb);
			this.groupBox1.Controls.Add(this.IgnoreRb);
			this.groupBox1.Location = new System.Drawing.Point(0, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(112, 64);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			// 
			// ResendRb
			// 
			this.ResendRb.Location = new System.Drawing.Point(8, 40);
			this.ResendRb.Name = "ResendRb";
			this.ResendRb.Size = new System.Drawing.Size(96, 16);
			this.ResendRb.TabIndex = 1;
			this.ResendRb.Text = "Reprocess";
			// 
			// IgnoreRb
			// 
			this.IgnoreRb.Checked = true;
			this.IgnoreRb.Location = new System.Drawing.Point(8, 16);
			this.IgnoreRb.Name = "IgnoreRb";
			this.IgnoreRb.Size = new System.Drawing.Size(72, 16);
			this.IgnoreRb.TabIndex = 0;
			this.IgnoreRb.TabStop = true;
			this.IgnoreRb.Text = "Ignore";
			// 
			// PickActionFrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(208, 80);
			this.ControlBox = false;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OkBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PickActionFrm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "PickActionFrm";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void CancelBtn_Click(object sender, System.EventArgs e)
		{
			// The designer already gives this button Cancel, so this line repeats that value.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void OkBtn_Click(object sender, System.EventArgs e)
		{
			// Clicking Ok first sets DialogResult to OK from the button's designer setting, and
			// this branch then overwrites it, so a caller of ShowDialog gets Ignore or Retry
			// instead of OK.
			if(IgnoreRb.Checked)
				DialogResult = DialogResult.Ignore;
			else
				DialogResult = DialogResult.Retry;
			Close();
		}
	}
}
