using Melvemex.Shared.General.LanguageSystem;

namespace Melvemex.UIPlPlacer.Client.UL
{
    /// <summary>
    /// Text ids of the main form, by their place in the add-in's text table (<see cref="PPStrings"/>).
    /// The ids the table has no entry for are looked up by key in the language tables; the brand id
    /// of the generic product is not in the tree.
    /// </summary>
    public static class Constants
    {
        public const int LANGUAGE_CREATE = PPStrings.PP_CREATE;
        public const int LANGUAGE_SCHEDULES = PPStrings.PP_SCHEDULES;
        public const int LANGUAGE_TAGS = PPStrings.PP_TAGS;
        public const int LANGUAGE_MANUFACTURER = PPStrings.PP_MANUFACTURER;
        public const int LANGUAGE_PRODUCTLINE = PPStrings.PP_PRODUCT_LINE;
        public const int LANGUAGE_PRODUCTGROUP = PPStrings.PP_PRODUCT_GROUP;
        public const int LANGUAGE_SYSTEMTYPE = PPStrings.PP_SYSTEM_TYPE;
        public const int LANGUAGE_UNLOCK_MORE_MANUFACTURERS = PPStrings.PP_UNLOCK_ALL_MANUFACTURERS;
        public const int LANGUAGE_NEED_HELP = PPStrings.PP_NEED_HELP;
        public const int LANGUAGE_MISSING_CONTENT = PPStrings.PP_ARE_YOU_MISSING_CONTENT;
        public const int LANGUAGE_PLACE = PPStrings.PP_PLACE;
        public const int LANGUAGE_CANCEL = PPStrings.PP_CANCEL;
        public const int LANGUAGE_WARNING_ONLY_INTERNATION_AVAILABLE = PPStrings.PP_WARNING_ONLY_INTERNATIONAL_CONTENT_AVAILABLE;

        public static readonly int LANGUAGE_CLIENT_FOR_COMMUNICATION_ONLY = LanguageSingleton.GetInstance().GetCodeByKey(nameof(LANGUAGE_CLIENT_FOR_COMMUNICATION_ONLY));
        public static readonly int LANGUAGE_CLIENT_TAGS_NOT_AVAILABLE = LanguageSingleton.GetInstance().GetCodeByKey(nameof(LANGUAGE_CLIENT_TAGS_NOT_AVAILABLE));
        public static readonly int LANGUAGE_WEB_PRODUCT_LINES_MISSING = LanguageSingleton.GetInstance().GetCodeByKey(nameof(LANGUAGE_WEB_PRODUCT_LINES_MISSING));
        public static readonly int LANGUAGE_WEB_PRODUCT_LINES_MISSING_HEADLINE = LanguageSingleton.GetInstance().GetCodeByKey(nameof(LANGUAGE_WEB_PRODUCT_LINES_MISSING_HEADLINE));

        /// <summary>The client id of the generic product's own brand; not in the tree (null).</summary>
        public static readonly string LANGUAGE_BRAND_ID_QUATAZA = null;
    }
}

namespace Melvemex.UIPlPlacer.Client.UL.Units
{
    /// <summary>Names the client layer uses for its settings and log file.</summary>
    public static class ApplicationConstants
    {
        /// <summary>Key of the content portal's base address in the add-in's key/value settings file.</summary>
        public const string APPLICATION_CONFIG_BASE_URL = "APPLICATION_CONFIG_BASE_URL";

        /// <summary>Log file the main form writes errors to that are not shown to the user.</summary>
        public const string ERROR_LOG_FILENAME = "Error.log";
    }
}

namespace Melvemex.PlPlacer.UIClient.UL.Windows
{
    using System.Windows;
    using Melvemex.PlPlacer.Client.Initialization;

    /// <summary>Message boxes of the client layer, shown over Revit's window by the message-box service the loader registered.</summary>
    public class MessageBoxService
    {
        public MessageBoxResult Show(string text, string caption, MessageBoxButton buttons, MessageBoxImage image) =>
            ViewModelLocator.Instance.Resolve<HGMMGAHGIKLBKKNHBFLADBBLAEKKMGENOIFA.IMessageBoxProvider>()
                .ShowMessageBox(text, caption, buttons, image);
    }
}
