namespace Melvemex.PlPlacer.BusinessLayer
{
    /// <summary>Text ids of the settings dialog, by their place in the add-in's text table (<see cref="PPStrings"/>).</summary>
    public static class KeyConstants
    {
        public const int KEY_SETTINGS_WINDOW_TITLE = PPStrings.PP_SETTINGS;
        public const int KEY_SETTINGSWINDOW_COUNTRY = PPStrings.PP_SETTINGS_COUNTRY;
        public const int KEY_SETTINGSWINDOW_CLEARCACHE = PPStrings.PP_SETTINGS_CLEAR_CACHE;
        public const int KEY_SETTINGSWINDOW_LANGUAGE = PPStrings.PP_SETTINGS_LANGUAGE;
        public const int KEY_SETTINGSWINDOW_USERNAME = PPStrings.PP_SETTINGS_PROXY_USER_NAME;
        public const int KEY_SETTINGSWINDOW_PROXYPASSWORD = PPStrings.PP_SETTINGS_PROXY_PASSWORD;
        public const int KEY_SETTINGSWINDOW_LOCALIZATION = PPStrings.PP_SETTINGS_LOCALIZATION;
        public const int KEY_SETTINGSWINDOW_SAVE = PPStrings.PP_SETTINGS_SAVE;
        public const int KEY_SETTINGSWINDOW_CANCEL = PPStrings.PP_CANCEL;
        public const int KEY_SETTINGS_WINDOW_RESTART_WARNING = PPStrings.PP_SETTINGS_CONTENT_WARNING;
    }
}
