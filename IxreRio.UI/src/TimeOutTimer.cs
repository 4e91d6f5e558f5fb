using System.Windows.Forms;

namespace IxreRio.UI
{
	/// <summary>
	/// The single auto-logout timer. frmMain attaches CheckTimeOut to its Tick and the user activity
	/// filter restarts it, so a full interval passes after each click or key press.
	/// </summary>
	public class TimeOutTimer : Timer
	{
		private static TimeOutTimer instance;

		private TimeOutTimer()
		{
		}

		public static TimeOutTimer Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new TimeOutTimer();
					Forms.TimeOutTimer = instance;
				}
				return instance;
			}
		}

		/// <summary>
		/// Starts the interval again. A stopped timer stays stopped, so activity while auto logout is
		/// off (or while logged out) does not start it.
		/// </summary>
		public static void Restart()
		{
			if (instance != null && instance.Enabled)
			{
				instance.Stop();
				instance.Start();
			}
		}
	}
}
