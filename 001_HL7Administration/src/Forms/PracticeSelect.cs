/*
 * Dialog listing server and practice pairs; the chosen entry's text is left in SelectedText. Ok, a
 * double-click, or Enter while the list has focus closes it with OK, and Cancel closes it with
 * Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace HL7.Administration.Forms
{
	/// <summary>
	/// Summary description for PracticeSelect.
	/// </summary>
	public class PracticeSelect : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Button OkBtn;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.Label label2;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds the whole joined entry text, not the separate parts; it stays "" if no item is
		/// ever selected.
		/// </summary>
		public string SelectedText = "";

		public PracticeSelect()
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

		/// <summary>
		/// Parts are joined with " - "; because the list is Sorted, entries appear in alphabetical
		/// order, not in the order they were added.
		/// </summary>
		public void AddString(string workstation, string practice)
		{
			listBox1.Items.Add(workstation + " - " + practice);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.OkBtn = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// listBox1
			// 
			this.listBox1.Location = new System.Drawing.Point(16, 56);
			this.listBox1.Name = "listBox1";
			this.listBox1.ScrollAlwaysVisible = true;
			this.listBox1.Size = new System.Drawing.Size(224, 173);
			this.listBox1.Sorted = true;
			this.listBox1.TabIndex = 0;
			this.listBox1.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
			this.listBox1.SelectedValueChanged += new System.EventHandler(this.listBox1_SelectedValueChanged);
			// 
			// OkBtn
			// 
			this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkBtn.Location = new System.Drawing.Point(144, 248);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.TabIndex = 1;
			this.OkBtn.Text = "Ok";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(56, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(168, 24);
			this.label1.TabIndex = 2;
			this.label1.Text = "Select a Practice";
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(40, 248);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.TabIndex = 3;
			this.CancelBtn.Text = "Cancel";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 38);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "Server - Practice";
			// 
			// PracticeSelect
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(256, 286);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.OkBtn);
			this.Controls.Add(this.listBox1);
			this.KeyPreview = true;
			this.Name = "PracticeSelect";
			this.Text = "PracticeSelect";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PracticeSelect_KeyPress);
			this.Activated += new System.EventHandler(this.PracticeSelect_Activated);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// SelectedItem is null when the selection clears, which makes SelectedText null rather
		/// than "".
		/// </summary>
		private void listBox1_SelectedValueChanged(object sender, System.EventArgs e)
		{
			SelectedText = (string)listBox1.SelectedItem;
		}

		private void PracticeSelect_Activated(object sender, System.EventArgs e)
		{
			// Activated fires each time the form regains focus, so only an empty selection is set
			// to the first item. Selecting it also fills SelectedText, so Ok returns the first
			// entry without a click.
			if(listBox1.Items.Count > 0 && listBox1.SelectedIndex < 0)
				listBox1.SelectedIndex = 0;
		}

		private void listBox1_DoubleClick(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Enter closes with OK only while the list has focus, and is marked handled then; other
		/// keys pass on unchanged.
		/// </summary>
		private void PracticeSelect_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = false;
			if(listBox1.Focused 
				&& e.KeyChar == '\r') 
			{
				DialogResult = DialogResult.OK;
				e.Handled = true;
			}
		}

}
}
