/*
 * Creates SampleHistoryItem objects that describe an action taken on a sample, without saving
 * them. The three GetItem overloads differ only in where the sample identity comes from: nothing,
 * separate strings, or a Sample object. Each overload then passes the item to SetDetails, which
 * chooses translated text for the action. Translator.GetString is given a key and English text,
 * and for some actions also the caller's args. UpdateChildIDAfterInsert is only stored on the item
 * here.
 */
using Gnosis.Globalizer;
using IxreRio.BO;
using IxreRio.DA;
using System;
using System.Data;
using System.Text;

namespace IxreRio.BL
{
	/// <summary>
	/// Builds localized history entries for sample actions. None of the methods here write to the
	/// database.
	/// </summary>
	public class HistoryManager
	{
		// Does not add to database
		public static SampleHistoryItem GetItem(SampleHistoryAction action)
		{
			// SampleID, number, project and batch keep the values a new SampleHistoryItem starts
			// with.
			SampleHistoryItem obj = new SampleHistoryItem();
			// Args are null here, so this overload suits actions whose text has no {n}
			// placeholders.
			SetDetails(obj, action, null);
			return obj;
		}

		// Does not add to database
		public static SampleHistoryItem GetItem(string sampleNo, string projectName, string batchNo, SampleHistoryAction action, string[] args = null, bool updateChildID = false)
		{
			SampleHistoryItem obj = new SampleHistoryItem();
			// The sample number is taken to be one leading character followed by digits. For
			// example, "S123" gives SampleID 123. A number whose remainder is not digits throws
			// FormatException.
			if(!String.IsNullOrEmpty(sampleNo)) { obj.SampleID = Convert.ToInt32(sampleNo.Substring(1)); }
			// The raw string is stored even when it is null or empty, and in that case SampleID is
			// never set.
			obj.SampleNumber = sampleNo;
			obj.ProjectName = projectName;
			obj.BatchNumber = batchNo;
			// The flag is only copied onto the item; nothing in this class reads it.
			obj.UpdateChildIDAfterInsert = updateChildID;

			// SetDetails runs last and writes only ActionType and ActionDetails, so the identity
			// fields set above are kept.
			SetDetails(obj, action, args);
			return obj;
		}

		// Does not add to database
		public static SampleHistoryItem GetItem(Sample sample, SampleHistoryAction action, string[] args = null, bool updateChildID = false)
		{
			SampleHistoryItem obj = new SampleHistoryItem();
			// A null sample is accepted: the identity fields keep their starting values and the
			// item still gets its action text.
			if(sample != null)
			{
				// Here the ID comes straight from sample.ID, unlike the string overload, which
				// parses it out of the sample number.
				obj.SampleID = sample.ID;
				obj.SampleNumber = sample.Number;
				// sample.Project must be non-null, or this throws NullReferenceException.
				obj.ProjectName = sample.Project.Name;
				obj.BatchNumber = sample.BatchNumber;
			}
			obj.UpdateChildIDAfterInsert = updateChildID;

			SetDetails(obj, action, args);
			return obj;
		}

