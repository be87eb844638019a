/*
 * Checks the LPA protocol version stored in measurement settings against the range this software
 * supports. The version comes either from the first log entry of a reader or from the first set of
 * a model. Each Check returns false when no settings are available. Otherwise it returns true,
 * with verSoftware holding an error message, or null when the version is supported.
 */
using System;
using System.Windows.Forms;

namespace Talrenix.Lpa.Library
{
    public static class Compatibility
    {
        private static Talrenix.Lpa.Protocol.Version _version;

        public static bool Check(ILpaLogReader reader, out string verSoftware)
        {
            verSoftware = null;
            // Needs at least one entry list that holds at least one record, and only the very
            // first record's version is checked.
            if (reader.Entries.Count > 0 && reader.Entries[0].Count > 0)
            {
                Protocol.Version v = reader.Entries[0][0].Measurements.Settings.Version;
                verSoftware = CheckVersionCompatibility(v);
                return true;
            }
            return false;
        }

        public static bool Check(LpaModel model, out string verSoftware)
        {
            verSoftware = null;
            // Only the first set is examined, so Sets must hold at least one element.
            if (model.Sets[0].MemoryPeek.Measurements != null)
            {
                Protocol.Version v = model.Sets[0].MemoryPeek.Measurements.Settings.Version;
                verSoftware = CheckVersionCompatibility(v);
                return true;
            }

            return false;
        }

        private static string CheckVersionCompatibility(Talrenix.Lpa.Protocol.Version version)
        {
            // Below the minimum supported version the message asks for a newer protocol. Above
            // MaxVersionSupport it asks for newer software. Any version in between gives null.
            if (version < Talrenix.Lpa.Protocol.Version.Oct17_17)
                return string.Format("This version of WireScan requires the newer LPA protocol version: {0}.0 ({1}).", 
                                        Talrenix.Lpa.Protocol.Settings.MaxProtocolSupport, Talrenix.Lpa.Protocol.Version.Oct17_17);

            else if (version > Talrenix.Lpa.Protocol.Settings.MaxVersionSupport)
                return string.Format("This LPA protocol version: {0}.0 requires a newer version of WireScan.", (int)version);

            return null;
        }

        public const float MM_028 = (float)0.028d;
        public const float MM_0625 = (float)0.0625d;
        public const float MM_125 = (float)0.125d;
        public const float MM_200 = (float)0.2d;
    }
}
