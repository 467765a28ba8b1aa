// Stand-in for the coded error messages of the add-in's language library (Melvemex.Shared.General.LanguageSystem
// .ErrorInfo and EnumSeverity; outside code, like LanguageSingleton beside it). The message of an error is the text of
// its code with its parameters, built by the LanguageSingleton stand-in (a placeholder from the code, nothing
// decoded). The library's serialized error form is not known, so serializing an error reports failure.
namespace Melvemex.Shared.General.LanguageSystem
{
    /// <summary>How grave an error is; callers only cast an int to it, no value is named.</summary>
    public enum EnumSeverity
    {
    }

    internal sealed class ErrorInfo
    {
        private readonly int code;
        private readonly object p1, p2, p3, p4, p5;

        public ErrorInfo(int code, EnumSeverity severity, object p1, object p2, object p3, object p4, object p5)
        {
            this.code = code;
            this.p1 = p1;
            this.p2 = p2;
            this.p3 = p3;
            this.p4 = p4;
            this.p5 = p5;
        }

        public bool BuildErrorMessage(ref string message) =>
            LanguageSingleton.GetInstance().BuildMessage(ref message, code, p1, p2, p3, p4, p5);

        public bool BuildErrorMessage(string language, ref string message, ref string errorText) =>
            LanguageSingleton.GetInstance().BuildMessageByLanguage(language, ref message, code, p1, p2, p3, p4, p5, ref errorText);

        public static bool SerializeStcError(ref string text, int code, EnumSeverity severity,
            ref object p1, ref object p2, ref object p3, ref object p4, ref object p5) => false;
    }
}
