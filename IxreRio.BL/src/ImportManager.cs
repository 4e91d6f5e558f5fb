using IxreRio.BO;
using IxreRio.DA;
using Gnosis.Globalizer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using Gnosis.Logging;
using System.Linq;

namespace IxreRio.BL
{
    public class ImportManager
    {
        /// <summary>
        /// Used when importing samples to determine the CSV file column indexes and other importable field parameters.
        /// </summary>
        /// <param name="importableFields">Set of importable fields parameters configured for the project by an administrator</param>
        /// <param name="csvFieldNames">Importable field names read from a header row in the CSV data file.</param>
        /// <param name="fieldNamesOK">Set to false if not all fields marked as mandatory in the import profile are found in the CSV data file.</param>
        /// <param name="missingCSVFieldNames">List of import profile mandatory fields missing from the CSV data file.</param>
        /// <param name="missingProfileFieldNames">List of mandatory fields missing from the import profile despite being marked as mandatory.</param>
        /// <returns>Dictionary of field index keys and import field parameter values.</returns>
        public static Dictionary<int, ImportColumnSpec> GetImportParameters(SampleFieldList importableFields, List<string> csvFieldNames, out bool fieldNamesOK, out string missingCSVFieldNames, out string missingProfileFieldNames)
        {
            fieldNamesOK = true;
            missingCSVFieldNames = null;
            missingProfileFieldNames = null;
            // Keys run from 1 in the order of importableFields, not by CSV column, so the first
            // profile field is key 1 even if it sits in CSV column 4.
            Dictionary<int, ImportColumnSpec> dictionary = new Dictionary<int, ImportColumnSpec>();
            int dictionaryIndex = 0;
            foreach (SampleField sf in importableFields)
            {
                ImportColumnSpec p = new ImportColumnSpec();

                dictionaryIndex++;

                // First exact, case-sensitive header match wins; a profile field with no matching
                // header keeps the ImportColumnSpec default for CSVDataFieldIndex.
                for (int i = 0; i < csvFieldNames.Count; i++)
                {
                    if (csvFieldNames[i] == sf.ImportFieldName)
                    {
                        p.CSVDataFieldIndex = i;
                        break;
                    }
                }

                switch (sf.ColumnName)
                {
                    case "samplenumber":
                        p.SamplePropertyName = "Number";
                        break;
                    case "sampletype":
                        // Sample type is checked here even when UserFieldMandatory is false, so an
                        // import can never proceed without a type column.
                        p.IsMandatory = true; // System mandatory regardless of site configuration
                        p.MaxTextFieldSize = 50;
                        p.SamplePropertyName = "Type";
                        if (string.IsNullOrEmpty(sf.ImportFieldName))
                        {
                            missingProfileFieldNames += sf.DisplayName + ", ";
                            fieldNamesOK = false;
                        }
                        else if (string.IsNullOrEmpty(csvFieldNames.Find(s => s == sf.ImportFieldName)))
                        {
                            missingCSVFieldNames += sf.ImportFieldName + ", ";
                            fieldNamesOK = false;
                        }
                        break;
                    case "batchnumber":
                        p.MaxTextFieldSize = 50;
                        p.SamplePropertyName = "BatchNumber";
                        break;
                    case "externalref":
                        p.IsExternalRefColumn = true;
                        p.MaxTextFieldSize = 20;
                        p.SamplePropertyName = "ExternalRef";
                        break;
                    case "mass":
                        p.IsNumericField = true;
                        p.SamplePropertyName = "Amount";
                        break;
                    case "measurement":
                        p.MaxTextFieldSize = 20;
                        p.SamplePropertyName = "AmountUnit";
                        break;
                    case "reagent":
                        p.IsNumericField = true;
                        p.SamplePropertyName = "Reagent";
                        break;
                    case "notes":
                        p.MaxTextFieldSize = 1000;
                        p.SamplePropertyName = "Notes";
                        break;
                    case "user16":
                        p.IsNumericField = true;
                        p.SamplePropertyName = "UserFieldNumeric";
                        p.ArrayPropertyIndex = 0;
                        break;
                    case "user17":
                        p.IsNumericField = true;
                        p.SamplePropertyName = "UserFieldNumeric";
                        p.ArrayPropertyIndex = 1;
                        break;
                    case "user18":
                        p.IsNumericField = true;
                        p.SamplePropertyName = "UserFieldNumeric";
                        p.ArrayPropertyIndex = 2;
                        break;
                    case "user19":
                        p.IsDateField = true;
                        p.SamplePropertyName = "UserFieldDate";
                        p.ArrayPropertyIndex = 0;
                        break;
                    case "user20":
                        p.IsDateField = true;
                        p.SamplePropertyName = "UserFieldDate";
                        p.ArrayPropertyIndex = 1;
                        break;
                    default:
                        // Text user fields 1 to 15 map to UserFieldText slots 0 to 14, e.g.
                        // UserFieldNumber 3 gives ArrayPropertyIndex 2. Any other unlisted column
                        // gets no SamplePropertyName.
                        if (sf.UserFieldNumber >= 1 && sf.UserFieldNumber <= Config.UserFieldsPerType)
                        {
                            p.MaxTextFieldSize = 50;
                            p.SamplePropertyName = "UserFieldText";
                            p.ArrayPropertyIndex = sf.UserFieldNumber - 1;
                        }
                        break;
                }
                // A field that is both sample type and marked mandatory is checked twice, so its
                // name can appear twice in the missing lists.
                if (sf.UserFieldMandatory)
                {
                    p.IsMandatory = true;
                    if (string.IsNullOrEmpty(sf.ImportFieldName))
                    {
                        missingProfileFieldNames += sf.DisplayName + ", ";
                        fieldNamesOK = false;
                    }
                    else if (string.IsNullOrEmpty(csvFieldNames.Find(s => s == sf.ImportFieldName)))
                    {
                        missingCSVFieldNames += sf.ImportFieldName + ", ";
                        fieldNamesOK = false;
                    }
                }

                dictionary.Add(dictionaryIndex, p);
            }
            // Strip the trailing ", " left by the last appended name, e.g. "Type, Batch, " becomes
            // "Type, Batch".
            if (!String.IsNullOrEmpty(missingProfileFieldNames))
            {
                missingProfileFieldNames = missingProfileFieldNames.Substring(0, missingProfileFieldNames.Length - 2);
            }
            if (!String.IsNullOrEmpty(missingCSVFieldNames))
            {
                missingCSVFieldNames = missingCSVFieldNames.Substring(0, missingCSVFieldNames.Length - 2);
            }


            return dictionary;
        }

