using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using FMReaderRO.Properties;

namespace FMReaderRO
{
    /// <summary>
    /// English to Romanian lookup. Tables use the format documented on RomanianLabels.Translation:
    /// "English@Romanian" entries separated by lines holding only "*****". A later entry with the
    /// same key replaces the earlier one.
    /// </summary>
    public static class Translator
    {
        const string SEP = "*****";
        static Dictionary<string, string> table = new Dictionary<string, string>();
        /// <summary>
        /// Texts asked for that have no entry; SaveToTranslate writes them for a translator.
        /// </summary>
        static List<string> toTranslate = new List<string>();

        public static void LoadTranslation(string text)
        {
            foreach (var entry in Parse(text))
            {
                int at = entry.IndexOf('@');
                if (at > 0) table[entry.Substring(0, at)] = entry.Substring(at + 1);
            }
        }

        /// <summary>
        /// A missing file loads nothing.
        /// </summary>
        public static void LoadTranslationFile(string file, Encoding encoding)
        {
            if (File.Exists(file)) LoadTranslation(File.ReadAllText(file, encoding));
        }

        public static void LoadToTranslateFile(string file, Encoding encoding)
        {
            if (!File.Exists(file)) return;
            foreach (var entry in Parse(File.ReadAllText(file, encoding)))
                Remember(entry.Split('@')[0]);
        }

        public static void SaveToTranslate(string file, Encoding encoding)
        {
            File.WriteAllText(file, string.Join("\r\n" + SEP + "\r\n", toTranslate.Select(t => t + "@")), encoding);
        }

        /// <summary>
        /// Returns the Romanian text while Settings.Default.Translate is on, else the text as given.
        /// </summary>
        public static string Tr(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            string res;
            if (!table.TryGetValue(text, out res))
            {
                Remember(text);
                return text;
            }
            return Settings.Default.Translate ? res : text;
        }

        static void Remember(string text)
        {
            if (text.Length > 0 && !toTranslate.Contains(text)) toTranslate.Add(text);
        }

        static IEnumerable<string> Parse(string text)
        {
            var entry = new List<string>();
            foreach (var line in text.Split(new string[] { "\r\n", "\n" }, System.StringSplitOptions.None).Concat(new[] { SEP }))
            {
                if (line.Trim() != SEP) { entry.Add(line); continue; }
                if (entry.Count > 0) yield return string.Join("\r\n", entry);
                entry.Clear();
            }
        }
    }
}
