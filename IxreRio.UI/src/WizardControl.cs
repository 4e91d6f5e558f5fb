using System.Drawing;
using System.Windows.Forms;

namespace IxreRio.UI
{
	/// <summary>
	/// A tab control for wizards: the pages fill the whole control over the tab strip, so the user
	/// moves between steps only with the wizard's own buttons (SelectedIndex).
	/// </summary>
	public class WizardControl : TabControl
	{
		public override Rectangle DisplayRectangle
		{
			get { return DesignMode ? base.DisplayRectangle : ClientRectangle; }
		}
	}
}
