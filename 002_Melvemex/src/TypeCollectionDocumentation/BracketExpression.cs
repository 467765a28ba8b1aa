/*
 * Parses a string wrapped in square brackets into a tree of tokens. The outer brackets are
 * stripped, and FindGroups finds each top-level bracketed group in the rest by depth counting.
 * SplitIntoTokens then turns the text between groups into text tokens and each group into a nested
 * BracketExpression, whose token is built the same way. The inner text and the token are both
 * computed on first request and then cached.
 */
using TypeCollectionDocumentation;

namespace TypeCollectionDocumentation
{
    public class BracketExpression
    {

        private string text;
        public string GetText()
        {
            return this.text;
        }
        private void SetText(string a)
        {
            this.text = a;
        }

        /// <summary>
        /// Computed lazily by dropping the first and last characters of the full text, which the
        /// constructor has checked are the brackets.
        /// </summary>
        private string innerText; // without square brackets
        public string GetInnerText()
        {
            if (this.innerText == null) { this.innerText = this.GetText().Substring(1, this.GetText().Length - 2); }
            return this.innerText;
        }

        private TypeNameTokens.Token token;
        public TypeNameTokens.Token GetToken()
        {
            if (this.token == null) { this.token = this.BuildToken(); }
            return this.token;
        }

        /// <summary>
        /// Rejects any string shorter than two characters, or one not starting with '[' and ending
        /// with ']', so the inner text can always be cut.
        /// </summary>
        public BracketExpression(string a)
        {
            if (a.Length < 2 || a[0] != '[' || a[a.Length-1] != ']') { throw new System.Exception("Internal error #zjfldñf."); }
            this.SetText(a);
        }

        private TypeNameTokens.Token BuildToken()
        {
            System.Collections.Generic.List<BracketRange> b = this.FindGroups();
            return new TypeNameTokens.TokenGroup(this.SplitIntoTokens(b));
        }

        /// <summary>
        /// Walks the groups in order, with d holding the end index of the previous group (-1 before
        /// the first). For inner text "a[b]c" with one group 1..3, this adds text "a", then the
        /// token of "[b]", then the trailing text "c". Adjacent groups produce no empty text token
        /// between them.
        /// </summary>
        private System.Collections.Generic.List<TypeNameTokens.Token> SplitIntoTokens(System.Collections.Generic.List<BracketRange> a)
        {
            System.Collections.Generic.List<TypeNameTokens.Token> b = new System.Collections.Generic.List<TypeNameTokens.Token>();
            int d = -1;
            for (int i = 0; i < a.Count; i++)
            {
                BracketRange j = a[i];
                if (j.Start > d + 1)
                {
                    int e = d + 1;
                    int f = j.Start - e;
                    b.Add(new TypeNameTokens.TextToken(this.GetInnerText().Substring(e, f)));
                }
                b.Add(new BracketExpression(this.GetInnerText().Substring(j.Start, j.GetEnd() - j.Start + 1)).GetToken());
                d = j.GetEnd();
            }
            if (d + 1 < this.GetInnerText().Length)
            {
                b.Add(new TypeNameTokens.TextToken(this.GetInnerText().Substring(d + 1)));
            }
            return b;
        }

        private System.Collections.Generic.List<BracketRange> FindGroups()
        {
            System.Collections.Generic.List<BracketRange> a = new System.Collections.Generic.List<BracketRange>();
            int c = 0;
            int b = this.FindOpeningBracket(this.GetInnerText(), c);
            while (b >= 0)
            {
                int d = this.FindClosingBracket(this.GetInnerText(), b);
                // A group whose closing bracket is never found raises an exception instead of
                // being kept as text.
                if (d < 1) { throw new System.Exception("Internal error #ztjgdñf."); }
                a.Add(new BracketRange(b, d));
                c = d+1;
                b = this.FindOpeningBracket(this.GetInnerText(), c);
            }
            return a;
        }

        private int FindOpeningBracket(string a, int b)
        {
            // The search resumes just after the previous group's end, which can equal the string
            // length.
            if(b >= a.Length) { return -1; }
            return a.IndexOf("[", b);
        }

        /// <summary>
        /// Starts at depth 1 just after the opening bracket and returns the index where depth drops
        /// to 0, or -1 if the text ends first.
        /// </summary>
        private int FindClosingBracket(string a, int b)
        {
            int d = 1;
            int c;
            for (c = b+1; (c < a.Length && d > 0); c++)
            {
                if (a[c] == '[') { d += 1; }
                if (a[c] == ']') { d -= 1; }
	        }
            if (d != 0) { return -1; }
            return c-1;
        }

        private class BracketRange
        {
            private readonly int start;
            public int Start { get { return this.start; } }
            private readonly int end;
            public int GetEnd() { return this.end; }
            public BracketRange(int a, int b)
            {
                this.start = a;
                this.end = b;
            }
        }

    }
}
