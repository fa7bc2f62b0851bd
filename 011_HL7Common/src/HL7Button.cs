using System;
using System.Windows.Forms;

namespace HL7.Common
{
	/// <summary>
	/// The button the HL7 screens use.
	/// </summary>
	public class HL7Button : Button
	{
	}
}
