using System.Windows.Forms;
using System.Drawing;

namespace IxreRio.UI
{
	/// <summary>
	/// Shared colours, inactivity settings and standard form setup.
	/// </summary>
	public static class Forms
	{
		#region Fields and Properties

		/// <summary>
		/// Same dark blue as the title band, returned as a new value on each read.
		/// </summary>
		public static Color MainFormBackColor				// Main form back colour
		{ get { return Color.FromArgb(1, 53, 101); } }  // DARK BLUE

		public static Color FormTitleBackColor				// Back colour for form title bands
		{ get { return Color.FromArgb(1, 53, 101); } }  // DARK BLUE

		public static Color FormTitleForeColor				// Text colour for form title bands
		{ get { return Color.WhiteSmoke; } }  // WHITE

		// Auto logoff after inactivity
		public static int MinutesInactivity { get; set; }  // Minutes of inactivity before logging off

		// Auto logoff after inactivity
		public static Timer TimeOutTimer { get; set; }  // Timer to check for inactivity
		
		#endregion


		#region Forms methods

		/// <summary>
		/// Only a direct child control named "lblTitle" is styled; forms without one just get the
		/// window title.
		/// </summary>
		public static void Set(Form frm)
		{
			frm.Text = "Dalritro " + Application.ProductName;

			// The cast throws if a control named lblTitle exists but is not a Label.
			Label titleLabel = (Label)frm.Controls["lblTitle"];
			if (titleLabel != null)
			{
				titleLabel.BackColor = Forms.FormTitleBackColor;
				titleLabel.ForeColor = Forms.FormTitleForeColor;
			}
		}
		#endregion


	}
}
