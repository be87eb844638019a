using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Talrenix.Utilities
{
    /// <summary>
    /// Translated texts by culture name and key. The static CultureInfo is the language the user
    /// chose; GetString(name) looks up in it.
    /// </summary>
    public class ResourceManager
    {
        private static CultureInfo _culture = CultureInfo.CurrentUICulture;

        /// <summary>
        /// Texts per culture name ("en", "de-DE", ...), filled by derived classes.
        /// </summary>
        protected readonly Dictionary<string, Dictionary<string, string>> tables =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        public static ResourceManager Singleton { get; set; } = new ResourceManager();

        /// <summary>
        /// Raised with the new culture whenever CultureInfo changes.
        /// </summary>
        public static event Action<CultureInfo> LanguageChanged;

        public static CultureInfo CultureInfo
        {
            get { return _culture; }
            set
            {
                if (Equals(_culture, value)) return;
                _culture = value;
                if (LanguageChanged != null) LanguageChanged(value);
            }
        }

        /// <summary>
        /// Culture name used when a text is missing in the asked culture.
        /// </summary>
        public string DefaultLanguage { get; set; }

        /// <summary>
        /// When set, an empty translation is replaced by the default language's text.
        /// </summary>
        public bool RedirectEmpty { get; set; }

        /// <summary>
        /// When set, a text missing in the asked culture throws instead of falling back.
        /// </summary>
        public bool ThrowExceptionNotFound { get; set; }

        public static CultureInfo[] GetCultures(ResourceManager manager)
        {
            return manager.tables.Keys.Select(CultureInfo.GetCultureInfo).ToArray();
        }

        public string GetString(string name)
        {
            return GetString(name, CultureInfo);
        }

        /// <summary>
        /// Looks the text up in the culture and then in its parent cultures; a miss falls back to
        /// DefaultLanguage (or throws if ThrowExceptionNotFound), and null means not found at all.
        /// </summary>
        public string GetString(string name, CultureInfo culture)
        {
            string value = null;
            for (CultureInfo c = culture ?? CultureInfo; value == null && c != null && c.Name.Length > 0; c = c.Parent)
                value = Find(c.Name, name);
            if (value == null && ThrowExceptionNotFound)
                throw new KeyNotFoundException("No text '" + name + "' for culture '" + (culture ?? CultureInfo).Name + "'.");
            if (value == null || (value.Length == 0 && RedirectEmpty))
                value = Find(DefaultLanguage, name) ?? value;
            return value;
        }

        private string Find(string culture, string name)
        {
            Dictionary<string, string> table;
            string value;
            return culture != null && tables.TryGetValue(culture, out table) && table.TryGetValue(name, out value) ? value : null;
        }
    }
}
