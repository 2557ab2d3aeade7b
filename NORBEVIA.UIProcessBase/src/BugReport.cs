/*
 * Holds the data of a bug report: the date, a user comment and the exception message, source and
 * trace, plus nested system and user details, all strings that default to empty. Each of the three
 * classes is Serializable and defines value equality. Equals compares every field with ordinal
 * string comparison, and GetHashCode combines the same fields. The == and != operators go through
 * object.Equals, so two separate instances with the same text compare equal. BugReport's equality
 * reaches into SystemInfo and UserInfo through their own Equals and GetHashCode, so the three must
 * stay in step.
 */
using System;

namespace NORBEVIA.UIProcess.Base
{
    #region BugReport base
    [Serializable]
    public class BugReport
    {
        private string _date = string.Empty;
        public string Date
        {
            get { return _date; }
            set { _date = value; }
        }

        /// <summary>
        /// Public field, not a property, and created empty along with the report; replacing it
        /// changes the report's equality and hash through SystemInfo's own members.
        /// </summary>
        public SystemInfo SystemInfomation = new SystemInfo();

        public UserInfo UserInfomation = new UserInfo();

        private string _userComment = string.Empty;
        public string UserComment
        {
            get { return _userComment; }
            set { _userComment = value; }
        }

        private string _exceptionMsg = string.Empty;
        public string ExceptionMessage
        {
            get { return _exceptionMsg; }
            set { _exceptionMsg = value; }
        }

        private string _exceptionSrc = string.Empty;
        public string ExceptionSource
        {
            get { return _exceptionSrc; }
            set { _exceptionSrc = value; }
        }

        private string _exceptionTrc = string.Empty;
        public string ExceptionTrace
        {
            get { return _exceptionTrc; }
            set { _exceptionTrc = value; }
        }

        /// <summary>
        /// The hash is built from the same fields that Equals compares, so reports that compare
        /// equal by value hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-add wrap around on overflow instead of throwing when
            // the project compiles in a checked context.
            unchecked
            {
                // Seed 17, then each field is folded in as hash*31 + fieldHash; after the date,
                // hash is 17*31 + h(date) = 527 + h(date), so the order of the seven fields
                // changes the result.
                int hash = 17;
                // A null string folds in as the empty string's hash, and a null nested object on
                // the next two lines adds 0.
                hash = hash * 31 + (_date ?? string.Empty).GetHashCode();
                hash = hash * 31 + (SystemInfomation == null ? 0 : SystemInfomation.GetHashCode());
                hash = hash * 31 + (UserInfomation == null ? 0 : UserInfomation.GetHashCode());
                hash = hash * 31 + (_userComment ?? string.Empty).GetHashCode();
                hash = hash * 31 + (_exceptionMsg ?? string.Empty).GetHashCode();
                hash = hash * 31 + (_exceptionSrc ?? string.Empty).GetHashCode();
                hash = hash * 31 + (_exceptionTrc ?? string.Empty).GetHashCode();
                return hash;
            }
        }

        public override bool Equals(object obj)
        {
            BugReport br = (BugReport)obj;
            // Compares all seven fields, the strings with ordinal case-sensitive Equals and the
            // nested objects by value; && stops at the first mismatch.
            return this._date.Equals(br.Date) && this.SystemInfomation.Equals(br.SystemInfomation) && this.UserInfomation.Equals(br.UserInfomation) &&
                   this._userComment.Equals(br._userComment) && this._exceptionMsg.Equals(br.ExceptionMessage) && this._exceptionSrc.Equals(br.ExceptionSource) &&
                   this._exceptionTrc.Equals(br.ExceptionTrace);
        }

        public static bool operator ==(BugReport ui1, BugReport ui2)
        {
            // object.Equals returns true for the same reference or two nulls and false when only
            // one side is null; otherwise it calls the virtual Equals above.
            return object.Equals(ui1, ui2);
        }

        public static bool operator !=(BugReport ui1, BugReport ui2)
        {
            return !object.Equals(ui1, ui2);
        }
    }
    #endregion

    #region SystemInfo class
    [Serializable]
    public class SystemInfo
    {
        private string _os = string.Empty;
        public string OS
        {
            get { return _os; }
            set { _os = value; }
        }

        private string _cpu = string.Empty;
        public string CPU
        {
            get { return _cpu; }
            set { _cpu = value; }
        }

        private string _vga = string.Empty;
        public string VGA
        {
            get { return _vga; }
            set { _vga = value; }
        }
        private string _ram = string.Empty;
        public string RAM
        {
            get { return _ram; }
            set { _ram = value; }
        }

        /// <summary>
        /// Uses the same 17/31 fold over OS, CPU, VGA and RAM in that order, with null fields
        /// hashed as empty.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + (_os ?? string.Empty).GetHashCode();
                hash = hash * 31 + (_cpu ?? string.Empty).GetHashCode();
                hash = hash * 31 + (_vga ?? string.Empty).GetHashCode();
                hash = hash * 31 + (_ram ?? string.Empty).GetHashCode();
                return hash;
            }
        }

        public override bool Equals(object obj)
        {
            SystemInfo si = (SystemInfo)obj;
            // Equal only if all four strings match ordinally; BugReport.Equals relies on this for
            // its SystemInfomation comparison.
            return this._os.Equals(si.OS) && this._cpu.Equals(si.CPU) && this._vga.Equals(si.VGA) && this._ram.Equals(si.RAM);
        }

        public static bool operator ==(SystemInfo ui1, SystemInfo ui2)
        {
            return object.Equals(ui1, ui2);
        }

        public static bool operator !=(SystemInfo ui1, SystemInfo ui2)
        {
            return !object.Equals(ui1, ui2);
        }
    }
    #endregion

    #region UserInfo class
    [Serializable]
    public class UserInfo
    {
        private string _user = string.Empty;
        public string User
        {
            get { return _user; }
            set { _user = value; }
        }

        private string _company = string.Empty;
        public string Company
        {
            get { return _company; }
            set { _company = value; }
        }

        private string _tel = string.Empty;
        public string Telephone
        {
            get { return _tel; }
            set { _tel = value; }
        }
        private string _email = string.Empty;
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        /// <summary>
        /// Folds User, Company, Telephone and Email in that order with the same 17/31 scheme,
        /// matching the four fields the Equals below compares.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + (_user ?? string.Empty).GetHashCode();
                hash = hash * 31 + (_company ?? string.Empty).GetHashCode();
                hash = hash * 31 + (_tel ?? string.Empty).GetHashCode();
                hash = hash * 31 + (_email ?? string.Empty).GetHashCode();
                return hash;
            }
        }

        public override bool Equals(object obj)
        {
            UserInfo ui = (UserInfo)obj;
            // All four strings must match ordinally, so a difference in letter case alone makes
            // two users unequal.
            return this._user.Equals(ui.User) && this._company.Equals(ui.Company) && this._tel.Equals(ui.Telephone) && this._email.Equals(ui.Email);
        }

        public static bool operator ==(UserInfo ui1, UserInfo ui2)
        {
            return object.Equals(ui1, ui2);
        }

        public static bool operator !=(UserInfo ui1, UserInfo ui2)
        {
            return !object.Equals(ui1, ui2);
        }
    }
    #endregion
}
