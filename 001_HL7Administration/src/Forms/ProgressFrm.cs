using System;
using System.Drawing;
using System.Windows.Forms;

namespace HL7.Administration.Forms
{
	/// <summary>
	/// Borderless top-level window at the bottom of the host panel that shows activity while a
	/// long task runs; UpdateProgress is called from the form manager's worker thread.
	/// </summary>
	public class ProgressFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label label1;

		public ProgressFrm()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBar1.Location = new System.Drawing.Point(0, 20);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(400, 16);
			this.progressBar1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(400, 20);
			this.label1.TabIndex = 1;
			this.label1.Text = "Working...";
			// 
			// ProgressFrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 36);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "ProgressFrm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "ProgressFrm";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Moves the bar one step. From another thread the step is queued to the form's thread
		/// without waiting, so StopProgressIndicator can join the worker from the UI thread.
		/// </summary>
		public void UpdateProgress()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(UpdateProgress));
				return;
			}
			progressBar1.Value = (progressBar1.Value + 10) % (progressBar1.Maximum + 10);
		}
	}
}
