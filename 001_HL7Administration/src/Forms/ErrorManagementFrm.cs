/*
 * Fills one list view from two data-layer sources: the current connection's failed messages
 * (outbound, then inbound, gathered into one ArrayList) and all triggers whose status is
 * FailedToConvert. Each list item keeps an ErrorRow in its Tag. The sorter and the click handler
 * both read that Tag back to get the underlying object and its raw dates. After an action is
 * written, LoadErrors rebuilds the whole list from the data layer rather than changing rows in
 * place. Within this class, LoadErrors runs only from Initialize and ApplyAction.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using HL7.Common;
using HL7.Administration.UserControls;
using HL7.DataLayer.DLMain;

namespace HL7.Administration.Forms
{
	/// <summary>
	/// Lists the current connection's failed messages, in both directions, and the triggers that
	/// failed to convert. Clicking a row asks for its action with PickActionFrm: Reprocess puts it
	/// back in the queue, Ignore sets it aside; either is written through the data layer.
	/// </summary>
	public class ErrorManagementFrm : FormBase
	{
		private System.Windows.Forms.Label TitleLbl;
		private System.Windows.Forms.ListView ErrorLv;
		private System.Windows.Forms.ColumnHeader EventCol;
		private System.Windows.Forms.ColumnHeader CreateCol;
		private System.Windows.Forms.ColumnHeader TransferCol;
		private System.Windows.Forms.ColumnHeader StatusCol;
		private System.Windows.Forms.ColumnHeader ErrorCol;
		private System.Windows.Forms.LinkLabel BackLnk;

		/// <summary>
		/// One listed error: a CMessage or a CTrigger with the values its columns show.
		/// </summary>
		private class ErrorRow
		{
			/// <summary>
			/// Holds either a CMessage or a CTrigger; ApplyAction tells them apart with an "as
			/// CMessage" test.
			/// </summary>
			public object Item;
			public string Event;
			public DateTime CreateDate;
			public DateTime TransferDate;
			public string Status;
		}

		/// <summary>
		/// Sorts items by the ErrorRow in each Tag, so dates compare as DateTime values rather than
		/// as their displayed text. Sorting is ascending only, and clicking the same column again
		/// does not reverse it.
		/// </summary>
		private class ErrorRowComparer : IComparer
		{
			public eSortColumn Column;

			public int Compare(object x, object y)
			{
				ErrorRow a = (ErrorRow)((ListViewItem)x).Tag;
				ErrorRow b = (ErrorRow)((ListViewItem)y).Tag;
				switch (Column)
				{
					case eSortColumn.CreateDate: return a.CreateDate.CompareTo(b.CreateDate);
					case eSortColumn.TransferDate: return a.TransferDate.CompareTo(b.TransferDate);
					case eSortColumn.Status: return String.Compare(a.Status, b.Status);
					default: return String.Compare(a.Event, b.Event);
				}
			}
		}

		private ErrorRowComparer m_Sorter = new ErrorRowComparer();

		public ErrorManagementFrm()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.TitleLbl = new System.Windows.Forms.Label();
			this.ErrorLv = new System.Windows.Forms.ListView();
			this.EventCol = new System.Windows.Forms.ColumnHeader();
			this.CreateCol = new System.Windows.Forms.ColumnHeader();
			this.TransferCol = new System.Windows.Forms.ColumnHeader();
			this.StatusCol = new System.Windows.Forms.ColumnHeader();
			this.ErrorCol = new System.Windows.Forms.ColumnHeader();
			this.BackLnk = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// TitleLbl
			// 
			this.TitleLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.TitleLbl.Location = new System.Drawing.Point(8, 8);
			this.TitleLbl.Name = "TitleLbl";
			this.TitleLbl.Size = new System.Drawing.Size(400, 24);
			this.TitleLbl.TabIndex = 0;
			this.TitleLbl.Text = "Manage Errors";
			// 
			// ErrorLv
			// 
			this.ErrorLv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ErrorLv.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.EventCol,
				this.CreateCol,
				this.TransferCol,
				this.StatusCol,
				this.ErrorCol});
			this.ErrorLv.FullRowSelect = true;
			this.ErrorLv.Location = new System.Drawing.Point(8, 40);
			this.ErrorLv.MultiSelect = false;
			this.ErrorLv.Name = "ErrorLv";
			this.ErrorLv.Size = new System.Drawing.Size(540, 300);
			this.ErrorLv.TabIndex = 1;
			this.ErrorLv.View = System.Windows.Forms.View.Details;
			this.ErrorLv.Click += new System.EventHandler(this.ErrorLv_Click);
			this.ErrorLv.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ErrorLv_ColumnClick);
			// 
			// EventCol
			// 
			this.EventCol.Text = "Event";
			this.EventCol.Width = 70;
			// 
			// CreateCol
			// 
			this.CreateCol.Text = "Created";
			this.CreateCol.Width = 120;
			// 
			// TransferCol
			// 
			this.TransferCol.Text = "Transferred";
			this.TransferCol.Width = 120;
			// 
			// StatusCol
			// 
			this.StatusCol.Text = "Status";
			this.StatusCol.Width = 110;
			// 
			// ErrorCol
			// 
			this.ErrorCol.Text = "Error";
			this.ErrorCol.Width = 200;
			// 
			// BackLnk
			// 
			this.BackLnk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.BackLnk.Location = new System.Drawing.Point(8, 352);
			this.BackLnk.Name = "BackLnk";
			this.BackLnk.Size = new System.Drawing.Size(200, 20);
			this.BackLnk.TabIndex = 2;
			this.BackLnk.TabStop = true;
			this.BackLnk.Text = "Return to Connections";
			this.BackLnk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BackLnk_LinkClicked);
			// 
			// ErrorManagementFrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(559, 381);
			this.Controls.Add(this.BackLnk);
			this.Controls.Add(this.ErrorLv);
			this.Controls.Add(this.TitleLbl);
			this.Name = "ErrorManagementFrm";
			this.Text = "ErrorManagementFrm";
			this.ResumeLayout(false);
		}
		#endregion

		public override void Initialize()
		{
			base.Initialize();
			TitleLbl.ForeColor = BaseLightFontColor;
			CStateManager.GetStateMgr().ApplicationState = eApplicationState.ErrorManagement;
			LoadErrors();
			SetStatus("Manage Errors");
		}

		private void LoadErrors()
		{
			IHL7Data db = DLMain.GetDB();
			string connection = CStateManager.GetStateMgr().GetCurrentConnectionName();
			ErrorLv.Items.Clear();

			ArrayList messages = new ArrayList();
			db.GetFailedMessagesForConnection(connection, eMessageDirection.Outbound, messages);
			db.GetFailedMessagesForConnection(connection, eMessageDirection.Inbound, messages);
			foreach (CMessage m in messages)
			{
				CTrigger t = new CTrigger();
				db.GetTrigger(m.TriggerID, ref t);
				// When t.ID is empty after GetTrigger, the Event cell is left blank instead of
				// showing t.EventType. The Created cell still comes from t.CreateDt.
				AddRow(m, (t.ID == "") ? "" : t.EventType.ToString(), t.CreateDt, m.xferDate, m.Status.ToString(), m.ErrorMsg);
			}

			ArrayList triggers = new ArrayList();
			db.GetTriggers(eTriggerStatus.FailedToConvert, triggers);
			foreach (CTrigger t in triggers)
				AddRow(t, t.EventType.ToString(), t.CreateDt, t.LastProcessedDt, t.Status.ToString(), t.ErrorMsg);
		}

		private void AddRow(object Item, string Event, DateTime CreateDate, DateTime TransferDate, string Status, string Error)
		{
			ErrorRow row = new ErrorRow();
			row.Item = Item;
			row.Event = Event;
			row.CreateDate = CreateDate;
			row.TransferDate = TransferDate;
			row.Status = Status;
			ListViewItem lvi = new ListViewItem(new string[] { Event, DateText(CreateDate), DateText(TransferDate), Status, Error });
			lvi.Tag = row;
			ErrorLv.Items.Add(lvi);
		}

		private static string DateText(DateTime Value)
		{
			// DateTime.MinValue is treated as no date and shows as an empty cell. Any other value
			// uses the current culture's short date and time pattern.
			return (Value == DateTime.MinValue) ? "" : Value.ToString("g");
		}

		private void ErrorLv_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// The column index is cast directly to eSortColumn, so the enum values must match
			// column positions. Clicks on columns past Status, such as Error, do nothing.
			if (e.Column > (int)eSortColumn.Status)
				return;
			m_Sorter.Column = (eSortColumn)e.Column;
			ErrorLv.ListViewItemSorter = m_Sorter;
			ErrorLv.Sort();
		}

		private void ErrorLv_Click(object sender, System.EventArgs e)
		{
			if (ErrorLv.SelectedItems.Count == 0)
				return;
			PickActionFrm pick = new PickActionFrm();
			// Cursor.Position is in screen coordinates, so the dialog opens at the mouse pointer.
			pick.Location = Cursor.Position;
			ApplyAction((ErrorRow)ErrorLv.SelectedItems[0].Tag, pick.ShowDialog(this));
		}

		/// <summary>
		/// Retry reprocesses the row and Ignore sets it aside; Cancel changes nothing.
		/// </summary>
		private void ApplyAction(ErrorRow Row, DialogResult Action)
		{
			// Any other result from PickActionFrm, such as Cancel, returns before the data layer
			// is touched.
			if (Action != DialogResult.Retry && Action != DialogResult.Ignore)
				return;
			IHL7Data db = DLMain.GetDB();
			CMessage m = Row.Item as CMessage;
			if (m != null)
			{
				if (Action == DialogResult.Retry)
				{
					m.Status = eMessageStatus.Ready;
					// Retry sets the message to Ready and resets xferCount to 0 before saving.
					// Note that UpdateMessage gets true here but false in the Ignore branch.
					m.xferCount = 0;
					db.UpdateMessage(m, true);
				}
				else
				{
					m.Ignore = 1;
					db.UpdateMessage(m, false);
				}
			}
			else
			{
				// Triggers are updated by ID alone: Retry maps to Reprocess and Ignore maps to
				// Ignored.
				db.SetTriggerStatus(((CTrigger)Row.Item).ID, (Action == DialogResult.Retry) ? eTriggerStatus.Reprocess : eTriggerStatus.Ignored);
			}
			// The reload picks up the new state, so a row whose status no longer matches the
			// failed queries drops out of the list.
			LoadErrors();
			SetStatus("Manage Errors");
		}

		private void BackLnk_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			CFormManager formmgr = CFormManager.GetFormMgr();
			// Returns to the connections form by swapping the content of the host panel.
			formmgr.SetHostPanelContent(formmgr.m_ConnectionsFrm);
		}
	}
}
