using System;

namespace IxreRio.UI
{
    public partial class frmMain : C1.Win.C1Ribbon.C1RibbonForm
    {
        #region UserActivityFilter
        /// <summary>
        /// Declaring Message Filter class to filter the mouse and key events of the current application
        /// and restart the timout timer as these events determines the user activity
        /// </summary>
        public class UserActivityFilter : System.Windows.Forms.IMessageFilter
        {
            /// <summary>
            /// implementing PreFilterMessage to filter the message back to windows message loop
            /// according to the conditions we need to restart the timout timer
            /// If the event is not a user activity event messages are dispatched as usual
            /// </summary>
            /// <param name="m"></param>
            /// <returns></returns>
            public bool PreFilterMessage(ref System.Windows.Forms.Message m)
            {
                if (BO.Config.AutoLogout && BO.Config.AutoLogoutInterval > 0)
                {
                    // Win32 message codes for the left, middle and right button-down messages and
                    // for key-down. Button-up, mouse-move and wheel messages are not counted as
                    // activity.
                    int WM_LBUTTONDOWN = 0x201;
                    int WM_MBUTTONDOWN = 0x207;
                    int WM_RBUTTONDOWN = 0x204;
                    int WM_KEYDOWN = 0x100;
                    // if the events are user activity events we nee to restart the timer
                    if (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_MBUTTONDOWN || m.Msg == WM_RBUTTONDOWN || m.Msg == WM_KEYDOWN)
                    {
                        // Resetting the minute count together with restarting the timer begins the
                        // idle period again from zero.
                        Forms.MinutesInactivity = 0;
                        TimeOutTimer.Restart();
                    }
                }
                // Returning false always lets the message continue to its control, so activity is
                // only observed here and never swallowed.
                return false;
            }
        }
        #endregion

        private enum ViewMode
        {
            Locations,
            Search,
            Alerts,
        }

        public class AlertNodeSorter : System.Collections.IComparer
        {
            public int Compare(Object x, Object y)
            {
                // Both arguments are cast to TreeNode; any other object throws
                // InvalidCastException.
                System.Windows.Forms.TreeNode nodeX = (System.Windows.Forms.TreeNode)x;
                System.Windows.Forms.TreeNode nodeY = (System.Windows.Forms.TreeNode)y;

                // Image indexes are compared as text, not as numbers, so 10 sorts before 2; nodes
                // with the same icon compare equal.
                return String.Compare(nodeX.ImageIndex.ToString(), nodeY.ImageIndex.ToString(), StringComparison.CurrentCultureIgnoreCase);
            }
        }
    }
}
