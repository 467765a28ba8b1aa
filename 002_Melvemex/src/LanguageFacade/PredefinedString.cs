using System.Runtime.CompilerServices;


namespace LanguageFacade
{
    /// <summary>
    /// Static facade over the language system and message dialogs. Every lookup returns an empty
    /// string instead of failing, so callers cannot tell a missing entry from an empty text.
    /// </summary>
    public class PredefinedString
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PredefinedString()
        {
            GIKFNJHBAJEAMHFHOLFIENCBONEGMKKDOHGO.DCJGEECJNPHHHAMBFLFCJNJPDHPNEJNNKOCA.HBGDBODGOHNAHJDNKHBDBHOFHCEFHELONJHN();
        }

        /// <summary>
        /// The severity is cast to EnumSeverity unchecked, so any int is accepted here. When
        /// ErrorInfo reports failure, the result is "" and not partial text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildErrorMessage(int code, int severity, object p1, object p2, object p3, object p4, object p5)
        {
            Melvemex.Shared.General.LanguageSystem.ErrorInfo errorInfo = new Melvemex.Shared.General.LanguageSystem.ErrorInfo(code, (Melvemex.Shared.General.LanguageSystem.EnumSeverity)severity, p1, p2, p3, p4, p5);
            string message = "";
            if (errorInfo.BuildErrorMessage(ref message))
                return message;
            return "";
        }