        /// <summary>
        /// Used when importing samples to validate an import file and determine the CSV file column indexes and other importable field parameters.
        /// </summary>
        /// <param name="filePath">Import file path</param>
        /// <param name="project">Current project to load sample fields from</param>
        /// <param name="dataLines">String array of data lines</param>
        /// <param name="importParas">Dictionary of field index keys and import field parameter values.</param>
        /// <param name="errorMessage">Error reason if the file is invalid.</param>
        /// <returns>True if the file was valid</returns>
        public static bool ValidateFile(string filePath, Project project, out string[] dataLines, out Dictionary<int, ImportColumnSpec> importParas, out string errorMessage)
        {
            dataLines = null;
            errorMessage = null;
            try
            {
                // Only IOException is caught here; other read failures, such as a denied path,
                // propagate to the caller.
                dataLines = File.ReadAllLines(filePath);
            }
            catch (IOException)
            {
                errorMessage = Translator.GetString("IMPORT_CANT_OPEN_FILE", "Dalritro cannot open the selected import file. It may be open in another application.");
                dataLines = null;
                importParas = null;
                return false;
            }
            importParas = null;
            try
            {
                // An empty file has no header row, so it is rejected before any parsing.
                if (dataLines == null || dataLines.Length == 0)
                {
                    errorMessage = Translator.GetString("IMPORT_NO_FIELD_NAMES", "First row of import file must contain field names.");
                    dataLines = null;
                    return false;
                }

                // Get list of sample field names from first row in import file.
                List<string> csvFields = GetCleanedList(GetDataLineArray(dataLines[0]));

                bool fieldNamesOK;
                string missingCSVFields;
                string missingProfileFields;
                // Header names are cleaned of quotes and whitespace first, so they must match
                // ImportFieldName only after trimming.
                importParas = GetImportParameters(project.ImportableFields, csvFields, out fieldNamesOK, out missingCSVFields, out missingProfileFields);

                if (!fieldNamesOK)
                {
                    if (!String.IsNullOrEmpty(missingProfileFields))
                    {
                        missingProfileFields = "(" + missingProfileFields + ")";
                        errorMessage = Translator.GetString("MANDATORY_FIELDS_MISSING_PROFILE", "Mandatory field(s) missing from import profile:{0}{1}{0}{0}", new string[] { "\r\n", missingProfileFields });
                    }
                    if (!String.IsNullOrEmpty(missingCSVFields))
                    {
                        missingCSVFields = "(" + missingCSVFields + ")";
                        // Appended with +=, so when both lists are non-empty the message shows the
                        // profile problems followed by the file problems.
                        errorMessage += Translator.GetString("MANDATORY_FIELDS_MISSING_FILE", "Mandatory field(s) missing from import file:{0}{1}", new string[] { "\r\n", missingCSVFields });
                    }


                    dataLines = null;
                    importParas = null;
                    return false;
                }
                else
                {
                    // Check every row to make sure there are the same number of fields
                    int fieldCount = csvFields.Count;
                    int errorCount = 0;
                    // Skip row 0 by starting at row 1
                    for (int i = 1; i < dataLines.Length; i++)
                    {
                        // Skip null and blank rows
                        if (dataLines[i] != null && dataLines[i] != string.Empty)
                        {
                            List<string> row = GetCleanedList(GetDataLineArray(dataLines[i]));
                            // The separator is split without regard to quoting, so a separator
                            // inside a quoted value adds a field and the row counts as an error.
                            if (row.Count != fieldCount)
                            {
                                errorCount++;
                            }
                        }
                    }

                    if (errorCount > 0)
                    {
                        errorMessage = Translator.GetString("IMPORT_INVALID_FIELD_COUNT", "{0} data rows have a different number of fields compared to the field name header row.", new string[] { errorCount.ToString() });
                        dataLines = null;
                        importParas = null;
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other failures, dataLines and importParas may be left filled here;
                // callers should rely on the false return.
                errorMessage = ex.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Splits a import file data line into an array.
        /// </summary>
        /// <param name="dataLine">Data line</param>
        /// <returns>String array of data fields</returns>
        private static string[] GetDataLineArray(string dataLine)
        {
            // Every character in CSVFieldSeparator acts as a separator on its own, and empty
            // fields between adjacent separators are kept.
            return dataLine.Split(IxreRio.BO.Config.CSVFieldSeparator.ToCharArray());
        }

        /// <summary>
        /// Imports a list of new samples from a spreadsheet.
        /// </summary>
        /// <param name="samples">SampleList collection</param>
        /// <returns>int: Number of samples creared (-1 if failed)</returns>
        public static int Import(SampleList samples)
        {
            // Assuming all samples are imported into the same location...
            Location importLocation = samples[0].Location;
            // ...and all into the same project...
            Project importProject = samples[0].Project;

            SampleList newSamples = new SampleList();
            SampleList existingSamples = new SampleList();
            SampleTypeList dbSampleTypes = SampleTypeDA.GetList(null);
            SampleTypeList missingSampleTypes = new SampleTypeList();
            List<int> missingProjectsTypesIDs = new List<int>();

            //get all available sublocations from the import location (if applicable)
            int sublocationCounter = 0;

            foreach (Sample sample in samples)
            {
                if (sample.ID == 0 && sample.Location.Type == LocationType.Box)
                {
                    if (sample.Location.HasSubLocations)
                    {
                        // New samples take free sublocations in list order, one each; more such
                        // samples than free slots throws an out-of-range error. Updated samples stay
                        // where they are.
                        sample.SubLocationXY = sample.Location.AvailableSubLocations[sublocationCounter].XY;
                        sublocationCounter++;
                    }
                }

                // New or existing sample?
                if (sample.ID == 0)
                {
                    SampleManager.ConfigureNewSample(sample, true);
                    newSamples.Add(sample);
                }
                else
                {
                    SampleManager.ConfigureImportSample(sample);
                    existingSamples.Add(sample);
                }

                // See if the sample type (already uppercased by CSV parser) already exists for this project.
                sample.Type = sample.Type.ToUpper();
                SampleType dbSampleType = dbSampleTypes.Find(t => t.Name == sample.Type);

                if (dbSampleType == null)
                {
                    // The sample type doesn't exist anywhere, so check to see if any other sample in the imported batch has created the same new type.
                    SampleType missingType = missingSampleTypes.Find(t => t.Name == sample.Type);
                    // Each new type name is created only once even when many rows in the batch use
                    // it.
                    if (missingType == null)
                    {
                        missingSampleTypes.Add(new SampleType(sample.Type));
                    }
                }
                else
                {
                    // A sample type of this name already exists in the database somewhere.
                    // Check to see if the project contains this type already by checking the passed in project object.
                    // We'll have to add the sample type type to the project as well as creating a sample with this type.
                    int sampleTypeID = dbSampleType.ID;

                    dbSampleType = importProject.SampleTypes.Find(t => t.Name == sample.Type);
                    if (dbSampleType == null)
                    {
                        // The type exists globally but not in this project, so only its ID is
                        // passed for linking and no new type is created.
                        missingProjectsTypesIDs.Add(sampleTypeID);
                    }
                }
            }

            // Handlers are attached only for the length of the data-access call so row events
            // reach SampleImportedEvent; if Import throws they are never detached and stay
            // attached for later calls.
            SampleDA.SampleAddedEvent += SampleDA_SampleAdded;
            SampleDA.SampleUpdatedEvent += SampleDA_SampleUpdated;
            int result = ImportDA.Import(importProject.ID, newSamples, existingSamples, missingSampleTypes, missingProjectsTypesIDs);
            SampleDA.SampleAddedEvent -= SampleDA_SampleAdded;
            SampleDA.SampleUpdatedEvent -= SampleDA_SampleUpdated;

            return result;
        }

        /// <summary>
        /// Removes single or double quotes from a line data element if found.
        /// </summary>
        /// <param name="stringArray">String Array of CSV version of sample data</param>
        private static void CleanDataRow(ref string[] stringArray)
        {
            // Quotes are stripped only when one kind wraps the whole trimmed value, and then every
            // quote of that kind inside is removed too, e.g. 'O'Neil' becomes ONeil.
            for (int i = 0; i < stringArray.Length; i++)
            {
                string s = stringArray[i].Trim();

                // Is this element surrounded by single quotes?
                bool endsQuote = false;
                string qual = "\'";
                bool startsQuote = s.StartsWith(qual);
                endsQuote = s.EndsWith(qual);

                if (startsQuote && endsQuote)
                {
                    s = s.Replace(qual, string.Empty);
                    stringArray[i] = s.Trim();
                    continue;
                }

                // Is this element surrounded by double quotes?
                qual = "\"";
                startsQuote = s.StartsWith(qual);
                endsQuote = s.EndsWith(qual);

                if (startsQuote && endsQuote)
                {
                    s = s.Replace(qual, string.Empty);
                }

                stringArray[i] = s.Trim();
            }
        }

        /// <summary>
        /// Remove quotes from array and return as a list
        /// </summary>
        /// <param name="stringArray"></param>
        /// <returns></returns>
        public static List<string> GetCleanedList(string[] stringArray)
        {
            // The caller's array is changed in place as well as copied into the returned list.
            CleanDataRow(ref stringArray);
            return stringArray.ToList<string>();
        }

        public static object GetFieldQualifierList()
        {
            // Symbol string used in import files to indicate start and end of data fields
            string noneText = Translator.GetString("NONE_BRACKETS", "(None)");
            string singleQuoteText = Translator.GetString("SINGLE_QUOTES", "Single quotes (')");
            string doubleQuoteText = Translator.GetString("DOUBLE_QUOTES", "Double quotes (\")");

            // The empty-string ID stands for no qualifier; the other IDs are the literal quote
            // characters.
            return new[]
            {
                new {ID = string.Empty, Name = noneText},
                new {ID = "\'", Name = singleQuoteText},
                new {ID = "\"", Name = doubleQuoteText}
            };
        }

        public static event SampleImportedEventHandler SampleImportedEvent;

        public static void SampleDA_SampleAdded()
        {
            if (SampleImportedEvent != null)
            {
                SampleImportedEvent();
            }
        }

        public static void SampleDA_SampleUpdated()
        {
            if (SampleImportedEvent != null)
            {
                SampleImportedEvent();
            }
        }
    }
}
