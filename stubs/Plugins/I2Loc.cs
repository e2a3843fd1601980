// Stand-in for the I2 Localization plug-in (namespace I2.Loc): a term table per language that starts
// empty, the current language, and localized-string fields that read their text from it.
using System.Collections.Generic;
using System.Linq;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        // Language name -> (term -> translation). The host fills it; nothing is loaded here.
        public static readonly Dictionary<string, Dictionary<string, string>> Terms = new Dictionary<string, Dictionary<string, string>>();

        public static string CurrentLanguage { get; set; }
        public static bool IsRight2Left { get; set; }

        public static string GetTermTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true)
        {
            Dictionary<string, string> table;
            string text;
            if (Term == null || CurrentLanguage == null || !Terms.TryGetValue(CurrentLanguage, out table)) return null;
            return table.TryGetValue(Term, out text) ? text : null;
        }

        public static List<string> GetAllLanguages(bool SkipDisabled = true) { return Terms.Keys.ToList(); }
    }

    [System.Serializable]
    public struct LocalizedString
    {
        public string mTerm;

        public override string ToString() { return LocalizationManager.GetTermTranslation(mTerm); }
        public static implicit operator string(LocalizedString s) { return s.ToString(); }
    }
}
