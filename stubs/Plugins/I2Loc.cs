// Stand-in for the I2 Localization plug-in (namespace I2.Loc): a term table per language, read from
// Resources/I2Languages.tsv (a header "Term", language names..., then one term a line, tab-separated),
// the current language (the first one until the game sets it), and localized-string fields that
// read their text from it.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        // Language name -> (term -> translation).
        public static readonly Dictionary<string, Dictionary<string, string>> Terms = Read(Path.Combine(UnityEngine.Resources.root, "I2Languages.tsv"));

        public static string CurrentLanguage { get; set; } = Terms.Keys.FirstOrDefault();

        static Dictionary<string, Dictionary<string, string>> Read(string file)
        {
            var terms = new Dictionary<string, Dictionary<string, string>>();
            if (!File.Exists(file)) return terms;
            var lines = File.ReadAllLines(file);
            var languages = lines[0].Split('\t').Skip(1).ToArray();
            foreach (var language in languages) terms[language] = new Dictionary<string, string>();
            foreach (var line in lines.Skip(1))
            {
                var cells = line.Split('\t');
                for (int i = 1; i < cells.Length && i <= languages.Length; i++) terms[languages[i - 1]][cells[0]] = cells[i];
            }
            return terms;
        }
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
