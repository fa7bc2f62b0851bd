/*
 * Edits the file-output settings of the connection the state manager has selected: the destination
 * path, the root file name, the overwrite flag and an optional file-name qualifier. Initialize
 * copies the row's values into the controls. Done writes them back to the same row through
 * ApplyBtn_Click, then returns the host panel to the connection edit form. Cancel returns to that
 * form without writing anything.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using HL7.Common;

namespace HL7.Administration.Forms
{
	public class FileCfgFrm : FormBase
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TextBox FileNameEb;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox FilePathEb;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox OverwriteFileCb;
		private System.Windows.Forms.Panel panel3;
		private HL7.Common.HL7Button DoneBtn;
		private HL7.Common.HL7Button CancelBtn;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set in Initialize and written back by ApplyBtn_Click, so Initialize must run before Done
		/// is clicked.
		/// </summary>
		private ConnectionDS.ConnectionTblRow ConnectionRow;
		private System.Windows.Forms.CheckBox EnableAdditNamingCb;
		private System.Windows.Forms.GroupBox FileNamingGb;
		private System.Windows.Forms.RadioButton DateTimeRb;
		private System.Windows.Forms.RadioButton RandomRb;
		private System.Windows.Forms.RadioButton SequenceRb;

		public FileCfgFrm()
		{
			DesignTimeAutoScaleWidth = 5;
			DesignTimeAutoScaleHeight = 13;
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.EnableAdditNamingCb = new System.Windows.Forms.CheckBox();
			this.FileNamingGb = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.SequenceRb = new System.Windows.Forms.RadioButton();
			this.RandomRb = new System.Windows.Forms.RadioButton();
			this.DateTimeRb = new System.Windows.Forms.RadioButton();
			this.OverwriteFileCb = new System.Windows.Forms.CheckBox();
			this.FileNameEb = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.FilePathEb = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.DoneBtn = new HL7.Common.HL7Button();
			this.CancelBtn = new HL7.Common.HL7Button();
			this.panel1.SuspendLayout();
			this.FileNamingGb.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.EnableAdditNamingCb);
			this.panel1.Controls.Add(this.FileNamingGb);
			this.panel1.Controls.Add(this.OverwriteFileCb);
			this.panel1.Controls.Add(this.FileNameEb);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.FilePathEb);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(304, 342);
			this.panel1.TabIndex = 36;
			// 
			// EnableAdditNamingCb
			// 
			this.EnableAdditNamingCb.Location = new System.Drawing.Point(32, 112);
			this.EnableAdditNamingCb.Name = "EnableAdditNamingCb";
			this.EnableAdditNamingCb.Size = new System.Drawing.Size(200, 16);
			this.EnableAdditNamingCb.TabIndex = 4;
			this.EnableAdditNamingCb.Text = "Enable additional naming options";
			this.EnableAdditNamingCb.CheckedChanged += new System.EventHandler(this.EnableAdditNamingCb_CheckedChanged);
			// 
			// FileNamingGb
			// 
			this.FileNamingGb.Controls.Add(this.panel2);
			this.FileNamingGb.Location = new System.Drawing.Point(32, 160);
			this.FileNamingGb.Name = "FileNamingGb";
			this.FileNamingGb.Size = new System.Drawing.Size(184, 128);
			this.FileNamingGb.TabIndex = 41;
			this.FileNamingGb.TabStop = false;
			this.FileNamingGb.Text = "File Naming Options";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.SequenceRb);
			this.panel2.Controls.Add(this.RandomRb);
			this.panel2.Controls.Add(this.DateTimeRb);
			this.panel2.Location = new System.Drawing.Point(16, 24);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(152, 96);
			this.panel2.TabIndex = 2;
			// 
			// SequenceRb
			// 
			this.SequenceRb.Location = new System.Drawing.Point(16, 16);
			this.SequenceRb.Name = "SequenceRb";
			this.SequenceRb.Size = new System.Drawing.Size(104, 16);
			this.SequenceRb.TabIndex = 5;
			this.SequenceRb.Text = "Sequence";
			// 
			// RandomRb
			// 
			this.RandomRb.Location = new System.Drawing.Point(16, 40);
			this.RandomRb.Name = "RandomRb";
			this.RandomRb.Size = new System.Drawing.Size(104, 16);
			this.RandomRb.TabIndex = 6;
			this.RandomRb.Text = "Random";
			// 
			// DateTimeRb
			// 
			this.DateTimeRb.Checked = true;
			this.DateTimeRb.Location = new System.Drawing.Point(16, 64);
			this.DateTimeRb.Name = "DateTimeRb";
			this.DateTimeRb.Size = new System.Drawing.Size(80, 16);
			this.DateTimeRb.TabIndex = 7;
			this.DateTimeRb.TabStop = true;
			this.DateTimeRb.Text = "DateTime";
			// 
			// OverwriteFileCb
			// 
			this.OverwriteFileCb.Location = new System.Drawing.Point(32, 88);
			this.OverwriteFileCb.Name = "OverwriteFileCb";
			this.OverwriteFileCb.Size = new System.Drawing.Size(144, 16);
			this.OverwriteFileCb.TabIndex = 3;
			this.OverwriteFileCb.Text = "Overwrite file if exists";
			// 
			// FileNameEb
			// 
			this.FileNameEb.Location = new System.Drawing.Point(112, 56);
			this.FileNameEb.Name = "FileNameEb";
			this.FileNameEb.Size = new System.Drawing.Size(124, 20);
			this.FileNameEb.TabIndex = 2;
			this.FileNameEb.Text = "MyFile.txt";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(32, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 16);
			this.label2.TabIndex = 38;
			this.label2.Text = "File Name";
			// 
			// FilePathEb
			// 
			this.FilePathEb.Location = new System.Drawing.Point(112, 32);
			this.FilePathEb.Name = "FilePathEb";
			this.FilePathEb.Size = new System.Drawing.Size(124, 20);
			this.FilePathEb.TabIndex = 1;
			this.FilePathEb.Text = "\\\\computer\\drive\\";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 36;
			this.label1.Text = "Destination";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.DoneBtn);
			this.panel3.Controls.Add(this.CancelBtn);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel3.Location = new System.Drawing.Point(304, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(88, 342);
			this.panel3.TabIndex = 37;
			// 
			// DoneBtn
			// 
			this.DoneBtn.Location = new System.Drawing.Point(7, 56);
			this.DoneBtn.Name = "DoneBtn";
			this.DoneBtn.TabIndex = 10;
			this.DoneBtn.Text = "Done";
			this.DoneBtn.Click += new System.EventHandler(this.DoneBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.Location = new System.Drawing.Point(7, 24);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.TabIndex = 9;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			// 
			// FileCfgFrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(528, 342);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Name = "FileCfgFrm";
			this.Text = "FileCfgFrm";
			this.panel1.ResumeLayout(false);
			this.FileNamingGb.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		//---------------------------------------------------------------------
		// override Initialize to set stuff in this config form.
		//---------------------------------------------------------------------
		public override void Initialize()
		{
			base.Initialize();

			CStateManager sm = CStateManager.GetStateMgr();
			this.ConnectionRow = sm.GetCurrentConnectionRow();

			// Load connection specific protocol fields

			sm.ApplicationState = eApplicationState.ConnectionProtocolEdit;
			// Null columns are shown as empty text rather than keeping the designer's sample path
			// and file name.
			if( !this.ConnectionRow.IsFilePathNull() )
				this.FilePathEb.Text = this.ConnectionRow.FilePath;
			else
				this.FilePathEb.Text = "";

			if( !this.ConnectionRow.IsFileRootNameNull() )
				this.FileNameEb.Text = this.ConnectionRow.FileRootName;
			else
				this.FileNameEb.Text = "";

			this.OverwriteFileCb.Checked = this.ConnectionRow.FileOverwrite;

			// The checkbox comes from the stored qualifier: None unchecks it and any other value
			// checks it.
			if( this.ConnectionRow.FileNameQualifier == (int)eFileNameQualifier.None )
				this.EnableAdditNamingCb.Checked = false;
			else
				this.EnableAdditNamingCb.Checked = true;

			this.SequenceRb.Checked = this.ConnectionRow.FileNameQualifier == (int)eFileNameQualifier.Sequence;
			this.RandomRb.Checked = this.ConnectionRow.FileNameQualifier == (int)eFileNameQualifier.Random;
			// DateTime is the fallback, so a stored None or any value other than Sequence or
			// Random selects it. Exactly one of the three is checked when the group is shown.
			this.DateTimeRb.Checked = !this.SequenceRb.Checked && !this.RandomRb.Checked;

			// The group is hidden unless the checkbox is on, and the CheckedChanged handler keeps
			// it in step after that.
			FileNamingGb.Visible = this.EnableAdditNamingCb.Checked;
		}

        private void EnableAdditNamingCb_CheckedChanged(object sender, System.EventArgs e)
        {
            FileNamingGb.Visible = this.EnableAdditNamingCb.Checked;
        }

		private void ApplyBtn_Click(object sender, System.EventArgs e)
		{
			ConnectionRow.FileOverwrite = this.OverwriteFileCb.Checked;
			ConnectionRow.FileRootName = this.FileNameEb.Text;
			ConnectionRow.FilePath = this.FilePathEb.Text;

			// With the checkbox off, the radio selection is ignored and None is stored. For
			// example, Random selected with the box unchecked saves None.
			if( EnableAdditNamingCb.Checked )
			{
				if( this.SequenceRb.Checked )
					ConnectionRow.FileNameQualifier = (int)eFileNameQualifier.Sequence;
				else if( this.RandomRb.Checked )
					ConnectionRow.FileNameQualifier = (int)eFileNameQualifier.Random;
				else
					ConnectionRow.FileNameQualifier = (int)eFileNameQualifier.DateTime;
			}
			else
				ConnectionRow.FileNameQualifier = (int)eFileNameQualifier.None;
		}

		private void DoneBtn_Click(object sender, System.EventArgs e)
		{
			// Apply runs first so the row holds the edits before the cancel handler navigates
			// away.
			this.ApplyBtn_Click ( sender, e );
			CancelBtn_Click( sender, e );
		}

        private void CancelBtn_Click(object sender, System.EventArgs e)
        {
            // Navigates back to the connection edit form without touching ConnectionRow. Edits
            // made since Initialize are lost unless Done applied them first.
            CFormManager fm = CFormManager.GetFormMgr();
            fm.SetHostPanelContent(fm.m_ConEditFrm);
        }
    }
}
