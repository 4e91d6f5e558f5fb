/*
 * Holds static helpers shared by the UI forms. The pickers show a dialog modally and return its
 * selection only when the user closes it with OK. Retire and dispose flows turn a
 * SampleUpdateResult into a translated summary with GetUpdateResultMessage. RetireSamples shows
 * that summary first as a preview to confirm, then retires through SampleManager and reports the
 * count. The rest sets up labels and number boxes, prints a C1FlexGrid on the configured report
 * printer, lists the cultures found as translation resource files, and orders location tree nodes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using Gnosis.Logging;
using Gnosis.AlphaNumericSorter;
using Gnosis.Globalizer;
using C1.Win.C1FlexGrid;
using IxreRio.BO;
using IxreRio.UI;
using Dalritro.Samples.RegistryManager;

using IxreRio.BL;

namespace IxreRio.UI
{
	/// <summary>
	/// Must be static and non-generic so that the Label extension methods below can be declared in
	/// it.
	/// </summary>
	public static class Common
	{
		#region Support methods

		/// <summary>
		/// Shows the reason picker modally for the given type and returns the chosen Reason, or
		/// null for any dialog result other than OK, so callers must treat null as cancelled.
		/// </summary>
		public static Reason GetReason(ReasonType type)
		{
			Reason reason = null;
			// The selection is copied out inside the using block, before the form is disposed.
			using (frmReasonSelect frm = new frmReasonSelect())
			{
				frm.Type = type;
				frm.ShowDialog();
				if (frm.DialogResult == DialogResult.OK) reason = frm.SelectedReason;
			}

			return reason;
		}

		/// <summary>
		/// Passes each optional argument to the selector form as given, null and false included,
		/// and returns the selected location on OK or null otherwise.
		/// </summary>
		public static Location GetLocation(LocationSelectorMode mode, Location expandTo = null,
			Location moveLocation = null, string currentPath = null, bool showDisposed = false)
		{
			Location selectedLocation = null;
			using (frmLocationSelector frm = new frmLocationSelector())
			{
				frm.Mode = mode;
				frm.ExpandToLocation = expandTo;
				frm.LocationToMove = moveLocation;
				frm.CurrentPath = currentPath;
				frm.ShowDisposed = showDisposed;

				frm.ShowDialog();
				if (frm.DialogResult == DialogResult.OK) selectedLocation = frm.SelectedLocation;
			}

			return selectedLocation;
		}

		/// <summary>
		/// Returns the edited text on OK and null on any other close, so null means no edit rather
		/// than empty text. The form gets projectID 0 and a null parent when the caller supplies
		/// none.
		/// </summary>
		public static string GetEditText(SingleItemEditMode mode, int projectID = 0, Location parentLocation = null)
		{
			string selectedText = null;
			using (frmEditText frm = new frmEditText())
			{
				frm.Mode = mode;
				frm.ProjectID = projectID;
				frm.ParentLocation = parentLocation;

				frm.ShowDialog();
				if (frm.DialogResult == DialogResult.OK) selectedText = frm.TextToEdit;
			}

			return selectedText;
		}

		/// <summary>
		/// Returns true when each sample can have its own free sub-location of moveToLoc. For
		/// example, 3 samples against 3 free sub-locations pass, while 5 samples against 3 show the
		/// warning and return false. The warning is raised here, so callers only need to stop on
		/// false.
		/// </summary>
		public static bool SufficientSubLocations(SampleList samples, Location moveToLoc)
		{
			if (samples.Count > moveToLoc.AvailableSubLocations.Count)
			{
				// The three array entries fill {0}, {1} and {2} in order: the target path, the
				// free count and the sample count.
				Messaging.ShowExclamation("There are not enough free sub-locations in {0} ({1}) to move the selected samples ({2}).",
					"Move Samples", "NOT_ENOUGH_SUBLOCS", "MOVE_SAMPLES", 
					new string[]{ moveToLoc.FullPathNoRoot, moveToLoc.AvailableSubLocations.Count.ToString(), samples.Count.ToString() });
				
				return false;
			}

			return true;
		}

		/// <summary>
		/// Mono leaves a number typed into an arrow box in its text without taking it into Value; this
		/// takes it, kept within the box's bounds. A changed Value raises ValueChanged as the arrows do.
		/// </summary>
		public static void TakeTypedNumber(NumericUpDown nud)
		{
			decimal typed;
			// Text that does not parse leaves Value unchanged. Parsed text is clamped: with
			// Minimum 0 and Maximum 10, a typed 25 becomes 10 and -3 becomes 0.
			if (Decimal.TryParse(nud.Text, out typed)) nud.Value = Math.Min(Math.Max(typed, nud.Minimum), nud.Maximum);
		}

		#endregion  // Support methods


		#region Retire/Dispose methods

		/// <summary>
		/// Builds the text in three parts: a count line for SuccessCount, then a block of non-zero
		/// failure counts when Success is false, then a question only when at least one sample can
		/// proceed. Each count uses a SINGLE key when it is exactly 1, and otherwise a MULTI key
		/// with the count as argument, so 0 successes reads as a plural line. Any updateType other
		/// than the five cases returns an empty string.
		/// </summary>
		public static string GetUpdateResultMessage(SampleUpdateResult result, string updateType)
		{
			// Add messages about failed samples
			string message = "";

			switch (updateType)
			{

				#region "Retire" results summary

				// Worked case: SuccessCount 3, one locked sample and two already retired give the
				// plural success line, the heading, the single locked line and the plural
				// already-retired line, then the retire question.
				case "Retire":
					if (result.SuccessCount != 1)
						message = Translator.GetString("RETIRED_SUCCESSFULLY_MULTI", "{0} samples will be retired.", 
							new string[] { result.SuccessCount.ToString() });
					else
						message = Translator.GetString("RETIRED_SUCCESSFULLY_SINGLE", "1 sample will be retired.");

					// The failure block depends on Success rather than on the counts. A failed
					// result whose counts are all zero still gets the heading on its own.
					if (!result.Success)
					{
						message += "\n\r\n\r";
						message += Translator.GetString("CANT_BE_RETIRED", "These samples cannot be retired:");
						message += "\n\r";
						if (result.LockedEditCount > 0)
						{
							if (result.LockedEditCount == 1)
								message += Translator.GetString("SAMPLE_LOCKED_USER_SINGLE", "1 sample is locked by another user.");
							else
								message += Translator.GetString("SAMPLE_LOCKED_USER_MULTI", "{0} samples are locked by other users.", 
									new string[] { result.LockedEditCount.ToString() });

							message += "\n\r";
						}
						if (result.DisposedCount > 0)
						{
							if (result.DisposedCount == 1)
								message += Translator.GetString("SAMPLE_DISPOSED_SINGLE", "1 sample has been disposed.");
							else
								message += Translator.GetString("SAMPLE_DISPOSED_MULTI", "{0} samples have been disposed.", 
									new string[] { result.DisposedCount.ToString() });

							message += "\n\r";
						}
						if (result.RetiredBookedInCount > 0)
						{
							if (result.RetiredBookedInCount == 1)
								message += Translator.GetString("SAMPLE_BOOKEDIN_SINGLE", "1 sample is currently booked in.");
							else
								message += Translator.GetString("SAMPLE_BOOKEDIN_MULTI", "{0} samples are currently booked in.", 
									new string[] { result.RetiredBookedInCount.ToString() });

							message += "\n\r";
						}
						// The last failure line gets no break after it, because the question, when
						// added, starts with its own double break.
						if (result.AlreadyRetiredCount > 0)
						{
							if (result.AlreadyRetiredCount == 1)
								message += Translator.GetString("SAMPLE_RETIRED_SINGLE", "1 sample is already retired.");
							else
								message += Translator.GetString("SAMPLE_RETIRED_MULTI", "{0} samples are already retired.", 
									new string[] { result.AlreadyRetiredCount.ToString() });
						}
					}

					// With no sample able to proceed the question is left out. The text then reads
					// as a plain notice, which is how RetireSamples shows it, with an OK button.
					if (result.SuccessCount > 0)
					{
						message += "\n\r\n\r";
						message += Translator.GetString("CONFIRM_RETIRE", "Are you sure you want to retire the selected samples?");
					}

					break;

				#endregion // "Retire" results summary


				#region "Unretire" results summary

				// Uses the same layout as Retire, but the final failure line reports
				// NotRetiredCount instead of AlreadyRetiredCount.
				case "Unretire":
					if (result.SuccessCount != 1)
						message = Translator.GetString("UNRETIRED_SUCCESSFULLY_MULTI", "{0} samples will be un-retired.", 
							new string[] { result.SuccessCount.ToString() });
					else
						message = Translator.GetString("UNRETIRED_SUCCESSFULLY_SINGLE", "1 sample will be un-retired.");

					if (!result.Success)
					{
						message += "\n\r\n\r";
						message += Translator.GetString("CANT_BE_UNRETIRED", "These samples cannot be un-retired:");
						message += "\n\r";
						if (result.LockedEditCount > 0)
						{
							if (result.LockedEditCount == 1)
								message += Translator.GetString("SAMPLE_LOCKED_USER_SINGLE", "1 sample is locked by another user.");
							else
								message += Translator.GetString("SAMPLE_LOCKED_USER_MULTI", "{0} samples are locked by other users.", 
									new string[] { result.LockedEditCount.ToString() });

							message += "\n\r";
						}
						if (result.DisposedCount > 0)
						{
							if (result.DisposedCount == 1)
								message += Translator.GetString("SAMPLE_DISPOSED_SINGLE", "1 sample has been disposed.");
							else
								message += Translator.GetString("SAMPLE_DISPOSED_MULTI", "{0} samples have been disposed.", 
									new string[] { result.DisposedCount.ToString() });

							message += "\n\r";
						}
						if (result.RetiredBookedInCount > 0)
						{
							if (result.RetiredBookedInCount == 1)
								message += Translator.GetString("SAMPLE_BOOKEDIN_SINGLE", "1 sample is currently booked in.");
							else
								message += Translator.GetString("SAMPLE_BOOKEDIN_MULTI", "{0} samples are currently booked in.", 
									new string[] { result.RetiredBookedInCount.ToString() });

							message += "\n\r";
						}
						if (result.NotRetiredCount > 0)
						{
							if (result.NotRetiredCount == 1)
								message += Translator.GetString("SAMPLE_UNRETIRED_SINGLE", "1 sample is not retired.");
							else
								message += Translator.GetString("SAMPLE_UNRETIRED_MULTI", "{0} samples are not retired.", 
									new string[] { result.NotRetiredCount.ToString() });
						}
					}

					if (result.SuccessCount > 0)
					{
						message += "\n\r\n\r";
						message += Translator.GetString("CONFIRM_UNRETIRE", "Are you sure you want to un-retire the selected samples?");
					}

					break;

				#endregion // "Unretire" results summary


				#region "RetireBatch" results summary
				
				// Uses the same counts and keys as Retire, apart from the default heading wording
				// and a closing question about the whole batch.
				case "RetireBatch":
					if (result.SuccessCount != 1)
						message = Translator.GetString("RETIRED_SUCCESSFULLY_MULTI", "{0} samples will be retired.", 
							new string[] { result.SuccessCount.ToString() });
					else
						message = Translator.GetString("RETIRED_SUCCESSFULLY_SINGLE", "1 sample will be retired.");

					if (!result.Success)
					{
						message += "\n\r\n\r";
						message += Translator.GetString("CANT_BE_RETIRED", "These samples will not be retired:");
						message += "\n\r";
						if (result.LockedEditCount > 0)
						{
							if (result.LockedEditCount == 1)
								message += Translator.GetString("SAMPLE_LOCKED_USER_SINGLE", "1 sample is locked by another user.");
							else
								message += Translator.GetString("SAMPLE_LOCKED_USER_MULTI", "{0} samples are locked by other users.", 
									new string[] { result.LockedEditCount.ToString() });

							message += "\n\r";
						}
						if (result.DisposedCount > 0)
						{
							if (result.DisposedCount == 1)
								message += Translator.GetString("SAMPLE_DISPOSED_SINGLE", "1 sample has been disposed.");
							else
								message += Translator.GetString("SAMPLE_DISPOSED_MULTI", "{0} samples have been disposed.", 
									new string[] { result.DisposedCount.ToString() });

							message += "\n\r";
						}
						if (result.RetiredBookedInCount > 0)
						{
							if (result.RetiredBookedInCount == 1)
								message += Translator.GetString("SAMPLE_BOOKEDIN_SINGLE", "1 sample is currently booked in.");
							else
								message += Translator.GetString("SAMPLE_BOOKEDIN_MULTI", "{0} samples are currently booked in.", 
									new string[] { result.RetiredBookedInCount.ToString() });

							message += "\n\r";
						}
						if (result.AlreadyRetiredCount > 0)
						{
							if (result.AlreadyRetiredCount == 1)
								message += Translator.GetString("SAMPLE_RETIRED_SINGLE", "1 sample is already retired.");
							else
								message += Translator.GetString("SAMPLE_RETIRED_MULTI", "{0} samples are already retired.", 
									new string[] { result.AlreadyRetiredCount.ToString() });
						}
					}

					if (result.SuccessCount > 0)
					{
						message += "\n\r\n\r";
						message += Translator.GetString("CONFIRM_RETIRE_BATCH", "Are you sure you want to retire all the samples in the selected batch?");
					}

					break;
				
				#endregion // "RetireBatch" results summary


				#region "Dispose" results summary for single samples

				// Dispose failures count DisposedBookedInCount and AlreadyDisposedCount. Unlike
				// the retire cases, no line is added for disposed samples.
				case "Dispose":
					if (result.SuccessCount != 1)
						message = Translator.GetString("DISPOSED_SUCCESSFULLY_MULTI", "{0} samples will be disposed.", 
							new string[] { result.SuccessCount.ToString() });
					else
						message = Translator.GetString("DISPOSED_SUCCESSFULLY_SINGLE", "1 sample will be disposed.");

					if (!result.Success)
					{
						message += "\n\r\n\r";
						message += Translator.GetString("CANT_BE_DISPOSED", "These samples will not be disposed:");
						message += "\n\r";
						if (result.LockedEditCount > 0)
						{
							if (result.LockedEditCount == 1)
								message += Translator.GetString("SAMPLE_LOCKED_USER_SINGLE", "1 sample is locked by another user.");
							else
								message += Translator.GetString("SAMPLE_LOCKED_USER_MULTI", "{0} samples are locked by other users.", 
									new string[] { result.LockedEditCount.ToString() });

							message += "\n\r";
						}
						if (result.DisposedBookedInCount > 0)
						{
							if (result.DisposedBookedInCount == 1)
								message += Translator.GetString("SAMPLE_BOOKEDIN_SINGLE", "1 sample is currently booked in.");
							else
								message += Translator.GetString("SAMPLE_BOOKEDIN_MULTI", "{0} samples are currently booked in.", 
									new string[] { result.DisposedBookedInCount.ToString() });

							message += "\n\r";
						}
						if (result.AlreadyDisposedCount > 0)
						{
							if (result.AlreadyDisposedCount == 1)
								message += Translator.GetString("SAMPLE_ALREADY_DISPOSED_SINGLE", "1 sample is already disposed.");
							else
								message += Translator.GetString("SAMPLE_ALREADY_DISPOSED_MULTI", "{0} samples are already disposed.", 
									new string[] { result.AlreadyDisposedCount.ToString() });
						}
					}
					if (result.SuccessCount > 0)
					{
						message += "\n\r\n\r";
						message += Translator.GetString("CONFIRM_DISPOSE", "Are you sure you want to dispose the selected samples?");
					}

					break;

				#endregion // "Dispose" results summary for single samples


				#region "Dispose" results summary for samples in a batch

				// Matches Dispose line for line except for the closing question key, which asks
				// about the whole batch.
				case "DisposeBatch":
					if (result.SuccessCount != 1)
						message = Translator.GetString("DISPOSED_SUCCESSFULLY_MULTI", "{0} samples will be disposed.", 
							new string[] { result.SuccessCount.ToString() });
					else
						message = Translator.GetString("DISPOSED_SUCCESSFULLY_SINGLE", "1 sample will be disposed.");

					if (!result.Success)
					{
						message += "\n\r\n\r";
						message += Translator.GetString("CANT_BE_DISPOSED", "These samples will not be disposed:");
						message += "\n\r";
						if (result.LockedEditCount > 0)
						{
							if (result.LockedEditCount == 1)
								message += Translator.GetString("SAMPLE_LOCKED_USER_SINGLE", "1 sample is locked by another user.");
							else
								message += Translator.GetString("SAMPLE_LOCKED_USER_MULTI", "{0} samples are locked by other users.", 
									new string[] { result.LockedEditCount.ToString() });

							message += "\n\r";
						}
						if (result.DisposedBookedInCount > 0)
						{
							if (result.DisposedBookedInCount == 1)
								message += Translator.GetString("SAMPLE_BOOKEDIN_SINGLE", "1 sample is currently booked in.");
							else
								message += Translator.GetString("SAMPLE_BOOKEDIN_MULTI", "{0} samples are currently booked in.", 
									new string[] { result.DisposedBookedInCount.ToString() });

							message += "\n\r";
						}
						if (result.AlreadyDisposedCount > 0)
						{
							if (result.AlreadyDisposedCount == 1)
								message += Translator.GetString("SAMPLE_ALREADY_DISPOSED_SINGLE", "1 sample is already disposed.");
							else
								message += Translator.GetString("SAMPLE_ALREADY_DISPOSED_MULTI", "{0} samples are already disposed.", 
									new string[] { result.AlreadyDisposedCount.ToString() });
						}
					}
					if (result.SuccessCount > 0)
					{
						message += "\n\r\n\r";
						message += Translator.GetString("CONFIRM_DISPOSE_BATCH", "Are you sure you want to dispose all the samples in the selected batch?");
					}

					break;

				#endregion // "Dispose" results summary for samples in a batch
			}
			
			return message;
		}

		/// <summary>
		/// Retires in two steps: GetRetireResult works out what would happen, and
		/// SampleManager.Retire acts only after the user answers Yes. The returned result depends
		/// on the path. When nothing can be retired it is the preview. After No, SuccessCount is 0
		/// and UserCancelled is set. Otherwise it is the result of the retire itself.
		/// </summary>
		public static SampleUpdateResult RetireSamples(List<int> sampleIDs)
		{
			SampleList failed;

			SampleUpdateResult result = SampleManager.GetRetireResult(sampleIDs, out failed);
			string message = Common.GetUpdateResultMessage(result, "Retire");  // Add messages about failed samples

			// When no sample can be retired the message has no question, so it gets an OK button
			// only and the preview result goes back unchanged.
			if (result.SuccessCount == 0)
			{
				Messaging.ShowInformation(message, "Retire Samples", null, "RETIRE_SAMPLES");
				
				return result;  // No samples can be retired
			}

			if (Messaging.ShowYesNo(message, "Retire Samples", null, "RETIRE_SAMPLES") == DialogResult.No)  // User cancelled
			{
				// SuccessCount is zeroed so callers see that nothing was retired. UserCancelled
				// tells this case apart from a preview in which no sample qualified.
				result.SuccessCount = 0;
				result.UserCancelled = true;

				return result;
			}

			// The preview result is replaced, so the count reported below and returned is the one
			// from the retire itself.
			result = SampleManager.Retire(sampleIDs);  // Retire the selected samples

			// The English text here is the default for a translator key, and {0} is filled from
			// the args array through Messaging.
			if (result.SuccessCount == 1)
				Messaging.ShowInformation("1 sample was successfully retired.", "Retire Samples",
					"CONFIRM_RETIRE_SINGLE", "RETIRE_SAMPLES");
			else
				Messaging.ShowInformation("{0} samples were successfully retired.", "Retire Samples",
					"CONFIRM_RETIRE_MULTI", "RETIRE_SAMPLES", new string[] {result.SuccessCount.ToString()});

			return result;
		}
		#endregion  // Retire/Dispose methods


		#region Extension methods

		/// <summary>
		/// Visibility comes from the untranslated text, so null text stays hidden even when a key
		/// is given, while an empty string still shows the label. With a key, the translated string
		/// replaces the text set above, and text is passed along with the key.
		/// </summary>
		public static void SetLabel(this Label label, string text, Color color, string translatorKey = null)
		{
			label.Text = text;
			label.ForeColor = color;
			label.Visible = (text != null);  // If the text is null then don't show label
			if (!String.IsNullOrEmpty(translatorKey)) label.Text = Translator.GetString(translatorKey, text);
		}

		/// <summary>
		/// LabelForeColor.AsDesign, and any value the switch does not list, leaves ForeColor as it
		/// is. Green maps to Color.DarkGreen, not Color.Green.
		/// </summary>
		public static void SetLabel(this Label label, string text, LabelForeColor color = LabelForeColor.AsDesign, string translatorKey = null)
		{
			label.Text = text;
			switch (color)
			{
				case LabelForeColor.Black:
					label.ForeColor = Color.Black;
					break;
				
				case LabelForeColor.Red:
					label.ForeColor = Color.Red;
					break;

				case LabelForeColor.Green:
					label.ForeColor = Color.DarkGreen;
					break;
			}

			label.Visible = (text != null);  // If the text is null then don't show label
			if (!String.IsNullOrEmpty(translatorKey)) label.Text = Translator.GetString(translatorKey, text);
		}

		/// <summary>
		/// Empties and hides the label, the same state SetLabel leaves for null text.
		/// </summary>
		public static void Clear(this Label label)
		{
			label.Text = null;
			label.Visible = false;
		}
		#endregion  // Extension methods


		#region UI Methods

		/// <summary>
		/// Prints a grid landscape using the specified report printer.
		/// The report printer should be specified by setting IxreRio.BO.Config.ReportPrinter.
		/// </summary>
		/// <param name="grid">The grid to print</param>
		/// <param name="headerText">The text to add to the top of the report.</param>
		internal static void PrintGrid(C1FlexGrid grid, string headerText)
		{
			// With no printer configured nothing is printed. The warning carries the Print History
			// caption whichever grid is being printed.
			if (String.IsNullOrEmpty(Config.ReportPrinter))
			{
				Messaging.ShowExclamation("Report printer is not specified in User Preferences.", "Print History",
					"REPORT_PRINTER_UNSPECIFIED", "PRINT_HISTORY");
				return;
			}

			// Settings go on the grid's PrintParameters document: landscape, with a margin of 50
			// on each side in the page settings' hundredths of an inch.
			GridPrinter printer = grid.PrintParameters;
			printer.PrintDocument.PrinterSettings.PrinterName = Config.ReportPrinter;
			printer.PrintDocument.DefaultPageSettings.Landscape = true;
			printer.PrintDocument.DefaultPageSettings.Margins.Left = 50;
			printer.PrintDocument.DefaultPageSettings.Margins.Right = 50;
			printer.PrintDocument.DefaultPageSettings.Margins.Bottom = 50;
			printer.PrintDocument.DefaultPageSettings.Margins.Top = 50;
			// The footer shows the print time in the short date and time pattern "g" of
			// Translator.CurrentFormatProvider.
			string footerText = Translator.GetString("PRINTED_ON", "Printed on {0}", DateTime.Now.ToString("g", Translator.CurrentFormatProvider));
			// The page setup and print dialogs both appear, so the user can still change the
			// printer and layout set above. FitToPageWidth scales the columns to one page width.
			grid.PrintGrid("System Report", PrintGridFlags.FitToPageWidth | PrintGridFlags.ShowPageSetupDialog | 
				PrintGridFlags.ShowPrintDialog, headerText, footerText);
		}

		/// <summary>
		/// Lists en-GB and en-US first, whether or not resource files exist for them. Each file in
		/// the language resources folder other than Translations.resources then adds one culture,
		/// so an en-GB or en-US file adds a second entry for that culture.
		/// </summary>
		public static List<CultureInfo> GetInstalledCultures()
		{
			List<CultureInfo> installedCultures = new List<CultureInfo>();
			installedCultures.Add(new CultureInfo("en-GB"));
			installedCultures.Add(new CultureInfo("en-US"));

			foreach(string file in Directory.GetFiles(Config.LanguageResourcesFolder))
			{
				string fileName = Path.GetFileName(file);
				if (fileName != "Translations.resources")
				{
					int dotPos = fileName.LastIndexOf(".");
					// For Translations.fr-FR.resources, dotPos is the index of the last dot, so
					// the substring from 13 up to it is fr-FR. A part that is not a culture name
					// makes the CultureInfo constructor throw.
					string cultureName = fileName.Substring(13, dotPos - 13);  // 13 = Length of "Translations."
					installedCultures.Add(new CultureInfo(cultureName));
				}
			}
			
			return installedCultures;
		}

		#endregion  // UI Methods


		#region Alphanumeric Comparer classes

		/// <summary>
		/// Sorts location tree nodes: image index LocationType.Dalritro (0) comes before
		/// LocationType.MySamples (9), and all other pairs compare by
		/// text in alphanumeric order.
		/// </summary>
		public class AlphanumLocationNodeSorter : IComparer
		{
			/// <summary>
			/// Only the ordered pair of those two image indexes is fixed. Any other pair, including
			/// two nodes with the same index, falls back to the text comparison, so two MySamples
			/// nodes are ordered by their text.
			/// </summary>
			public int Compare(Object x, Object y) 
			{
				// The casts throw InvalidCastException for any object that is not a TreeNode.
				TreeNode tx = (TreeNode)x;
				TreeNode ty = (TreeNode)y;

				int compareValue = 0;
				if (tx.ImageIndex == (int)LocationType.Dalritro && ty.ImageIndex == (int)LocationType.MySamples) 
					compareValue = -1;
				else if (tx.ImageIndex == (int)LocationType.MySamples && ty.ImageIndex == (int)LocationType.Dalritro) 
					compareValue = 1;
				else
					compareValue = AlphanumericStringSort.Compare(tx.Text, ty.Text);

				return compareValue;
			}
		} // End public class AlphanumLocationNodeSorter

		#endregion // Alphanumeric Comparer classes
	}
}