        /// <summary>
        /// The message goes to the return value and the failure detail goes to errorText. On
        /// failure the return is "", and errorText holds whatever ErrorInfo wrote to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildErrorMessageByLanguage(string language, int code, int severity, object p1, object p2, object p3, object p4, object p5, ref string errorText)
        {
            Melvemex.Shared.General.LanguageSystem.ErrorInfo errorInfo = new Melvemex.Shared.General.LanguageSystem.ErrorInfo(code, (Melvemex.Shared.General.LanguageSystem.EnumSeverity)severity, p1, p2, p3, p4, p5);
            string message = "";
            if (errorInfo.BuildErrorMessage(language, ref message, ref errorText))
                return message;
            return "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildMessage(int code, object p1, object p2, object p3, object p4, object p5)
        {
            string message = "";
            if (Melvemex.Shared.General.LanguageSystem.LanguageSingleton.GetInstance().BuildMessage(ref message, code, p1, p2, p3, p4, p5))
                return message;
            return "";
        }

        /// <summary>
        /// Builds the message in the named language without changing the current language. Up to
        /// five parameters fill the text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildMessageByLanguage(string language, int code, object p1, object p2, object p3, object p4, object p5, ref string errorText)
        {
            string message = "";
            if (Melvemex.Shared.General.LanguageSystem.LanguageSingleton.GetInstance().BuildMessageByLanguage(language, ref message, code, p1, p2, p3, p4, p5, ref errorText))
                return message;
            return "";
        }

        /// <summary>
        /// Only the first five entries of parameterList are used; the rest are silently ignored.
        /// For example, seven arguments pass only items 0 through 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowInformation(int code, params object[] parameterList)
        {
            object p1 = null;
            object p2 = null;
            object p3 = null;
            object p4 = null;
            object p5 = null;
            SplitParameters(parameterList, ref p1, ref p2, ref p3, ref p4, ref p5);

            // A failed lookup still shows a dialog, but with an empty message.
            ShowInformation(BuildMessage(code, p1, p2, p3, p4, p5));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowInformation(string message)
        {
            Melvemex.Shared.General.UserinterfaceLayer.Messages.MessageDialog.S_Information(message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMessage(int code, params object[] parameterList)
        {
            object p1 = null;
            object p2 = null;
            object p3 = null;
            object p4 = null;
            object p5 = null;
            SplitParameters(parameterList, ref p1, ref p2, ref p3, ref p4, ref p5);

            string message = BuildMessage(code, p1, p2, p3, p4, p5);
            return message;
        }

        /// <summary>
        /// Unlike the params overload, this loads the raw text by code with no parameter
        /// substitution. So placeholders in the text stay as they are.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMessage(int code)
        {
            string message = LoadStringByCode(code);
            return message;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string LoadStringByKey(string key)
        {
            string text = "";
            if (Melvemex.Shared.General.LanguageSystem.LanguageSingleton.GetInstance().LoadStringByKey(key, ref text))
                return text;
            return "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string LoadStringByLanguageAndKey(string language, string key, ref string errorText)
        {
            string text = "";
            if (Melvemex.Shared.General.LanguageSystem.LanguageSingleton.GetInstance().LoadStringByLanguageAndKey(language, key, ref text, ref errorText))
                return text;
            return "";
        }

        /// <summary>
        /// errorText comes before code here, so the trailing params cannot swallow it. The other
        /// overload takes (language, code, ref errorText).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMessageByLanguage(string language, ref string errorText, int code, params object[] parameterList)
        {
            object p1 = null;
            object p2 = null;
            object p3 = null;
            object p4 = null;
            object p5 = null;
            SplitParameters(parameterList, ref p1, ref p2, ref p3, ref p4, ref p5);

            string message = BuildMessageByLanguage(language, code, p1, p2, p3, p4, p5, ref errorText);
            return message;
        }

        /// <summary>
        /// Returns the raw text for the code in that language, without substituting parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMessageByLanguage(string language, int code, ref string errorText)
        {
            string text = "";
            if (Melvemex.Shared.General.LanguageSystem.LanguageSingleton.GetInstance().LoadStringByLanguageAndCode(language, code, ref text, ref errorText))
                return text;
            return "";
        }

        /// <summary>
        /// The dialog's answer comes back unchanged. If the message cannot be built, the question
        /// is asked with empty text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AskQuestion(int code, params object[] parameterList)
        {
            object p1 = null;
            object p2 = null;
            object p3 = null;
            object p4 = null;
            object p5 = null;
            SplitParameters(parameterList, ref p1, ref p2, ref p3, ref p4, ref p5);

            bool answer = AskQuestion(BuildMessage(code, p1, p2, p3, p4, p5));
            return answer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AskQuestion(string message)
        {
            bool answer = Melvemex.Shared.General.UserinterfaceLayer.Messages.MessageDialog.S_Question(message);
            return answer;
        }

        /// <summary>
        /// The returned bool and secondAnswer together encode the three choices. Their meaning is
        /// set by MessageDialog.S_QuestionYNC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AskQuestionYesNoCancel(int code, ref bool secondAnswer, params object[] parameterList)
        {
            object p1 = null;
            object p2 = null;
            object p3 = null;
            object p4 = null;
            object p5 = null;
            SplitParameters(parameterList, ref p1, ref p2, ref p3, ref p4, ref p5);

            bool answer = AskQuestionYesNoCancel(BuildMessage(code, p1, p2, p3, p4, p5), ref secondAnswer);
            return answer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AskQuestionYesNoCancel(string message, ref bool secondAnswer)
        {
            bool answer = Melvemex.Shared.General.UserinterfaceLayer.Messages.MessageDialog.S_QuestionYNC(message, ref secondAnswer);
            return answer;
        }

        /// <summary>
        /// The return value plus two flags carry the four-way choice from S_QuestionYaNC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AskQuestionYesAllNoCancel(int code, ref bool secondAnswer, ref bool thirdAnswer, params object[] parameterList)
        {
            object p1 = null;
            object p2 = null;
            object p3 = null;
            object p4 = null;
            object p5 = null;
            SplitParameters(parameterList, ref p1, ref p2, ref p3, ref p4, ref p5);

            bool answer = AskQuestionYesAllNoCancel(BuildMessage(code, p1, p2, p3, p4, p5), ref secondAnswer, ref thirdAnswer);
            return answer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AskQuestionYesAllNoCancel(string message, ref bool secondAnswer, ref bool thirdAnswer)
        {
            bool answer = Melvemex.Shared.General.UserinterfaceLayer.Messages.MessageDialog.S_QuestionYaNC(message, ref secondAnswer, ref thirdAnswer);
            return answer;
        }

        /// <summary>
        /// The return value plus three flags carry the five-way choice from S_QuestionYaNaC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AskQuestionYesAllNoAllCancel(int code, ref bool secondAnswer, ref bool thirdAnswer, ref bool fourthAnswer, params object[] parameterList)
        {
            object p1 = null;
            object p2 = null;
            object p3 = null;
            object p4 = null;
            object p5 = null;
            SplitParameters(parameterList, ref p1, ref p2, ref p3, ref p4, ref p5);

            bool answer = AskQuestionYesAllNoAllCancel(BuildMessage(code, p1, p2, p3, p4, p5), ref secondAnswer, ref thirdAnswer, ref fourthAnswer);
            return answer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AskQuestionYesAllNoAllCancel(string message, ref bool secondAnswer, ref bool thirdAnswer, ref bool fourthAnswer)
        {
            bool answer = Melvemex.Shared.General.UserinterfaceLayer.Messages.MessageDialog.S_QuestionYaNaC(message, ref secondAnswer, ref thirdAnswer, ref fourthAnswer);
            return answer;
        }

        /// <summary>
        /// The parameters are passed by ref, so SerializeStcError may replace the local copies. The
        /// caller's arguments are never affected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SerializeError(int code, int severity, object p1, object p2, object p3, object p4, object p5)
        {
            string text = "";
            if (Melvemex.Shared.General.LanguageSystem.ErrorInfo.SerializeStcError(ref text, code, (Melvemex.Shared.General.LanguageSystem.EnumSeverity)severity, ref p1, ref p2, ref p3, ref p4, ref p5))
                return text;
            return "";
        }

        /// <summary>
        /// The key is resolved to a code first. Whatever GetCodeByKey returns for an unknown key is
        /// serialized as if it were valid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SerializeErrorByKey(string key, int severity, object p1, object p2, object p3, object p4, object p5)
        {
            int code = Melvemex.Shared.General.LanguageSystem.LanguageSingleton.GetInstance().GetCodeByKey(key);
            string text = SerializeError(code, severity, p1, p2, p3, p4, p5);
            return text;
        }

        /// <summary>
        /// The flag is ignored; only LanguageCurrent changes. Later messages without an explicit
        /// language use the new value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetCurrentLanguage(string language, bool flag)
        {
            Melvemex.Shared.General.LanguageSystem.LanguageSingleton.GetInstance().LanguageCurrent = language;
        }

        /// <summary>
        /// Missing slots keep the values the caller passed in, which are null at every call site. A
        /// null array leaves all five untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SplitParameters(object[] parameterList, ref object p1, ref object p2, ref object p3, ref object p4, ref object p5)
        {
            if (parameterList != null)
            {
                int numberOfParams = parameterList.Length;

                if (numberOfParams > 0)
                    p1 = parameterList[0];
                if (numberOfParams > 1)
                    p2 = parameterList[1];
                if (numberOfParams > 2)
                    p3 = parameterList[2];
                if (numberOfParams > 3)
                    p4 = parameterList[3];
                if (numberOfParams > 4)
                    p5 = parameterList[4];
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string LoadStringByCode(int code)
        {
            string text = "";
            if (Melvemex.Shared.General.LanguageSystem.LanguageSingleton.GetInstance().LoadStringByCode(code, ref text))
                return text;
            return "";
        }

    }
}
