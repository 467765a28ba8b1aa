namespace TypeCollectionDocumentation.TypeNameTokens
{
    /// <summary>
    /// A piece of a bracketed type name as BracketExpression splits it: plain text, or a group
    /// holding the pieces of one bracket pair.
    /// </summary>
    public abstract class Token
    {
    }

    /// <summary>The text between or around bracket pairs.</summary>
    public class TextToken : Token
    {
        private readonly string text;

        public TextToken(string a)
        {
            this.text = a;
        }

        public string GetText()
        {
            return this.text;
        }
    }

    /// <summary>The pieces inside one bracket pair, in the order they appear.</summary>
    public class TokenGroup : Token
    {
        private readonly System.Collections.Generic.List<Token> tokens;

        public TokenGroup(System.Collections.Generic.List<Token> a)
        {
            this.tokens = a;
        }
    }
}
