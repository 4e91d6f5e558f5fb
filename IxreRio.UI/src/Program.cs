using System;
using System.Windows.Forms;

namespace IxreRio.UI
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// Every click and key press anywhere in the program restarts the auto-logout count.
			Application.AddMessageFilter(new frmMain.UserActivityFilter());
			Application.Run(new frmMain());
		}
	}
}
