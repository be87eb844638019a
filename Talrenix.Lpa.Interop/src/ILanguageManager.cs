/*
 * Lists the available cultures, gives the current display language and switches it; SetLanguage
 * reports success as a bool.
 */
using System.Globalization;
using System.Runtime.InteropServices;

namespace Talrenix.Lpa.Interop
{
    [Guid("886B5435-8941-44F3-A378-8CDDE34DE6CE")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface ILanguageManager
    {
        CultureInfo[] GetCultureInfo();
        CultureInfo GetCurrentLanguage();
        bool SetLanguage(CultureInfo locale);
    }
}
