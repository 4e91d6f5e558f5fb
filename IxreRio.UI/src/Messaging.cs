/*
 * Wraps MessageBox so that each kind of prompt has a fixed button set and icon, with text and
 * caption passed through Translate first. Each string is replaced by a Translator lookup only when
 * its key is given. Otherwise it is shown exactly as passed, so without a key, args do not fill
 * placeholders.
 */
using System;
using System.Windows.Forms;
using Gnosis.Logging;
using Gnosis.Globalizer;

namespace IxreRio.UI
{
	public class Messaging
	{
		/// <summary>
		/// MessageBox blocks, so the log entry is written only after the user closes the box. The
		/// body shows the message and then ex.ToString(), which adds the exception type and stack
		/// trace.
		/// </summary>
		public static void ShowRuntimeError(Exception ex, string methodName)
		{
			MessageBox.Show(ex.Message + "\r\n\r\nStack trace:\r\n" + ex.ToString(), "Runtime Error - " + methodName,
				MessageBoxButtons.OK, MessageBoxIcon.Error);
			RuntimeErrorLog.Write(ex, methodName);
		}

		/// <summary>
		/// Translate rewrites only this method's copies of text and caption, so the caller's
		/// strings stay unchanged.
		/// </summary>
		public static void ShowInformation(string text, string caption,
		                                   string translatorTextKey = null, string translatorCaptionKey = null, 
										   string[] args = null, string suffixText = null, string argCaption = null, 
										   string suffixCaption = null)
		{
			Translate(ref text, ref caption, translatorTextKey, translatorCaptionKey, args, suffixText, argCaption, 
				suffixCaption);
			MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static void ShowExclamation(string text, string caption,
		                                   string translatorTextKey = null, string translatorCaptionKey = null, 
										   string[] args = null, string suffixText = null, string argCaption = null, 
										   string suffixCaption = null)
		{
			Translate(ref text, ref caption, translatorTextKey, translatorCaptionKey, args, suffixText, argCaption, 
				suffixCaption);
			MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Unlike the other helpers this always translates, with prefix filling {0}. For example,
		/// prefix Quantity gives "Quantity is not a valid number." in the default wording.
		/// </summary>
		public static void ShowNotValidNumber(string prefix)
		{
			string text = Translator.GetString("INVALID_NUMBER", "{0} is not a valid number.", prefix);
			string caption = Translator.GetString("DATA_VALIDATION", "Data Validation");
			MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Returns Yes or No. The icon defaults to a question mark but can be overridden.
		/// </summary>
		public static DialogResult ShowYesNo(string text, string caption,
		                                     string translatorTextKey = null, string translatorCaptionKey = null, 
											 string[] args = null, string suffixText = null, string argCaption = null, 
											 string suffixCaption = null, MessageBoxIcon icon = MessageBoxIcon.Question)
		{
			Translate(ref text, ref caption, translatorTextKey, translatorCaptionKey, args, suffixText, argCaption, 
				suffixCaption);
			return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, icon);
		}

		/// <summary>
		/// Returns OK or Cancel; closing the box with Escape or the close button gives Cancel.
		/// </summary>
		public static DialogResult ShowOKCancel(string text, string caption,
		                                        string translatorTextKey = null, string translatorCaptionKey = null, 
												string[] args = null, string suffixText = null, string argCaption = null, 
												string suffixCaption = null, MessageBoxIcon icon = MessageBoxIcon.Question)
		{
			Translate(ref text, ref caption, translatorTextKey, translatorCaptionKey, args, suffixText, argCaption, 
				suffixCaption);
			return MessageBox.Show(text, caption, MessageBoxButtons.OKCancel, icon);
		}

		/// <summary>
		/// Shows an OK box with the Stop icon and returns nothing.
		/// </summary>
		public static void ShowCriticalStop(string text, string caption,
		                                    string translatorTextKey = null, string translatorCaptionKey = null, 
											string[] args = null, string suffixText = null, string argCaption = null, 
											string suffixCaption = null)
		{
			Translate(ref text, ref caption, translatorTextKey, translatorCaptionKey, args, suffixText, argCaption, 
				suffixCaption);
			MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
		}

		/// <summary>
		/// Text and caption are translated independently: text uses args and suffixText, caption
		/// uses argCaption and suffixCaption. A null or empty key leaves its string as passed, so a
		/// caption key with no text key gives a translated caption over raw text.
		/// </summary>
		private static void Translate(ref string text, ref string caption,
		                              string translatorTextKey = null, string translatorCaptionKey = null, 
									  string[] args = null, string suffixText = null, string argCaption = null, 
									  string suffixCaption = null)
		{
			if (!String.IsNullOrEmpty(translatorTextKey))
				text = Translator.GetString(translatorTextKey, text, args, suffixText);

			if (!String.IsNullOrEmpty(translatorCaptionKey)) 
				caption = Translator.GetString(translatorCaptionKey, caption, argCaption, suffixCaption);
		}
	}
}