		/// <summary>
		/// Fills ActionType and ActionDetails from translated strings, and args fill the {n}
		/// placeholders. An action with no case here leaves both fields unset, and Edit sets only
		/// ActionType. Some details end with "\r\n" and others do not.
		/// </summary>
		private static void SetDetails(SampleHistoryItem item, SampleHistoryAction action, string[] args)
		{
			// Several actions share an ActionType key and differ only in their details, so code
			// that tells them apart needs to compare ActionDetails.
			switch(action)
			{
				#region New Sample

				case SampleHistoryAction.New:
					item.ActionType = Translator.GetString("NEW_SAMPLE", "New sample");
					item.ActionDetails = Translator.GetString("SAMPLE_ADDED_DB", "Sample added to database") + "\r\n";
					break;

				#endregion
				#region Import

				case SampleHistoryAction.ImportNew:
					item.ActionType = Translator.GetString("IMPORT_SAMPLE_NEW", "Import (new)");
					item.ActionDetails = Translator.GetString("SAMPLE_IMPORTED_DB", "Sample imported to database") + "\r\n";
					break;

				// Uses the same details key as ImportNew, so only ActionType separates an update
				// import from a new one.
				case SampleHistoryAction.ImportUpdate:
					item.ActionType = Translator.GetString("IMPORT_SAMPLE_UPDATE", "Import (update)");
					item.ActionDetails = Translator.GetString("SAMPLE_IMPORTED_DB", "Sample imported to database") + "\r\n";
					break;

				#endregion
				#region Edit

				// Because this case sets no ActionDetails, a fresh item from GetItem keeps
				// whatever details it started with.
				case SampleHistoryAction.Edit:
					item.ActionType = Translator.GetString("EDIT", "Edit");
					break;

				// Shares the "EDIT" type with plain Edit but, unlike Edit, also fills the details.
				case SampleHistoryAction.EditDuringSplit:
					item.ActionType = Translator.GetString("EDIT", "Edit");
					item.ActionDetails = Translator.GetString("SAMPLE_EDIT_SPLIT", "Sample edited during split") + "\r\n";
					break;

				#endregion
				#region Sample Movement

				case SampleHistoryAction.Movement:
					item.ActionType = Translator.GetString("MOVEMENT", "Movement");
					// Callers must pass at least one arg for {0}.
					item.ActionDetails = Translator.GetString("SAMPLE_MOVED_TO", "Sample moved to {0}", args);
					break;

				#endregion
				#region Sample Retiring

				case SampleHistoryAction.Retired:
					item.ActionType = Translator.GetString("RETIRED", "Retired");
					item.ActionDetails = Translator.GetString("SAMPLE_RETIRED", "Sample retired");
					break;

				// Both retire cases use the "RETIRED" type; the details show whether a split came
				// first.
				case SampleHistoryAction.RetiredAfterSplit:
					item.ActionType = Translator.GetString("RETIRED", "Retired");
					item.ActionDetails = Translator.GetString("SAMPLE_RETIRED_SPLIT", "Sample retired after split");
					break;

				// Un-retiring is also filed under the "RETIRED" type, so only the SAMPLE_UNRETIRED
				// details mark the reverse action.
				case SampleHistoryAction.Unretired:
					item.ActionType = Translator.GetString("RETIRED", "Retired");
					item.ActionDetails = Translator.GetString("SAMPLE_UNRETIRED", "Sample un-retired");
					break;

				#endregion
				#region Disposing

				case SampleHistoryAction.Disposed:
					item.ActionType = Translator.GetString("DISPOSED", "Disposed");
					item.ActionDetails = Translator.GetString("SAMPLE_DISPOSED", "Sample disposed");
					break;

				case SampleHistoryAction.DisposedAfterSplit:
					item.ActionType = Translator.GetString("DISPOSED", "Disposed");
					item.ActionDetails = Translator.GetString("SAMPLE_DISPOSED_SPLIT", "Sample disposed after split");
					break;

				#endregion
				#region Booking In / Out

				case SampleHistoryAction.BookIn:
					item.ActionType = Translator.GetString("BOOK_IN", "Book In");
					item.ActionDetails = Translator.GetString("SAMPLE_BOOKED_IN", "Sample booked IN");
					break;

				// Uses the same "BOOK_IN" type as a manual book-in; only the details show that it
				// was automatic.
				case SampleHistoryAction.BookInAuto:
					item.ActionType = Translator.GetString("BOOK_IN", "Book In");
					item.ActionDetails = Translator.GetString("AUTO_BOOK_IN", "Sample automatically booked IN");
					break;

				case SampleHistoryAction.BookOut:
					item.ActionType = Translator.GetString("BOOK_OUT", "Book Out");
					item.ActionDetails = Translator.GetString("SAMPLE_BOOKED_OUT", "Sample booked OUT");
					break;

				#endregion
				#region Parent / Child

				case SampleHistoryAction.Parent:
					item.ActionType = Translator.GetString("PARENT", "Parent");
					// No args are passed here, so "{0}" stays as literal text in the details.
					item.ActionDetails = Translator.GetString("SAMPLE_GEN_CHILD", "Sample used to generate child ({0})");
					break;

				case SampleHistoryAction.Child:
					item.ActionType = Translator.GetString("CHILD", "Child");
					item.ActionDetails = Translator.GetString("SAMPLE_FROM_PARENT", "Sample generated from parent");
					break;

				#endregion
				#region Mobile Sample Movement

				case SampleHistoryAction.MovementMobile:
					item.ActionType = Translator.GetString("MOVEMENT_MOBILE", "Movement (Mobile)");
					// Needs two args, for {0} and {1}.
					item.ActionDetails = Translator.GetString("SAMPLE_MOVED_TO_MOBILE", "Sample moved to {0} by {1}", args);
					break;

				#endregion
				#region Mobile Sample Retiring

				case SampleHistoryAction.RetiredMobile:
					item.ActionType = Translator.GetString("RETIRED_MOBILE", "Retired (Mobile)");
					// One arg fills the {0} after "by". DisposedMobile, BookInMobile and
					// BookOutMobile follow the same one-arg pattern.
					item.ActionDetails = Translator.GetString("SAMPLE_RETIRED_MOBILE", "Sample retired by {0}", args);
					break;

				#endregion
				#region Mobile Disposing

				case SampleHistoryAction.DisposedMobile:
					item.ActionType = Translator.GetString("DISPOSED_MOBILE", "Disposed (Mobile)");
					item.ActionDetails = Translator.GetString("SAMPLE_DISPOSED_MOBILE", "Sample disposed by {0}", args);
					break;

				#endregion
				#region Booking In / Out

				case SampleHistoryAction.BookInMobile:
					item.ActionType = Translator.GetString("BOOK_IN_MOBILE", "Book In (Mobile)");
					item.ActionDetails = Translator.GetString("SAMPLE_BOOKED_IN_MOBILE", "Sample booked in by {0}", args);
					break;

				case SampleHistoryAction.BookOutMobile:
					item.ActionType = Translator.GetString("BOOK_OUT_MOBILE", "Book Out (Mobile)");
					item.ActionDetails = Translator.GetString("SAMPLE_BOOKED_OUT_MOBILE", "Sample booked out by {0}", args);
					break;

				#endregion
				#region Label printed

				case SampleHistoryAction.LabelPrinted:
					item.ActionType = Translator.GetString("LABEL", "Label");
					item.ActionDetails = Translator.GetString("LABEL_PRINTED", "Label printed") + "\r\n";
					break;

				#endregion

				#region Audited
				// Needs one arg, the audit name for {0}. AuditSampleMissing below needs the same
				// single arg.
				case SampleHistoryAction.AuditNoException:
					item.ActionType = Translator.GetString("AUDITED", "Audited");
					item.ActionDetails = Translator.GetString("AUDITED_RESULT_NO_EXCEPTION", "Audit name: {0}, Exception: (None)", args);
					break;

				case SampleHistoryAction.AuditLocationMismatch:
					item.ActionType = Translator.GetString("AUDITED", "Audited");
					// Needs three args, for {0} to {2}.
					item.ActionDetails = Translator.GetString("AUDITED_RESULT_LOC_MISMATCH", "Audit name: {0}, Exception: {1} ({2})", args);
					break;

				case SampleHistoryAction.AuditSampleMissing:
					item.ActionType = Translator.GetString("AUDITED", "Audited");
					item.ActionDetails = Translator.GetString("AUDITED_RESULT_SAMPLE_MISSING", "Audit name: {0}, Exception: Sample missing", args);
					break;
				#endregion
                #region Location Samples
                // Uses the same details key as Move, so both read "Sample moved to …".
                case SampleHistoryAction.LocationMoved:
                    item.ActionType = Translator.GetString("LOCATION_MOVED", "Location moved");
                    item.ActionDetails = Translator.GetString("SAMPLE_MOVED_TO", "Sample moved to {0}", args);
                    break;

                case SampleHistoryAction.LocationRenamed:
                    // Needs one arg, the new location for {0}. This is the last case; any action
                    // not listed leaves both fields untouched.
                    item.ActionType = Translator.GetString("LOCATION_RENAMED", "Location renamed");
                    item.ActionDetails = Translator.GetString("LOCATION_RENAMED_NEWLOC", "New location: {0}", args);
                    break;

                    #endregion

			}
		}
	}
}
