/*
 * Business layer for alerts: each public method wraps an AlertDA call, and the list methods then
 * work on every loaded Alert in place. GetSingle and GetList localise text through Translator.
 * GetList also filters project alerts to the given user's projects and builds a readable TypeText
 * and ListDescription for each alert. Passing checkActive, or calling GetActiveCount, runs
 * SampleManager.GetGridList for each alert under Config.CurrentUser. GetActiveCount then reads
 * HasActive, so it relies on that call having set it.
 */
using System;
using System.Text;
using Gnosis.Globalizer;

using IxreRio.BO;
using IxreRio.DA;


namespace IxreRio.BL
{
    public class AlertManager
    {
        public static Alert GetSingle(int alertID)
        {
            Alert alert = AlertDA.GetSingle(alertID);
            // Sample field names are translated only outside the en-GB culture, so en-GB gets the
            // names as stored.
            if (Translator.CurrentCulture != "en-GB")
            {
                SampleFieldManager.TranslateFieldNames(alert.Project.SampleFields);
            }
            return alert;
        }


        public static AlertList GetList(SystemUser currentUser, bool checkActive = false)
        {
            AlertList tempAlerts = AlertDA.GetList();

            AlertList alerts = new AlertList();

            foreach (Alert al in tempAlerts)
            {

                //filter - this section is used to filter the alerts by the selected project management console if necessary
                bool addThisAlert = true;
                // With no user, every alert is kept. Otherwise only Project alerts are tested and
                // kept when their ProjectID matches one of the user's projects; Batch and Sample
                // alerts always pass.
                if (currentUser != null)
                {
                    switch (al.Type)
                    {
                        case AlertType.Project:
                            addThisAlert = currentUser.Projects.Find(delegate(Project p) { return p.ID == al.ProjectID; }) != null;
                            break;
                    }
                }

                //set displayname properties
                switch (al.Type)
                {
                    case AlertType.Project:
                        al.TypeText = Translator.GetString("PROJECT", "Project");
                        break;
                    case AlertType.Batch:
                        al.TypeText = Translator.GetString("BATCH", "Batch");
                        break;
                    case AlertType.Sample:
                        al.TypeText = Translator.GetString("SAMPLE", "Sample");
                        break;
                }

                // Only the exact stored text "(Any)" is replaced by its translation.
                if (al.BatchNumber == "(Any)")
                {
                    al.BatchNumber = Translator.GetString("ANY_BRACKETS", "(Any)");
                }


                // Holds the format arguments; index 0 takes the date field name or the interval
                // count, depending on the branch taken.
                string[] tempArray = new string[3];
                if (!al.Date.HasValue)
                {
                    switch (al.DateFieldID)
                    {
                        case AlertDateField.IntroDateTime:
                            tempArray[0] = Translator.GetString("INTRO_DATE", "Introduction date");
                            break;
                        case AlertDateField.User19:
                        case AlertDateField.User20:
                            tempArray[0] = al.DateFieldDisplayName;
                            break;
                    }
                    // With no interval the description names the date field, e.g. "On Introduction
                    // date"; for any other DateFieldID, tempArray[0] stays null.
                    if (al.Intervals == 0)
                        al.ListDescription = Translator.GetString("ALERT_DESC_DATE", "On {0}", tempArray);
                    else
                    {
                        // E.g. Intervals 3, Month and display name "Expiry" give "3 month(s) after
                        // Expiry"; here the field name always comes from DateFieldDisplayName,
                        // even for IntroDateTime.
                        tempArray[0] = al.Intervals.ToString();

                        switch (al.IntervalType)
                        {
                            case AlertIntervalType.Day:
                                tempArray[1] = Translator.GetString("DAYS", "day(s)");
                                break;
                            case AlertIntervalType.Month:
                                tempArray[1] = Translator.GetString("MONTHS", "month(s)");
                                break;
                            case AlertIntervalType.Year:
                                tempArray[1] = Translator.GetString("YEARS", "year(s)");
                                break;
                        }

                        tempArray[2] = al.DateFieldDisplayName;
                        al.ListDescription = Translator.GetString("ALERT_DESC_RANGE", "{0} {1} after {2}", tempArray);
                    }
                }
                else
                {
                    // A fixed date is shown in the current culture's short date pattern ("d").
                    tempArray[0] = al.Date.Value.ToString("d", Translator.CurrentFormatProvider);
                    al.ListDescription = Translator.GetString("ALERT_DESC_DATE", "On {0}", tempArray);
                }

                // Runs for every alert, including ones the filter above drops, and uses
                // Config.CurrentUser rather than the currentUser argument.
                if (checkActive)
                {
                    SampleManager.GetGridList(Config.CurrentUser, al);
                }



                //fill output list
                if (addThisAlert)
                {
                    alerts.Add(al);
                }
            }


            return alerts;
        }


        /// <summary>
        /// Counts alerts with HasActive set across the whole AlertDA list, with no per-user project
        /// filter and no translation.
        /// </summary>
        public static int GetActiveCount()
        {
            int count = 0;
            foreach (Alert alert in AlertDA.GetList())
            {
                SampleManager.GetGridList(Config.CurrentUser, alert);
                if (alert.HasActive)
                    count++;
            }
            return count;
        }


        /// <summary>
        /// Returns AlertDA's result as is; no checks are made at this level.
        /// </summary>
        public static int Save(Alert alert)
        {
            return AlertDA.Save(alert);
        }


        public static int Delete(int alertID)
        {
            return AlertDA.Delete(alertID);
        }
    }
}
