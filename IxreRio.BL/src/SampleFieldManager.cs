/*
 * Loads a project's sample field definitions from the data layer and prepares them for display.
 * GetList and GetDisplayList rename built-in fields through the translator whenever the current
 * culture is not en-GB. They do this by matching each field's English display name to a
 * translation key, and user fields keep their names. GetBoxGridList instead keeps only the fields
 * whose column names appear in a fixed set, and it leaves names untranslated. The remaining
 * methods pass calls straight through.
 */
using System;

using Gnosis.Globalizer;
using IxreRio.BO;
using IxreRio.DA;

namespace IxreRio.BL
{
    public class SampleFieldManager
    {
        public static SampleFieldList GetList(int projectID)
        {
            SampleFieldList list = SampleFieldDA.GetList(projectID);
            // The switch in TranslateFieldNames matches English names, so for en-GB no lookup is
            // made and names stay as the data layer returned them.
            if (Translator.CurrentCulture != "en-GB")
            {
                TranslateFieldNames(list);
            }
            return list;
        }

        public static SampleFieldList GetDisplayList(int projectID)
        {
            SampleFieldList list =SampleFieldDA.GetDisplayList(projectID);
            if (Translator.CurrentCulture != "en-GB")
            {
                TranslateFieldNames(list);
            }
            return list;
        }

        /// <summary>
        /// Renames fields in place in the list passed in, so the caller's list is changed. The
        /// current English name is passed as the second argument beside each key.
        /// </summary>
        public static void TranslateFieldNames(SampleFieldList fields)
        {
            foreach (SampleField field in fields)
            {
                // User fields are never renamed, even when their display name equals one of the
                // cases below.
                if (!field.IsUserField)
                {
                    // Matching is exact and case-sensitive. For example, "Sample Number" with a
                    // capital N falls to the default case and keeps its name.
                    switch (field.DisplayName)
                    {
                        case "Sample number":
                            field.DisplayName = Translator.GetString("SAMPLE_NUMBER", field.DisplayName);
                            break;
                        case "Location":
                            field.DisplayName = Translator.GetString("LOCATION", field.DisplayName);
                            break;
                        case "Sub-location":
                            field.DisplayName = Translator.GetString("SUBLOCATION", field.DisplayName);
                            break;
                        case "Batch number":
                            field.DisplayName = Translator.GetString("BATCH_NUMBER", field.DisplayName);
                            break;
                        case "Sample type":
                            field.DisplayName = Translator.GetString("SAMPLE_TYPE", field.DisplayName);
                            break;
                        case "External reference":
                            field.DisplayName = Translator.GetString("EXTERNAL_REF", field.DisplayName);
                            break;
                        case "Amount":
                            field.DisplayName = Translator.GetString("AMOUNT", field.DisplayName);
                            break;
                        case "Unit of Measurement":
                            field.DisplayName = Translator.GetString("AMOUNT_UNIT", field.DisplayName);
                            break;
                        case "Reagent":
                            field.DisplayName = Translator.GetString("REAGENT", field.DisplayName);
                            break;
                        case "Introduction date":
                            field.DisplayName = Translator.GetString("INTRO_DATE", field.DisplayName);
                            break;
                        case "Booked in / out":
                            field.DisplayName = Translator.GetString("BOOKED_IN_OUT", field.DisplayName);
                            break;
                        case "Last booked out":
                            field.DisplayName = Translator.GetString("LAST_BOOK_OUT", field.DisplayName);
                            break;
                        case "Last booked in":
                            field.DisplayName = Translator.GetString("LAST_BOOK_IN", field.DisplayName);
                            break;
                        case "Project":
                            field.DisplayName = Translator.GetString("PROJECT", field.DisplayName);
                            break;
                        case "Notes":
                            field.DisplayName = Translator.GetString("NOTES", field.DisplayName);
                            break;
                        case "Retired":
                            field.DisplayName = Translator.GetString("RETIRED", field.DisplayName);
                            break;
                        case "Disposed":
                            field.DisplayName = Translator.GetString("DISPOSED", field.DisplayName);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the plain data-layer list, not GetList, so names here are not translated. The
        /// result keeps the source order.
        /// </summary>
        public static SampleFieldList GetBoxGridList(int projectID)
        {
            SampleFieldList sourceList = SampleFieldDA.GetList(projectID);
            SampleFieldList returnList = new SampleFieldList();

            // Pipe-delimited whitelist of column names. Each entry ends in "|" so that a column
            // name with "|" appended can be found with a substring test.
            string staticFields =
                "samplenumber|sublocation|batchnumber|sampletype|externalref|bookinouttext|" +
                "user01|user02|user03|user04|user05|user06|user07|user08|user09|user10|" +
                "user11|user12|user13|user14|user15|";

            foreach (SampleField field in sourceList)
            {
                // For example, column "user03" becomes "user03|", which is found in the whitelist.
                string colname = field.ColumnName + "|";
                if (field.IsUserField)
                {
                    // User fields need the UserFieldInUse flag as well as a whitelisted column.
                    // Built-in fields only need the column.
                    if (field.UserFieldInUse && staticFields.Contains(colname))
                    {
                        returnList.Add(field);
                    }
                }
                else
                {
                    if (staticFields.Contains(colname))
                    {
                        returnList.Add(field);
                    }
                }
            }

            return returnList;
        }

        /// <summary>
        /// These three pass straight to the data layer with no translation or filtering.
        /// </summary>
        public static SampleFieldList GetLabelElementList(int userID)
        {
            return SampleFieldDA.GetLabelElementList(userID);
        }

        public static SampleFieldList GetProjectUserFieldDetails(int userID)
        {
            return SampleFieldDA.GetProjectUserFieldDetails(userID);
        }

        public static int Save(SampleFieldList fields)
        {
            return SampleFieldDA.Save(fields);
        }

    }
}
