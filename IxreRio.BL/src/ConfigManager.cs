/*
 * Wraps ConfigDA for global settings and changes the admin password held in Config after a run of
 * checks.
 */
using System;
using IxreRio.BO;
using IxreRio.DA;

namespace IxreRio.BL
{
    public class ConfigManager
    {
        public static void SetGlobal()
        {
            ConfigDA.SetGlobal();
        }


        public static int Save()
        {
            return ConfigDA.Save();
        }


        /// <summary>
        /// Returns null on success, or else the message of the first failing check: current
        /// password, reuse, blocked list, then confirmation.
        /// </summary>
        public static string ChangeDalritroPassword(string oldPW, string newPW, string confirmPW)
        {
            string msg = null;
            // The old password is compared in encrypted form, the same form in which the new one
            // is stored below.
            if (SecurityManager.EncryptPassword(oldPW) != Config.DalritroAdminPassword)
            {
                msg = "Current password is incorrect.";
            }
            else if (newPW == oldPW)
            {
                msg = "You cannot use the current password.";
            }
            else if ("PASSWORD|ADMIN|DALRITRO|DALRITRO|".Contains(newPW + "|"))
            {
                // The match is case-sensitive against the fixed list, with "|" appended to the new
                // password.
                msg = "The password you entered is not allowed.";
            }
            else if (newPW != confirmPW)
            {
                msg = "New passwords do not match.";
            }
            else
            {
                // SetGlobal runs first, then the encrypted new password is assigned, and Save
                // persists it.
                SetGlobal();
                Config.DalritroAdminPassword = SecurityManager.EncryptPassword(newPW);
                Save();
            }

            return msg;
        }       
    }
}
