/*
 * Base for pages shown inside another window: each page is non-top-level and borderless and
 * reports status through the mSetStatus event. Initialize works out scaling factors from the
 * current font. Derived pages set the design-time sizes before base.Initialize runs.
 */
using System.Drawing;
using System.Windows.Forms;

namespace HL7.Administration.Forms
{

	public class FormBase : System.Windows.Forms.Form
	{
		public event SetStatusDelegate mSetStatus = null;
		protected System.Windows.Forms.HelpProvider FrmHelpProvider;
		protected int       DesignTimeAutoScaleWidth = 5;
		protected int       DesignTimeAutoScaleHeight = 13;
		protected float     HorizontalScalingFactor = 1.0F;
		protected float     VerticalScalingFactor = 1.0F;

		public Color BaseLightFontColor = Color.SteelBlue;

		public FormBase()
		{
			this.TopLevel = false;
			this.ControlBox = false;
			this.FormBorderStyle = FormBorderStyle.None;
			FrmHelpProvider = new System.Windows.Forms.HelpProvider();
			FrmHelpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
		}

		public void SetHelpTopic(string Path, string Topic)
		{
			FrmHelpProvider.HelpNamespace = Path;
			FrmHelpProvider.SetHelpKeyword(this, Topic);
		}
		/// <summary>
		/// Does nothing when no handler is attached.
		/// </summary>
		public virtual void SetStatus(string s)
		{
			if(mSetStatus != null)
				mSetStatus(s);
		}
		public virtual void Initialize()
		{
			CalculateFormAutoScale();
		}

		private void CalculateFormAutoScale()
		{
			//Get current resolution AutoScaleSize
			SizeF CurrentResAutoScaleSize;
			CurrentResAutoScaleSize = System.Windows.Forms.Form.GetAutoScaleSize(Font);
			// Each factor is the size ratio plus one twenty-fifth of the difference. With design
			// size 5x13 and a current size that rounds to 6x15, horizontal is 6/5 + 1/25 = 1.24
			// and vertical is 15/13 + 2/25 ≈ 1.23. At 5x13 both stay 1.0.
			Size sz1 = System.Drawing.Size.Round(CurrentResAutoScaleSize);

			//Find width offset between current-resolution and design-time autoscaling widths
			float CurrentResWidthOffset = (sz1.Width - DesignTimeAutoScaleWidth) / 25F;
			float CurrentResHeightOffset = (sz1.Height - DesignTimeAutoScaleHeight) / 25F;

			//Regular factor + offset
			HorizontalScalingFactor = ((float)sz1.Width / DesignTimeAutoScaleWidth) + CurrentResWidthOffset;
			VerticalScalingFactor = ((float)sz1.Height / DesignTimeAutoScaleHeight) + CurrentResHeightOffset;
		}

	}
}
