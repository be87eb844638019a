/*
 * Two-character string constants for the command codes. PF sits apart from the read and write
 * groups below.
 */
namespace Talrenix.Lpa.Interface
{
    public static class Commands
    {
        public const string PF = "PF";

        // Read Commands
        public const string LR = "LR";
        public const string DM = "DM";
        public const string ID = "ID";
        public const string LS = "LS";
        public const string FR = "FR";

        // Write Commands
        public const string CN = "CN";
        public const string SP = "SP";
        public const string DA = "DA";
        public const string SC = "SC";
    }
}
