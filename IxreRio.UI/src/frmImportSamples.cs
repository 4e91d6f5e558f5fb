/*
 * Lets a user pick a project, choose a CSV file of samples, preview and validate every data line
 * in a grid, choose a location for new samples and then import them. Choosing a project builds the
 * grid columns, and choosing a file runs FillImportGrid, which sets the shared SamplesOK,
 * AllUpdate and NewSampleCount flags. CheckLocation combines those flags with the chosen location
 * to decide whether Import is enabled. Import rereads and revalidates the file through
 * GetImportSampleList, which builds Sample objects by reflection, asks for confirmation and hands
 * the list to ImportManager.Import while import events advance the progress bar. Both validation
 * passes index importSpecs by grid column position, so the columns from ConfigureListColumns must
 * exist before either pass runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using IxreRio.BO;
using IxreRio.UI;
using IxreRio.BL;
using Gnosis.Helpers;
using Gnosis.Globalizer;
using Dynamite;

namespace IxreRio.UI
{
	/// <summary>
	/// This form administers the importation of samples from a CSV file.
	/// </summary>
	public class frmImportSamples : System.Windows.Forms.Form
	{
		/// <summary>
		/// Backing field for Processing; it is written only through that property so the control
		/// lock stays in step with it.
		/// </summary>
		private bool mvarProcessing;

		private System.ComponentModel.IContainer components;
		internal Label lblTitle;
		internal Button cmdCancel;
		internal Button cmdImport;
		internal Label lblProject;
		internal ComboBox cboProject;
		internal Label lblDataFile;
		internal TextBox txtFilePath;
		internal Button cmdBrowseDataFile;
		internal TextBox txtLocation;
		internal Button cmdLocation;
		internal Label lblLocation;
		private DataGridView dgvImport;
		internal Label lblSampleDetails;
		internal Label lblProgress;
		private ProgressBar pbProgress;
		internal Label lblImportStatus;

		#region "   FORM CODE   "

		/// <summary>
		/// Indicates whether loading of the form and its contents is underway
		/// </summary>
		private bool Loading { get; set; }


		/// <summary>
		/// Indicates whether the form is processing data
		/// </summary>
		private bool Processing
		{
			get { return mvarProcessing; }
			// The setter locks the project combo and the browse, location and close buttons while
			// work runs. cmdImport is not touched here, so each caller enables or disables it
			// separately.
			set
			{
				mvarProcessing = value;
				cboProject.Enabled = !mvarProcessing;
				cmdBrowseDataFile.Enabled = !mvarProcessing;
				cmdLocation.Enabled = !mvarProcessing;
				cmdCancel.Enabled = !mvarProcessing;
			}
		}


		/// <summary>
		/// The selected project to import samples for. Optional.
		/// </summary>
		public Project SelectedProject { get; set; }


		/// <summary>
		/// The selected location to receive the new samples
		/// </summary>
		private Location SelectedLocation { get; set; }


		/// <summary>
		/// Indicates whethe the selected location is OK
		/// </summary>
		private bool LocationOK { get; set; }


		/// <summary>
		/// Indicates whether the import samples are OK
		/// </summary>
		private bool SamplesOK { get; set; }


		/// <summary>
		/// Indicates whether the import csv file contains updates for all samples
		/// </summary>
		private bool AllUpdate { get; set; }


		/// <summary>
		/// The number of new samples in the import file
		/// </summary>
		private int NewSampleCount { get; set; }


		/// <summary>
		/// Form constructor.
		/// </summary>
		public frmImportSamples()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Handles load event of the form.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmImportSamples_Load(object sender, EventArgs e)
		{
			// Loading stays true while the combo's DataSource and SelectedValue are set, so
			// cboProject_SelectedIndexChanged ignores those changes instead of clearing the form
			// and reloading the project.
			Loading = true;
			Forms.Set(this);
			Translate();
			FillProjectCombo();
			Loading = false;
		}

		/// <summary>
		/// Handles the form Closing event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmImportSamples_Closing(object sender, FormClosingEventArgs e)
		{
			// Closing is refused while Processing is true. Application.DoEvents in the progress
			// bar methods lets a close request arrive in the middle of a pass, and this check
			// keeps the form open until the pass ends.
			e.Cancel = Processing;
		}


		/// <summary>
		/// Translate form controls
		/// </summary>
		private void Translate()
		{
			// Under en-GB the English designer text is kept and no lookups are made.
			if (Translator.CurrentCulture == "en-GB")
				return;

			lblTitle.Translate("IMPORT_SAMPLES");
			lblProject.Translate("SELECT_PROJECT_IMPORT");
			lblDataFile.Translate("SELECT_DATA_FILE");
			lblSampleDetails.Translate("SAMPLE_DETAILS");
			lblLocation.Translate("SELECT_LOCATION_IMPORT");
			cmdImport.Translate("IMPORT");
			cmdCancel.Translate("CLOSE");
		}

		#endregion


		#region "   FORM METHODS   "

		/// <summary>
		/// Fills the project combo with either all projects, or just the project that was specified.
		/// </summary>
		private void FillProjectCombo()
		{
			// With no preset project, the list gets a "(Select)" entry and browsing stays off
			// until a real project is picked. With a preset project, that project is selected and
			// the columns are built here, because the selection handler is suppressed while
			// Loading is true.
			if (SelectedProject == null)
			{
				cboProject.DataSource = ProjectManager.GetList(Config.CurrentUser.ID, "(Select)");
				cmdBrowseDataFile.Enabled = false;
			}
			else
			{
				cboProject.DataSource = ProjectManager.GetList(Config.CurrentUser.ID, null);
				cboProject.SelectedValue = SelectedProject.ID;
				ConfigureListColumns();
				cmdBrowseDataFile.Enabled = true;
			}
		}


		/// <summary>
		/// Clears the form
		/// </summary>
		private void Clear()
		{
			// Called on every project change so that no grid, file or location from the previous
			// project remains.
			dgvImport.Rows.Clear();
			dgvImport.Columns.Clear();
			txtFilePath.Text = null;
			txtLocation.Text = null;
			cmdBrowseDataFile.Enabled = false;
			cmdImport.Enabled = false;
			Common.Clear(lblImportStatus);
			SelectedLocation = null;
		}


		/// <summary>
		/// Configure the grid columns to suit the selected project
		/// </summary>
		private void ConfigureListColumns()
		{
			// The layout is fixed: column 0 holds the status, then one column per importable field
			// in order, and the last column holds error details. With 3 importable fields there
			// are 5 columns, and the validation loops visit columns 1 to 3, using each column
			// number as the importSpecs key.
			dgvImport.Columns.Clear();

			string headerText = Translator.GetString("STATUS", "Status");
			dgvImport.Columns.Add(headerText, headerText);

			foreach (SampleField sf in SelectedProject.ImportableFields)
			{
				dgvImport.Columns.Add(sf.SQLColumnName, sf.DisplayName);
			}

			dgvImport.Columns.Add("ErrorDetails", Translator.GetString("ERROR_DETAILS", "Error Details"));

			dgvImport.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
			// Freezing the status column keeps it visible when the grid is scrolled sideways.
			dgvImport.Columns[0].Frozen = true;
		}


		/// <summary>
		/// Checks the selected location to see if it is OK
		/// </summary>
		private void CheckLocation()
		{
			Common.Clear(lblImportStatus);

			if (SelectedLocation == null)
			{
				LocationOK = false;
			}
			// If new samples are to be added to a location with sub locations, check that there are enough free sublocs for them
			else if (!AllUpdate && SelectedLocation.Type == LocationType.Box && SelectedLocation.HasSubLocations)
			{
				LocationOK = SelectedLocation.AvailableSubLocations.Count >= NewSampleCount;
				if (!LocationOK)
				{
					Common.SetLabel(lblImportStatus, "Insufficient free sub-locations in the selected location.", Color.Red, "INSUFFICIENT_SUBLOCS_IN_LOC");
				}
			}
			else
			{
				LocationOK = true;		// location fine whether new + updates or just updates
			}

			// Import needs both flags, which is why CheckLocation runs after the grid is filled
			// and again after a location is picked.
			if (SamplesOK && LocationOK)
			{
				Common.SetLabel(lblImportStatus, "Import validation succeeded. Click Import to continue.", Color.DarkGreen, "IMPORT_VALIDATION_OK");
				cmdImport.Enabled = true;
			}
			else
			{
				cmdImport.Enabled = false;
			}
		}


		/// <summary>
		/// Fills the import sample list grid with the contents of the selected file to allow the user to validate it before importing.
		/// </summary>
		private void FillImportGrid(string filePath)
		{
			try
			{
				// The flags start optimistic. Any failed row clears SamplesOK, and each row with a
				// blank Number clears AllUpdate and adds one to NewSampleCount.
				SamplesOK = true;
				AllUpdate = true;
				NewSampleCount = 0;

				string[] csvData = null;
				dgvImport.Rows.Clear();
				Dictionary<int,ImportColumnSpec> importSpecs = null;
				string errorMessage = null;

				// ValidateFile returns the file's lines, the column specs keyed by grid column and
				// an error message. On failure the method returns before Processing is set, though
				// the finally block still runs.
				if (!ImportManager.ValidateFile(filePath, SelectedProject, out csvData, out importSpecs, out errorMessage))
				{
					Messaging.ShowExclamation(errorMessage, "Import File Error", null, "IMPORT_FILE_ERROR");
					return;
				}

				Processing = true;
				cmdImport.Enabled = false;

				// empty list is fine as we just want the ids to check duplicates of external ref
				SampleList existingSamples = SampleManager.GetImportValidationList();

				List<string> externalRefs = new List<string>();

				dgvImport.SuspendLayout();
				Common.Clear(lblImportStatus);

				// The range 0 to Length-1 matches the row index used below, so the bar fills as
				// the rows are processed.
				InitializeProgressBar(0, csvData.Length - 1, Translator.GetString("VALIDATING_DATA_FILE", "Validating data file..."));

				for (int row = 1; row < csvData.Length; row++)
				{
					if (!string.IsNullOrEmpty(csvData[row]))
					{
						bool rowOk = true;
						int updateSampleID = 0;

						// Split the data line
						List<string> rowItems = ImportManager.GetCleanedList(csvData[row].Split(Config.CSVFieldSeparator.ToCharArray()));

						// Create a new row in the grid and add a blank Status cell 
						DataGridViewRow gridRow = new DataGridViewRow();
						// Cells are added in the same order as ConfigureListColumns, so each cell
						// index equals its column index.
						gridRow.Cells.Add(new DataGridViewTextBoxCell()); 

						// Add the other cells that correspond to the project's importable fields
						foreach (SampleField sf in SelectedProject.ImportableFields)
						{
							gridRow.Cells.Add(new DataGridViewTextBoxCell());
						}

						gridRow.Cells.Add(new DataGridViewTextBoxCell());	// for error messages

						string errorDetails = string.Empty;

						// Column 0 (status) and the last column (error details) are excluded.
						for (int gridColumn = 1; gridColumn < dgvImport.Columns.Count - 1; gridColumn++)
						{
							// Get the column for the spreadsheet data field (-1 if it doesn't have one)
							int dataFieldIndex = importSpecs[gridColumn].CSVDataFieldIndex;

							// Get the data
							string data = string.Empty;
							// An index of -1 means the field is absent from the file, so data
							// stays empty and a mandatory field fails. A line with fewer items
							// than the index throws, and the catch below ends the whole pass.
							if (dataFieldIndex > -1)
							{
								data = rowItems[dataFieldIndex];
								gridRow.Cells[gridColumn].Value = data;
							}

							// Check the data is not null if it is needed
							if (importSpecs[gridColumn].IsMandatory && string.IsNullOrEmpty(data))
							{
								rowOk = false;
								errorDetails = Translator.GetString("MANDATORY_DATA_MISSING", "Mandatory data missing, ");
								gridRow.Cells[gridColumn].Value = Translator.GetString("MISSING_BRACKETS", "(Missing)");
								gridRow.Cells[gridColumn].Style.ForeColor = Color.Red;
							}

							// New samples will not have a value for Number
							if (importSpecs[gridColumn].SamplePropertyName == "Number")
							{
								// A blank Number marks a new sample, and the cell shows "(New)".
								if (string.IsNullOrEmpty(data))
								{
									gridRow.Cells[gridColumn].Value = Translator.GetString("NEW_BRACKETS", "(New)");
									AllUpdate = false;
									NewSampleCount++;
								}
								else
								{
									// A filled Number must match an existing sample with the same
									// project ID. Its ID is kept so that the external reference
									// check can exclude the sample itself.
									Sample existingSample = existingSamples.Find((s) => s.ProjectID == SelectedProject.ID && s.Number == data);
									if (existingSample == null)
									{
										rowOk = false;
										errorDetails += Translator.GetString("SAMP_NOT_IN_PROJECT", "Sample number does not exist in selected project, ");
										gridRow.Cells[gridColumn].Style.ForeColor = Color.Red;
									}
									else
									{
										updateSampleID = existingSample.ID;
									}
								}
							}

							// External reference must be unique within the project if supplied, so check
							if (importSpecs[gridColumn].IsExternalRefColumn && !string.IsNullOrEmpty(data))
							{
								Sample er = null;
								// updateSampleID is set while the Number column is processed, so
								// the self-exclusion only works when Number comes before the
								// external reference column in grid order.
								if (updateSampleID > 0)
								{
									er = existingSamples.Find((s) => s.ID != updateSampleID && s.ExternalRef == data);
								}
								else
								{
									er = existingSamples.Find((s) => s.ExternalRef == data);
								}
								if (er != null)
								{
									rowOk = false;
									errorDetails += Translator.GetString("EXT_REF_EXISTS", "External reference already exists,");
									gridRow.Cells[gridColumn].Style.ForeColor = Color.Red;
								}
								else if (externalRefs.Find((s) => s == data) != null)
								{
									rowOk = false;
									errorDetails += Translator.GetString("DUPE_EXT_REF_IN_FILE", "Duplicate external reference in file,");
									gridRow.Cells[gridColumn].Style.ForeColor = Color.Red;
								}
								else
								{
									externalRefs.Add(data);
								}

								er = null;
							}

                            // A limit of 0 or less means no limit. With a limit of 10, an
                            // 11-character value fails.
                            int maxTextFieldSize = importSpecs[gridColumn].MaxTextFieldSize;
                            if(maxTextFieldSize > 0 && data.Length > maxTextFieldSize)
                            {
                                rowOk = false;
                                errorDetails += Translator.GetString("IS_TOO_LONG", "{0} is too long,", dgvImport.Columns[gridColumn].HeaderText);
                                gridRow.Cells[gridColumn].Style.ForeColor = Color.Red;
                            }

                            // Check for numeric and datetime fields
							if (importSpecs[gridColumn].IsNumericField && !string.IsNullOrEmpty(data) && !Helpers.IsNumeric(data))
							{
								rowOk = false;
								errorDetails += Translator.GetString("MUST_BE_NUMERIC", "{0} must be numeric,", dgvImport.Columns[gridColumn].HeaderText);
								gridRow.Cells[gridColumn].Style.ForeColor = Color.Red;
							}

							if (importSpecs[gridColumn].IsDateField && !string.IsNullOrEmpty(data) && !Helpers.IsDate(data))
							{
								rowOk = false;
								errorDetails += Translator.GetString("IS_INVALID", "{0} is invalid,", dgvImport.Columns[gridColumn].HeaderText);
								gridRow.Cells[gridColumn].Style.ForeColor = Color.Red;
							}
						}

						// Add the row to the grid
						if (rowOk)
						{
							// A positive updateSampleID means the row matched an existing sample.
							if (updateSampleID > 0)
							{
								gridRow.Cells[0].Value = Translator.GetString("OK_UPDATE", "OK, update sample");
							}
							else
							{
								gridRow.Cells[0].Value = Translator.GetString("OK_NEW", "OK, new sample");
							}
							gridRow.Cells[0].Style.ForeColor = Color.Green;
						}
						else
						{
							SamplesOK = false;

							gridRow.Cells[0].Value = Translator.GetString("FAILED", "Failed");
							gridRow.Cells[0].Style.ForeColor = Color.Red;
							// The last two characters of the joined messages are dropped before
							// the text is placed in the error column.
							gridRow.Cells[gridRow.Cells.Count - 1].Value = errorDetails.Substring(0, errorDetails.Length - 2);
						}

						dgvImport.Rows.Add(gridRow);

						// The row index is used as the progress value, matching the range set
						// before the loop.
						UpdateProgressBar(row);
					}
				}

				HideProgressBar();
				dgvImport.ResumeLayout();

				// Check location selection
				CheckLocation();			
				
				// For an all-update file no location is needed, so the location controls are
				// cleared and disabled and Import is enabled whatever LocationOK is.
				if (SamplesOK)
				{
					if (AllUpdate)
					{
						SelectedLocation = null;
						lblLocation.Enabled = false;
						txtLocation.Text = null;
						cmdLocation.Enabled = false;
						cmdImport.Enabled = true;
					}
					else
					{
						// Any new row needs a location, so Import follows LocationOK from the
						// CheckLocation call above.
						lblLocation.Enabled = true;
						cmdLocation.Enabled = true;
						cmdImport.Enabled = LocationOK;
					}

					if (LocationOK)
					{
						Common.SetLabel(lblImportStatus, "Import validation succeeded. Click Import to continue.", Color.DarkGreen, "IMPORT_VALIDATION_OK");
					}
				}
				else
				{
					cmdImport.Enabled = false;
					Common.SetLabel(lblImportStatus, "Import validation failed. See Error details column.", Color.Red, "IMPORT_VALIDATION_FAILED");
				}

				existingSamples = null;
			}
			catch (Exception ex)
			{
				Messaging.ShowRuntimeError(ex, "frmImportSamples.FillImportGrid()");
			}
			finally
			{
				// Runs on success, on an exception and on the early return after a file error, so
				// controls are always unlocked and the bar hidden.
				Processing = false;
				HideProgressBar();
			}
		}


		/// <summary>
		/// Returns a SampleList with samples ready to be imported. The return value is null if the import file fails validation.
		/// </summary>
		/// <returns></returns>
		private SampleList GetImportSampleList(out int newCount, out int updateCount)
		{
			// A second, silent pass over the file that builds Sample objects for the import. It
			// returns null if the file fails ValidateFile, if any row fails or if an exception
			// occurs. In the failed-row case both counts are reset to 0.
			SampleList sampleList = new SampleList();
			newCount = 0;
			updateCount = 0;
			
			try
			{
				SamplesOK = true;

				string[] csvData = null;
				Dictionary<int, ImportColumnSpec> importSpecs = null;
				string errorMessage = null;

				if (!ImportManager.ValidateFile(txtFilePath.Text, SelectedProject, out csvData, out importSpecs, out errorMessage))
				{
					return null;
				}

				Processing = true;
				cmdImport.Enabled = false;

				int updateSampleID = 0;						// To hold id of existing sample if we are updating

				SampleList existingSamples = SampleManager.GetImportValidationList();

				InitializeProgressBar(0, csvData.Length - 1, Translator.GetString("BUILDING_SAMPLES", "Building samples to import..."));

				for (int row = 1; row < csvData.Length; row++)
				{
					if (!string.IsNullOrEmpty(csvData[row]))
					{
						// The Project and Location set here apply only to new rows. When Number is
						// filled, samp is replaced by the object from SampleManager.GetSingle
						// during that column's iteration, and later columns write to the
						// replacement.
						Sample samp = new Sample();

						samp.Project = SelectedProject;
						samp.Location = SelectedLocation;

						bool rowOk = true;

						List<string> rowItems = ImportManager.GetCleanedList(csvData[row].Split(Config.CSVFieldSeparator.ToCharArray()));

						string errorDetails = string.Empty;

						for (int gridColumn = 1; gridColumn < dgvImport.Columns.Count - 1; gridColumn++)
						{
							// Get the column for the spreadsheet data field (-1 if it doesn't have one)
							int dataFieldIndex = importSpecs[gridColumn].CSVDataFieldIndex;

							// Get the data
							string data = string.Empty;
							if (dataFieldIndex > -1)
							{
								// Values are trimmed in this pass; the preview pass stores them
								// untrimmed.
								data = rowItems[dataFieldIndex].Trim();
							}

							// Check the data is not null if it is needed
							if (importSpecs[gridColumn].IsMandatory && string.IsNullOrEmpty(data))
							{
								rowOk = false;
							}

							// New samples will not have a value for Number
							if (importSpecs[gridColumn].SamplePropertyName == "Number")
							{
								if (!string.IsNullOrEmpty(data))
								{
									// The existing sample is fetched by its number. A null result
									// fails the row; otherwise its ID is kept for the external
									// reference check and the row counts as an update.
									samp = SampleManager.GetSingle(data);
									if (samp == null)
									{
										rowOk = false;
									}
									else
									{
										updateSampleID = samp.ID;
										updateCount++;
									}
								}
								else
								{
									newCount++;
								}
							}

							// External reference must be unique within the project if supplied, so check
							if (importSpecs[gridColumn].IsExternalRefColumn && !string.IsNullOrEmpty(data))
							{
								Sample er = null;
								if (updateSampleID > 0)
								{
									er = existingSamples.Find((s) => s.ID != updateSampleID && s.ExternalRef == data);
								}
								else
								{
									er = existingSamples.Find((s) => s.ExternalRef == data);
								}
								if (er != null)
								{
									rowOk = false;
								}

								er = null;
							}

                            int maxTextFieldSize = importSpecs[gridColumn].MaxTextFieldSize;
                            if(maxTextFieldSize > 0 && data.Length > maxTextFieldSize)
                            {
                                rowOk = false;
                            }

                            // Check for numeric and datetime fields
                            if (importSpecs[gridColumn].IsNumericField && !string.IsNullOrEmpty(data) && !Helpers.IsNumeric(data))
							{
								rowOk = false;
							}

							if (importSpecs[gridColumn].IsDateField && !string.IsNullOrEmpty(data) && !Helpers.IsDate(data))
							{
								rowOk = false;
							}

							// Writing stops at the first failed column, because rowOk never
							// returns to true; the half-filled sample is dropped below anyway.
							if (rowOk)
							{
								// SamplePropertyName must name a public property of Sample.
								// GetProperty returns null for an unknown name, GetValue then
								// throws, and the catch discards the list.
								PropertyInfo importProperty = samp.GetType().GetProperty(importSpecs[gridColumn].SamplePropertyName);
								object value = importProperty.GetValue(samp, null);

								// Custom fields are held in an array property. The spec's
								// ArrayPropertyIndex picks the slot, and the value is written into
								// the array object the getter returned.
								if (value is Array)
								{
									// Sample's custom field property is an array
									Array customArray = (Array)value;
									
									if(importSpecs[gridColumn].IsNumericField)
									{
										// The conversion depends on the field type:
										// ToNullableDouble for numeric fields, ToNullableDateTime
										// for dates, and the raw string otherwise.
										customArray.SetValue(data.ToNullableDouble(), importSpecs[gridColumn].ArrayPropertyIndex);
									}
									else if (importSpecs[gridColumn].IsDateField)
									{
										customArray.SetValue(data.ToNullableDateTime(), importSpecs[gridColumn].ArrayPropertyIndex);
									}
									else
									{ 
										// string
										customArray.SetValue(data, importSpecs[gridColumn].ArrayPropertyIndex);
									}
								}
								else
								{
									// Standard Sample property (standard or arbitrary)
									if (importSpecs[gridColumn].IsNumericField)
									{
										// Scalar properties are set by reflection. The property
										// type must accept the converted value, or SetValue throws
										// and the list is discarded.
										importProperty.SetValue(samp, data.ToNullableDouble(), null);
									}
									else if (importSpecs[gridColumn].IsDateField)
									{
										importProperty.SetValue(samp, data.ToNullableDateTime(), null);
									}
									else
									{
										// string
										importProperty.SetValue(samp, data, null);
									}
								}
							}
						}
									
						if (rowOk)
						{
							sampleList.Add(samp);
						}
						else
						{
							SamplesOK = false;
						}

						UpdateProgressBar(row);
					}
				}

				// One bad row discards every sample, so nothing is imported from a partly valid
				// file.
				if (!SamplesOK)
				{
					sampleList = null;
					newCount = 0;
					updateCount = 0;
				}
				else
				{
					cmdImport.Enabled = LocationOK;
				}
			}
			catch (Exception ex)
			{
				sampleList = null;
				Messaging.ShowRuntimeError(ex, "frmImportSamples.GetImportSampleList()");
			}
			finally
			{
				Processing = false;
				// Runs even on failure: NewSampleCount becomes 0 after failed rows, or whatever
				// had been counted before an exception.
				NewSampleCount = newCount;
				HideProgressBar();
			}

			return sampleList;
		}


		/// <summary>
		/// Import the samples
		/// </summary>
		private void Import()
		{
            int newCount = 0;
            int updateCount = 0;
            int importedCount = 0;

            // Hidden while importing and shown again if the user declines the confirmation.
            lblImportStatus.Visible = false;

            // The file is reread from disk rather than taken from the grid, so the samples reflect
            // the file as it stands now.
            SampleList sampleList = GetImportSampleList(out newCount, out updateCount);
            if (sampleList == null)
            {
                Messaging.ShowExclamation("Import file validation failed.", "Import Samples", "IMPORT_FILE_VALIDATION_FAILED", "IMPORT_SAMPLES");
                return;
            }

            cmdImport.Enabled = false;

            string msgNew = Translator.GetString("IMPORT_SAMPLES_ADDED", "{0} new sample(s) will be added.", newCount.ToString());
            string msgUpdate = Translator.GetString("IMPORT_SAMPLES_UPDATED", "{0} existing sample(s) will be updated.", updateCount.ToString());
            string msg = null;
            // With 3 new and 2 updated samples, the message has both lines. With no new samples
            // only the update line is shown, so an empty list reads "0 existing sample(s) will be
            // updated."
            if (newCount > 0)
            {
                msg = msgNew;
                if (updateCount > 0)
                {
                    msg += "\r\n" + msgUpdate;
                }
            }
            else
            {
                msg = msgUpdate;
            }

            try
            {
                msg += "\r\n\r\n" + Translator.GetString("IMPORT_SAMPLES_NOW", "Do you want to import the sample(s) now?");
                // Answering No restores the status label and Import button and leaves the grid
                // untouched.
                if (Messaging.ShowYesNo(msg, "Import Samples", translatorCaptionKey: "IMPORT_SAMPLES") == DialogResult.No)
                {
                    lblImportStatus.Visible = true;
                    cmdImport.Enabled = true;
                    return;
                }


                Processing = true;
                // The maximum equals the sample count, and ImportManager_SampleImported adds one
                // step per event. The handler is attached only around the Import call.
                InitializeProgressBar(0, sampleList.Count, Translator.GetString("IMPORTING", "Importing..."));
                ImportManager.SampleImportedEvent += new SampleImportedEventHandler(ImportManager_SampleImported);

			    importedCount = ImportManager.Import(sampleList);

                // Removing a new delegate instance works because delegates compare equal by target
                // and method.
                ImportManager.SampleImportedEvent -= new SampleImportedEventHandler(ImportManager_SampleImported);
                HideProgressBar();
                // A count of zero is reported as a failed import.
                if (importedCount > 0)
                {
                    msg = Translator.GetString("IMPORT_SAMPLES_IMPORTED", "{0} sample(s) were successfully imported.", importedCount.ToString());
                    Messaging.ShowInformation(msg, "Import Samples", translatorCaptionKey: "IMPORT_SAMPLES");
                }
                else 
                {
                    msg = Translator.GetString("IMPORT_SAMPLES_FAILED", "There was a problem. Sample(s) were not imported.", importedCount.ToString());
                    Messaging.ShowExclamation(msg, "Import Samples", translatorCaptionKey: "IMPORT_SAMPLES");
                }

                // The grid rows and file path are cleared after any completed import. The columns
                // and location remain, so the user must browse again for another file.
                dgvImport.Rows.Clear();
                txtFilePath.Text = null;
            }
            catch (Exception ex)
            {
                Messaging.ShowRuntimeError(ex, "frmImportSamples.Import()");
            }
            finally
            {
                Processing = false;
                HideProgressBar();
            }
        }





		/// <summary>
		/// Update the progress bar when a successfull sample has finished being imported
		/// Used as an event delegate
		/// </summary>
		public void ImportManager_SampleImported()
		{
			// Each event advances one step from the 0 that InitializeProgressBar set.
			UpdateProgressBar(pbProgress.Value + 1);
		}

		
		/// <summary>
		/// Initalises and shows the progress bar in the given range
		/// </summary>
		/// <param name="max"></param>
		private void InitializeProgressBar(int min, int max, string text)
		{
			// Value is reset to min after the range is set, so a value left from an earlier pass
			// cannot fall outside the new range.
			pbProgress.Minimum = min;
			pbProgress.Maximum = max;
			pbProgress.Visible = true;

			pbProgress.Value = min;
			lblProgress.Text = text;
			lblProgress.Visible = true;

			// DoEvents lets the bar and label paint before the long loop starts. It also lets
			// other queued events run, which is why Processing locks the controls and blocks
			// closing.
			Application.DoEvents();
		}


		/// <summary>
		/// Updates the progress bar with the given value
		/// </summary>
		/// <param name="value"></param>
		private void UpdateProgressBar(int value)
		{
			// The value must lie between Minimum and Maximum, or ProgressBar throws
			// ArgumentOutOfRangeException.
			pbProgress.Value = value;
		}


		/// <summary>
		/// Hides the progress bar
		/// </summary>
		private void HideProgressBar()
		{
			// Callers may hide the bar twice, in the normal path and again in finally; the second
			// call has no further effect.
			pbProgress.Visible = false;
			lblProgress.Visible = false;
			Application.DoEvents();
		}

		#endregion


		#region "   CONTROL EVENTS   "


		/// <summary>
		/// Handle user wanting to browse for their csv sample data file
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdBrowseDataFile_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.CheckPathExists = true; 
			openFileDialog.DefaultExt = "csv";
			openFileDialog.Filter = "*.csv|*.csv";
			openFileDialog.Title = Translator.GetString("SELECT_IMPORT_FILE", "Select Import File");

			// Choosing a file validates it at once, so the grid always reflects the last chosen
			// file.
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				txtFilePath.Text = openFileDialog.FileName;
				FillImportGrid(openFileDialog.FileName);
			}
		}


		/// <summary>
		/// Handles user wanting to select a location to store the new samples
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdLocation_Click(object sender, EventArgs e)
		{
            // The current location is passed as the initial choice. A null result ends the handler
            // before the text box is updated and before CheckLocation runs.
            SelectedLocation = Common.GetLocation(LocationSelectorMode.ImportSamplesLocation, SelectedLocation);
			if (SelectedLocation == null)
				return;

			txtLocation.Text = SelectedLocation.FullPath;
			CheckLocation();		// set import command button if all is well
		}


		/// <summary>
		/// Handles the Import command button Click event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdImport_Click(object sender, EventArgs e)
		{
			Import();
		}


		/// <summary>
		/// Handles the project selector Changed event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cboProject_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (Loading) return;
			Clear();

            // ValueMember is "ID", so SelectedValue is the project ID. An ID of 0 or below leaves
            // the form cleared with browsing disabled.
            int projectID = Convert.ToInt32(cboProject.SelectedValue);

            if (projectID > 0)
            {
                // The project is reloaded so that ImportableFields, and hence the grid columns,
                // match the new choice.
                SelectedProject = ProjectManager.GetSingle(projectID);
                ConfigureListColumns();
                cmdBrowseDataFile.Enabled = true;
            }
		}


		#endregion


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


        #region Windows Form Designer generated code
		/// <summary>
		/// Builds the controls. Import and browse start disabled, the grid is read-only with no
		/// user-added or deleted rows, and the close button's Cancel DialogResult closes the form
		/// when it is shown modally.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.lblTitle = new System.Windows.Forms.Label();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdImport = new System.Windows.Forms.Button();
			this.lblProject = new System.Windows.Forms.Label();
			this.cboProject = new System.Windows.Forms.ComboBox();			
			this.lblDataFile = new System.Windows.Forms.Label();
			this.txtFilePath = new System.Windows.Forms.TextBox();
			this.cmdBrowseDataFile = new System.Windows.Forms.Button();
			this.txtLocation = new System.Windows.Forms.TextBox();
			this.cmdLocation = new System.Windows.Forms.Button();
			this.lblLocation = new System.Windows.Forms.Label();
			this.dgvImport = new System.Windows.Forms.DataGridView();
			this.lblSampleDetails = new System.Windows.Forms.Label();
			this.lblProgress = new System.Windows.Forms.Label();
			this.pbProgress = new System.Windows.Forms.ProgressBar();
			this.lblImportStatus = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dgvImport)).BeginInit();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.lblTitle.BackColor = System.Drawing.Color.White;
			this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(744, 36);
			this.lblTitle.TabIndex = 83;
			this.lblTitle.Text = "Import Samples";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cmdCancel.Location = new System.Drawing.Point(607, 524);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(122, 26);
			this.cmdCancel.TabIndex = 85;
			this.cmdCancel.Text = "Close";
			// 
			// cmdImport
			// 
			this.cmdImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdImport.Enabled = false;
			this.cmdImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdImport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cmdImport.Location = new System.Drawing.Point(479, 524);
			this.cmdImport.Name = "cmdImport";
			this.cmdImport.Size = new System.Drawing.Size(122, 26);
			this.cmdImport.TabIndex = 83;
			this.cmdImport.Text = "Import";
			this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
			// 
			// lblProject
			// 
			this.lblProject.AutoSize = true;
			this.lblProject.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProject.Location = new System.Drawing.Point(9, 44);
			this.lblProject.Name = "lblProject";
			this.lblProject.Size = new System.Drawing.Size(187, 13);
			this.lblProject.TabIndex = 109;
			this.lblProject.Text = "Select project to import samples to";
			this.lblProject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboProject
			// 
			this.cboProject.DisplayMember = "Name";
			this.cboProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboProject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboProject.Location = new System.Drawing.Point(12, 63);
			this.cboProject.Name = "cboProject";
			this.cboProject.Size = new System.Drawing.Size(717, 21);
			this.cboProject.TabIndex = 10;
			this.cboProject.ValueMember = "ID";
			this.cboProject.SelectedIndexChanged += new System.EventHandler(this.cboProject_SelectedIndexChanged);
			// 
			// lblDataFile
			// 
			this.lblDataFile.AutoSize = true;
			this.lblDataFile.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDataFile.Location = new System.Drawing.Point(9, 98);
			this.lblDataFile.Name = "lblDataFile";
			this.lblDataFile.Size = new System.Drawing.Size(150, 13);
			this.lblDataFile.TabIndex = 110;
			this.lblDataFile.Text = "Select import data file (.csv)";
			this.lblDataFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtFilePath
			// 
			this.txtFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFilePath.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtFilePath.Location = new System.Drawing.Point(12, 114);
			this.txtFilePath.Name = "txtFilePath";
			this.txtFilePath.ReadOnly = true;
            this.txtFilePath.Size = new System.Drawing.Size(667, 22);
			this.txtFilePath.TabIndex = 112;
			// 
			// cmdBrowseDataFile
			// 
			this.cmdBrowseDataFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdBrowseDataFile.Enabled = false;
			this.cmdBrowseDataFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdBrowseDataFile.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdBrowseDataFile.Location = new System.Drawing.Point(685, 112);
			this.cmdBrowseDataFile.Name = "cmdBrowseDataFile";
			this.cmdBrowseDataFile.Size = new System.Drawing.Size(44, 23);
			this.cmdBrowseDataFile.TabIndex = 20;
			this.cmdBrowseDataFile.Text = "...";
			this.cmdBrowseDataFile.Click += new System.EventHandler(this.cmdBrowseDataFile_Click);
			// 
			// txtLocation
			// 
			this.txtLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.txtLocation.Location = new System.Drawing.Point(12, 486);
			this.txtLocation.Name = "txtLocation";
			this.txtLocation.ReadOnly = true;
            this.txtLocation.Size = new System.Drawing.Size(667, 22);
			this.txtLocation.TabIndex = 115;
			// 
			// cmdLocation
			// 
			this.cmdLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdLocation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdLocation.Location = new System.Drawing.Point(685, 484);
			this.cmdLocation.Name = "cmdLocation";
			this.cmdLocation.Size = new System.Drawing.Size(44, 23);
            this.cmdLocation.TabIndex = 40;
			this.cmdLocation.Text = "...";
			this.cmdLocation.Click += new System.EventHandler(this.cmdLocation_Click);
			// 
			// lblLocation
			// 
			this.lblLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblLocation.AutoSize = true;
			this.lblLocation.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLocation.Location = new System.Drawing.Point(9, 467);
			this.lblLocation.Name = "lblLocation";
			this.lblLocation.Size = new System.Drawing.Size(170, 13);
			this.lblLocation.TabIndex = 113;
			this.lblLocation.Text = "Select location for new samples";
			this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dgvImport
			// 
			this.dgvImport.AllowUserToAddRows = false;
			this.dgvImport.AllowUserToDeleteRows = false;
			this.dgvImport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dgvImport.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.dgvImport.BackgroundColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvImport.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvImport.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvImport.Location = new System.Drawing.Point(12, 164);
			this.dgvImport.Name = "dgvImport";
			this.dgvImport.ReadOnly = true;
			this.dgvImport.RowHeadersVisible = false;
			this.dgvImport.Size = new System.Drawing.Size(717, 289);
			this.dgvImport.TabIndex = 30;
			// 
			// lblSampleDetails
			// 
			this.lblSampleDetails.AutoSize = true;
			this.lblSampleDetails.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSampleDetails.Location = new System.Drawing.Point(12, 148);
			this.lblSampleDetails.Name = "lblSampleDetails";
			this.lblSampleDetails.Size = new System.Drawing.Size(82, 13);
			this.lblSampleDetails.TabIndex = 118;
			this.lblSampleDetails.Text = "Sample details";
			this.lblSampleDetails.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblProgress
			// 
			this.lblProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblProgress.AutoSize = true;
			this.lblProgress.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProgress.Location = new System.Drawing.Point(9, 511);
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new System.Drawing.Size(51, 13);
			this.lblProgress.TabIndex = 119;
			this.lblProgress.Text = "Progress";
			this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblProgress.Visible = false;
			// 
			// pbProgress
			// 
			this.pbProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pbProgress.Location = new System.Drawing.Point(12, 530);
			this.pbProgress.Name = "pbProgress";
			this.pbProgress.Size = new System.Drawing.Size(445, 20);
			this.pbProgress.TabIndex = 120;
			this.pbProgress.Visible = false;
			// 
			// lblImportStatus
			// 
			this.lblImportStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblImportStatus.AutoSize = true;
			this.lblImportStatus.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblImportStatus.ForeColor = System.Drawing.Color.DarkGreen;
			this.lblImportStatus.Location = new System.Drawing.Point(9, 531);
			this.lblImportStatus.Name = "lblImportStatus";
			this.lblImportStatus.Size = new System.Drawing.Size(291, 13);
			this.lblImportStatus.TabIndex = 122;
			this.lblImportStatus.Text = "Import successfully validated. Click Import to continue.";
			this.lblImportStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblImportStatus.Visible = false;
			// 
			// frmImportSamples
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(743, 562);
			this.Controls.Add(this.lblImportStatus);
			this.Controls.Add(this.txtFilePath);
			this.Controls.Add(this.cmdBrowseDataFile);
			this.Controls.Add(this.lblDataFile);
			this.Controls.Add(this.pbProgress);
			this.Controls.Add(this.lblProgress);
			this.Controls.Add(this.lblSampleDetails);
			this.Controls.Add(this.dgvImport);
			this.Controls.Add(this.txtLocation);
			this.Controls.Add(this.cmdLocation);
			this.Controls.Add(this.lblLocation);
			this.Controls.Add(this.lblProject);
			this.Controls.Add(this.cboProject);
			this.Controls.Add(this.cmdImport);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.lblTitle);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "frmImportSamples";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmImportSamples";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImportSamples_Closing);
			this.Load += new System.EventHandler(this.frmImportSamples_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgvImport)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
        #endregion
	}
}
