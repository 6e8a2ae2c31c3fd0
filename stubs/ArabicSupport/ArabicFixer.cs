// Small working replacement of the Arabic/Persian text-fixing library the game's scripts were
// written for (no package serves one). It shapes Arabic and Persian letters into their Unicode
// presentation forms (with lam-alef ligatures) and reorders each line for renderers that draw
// left to right, keeping runs of Latin text and digits in their own order.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ArabicSupport
{
    public class ArabicFixer
    {
        // Per letter: isolated, final, initial, medial presentation form ('\0' = no such form).
        // A letter with a final form joins to the previous letter; one with an initial form joins to the next.
        private static readonly Dictionary<char, char[]> Forms = BuildForms();

        private static Dictionary<char, char[]> BuildForms()
        {
            var forms = new Dictionary<char, char[]>();
            // Dual-joining letters: the four forms are consecutive, starting at the isolated one.
            int[] dual =
            {
                0x0626, 0xFE89, 0x0628, 0xFE8F, 0x062A, 0xFE95, 0x062B, 0xFE99, 0x062C, 0xFE9D, // ئ ب ت ث ج
                0x062D, 0xFEA1, 0x062E, 0xFEA5, 0x0633, 0xFEB1, 0x0634, 0xFEB5, 0x0635, 0xFEB9, // ح خ س ش ص
                0x0636, 0xFEBD, 0x0637, 0xFEC1, 0x0638, 0xFEC5, 0x0639, 0xFEC9, 0x063A, 0xFECD, // ض ط ظ ع غ
                0x0641, 0xFED1, 0x0642, 0xFED5, 0x0643, 0xFED9, 0x0644, 0xFEDD, 0x0645, 0xFEE1, // ف ق ك ل م
                0x0646, 0xFEE5, 0x0647, 0xFEE9, 0x064A, 0xFEF1,                                 // ن ه ي
                0x067E, 0xFB56, 0x0686, 0xFB7A, 0x06A9, 0xFB8E, 0x06AF, 0xFB92, 0x06CC, 0xFBFC, // پ چ ک گ ی
            };
            // Right-joining letters (never join to the next letter): isolated, final.
            int[] right =
            {
                0x0622, 0xFE81, 0x0623, 0xFE83, 0x0624, 0xFE85, 0x0625, 0xFE87, 0x0627, 0xFE8D, // آ أ ؤ إ ا
                0x0629, 0xFE93, 0x062F, 0xFEA9, 0x0630, 0xFEAB, 0x0631, 0xFEAD, 0x0632, 0xFEAF, // ة د ذ ر ز
                0x0648, 0xFEED, 0x0649, 0xFEEF, 0x0698, 0xFB8A,                                 // و ى ژ
            };
            for (int i = 0; i < dual.Length; i += 2)
                forms[(char)dual[i]] = new[] { (char)dual[i + 1], (char)(dual[i + 1] + 1), (char)(dual[i + 1] + 2), (char)(dual[i + 1] + 3) };
            for (int i = 0; i < right.Length; i += 2)
                forms[(char)right[i]] = new[] { (char)right[i + 1], (char)(right[i + 1] + 1), '\0', '\0' };
            forms['\u0621'] = new[] { '\uFE80', '\0', '\0', '\0' };             // hamza joins neither side
            forms['\u0640'] = new[] { '\u0640', '\u0640', '\u0640', '\u0640' }; // tatweel joins both sides
            return forms;
        }

        // Directions for reordering: left-to-right letters, right-to-left letters, digits, neutral.
        private enum Dir { L, R, EN, N }

        public static string Fix(string str)
        {
            return Fix(str, true, false);
        }

        public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
        {
            if (string.IsNullOrEmpty(str)) return str;
            if (!HasArabicLetter(str)) return useHinduNumbers ? ToHindu(str) : str;

            var sb = new StringBuilder(str.Length);
            string[] lines = str.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0) sb.Append('\n');
                if (HasArabicLetter(lines[i])) FixLine(lines[i], showTashkeel, useHinduNumbers, sb);
                else sb.Append(useHinduNumbers ? ToHindu(lines[i]) : lines[i]);
            }
            return sb.ToString();
        }

        private static void FixLine(string s, bool showTashkeel, bool hindu, StringBuilder output)
        {
            // 1. Shape, in logical order, into clusters: a base character plus the marks that follow it.
            var text = new List<string>(s.Length);
            var dir = new List<Dir>(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (IsMark(c))
                {
                    if (!showTashkeel && IsTashkeel(c)) continue;
                    if (text.Count == 0) { text.Add(c.ToString()); dir.Add(Dir.N); }
                    else text[text.Count - 1] += c;
                    continue;
                }
                char[] f;
                if (Forms.TryGetValue(c, out f))
                {
                    int prev = Neighbour(s, i, -1), next = Neighbour(s, i, 1);
                    bool joinPrev = f[1] != '\0' && prev >= 0 && JoinsTo(s[prev], 2);
                    char ligature = c == '\u0644' && next >= 0 ? LamAlef(s[next]) : '\0';
                    if (ligature != '\0')
                    {
                        var lig = new StringBuilder().Append((char)(ligature + (joinPrev ? 1 : 0)));
                        for (int k = i + 1; k < next; k++)
                            if (showTashkeel || !IsTashkeel(s[k])) lig.Append(s[k]);
                        text.Add(lig.ToString());
                        dir.Add(Dir.R);
                        i = next;
                        continue;
                    }
                    bool joinNext = f[2] != '\0' && next >= 0 && JoinsTo(s[next], 1);
                    c = joinPrev && joinNext ? f[3] : joinPrev ? f[1] : joinNext ? f[2] : f[0];
                }
                else if (hindu && c >= '0' && c <= '9') c = (char)(c - '0' + 0x0660);
                text.Add(c.ToString());
                dir.Add(Classify(s[i]));
            }

            // 2. Latin letters and digits run left to right, with the neutrals between two of them.
            int n = dir.Count;
            var ltr = new bool[n];
            for (int i = 0; i < n; i++)
            {
                if (dir[i] != Dir.N) { ltr[i] = dir[i] != Dir.R; continue; }
                int j = i;
                while (j < n && dir[j] == Dir.N) j++;
                bool inLtr = i > 0 && ltr[i - 1] && j < n && dir[j] != Dir.R;
                for (int k = i; k < j; k++) ltr[k] = inLtr;
                i = j - 1;
            }

            // 3. Reorder: reverse the line, then restore the order of every left-to-right run.
            var order = new int[n];
            for (int i = 0; i < n; i++) order[i] = n - 1 - i;
            for (int i = 0; i < n; i++)
            {
                if (!ltr[order[i]]) continue;
                int j = i;
                while (j < n && ltr[order[j]]) j++;
                Array.Reverse(order, i, j - i);
                i = j - 1;
            }
            foreach (int idx in order) output.Append(text[idx]);
        }

        // Index of the nearest non-mark character before (step -1) or after (step 1) i, or -1.
        private static int Neighbour(string s, int i, int step)
        {
            for (int j = i + step; j >= 0 && j < s.Length; j += step)
                if (!IsMark(s[j])) return j;
            return -1;
        }

        // Whether letter c has a final (form 1) or initial (form 2) form, i.e. joins to the previous or next letter.
        private static bool JoinsTo(char c, int form)
        {
            char[] f;
            return Forms.TryGetValue(c, out f) && f[form] != '\0';
        }

        private static char LamAlef(char c)
        {
            switch (c)
            {
                case '\u0622': return '\uFEF5';
                case '\u0623': return '\uFEF7';
                case '\u0625': return '\uFEF9';
                case '\u0627': return '\uFEFB';
                default: return '\0';
            }
        }

        private static bool IsMark(char c)
        {
            return CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark;
        }

        private static bool IsTashkeel(char c)
        {
            return (c >= '\u064B' && c <= '\u0652') || c == '\u0670';
        }

        private static bool IsArabicBlock(char c)
        {
            return (c >= '\u0590' && c <= '\u08FF') || (c >= '\uFB1D' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFF');
        }

        private static bool HasArabicLetter(string s)
        {
            foreach (char c in s)
                if (c >= '\u0600' && IsArabicBlock(c) && char.IsLetter(c)) return true;
            return false;
        }

        private static Dir Classify(char c)
        {
            if ((c >= '0' && c <= '9') || (c >= '\u0660' && c <= '\u0669') || (c >= '\u06F0' && c <= '\u06F9')) return Dir.EN;
            if (IsArabicBlock(c)) return Dir.R;
            if (char.IsLetter(c)) return Dir.L;
            return Dir.N;
        }

        private static string ToHindu(string s)
        {
            char[] chars = null;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] < '0' || s[i] > '9') continue;
                if (chars == null) chars = s.ToCharArray();
                chars[i] = (char)(s[i] - '0' + 0x0660);
            }
            return chars == null ? s : new string(chars);
        }
    }
}
