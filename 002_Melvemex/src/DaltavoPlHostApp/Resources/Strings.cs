namespace LsPlPlacerHost.Resources
{
    /// <summary>The messages the analytics request validator refuses an event with; their resource texts are not in the tree, so each is the placeholder of its key.</summary>
    public static class Strings
    {
        public static readonly string irc_REQUIRED_ANALYTICS_PARAMETER_NOT_SET = HiddenStrings.Placeholder.Key("Strings.irc_REQUIRED_ANALYTICS_PARAMETER_NOT_SET");
        public static readonly string irc_EMPTY_REQUIRED_ANALYTICS_PARAMETER = HiddenStrings.Placeholder.Key("Strings.irc_EMPTY_REQUIRED_ANALYTICS_PARAMETER");
        public static readonly string irc_ERROR_DURING_TEXT_FORMATTING = HiddenStrings.Placeholder.Key("Strings.irc_ERROR_DURING_TEXT_FORMATTING");
        public static readonly string irc_not_allow_label_key = HiddenStrings.Placeholder.Key("Strings.irc_not_allow_label_key");
    }
}
