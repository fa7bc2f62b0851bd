/*
 * Builds one bold label per column from three parallel arrays of titles, left edges and widths.
 * The edges and widths repeat the ConnectionBar label positions, so a layout change to either
 * control must be made in both.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HL7.Administration.UserControls
{
	/// <summary>
	/// Column titles above the ConnectionBar rows, laid out to match them.
	/// </summary>
	public class HeaderBar : System.Windows.Forms.UserControl
	{
		public HeaderBar()
		{
			string[] titles = { "Connection", "Destination", "Transport", "State", "Errors" };
			int[] left = { 4, 128, 222, 286, 390 };
			int[] width = { 120, 90, 60, 100, 50 };
			for (int i = 0; i < titles.Length; i++)
			{
				Label title = new Label();
				title.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
				title.Location = new Point(left[i], 4);
				title.Size = new Size(width[i], 16);
				title.Text = titles[i];
				Controls.Add(title);
			}
			Name = "HeaderBar";
			Size = new Size(540, 24);
		}
	}
}
