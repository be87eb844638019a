/*
 * Represents one user as a name, a password and 15 permission flags. Each flag is exposed as a
 * bool property mapped to a fixed index, and SecurityString serialises the flags as '0' and '1'
 * characters in index order. Factory methods build fixed accounts: the admin, maintenance and
 * expert accounts get every permission, while the default operator and the empty user get none.
 * Clone copies through SecurityString, and Equals compares name, password and permission string.
 */
using System;
using System.Text;

namespace Talrenix.Lpa.Library
{
    public class LpaUser : ICloneable
    {
        public const string DefaultUsername = "operator";
        public const string MasterUsername = "admin";
        public const string MasterPassword = "<MASTER_PASSWORD>";

        public const string MaintUsername = "maintenance";
        public const string MaintPassword = "<MAINT_PASSWORD>";

        public const string TalrenixUsername = "talrenix";
        public const string TalrenixPassword = "<EXPERT_PASSWORD>";

        private const int Priviledges = 15;
        private bool[] _perm = new bool[Priviledges];
        private string _username;
        private string _password;

        private const int Length = 15;

        /// <summary>
        /// Shared by all instances: every permission read through Get records its index here, so
        /// this holds the index of the most recent read on any user.
        /// </summary>
        public static int PreviousGetIndex = 0;

        /// <summary>
        /// Fifteen '1' characters, one per permission; EmptyPriviledges below is the same length
        /// made of '0' characters.
        /// </summary>
        public static string MasterPriviledges
        {
            get
            {
                StringBuilder strBuild = new StringBuilder();
                for (int i = 0; i < Priviledges; i++)
                    strBuild.Append("1");

                return strBuild.ToString();
            }
        }

        public static string EmptyPriviledges
        {
            get
            {
                StringBuilder strBuild = new StringBuilder();
                for (int i = 0; i < Priviledges; i++)
                    strBuild.Append("0");

                return strBuild.ToString();
            }
        }

        public static LpaUser GenerateMasterUser()
        {
            return new LpaUser(MasterUsername, MasterPassword) { SecurityString = MasterPriviledges };
        }

        public static LpaUser GenerateMaintenanceUser()
        {
            return new LpaUser(MaintUsername, MaintPassword) { SecurityString = MasterPriviledges };
        }

        /// <summary>
        /// The constructor leaves every permission false for this name, so the default user holds
        /// none.
        /// </summary>
        public static LpaUser GeneratorDefaultUser()
        {
            return new LpaUser(DefaultUsername, "");
        }

        public static LpaUser GenerateTalrenixUser()
        {
            return new LpaUser(TalrenixUsername, TalrenixPassword) { SecurityString = MasterPriviledges };
        }

        public static LpaUser GenerateEmptyUser()
        {
            // The constructor grants all 15 permissions to an empty name, so this assignment is
            // what clears them.
            return new LpaUser("", "") { SecurityString = EmptyPriviledges };
        }

        /// <summary>
        /// These checks compare names exactly and case-sensitively, while the constructor matches
        /// the default name ignoring case.
        /// </summary>
        public static bool IsAdmin(LpaUser user)
        {
            return user.Username == MasterUsername;
        }

        public static bool IsDefault(LpaUser user)
        {
            return user.Username == DefaultUsername;
        }

        public static bool IsExpert(LpaUser user)
        {
            return user.Username == TalrenixUsername;
        }

        private LpaUser() { }

        public LpaUser(string username, string password)
        {
            _username = username;
            _password = password;

            // The comparison ignores case, so "Operator" or "OPERATOR" also gets no permissions.
            // Any other name, including an empty one, starts with all 15 granted.
            if (string.Compare(DefaultUsername, username, true) == 0)
                return;

            Learn = true;
            Analysis = true;
            AdvAnalysis = true;
            Maintenance = true;
            ClearCountersAndTrends = true;
            MachineConfig = true;
            PartNumLoad = true;
            LogFileAccess = true;
            EnableLPA = true;
            AutoLogConfig = true;
            ConfigEmail = true;
            AddRemoveDevice = true;
            FactoryDefaults = true;
            SystemTray = true;
            AppShutdown = true;
        }

        public Object Clone()
        {
            // The private constructor grants nothing, so the copy's permissions come only from the
            // SecurityString assignment below.
            LpaUser u = new LpaUser();
            u.Username = this.Username;
            u.Password = this.Password;
            u.SecurityString = this.SecurityString;
            return u;
        }

        public bool Get(int index)
        {
            PreviousGetIndex = index;
            // An index outside 0 to 14 throws IndexOutOfRangeException, after PreviousGetIndex has
            // already been updated.
            return _perm[index];
        }

        public bool Learn
        {
            get { return Get(0); }
            set { _perm[0] = value; }
        }

        public bool Analysis
        {
            get { return Get(1); }
            set { _perm[1] = value; }
        }

        public bool Maintenance
        {
            get { return Get(2); }
            set { _perm[2] = value; }
        }

        public bool MachineConfig
        {
            get { return Get(3); }
            set { _perm[3] = value; }
        }

        public bool ClearCountersAndTrends
        {
            get { return Get(4); }
            set { _perm[4] = value; }
        }

        public bool AddRemoveDevice
        {
            get { return Get(5); }
            set { _perm[5] = value; }
        }

        public bool PartNumLoad
        {
            get { return Get(6); }
            set { _perm[6] = value; }
        }

        public bool LogFileAccess
        {
            get { return Get(7); }
            set { _perm[7] = value; }
        }

        public bool FactoryDefaults
        {
            get { return Get(8); }
            set { _perm[8] = value; }
        }

        public bool AutoLogConfig
        {
            get { return Get(9); }
            set { _perm[9] = value; }
        }

        public bool EnableLPA
        {
            get { return Get(10); }
            set { _perm[10] = value; }
        }

        public bool ConfigEmail
        {
            get { return Get(11); }
            set { _perm[11] = value; }
        }

        public bool AdvAnalysis
        {
            get { return Get(12); }
            set { _perm[12] = value; }
        }

        public bool SystemTray
        {
            get { return Get(13); }
            set { _perm[13] = value; }
        }

        public bool AppShutdown
        {
            get { return Get(14); }
            set { _perm[14] = value; }
        }

        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// Index 0 (Learn) is the first character, so a user holding only Learn and Analysis gives
        /// "110000000000000".
        /// </summary>
        public string SecurityString
        {
            get
            {
                StringBuilder strBuilder = new StringBuilder();

                for (int i = 0; i < _perm.Length; i++)
                    strBuilder.Append(_perm[i] ? "1" : "0");

                return strBuilder.ToString();
            }

            set
            {
                // Copies at most 15 characters. Any character other than '1' clears its flag, and
                // flags past the end of a shorter string keep their values. For example, "101"
                // sets Learn and Maintenance, clears Analysis, and leaves indexes 3 to 14
                // untouched.
                for (int i = 0; i < value.Length && i < _perm.Length; i++)
                    _perm[i] = value[i] == '1';
            }
        }

        public override bool Equals(object obj)
        {
            LpaUser u = obj as LpaUser;

            if (u == null)
                return false;

            // Two users are equal only when the name, the password and all 15 permission
            // characters match.
            return (u._username.Equals(_username) &&
                u._password.Equals(_password) &&
                u.SecurityString.Equals(SecurityString));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
