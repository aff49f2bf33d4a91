// Stand-in for the Ader.Text tokenizer, which can't be had here: splits a text into words,
// numbers, quoted strings, white space, symbols, line ends and single unknown characters.
namespace Ader.Text
{
    public enum TokenKind { Unknown, Word, Number, QuotedString, WhiteSpace, Symbol, EOL, EOF }

    public class Token
    {
        public Token(TokenKind kind, string value)
        {
            Kind = kind;
            Value = value;
        }

        public TokenKind Kind { get; }
        public string Value { get; }
    }

    public class StringTokenizer
    {
        private readonly string data;
        private int pos;

        public StringTokenizer(string data)
        {
            this.data = data ?? "";
        }

        public bool IgnoreWhiteSpace { get; set; }
        public char[] SymbolChars { get; set; } = new char[0];

        public Token Next()
        {
            while (true)
            {
                if (pos >= data.Length) return new Token(TokenKind.EOF, "");
                int start = pos;
                char c = data[pos];
                if (c == '\r' || c == '\n')
                {
                    pos += (c == '\r' && pos + 1 < data.Length && data[pos + 1] == '\n') ? 2 : 1;
                    return new Token(TokenKind.EOL, data.Substring(start, pos - start));
                }
                if (c == ' ' || c == '\t')
                {
                    while (pos < data.Length && (data[pos] == ' ' || data[pos] == '\t')) pos++;
                    if (IgnoreWhiteSpace) continue;
                    return new Token(TokenKind.WhiteSpace, data.Substring(start, pos - start));
                }
                if (c == '"')
                {
                    int end = data.IndexOf('"', pos + 1);
                    pos = end < 0 ? data.Length : end + 1;
                    return new Token(TokenKind.QuotedString, data.Substring(start, pos - start));
                }
                if (char.IsDigit(c))
                {
                    while (pos < data.Length && (char.IsDigit(data[pos]) || (data[pos] == '.' && pos + 1 < data.Length && char.IsDigit(data[pos + 1])))) pos++;
                    return new Token(TokenKind.Number, data.Substring(start, pos - start));
                }
                if (char.IsLetter(c) || c == '_')
                {
                    while (pos < data.Length && (char.IsLetterOrDigit(data[pos]) || data[pos] == '_')) pos++;
                    return new Token(TokenKind.Word, data.Substring(start, pos - start));
                }
                pos++;
                return new Token(System.Array.IndexOf(SymbolChars, c) >= 0 ? TokenKind.Symbol : TokenKind.Unknown, c.ToString());
            }
        }
    }
}
