/*
 * COM ProgID strings for six interop areas, all lowercase and sharing one dotted prefix.
 */
using System.Runtime.InteropServices;

namespace Talrenix.Lpa.Interop
{
    [ComVisible(true)]
    public static class ProgIds
    {
        public const string Popup = "talrenix.lpa.interop.popup";
        public const string Event = "talrenix.lpa.interop.event";
        public const string Part = "talrenix.lpa.interop.part";
        public const string Device = "talrenix.lpa.interop.device";
        public const string System = "talrenix.lpa.interop.system";
        public const string Language = "talrenix.lpa.interop.language";
    }
}
