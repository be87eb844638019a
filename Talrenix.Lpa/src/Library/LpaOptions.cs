/*
 * Holds process-wide switches read from the command-line arguments. Parse sets each switch to true
 * when its exact token, from Args, appears anywhere in the array.
 */
using System;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Library
{
    public static class LpaOptions
    {
        public static bool NoIdPoll;
        public static bool NoPasswordForSecrets;
        public static bool Realtime;
        public static bool SetupMode;
		public static bool AutoUpdate;
        public static bool Mirrored;
        public static bool BadPixel;
		public static bool Interop;

        /// <summary>
        /// Matching uses string equality, so it is case-sensitive and takes no prefixes or dashes.
        /// Mirrored and BadPixel are not touched here and keep whatever value they were given
        /// elsewhere.
        /// </summary>
        public static void Parse(string[] args)
        {
            NoIdPoll = Array.IndexOf(args, Args.NoIdPoll) > -1;
            NoPasswordForSecrets = Array.IndexOf(args, Args.NoPasswordForSecrets) > -1;
            Realtime = Array.IndexOf(args, Args.Realtime) > -1;
            SetupMode = Array.IndexOf(args, Args.SetupMode) > -1;
            AutoUpdate = Array.IndexOf(args, Args.AutoUpdate) > -1;
            Interop = Array.IndexOf(args, Args.Interop) > -1;
        }

        public static class Args
        {
            public const string NoIdPoll = "noid";
            public const string NoPasswordForSecrets = "nopwdsecret";
            public const string Realtime = "rt";
            public const string SetupMode = "su";
            public const string AutoUpdate = "au";
			public const string Interop = "interop";
        }
    }
}
