/*
 * Authenticates users and manages their stored passwords. Login loads the user and handles ADMIN
 * through a separate SHA-1 hash check. Every other user is checked by comparing the V3-encoded
 * password with the stored one. Under advanced security, Login also updates expiry, failed-attempt
 * and lockout flags and saves the user. SaveUser resets new users, and users flagged for a forced
 * change, to an encoded default password. ChangePassword first runs Login with the old password,
 * then validates the new one and rotates a five-slot history of encoded passwords.
 */
using IxreRio.BO;
using IxreRio.DA;
using Gnosis.Globalizer;
using IxreRio.V3Encryption;

namespace IxreRio.BL
{
    public class SecurityManager
    {
        public class Hasher
        {
            /// <summary>
            /// Text is encoded as ASCII, so non-ASCII characters become "?" before hashing. Any
            /// exception, such as a null plainText, gives an empty string instead of a hash.
            /// </summary>
            public static string GetSHA1Hash(string plainText)
            {
                try
                {
                    //Convert the string to char bytes so sha1 algorithm can work on it
                    byte[] textData = System.Text.Encoding.ASCII.GetBytes(plainText);
                    //create a new instance of SHA1Managed class that calculates the sha1 hash
                    System.Security.Cryptography.SHA1Managed hash = new System.Security.Cryptography.SHA1Managed();
                    //so encrypt the bytes already stored in textData
                    byte[] hashResult = hash.ComputeHash(textData);
                    //what's left is to format and convert the hasResult into a string of HEX
                    //that's easy with string.Format
                    string SHA1Hash = "";
                    // Each of the 20 hash bytes becomes two lowercase hex digits, for example 0x0A
                    // gives "0a", making 40 characters in all.
                    foreach (byte b in hashResult)
                        SHA1Hash += string.Format("{0:x2}", b);
                    return SHA1Hash;
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// In this class, the SHA-1 hash is used only for the ADMIN comparison in Login.
        /// </summary>
        public static string EncryptPassword(string passWord)
        {
            return SecurityManager.Hasher.GetSHA1Hash(passWord);
        }

        /// <summary>
        /// Applies Encode and then DownCode with the default key and no salt. Login and
        /// ChangePassword compare these encoded strings directly, so stored passwords must have
        /// been written the same way.
        /// </summary>
        internal static string V3Encrypt(string s, long key=456L, bool salt=false)
        {
            return V3Encryption.V3Encryption.DownCode(V3Encryption.V3Encryption.Encode(s,key,salt));
        }
        
        internal static string V3Decrypt(string s, long key=456L, bool salt=false)
        {
            return V3Encryption.V3Encryption.Decode(s, key, salt);
        }

        public static SystemUser Login(string userName, string passWord)
        {
            SystemUser user = null;
            try
            {
                user = SecurityDA.GetUser(userName);
                // An unknown user gives null. A known user with a wrong password gives a user with
                // Authenticated false.
                if (user == null)
                    return user;

                string encPassword = EncryptPassword(passWord);
                // The user name must be exactly "ADMIN", case-sensitively. This path skips the
                // stored password and the counters and returns before any save, so its flag
                // changes exist only in memory.
                if(userName.Equals("ADMIN") && encPassword.Equals(Config.DalritroAdminPassword))
                {
                    user.Authenticated = true;
                    user.LockedOut = false;
                    user.PasswordExpired = false;
                    user.LoginAttempts = 0;
                    user.LoginAttemptsExceeded = false;
                    user.LastPWChangeDate = System.DateTime.Today;
                    user.IsDalritroUser = true;
                    return user;
                }
                string encPassword2 = V3Encrypt(passWord);
                user.Authenticated = encPassword2.Equals(user.Password);

                // Without advanced security, nothing is saved and the counters and expiry flags
                // are left untouched.
                if (Config.AdvancedSecurity)
                {
                    if (user.Authenticated)
                    {
                        // For example, with PWExpiryDays 90 and a change on day D, the user counts
                        // as expired from day D+91, because the test below is strictly greater.
                        System.DateTime expiryDate = user.LastPWChangeDate.AddDays(Config.PWExpiryDays*1.00);
                        user.PasswordExpired = System.DateTime.Today > expiryDate;
                        user.LoginAttempts = 0; // reset the failed attempts counter
                    }
                    else
                    {
                        // With LockOutAttempts 3, failures one and two only count up, and the
                        // third sets both LoginAttemptsExceeded and LockedOut. A value of 0 or
                        // less turns counting off.
                        if (Config.LockOutAttempts > 0)
                        {
                            user.LoginAttempts++;
                            user.LoginAttemptsExceeded = user.LoginAttempts >= Config.LockOutAttempts;
                            user.LockedOut = user.LoginAttemptsExceeded;
                        }
                        else
                        {
                            user.LoginAttempts = 0;
                            user.LoginAttemptsExceeded = false;
                        }
                    }
                    // This runs after the expiry check, so a user with no recorded change date is
                    // marked expired on this login and gets today's date for later logins.
                    if (user.LastPWChangeDate == System.DateTime.MinValue)
                    {
                        user.LastPWChangeDate = System.DateTime.Today;
                    }
                    // Saves through the data layer directly, not through SaveUser below, so its
                    // password-reset rules do not run here.
                    SecurityDA.SaveUser(user);
                }
            }
            catch (System.Exception ex)
            {
                // Any failure is logged and gives null, which callers cannot tell apart from an
                // unknown user.
                LogsDA.WriteErrorLog(ex, "SecurityManager.Login()");
                user = null;
            }

            return user;
        }

        public static SystemUser GetUser(string userName)
        {
            return SecurityDA.GetUser(userName);
        }

        public static UserList GetUserList(UserListFilter filter, int projectID=0, string topItemText = null)
        {
            return SecurityDA.GetUserList(filter, projectID, topItemText);
        }

        public static bool CheckNewUserName(string newName)
        {
            return SecurityDA.CheckNewUserName(newName);
        }

        /// <summary>
        /// An ID of 0 marks a new record. While ForcePasswordChange stays set, every save resets
        /// the password to the encoded default; ChangePassword clears the flag.
        /// </summary>
        public static int SaveUser(SystemUser user)
        {
            if (user.ID == 0)
            {
                // this is a new record
                user.Password = V3Encrypt("PASSWORD");
                user.ForcePasswordChange = true;
                user.LastPWChangeDate = System.DateTime.Today;
            }
            else
            {
                if (user.ForcePasswordChange)
                {
                    user.Password = V3Encrypt("PASSWORD");
                }
            }
            int ret = SecurityDA.SaveUser(user);
            return ret;
        }

        public static int Delete(SystemUser user)
        {
            return SecurityDA.Delete(user);
        }

        /// <summary>
        /// Errors are checked in order and only the first is reported. The user is returned even on
        /// error, and errorMsg is null only on success. Because Login runs first, a wrong old
        /// password counts as a failed attempt under advanced security.
        /// </summary>
        public static SystemUser ChangePassword(string userName, string oldPW, string newPW, string confirmPW, out string errorMsg)
        {
            string error = null;
            SystemUser user = SecurityManager.Login(userName, oldPW);
            if (user == null)
            {
                errorMsg = Translator.GetString("USER_NOT_FOUND", "System Error - User not found");
                return user;
            }

            string encPW = V3Encrypt(newPW);
            if (!user.Authenticated)
            {
                error = Translator.GetString("CURRENT_PW_INCORRECT", "Current password is incorrect.");
            }
            else if (newPW == oldPW)
            {
                error = Translator.GetString("CANT_USE_CURRENT_PW", "You cannot use the current password.");
            }
            else if ("PASSWORD|ADMIN|DALRITRO|DALRITRO|".Contains(newPW + "|"))
            {
                error = Translator.GetString("PW_DISALLOWED", "The password you entered is not allowed.");
            }
            else if (newPW != confirmPW)
            {
                error = Translator.GetString("PWS_DONT_MATCH", "New passwords do not match.");
            }
            else if (Config.AdvancedSecurity)
            {
                // The length and user-name rules apply only with advanced security.
                if (newPW.Length < 6)
                {
                    error = Translator.GetString("PW_SIX_CHARS", "Password must be at least 6 characters.");
                }
                else if (newPW == user.UserName)
                {
                    error = Translator.GetString("PW_NOT_USERNAME", "Password cannot be the same as user name.");
                }
                else
                {
                    // History entries are compared as encoded strings. OldPasswords must be
                    // non-null and, for the shift below, hold at least five entries.
                    foreach (string pw in user.OldPasswords)
                    {
                        if (encPW.Equals(pw))
                        {
                            error = Translator.GetString("CANT_USE_PREV_FIVE_PWS", "Previous five passwords are not allowed.");
                            break;
                        }
                    }
                }
            }

            if (string.IsNullOrEmpty(error))
            {
                user.Password = encPW;
                user.ForcePasswordChange = false;
                user.LastPWChangeDate = System.DateTime.Today;
                if (Config.AdvancedSecurity)
                {
                    // The oldest entry drops off and the others move down one slot. For example,
                    // [a,b,c,d,e] with old password X becomes [X',a,b,c,d], where X' is X encoded.
                    // If X is the default "PASSWORD", slot 0 keeps its value instead, giving
                    // [a,a,b,c,d].
                    user.OldPasswords[4] = user.OldPasswords[3];
                    user.OldPasswords[3] = user.OldPasswords[2];
                    user.OldPasswords[2] = user.OldPasswords[1];
                    user.OldPasswords[1] = user.OldPasswords[0];
                    if (!oldPW.Equals("PASSWORD"))
                    {
                        user.OldPasswords[0] = V3Encrypt(oldPW);
                    }
                }
                SecurityDA.SaveUser(user);
                errorMsg = null;
            }
            else
            {
                errorMsg = error;
            }

            return user;
        }
    }
}
