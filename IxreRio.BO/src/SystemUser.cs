/*
 * Holds one login account: its credentials, lockout and expiry flags, per-feature permission flags
 * and the projects it may use, with UserList as a plain list of such accounts. The constructor
 * only allocates storage and clears the three authentication flags; no member here checks
 * passwords or permissions.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace IxreRio.BO
{
    public class SystemUser
    {
        public int ID { get; set; }
        public string UserName { get; set; }
        public string FirstName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// A separate slot; nothing in this class moves it into Password.
        /// </summary>
        public string NewPassword { get; set; }
        public string[] OldPasswords { get; set; }
        public bool LockedOut { get; set; }
        public bool Retired { get; set; }
        public int LoginAttempts { get; set; }
        public DateTime LastPWChangeDate { get; set; }
        public bool ForcePasswordChange { get; set; }
        public bool Authenticated { get; set; }
        public bool PasswordExpired { get; set; }
        public bool LoginAttemptsExceeded { get; set; }
        
        public bool CanAdmin { get; set; }
        public bool CanUsers { get; set; }
        public bool CanProjects { get; set; }
        public bool CanSampleTypes { get; set; }
        public bool CanLocations { get; set; }
        public bool CanAddSamples { get; set; }
        public bool CanEditSamples { get; set; }
        public bool CanSplitSamples { get; set; }
        public bool CanRetireDispose { get; set; }
        public bool CanBookOut { get; set; }
        public bool CanBookIn { get; set; }
        public bool CanMove { get; set; }
        public bool CanPortable { get; set; }
        public bool IsDalritroUser { get; set; }
        public bool Importing { get; set; }

        public virtual ProjectList Projects { get; set; }

        public SystemUser()
        {
            // Five slots, all null until filled; nothing in this class fills or shifts them.
            this.OldPasswords = new string[5];
            this.Authenticated = false;
            this.PasswordExpired = false;
            this.LoginAttemptsExceeded = false;
            // Allocated so Projects is not null on a newly built user.
            this.Projects = new ProjectList();
        }


    }

    /// <summary>
    /// Represents a list of users
    /// </summary>
    public class UserList : List<SystemUser>
    { }
}
