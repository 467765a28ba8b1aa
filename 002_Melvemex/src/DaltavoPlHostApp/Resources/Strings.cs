namespace LsPlPlacerHost.Resources
{
    /// <summary>The messages the analytics request validator refuses an event with.</summary>
    public static class Strings
    {
        public const string irc_REQUIRED_ANALYTICS_PARAMETER_NOT_SET = "The required analytics parameter {0} is not set.";
        public const string irc_EMPTY_REQUIRED_ANALYTICS_PARAMETER = "The required analytics parameter {0} is empty.";
        public const string irc_ERROR_DURING_TEXT_FORMATTING = "The platform version is neither a number nor a version.";
        public const string irc_not_allow_label_key = "The account id is not a valid customer or opportunity id.";
    }
}
