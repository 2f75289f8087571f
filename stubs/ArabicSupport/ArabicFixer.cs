// A small replacement for the ArabicSupport library, not the library itself: it reshapes Arabic-script
// text for a left-to-right renderer.
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ArabicSupport
{
    public static class ArabicFixer
    {
        /// <summary>
        /// Each letter, and lam with each alef, with its presentation forms in Unicode's order: isolated,
        /// final, initial, medial. A letter that never joins the letter after it has only the first two.
        /// </summary>
        static readonly Dictionary<string, List<char>> forms = new Dictionary<string, List<char>>();

        static ArabicFixer()
        {
            string last = null;
            var run = new List<char>();
            // The Arabic presentation forms blocks; the first form found for a letter is kept.
            foreach (char form in Enumerable.Range(0xFE70, 0x8D).Concat(Enumerable.Range(0xFB50, 0xB0)))
            {
                string letter = form.ToString().Normalize(NormalizationForm.FormKC);
                if (letter[0] == form || !letter.All(char.IsLetter))
                    continue;
                if (letter != last)
                    forms.TryAdd(last = letter, run = new List<char>());
                run.Add(form);
            }
        }

        public static string Fix(string str)
        {
            var letters = new List<string>();
            for (int i = 0; i < str.Length; i += letters[^1].Length)
                letters.Add(str[i] == 'ل' && i + 1 < str.Length && forms.ContainsKey(str.Substring(i, 2)) ? str.Substring(i, 2) : str[i].ToString());
            if (!letters.Any(forms.ContainsKey))
                return str;
            int Forms(int i) => i >= 0 && i < letters.Count && forms.TryGetValue(letters[i], out var f) ? f.Count : 0;
            var shaped = letters.Select((letter, i) =>
            {
                bool before = Forms(i) > 1 && Forms(i - 1) == 4, after = Forms(i) == 4 && Forms(i + 1) > 1;
                return Forms(i) == 0 ? letter : forms[letter][before ? (after ? 3 : 1) : (after ? 2 : 0)].ToString();
            });
            return new string(string.Concat(shaped).Reverse().ToArray());
        }
    }
}
