/*
 * Borderless splash built in code, showing the product name and the translated version. " (Demo)"
 * is added to the name when Config.IsDemo is set. A click on the form or on either label, or the
 * timer's first tick after 3000 ms, runs CloseSplash. CloseSplash stops the timer before closing
 * so it cannot fire again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IxreRio.BO;

namespace IxreRio.UI
{
	/// <summary>
	/// Start-up splash: the program name and version. It closes itself after three seconds, or
	/// earlier on a click.
	/// </summary>
	public class frmSplash : Form
	{
		/// <summary>
		/// With only System.Windows.Forms imported, this is the Forms timer, so Tick runs on the UI
		/// thread and can close the form directly.
		/// </summary>
		private readonly Timer tmrClose = new Timer();
		private readonly Label lblProduct = new Label();
		private readonly Label lblVersion = new Label();

		public frmSplash()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			ClientSize = new Size(420, 200);
			BackColor = Forms.MainFormBackColor;
			ForeColor = Forms.FormTitleForeColor;

			lblProduct.Font = new Font("Segoe UI", 20F, FontStyle.Bold);
			lblProduct.TextAlign = ContentAlignment.MiddleCenter;
			lblProduct.SetBounds(0, 40, 420, 70);
			lblProduct.Text = Application.ProductName + (Config.IsDemo ? " (Demo)" : "");
			lblVersion.TextAlign = ContentAlignment.MiddleCenter;
			lblVersion.SetBounds(0, 120, 420, 30);
			lblVersion.Text = Gnosis.Globalizer.Translator.GetString("VERSION", "Version") + " " + Application.ProductVersion;
			Controls.Add(lblProduct);
			Controls.Add(lblVersion);

			Click += CloseSplash;
			lblProduct.Click += CloseSplash;
			lblVersion.Click += CloseSplash;
			tmrClose.Interval = 3000;
			tmrClose.Tick += CloseSplash;
			tmrClose.Start();
		}

		private void CloseSplash(object sender, EventArgs e)
		{
			tmrClose.Stop();
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			// The timer sits in no components container, so it has to be disposed here.
			if (disposing)
				tmrClose.Dispose();
			base.Dispose(disposing);
		}
	}
}
