// Text scanning shared by the stand-ins that read relevance (the root server and qna): finds
// tokens outside quotes and parentheses.
using System.Collections.Generic;

namespace RelevanceText
{
    public static class Scan
    {
        public static bool Enclosed(string text)
        {
            return text.StartsWith("(") && text.EndsWith(")") && Depth(text.Substring(1, text.Length - 2)) == 0;
        }

        /// <summary>
        /// The nesting left at the end of text, or -1 where a ")" closes more than was opened.
        /// </summary>
        public static int Depth(string text)
        {
            int depth = 0;
            bool quoted = false;
            foreach (char c in text)
            {
                if (c == '"') quoted = !quoted;
                else if (!quoted && c == '(') depth++;
                else if (!quoted && c == ')' && --depth < 0) return -1;
            }
            return depth;
        }

        /// <summary>
        /// The indexes of token outside quotes and parentheses.
        /// </summary>
        public static List<int> TopLevels(string text, string token)
        {
            List<int> found = new List<int>();
            int depth = 0;
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                if (!quoted && depth == 0 && string.CompareOrdinal(text, i, token, 0, token.Length) == 0) found.Add(i);
                char c = text[i];
                if (c == '"') quoted = !quoted;
                else if (!quoted && c == '(') depth++;
                else if (!quoted && c == ')') depth--;
            }
            return found;
        }

        public static int TopLevel(string text, string token)
        {
            List<int> found = TopLevels(text, token);
            return found.Count > 0 ? found[0] : -1;
        }

        public static int LastTopLevel(string text, string token)
        {
            List<int> found = TopLevels(text, token);
            return found.Count > 0 ? found[found.Count - 1] : -1;
        }

        public static List<string> Split(string text, string token)
        {
            List<string> parts = new List<string>();
            int start = 0;
            foreach (int at in TopLevels(text, token))
            {
                parts.Add(text.Substring(start, at - start));
                start = at + token.Length;
            }
            parts.Add(text.Substring(start));
            return parts;
        }
    }
}
