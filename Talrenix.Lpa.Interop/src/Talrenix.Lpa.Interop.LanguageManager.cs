/*
 * Exposes display-language lookup and selection to COM by forwarding each ILanguageManager call to
 * a delegate given to the second constructor. The parameterless constructor leaves every delegate
 * null, so calls made through it return the fallback values instead.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Talrenix.Lpa.Interop
{
    using Talrenix.Utilities;

    /// <summary>
    /// COM facade for the display language; a missing delegate gives an empty list, null or false.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("talrenix.lpa.interop.language")]
    public class LanguageManager : BaseManager, ILanguageManager
    {
        private Func<CultureInfo[]> _getCultures;
        private Func<CultureInfo> _getCurrent;
        /// <summary>
        /// Invoked with the requested CultureInfo and yields a bool, as SetLanguage shows. Inside
        /// this namespace the name Func is looked up in Talrenix.Utilities before System.
        /// </summary>
        private Func<bool, CultureInfo> _setLanguage;

        public LanguageManager() : base(typeof(ILanguageManager))
        {
        }

        public LanguageManager(Func<CultureInfo[]> getCultures, Func<CultureInfo> getCurrent, Func<bool, CultureInfo> setLanguage)
            : this()
        {
            this._getCultures = getCultures;
            this._getCurrent = getCurrent;
            this._setLanguage = setLanguage;
        }

        CultureInfo[] ILanguageManager.GetCultureInfo()
        {
            // A new empty array rather than null, so callers without a handler can still iterate
            // the result.
            return (this._getCultures != null) ? this._getCultures() : new CultureInfo[0];
        }

        CultureInfo ILanguageManager.GetCurrentLanguage()
        {
            return (this._getCurrent != null) ? this._getCurrent() : null;
        }

        bool ILanguageManager.SetLanguage(CultureInfo locale)
        {
            // && skips the call when no delegate is set, so false means either no handler or a
            // refused language.
            return (this._setLanguage != null) && this._setLanguage(locale);
        }
    }
}
